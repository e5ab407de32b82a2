namespace synoro.Pages.Alapszolgaltatasok.HSNY.Penzugy
{
    public partial class HSNYSzemTerDijRecalc
    {
        protected global::synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.EtkezToltsdKi HsnyKEtkezToltsdKi;

        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::synoro.Pages.UserControls.InputDate IDSzemTerDijDatum;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Button BtnAlkalmaz;

        protected global::System.Web.UI.WebControls.Label LabelKamu;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
