namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel_Select
    {
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;

        protected global::synoro.Pages.UserControls.DropDownDataBase TipusaDDB;

        protected global::synoro.Pages.UserControls.SzukitoTablaControl CsGyJUgyfelSzTC;
    }
}
