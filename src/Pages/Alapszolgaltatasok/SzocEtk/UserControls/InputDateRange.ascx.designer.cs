using AjaxControlToolkit;
using System.Web.UI.WebControls;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls
{
    public partial class InputDateRange
    {
        protected System.Web.UI.WebControls.Label InputDateLabel;
        protected TextBox DateTolTextBox;
        protected System.Web.UI.WebControls.Label LabelSeparate;
        protected TextBox DateIgTextBox;
        protected CalendarExtender CalendarExtenderDatumTol;
        protected RequiredFieldValidator RFVInputDateTol;
        protected ValidatorCalloutExtender VCEInputDateTol;
        protected CompareValidator CompareValidatorDatumTol;
        protected ValidatorCalloutExtender VCEInputDateTol2;
        protected CalendarExtender CalendarExtenderDatumIg;
        protected RequiredFieldValidator RFVInputDateIg;
        protected ValidatorCalloutExtender VCEInputDateIg;
        protected CompareValidator CompareValidatorDatumIg;
        protected ValidatorCalloutExtender VCEInputDateIg2;
    }
}
