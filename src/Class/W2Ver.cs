/*
 * Reports the version of the assembly containing W2Ver, read from its assembly name.
 */
namespace synoro.Class
{
    // A program verziója (Admin/InformsData).
    public class W2Ver
    {
        public string Version
        {
            get { return typeof(W2Ver).Assembly.GetName().Version.ToString(); }
        }
    }
}
