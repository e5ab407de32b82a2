namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfelAnonim
    {
        protected global::System.Web.UI.WebControls.Panel UgyfelPanel;
        protected global::synoro.Pages.UserControls.SelectSzukitoGC UgyfelSSzGC;
    }
}
