// Stand-ins for the smaller extenders of the AjaxControlToolkit package (not served by any registry):
// CalendarExtender, FilteredTextBoxExtender (with FilterTypes), ValidatorCalloutExtender, AlwaysVisibleControlExtender,
// MaskedEditExtender and HtmlEditorExtender. They render nothing; their target stays a plain control (a date, a mask or
// a filter is typed in; the server checks what the code checks). The callout shows its validator's message inline.
using System;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class CalendarExtender : ExtenderControlBase
    {
        public string Format
        {
            get { return (string)ViewState["Format"] ?? "d"; }
            set { ViewState["Format"] = value; }
        }

        public string PopupButtonID
        {
            get { return (string)ViewState["PopupButtonID"] ?? ""; }
            set { ViewState["PopupButtonID"] = value; }
        }
    }

    [Flags]
    public enum FilterTypes
    {
        Custom = 1,
        Numbers = 2,
        UppercaseLetters = 4,
        LowercaseLetters = 8
    }

    public class FilteredTextBoxExtender : ExtenderControlBase
    {
        public FilterTypes FilterType
        {
            get { return (FilterTypes?)ViewState["FilterType"] ?? FilterTypes.Custom; }
            set { ViewState["FilterType"] = value; }
        }

        public string ValidChars
        {
            get { return (string)ViewState["ValidChars"] ?? ""; }
            set { ViewState["ValidChars"] = value; }
        }
    }

    // The toolkit shows the target validator's message in a callout; here a validator declared with Display="None"
    // shows it inline (Dynamic) while the callout is enabled.
    public class ValidatorCalloutExtender : ExtenderControlBase
    {
        protected override void ApplyToTarget()
        {
            BaseValidator validator = FindControlHelper(TargetControlID) as BaseValidator;
            if (validator != null && validator.Display == ValidatorDisplay.None)
                validator.Display = ValidatorDisplay.Dynamic;
        }
    }

    /// <summary>
    /// Empty: the toolkit's extender keeps its target in sight while the page scrolls, but here the
    /// target stays where the page puts it.
    /// </summary>
    public class AlwaysVisibleControlExtender : ExtenderControlBase
    {
    }

    public class MaskedEditExtender : ExtenderControlBase
    {
        public string Mask
        {
            get { return (string)ViewState["Mask"] ?? ""; }
            set { ViewState["Mask"] = value; }
        }
    }

    public class HtmlEditorExtender : ExtenderControlBase
    {
    }
}
