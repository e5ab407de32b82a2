namespace synoro.Class
{
    /// <summary>
    /// Az oldalak menüszáma (a menü Iframe=M.... száma), a SzukitoGridControl.InitSzukitoControl Menuszam paramétere.
    /// </summary>
    public static class PageFunkcio
    {
        /// <summary>
        /// Changing it requires the same number in the menu entry that opens the page.
        /// </summary>
        public const int Admin_aspnet_DataBases = 9010;
    }
}
