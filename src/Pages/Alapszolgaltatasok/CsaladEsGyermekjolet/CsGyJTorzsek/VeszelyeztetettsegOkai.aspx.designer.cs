namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class VeszelyeztetettsegOkai
    {
        protected global::System.Web.UI.WebControls.Panel VeszelyeztetettsegOkaiPanel;
        protected global::synoro.Pages.UserControls.SzukitoGridControl VeszOkSzGC;
        protected global::System.Web.UI.WebControls.Panel VeszOkReszletesAdatokPanel;
    }
}
