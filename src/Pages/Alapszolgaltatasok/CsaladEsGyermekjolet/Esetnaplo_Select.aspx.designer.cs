namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo_Select
    {
        protected System.Web.UI.WebControls.Panel SzurokPanel;

        protected System.Web.UI.WebControls.CheckBox CheckBoxEnRontott;

        protected synoro.Pages.UserControls.DropDownDataBase NyilvTartEveDDB;

        protected synoro.Pages.UserControls.DropDownDataBase DDDBLezaras;

        protected synoro.Pages.UserControls.LineBreak SzurokLB;

        protected System.Web.UI.WebControls.Panel EsetnaploPanel;

        protected synoro.Pages.UserControls.SzukitoTablaControl EsetnaploSzTC;
    }
}
