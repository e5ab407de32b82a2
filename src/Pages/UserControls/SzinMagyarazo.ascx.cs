/*
 * Builds a colour legend: for each entry the key is read as an HTML colour and shown as a 20-pixel
 * swatch with a black inset border, followed by a label of "- " plus the value.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Imaging;
namespace synoro.Pages.UserControls
{
    public partial class SzinMagyarazo : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }      

        /// <summary>
        /// Appends to Colorpanel in dictionary enumeration order; calling it again adds another set
        /// rather than replacing the first.
        /// </summary>
        public void Init(Dictionary<string,string>dcn)
        {
            foreach (KeyValuePair<string, string> pair in dcn)
            {
                // Tarolo
                var d = new System.Web.UI.WebControls.Image
                        {
                            BackColor = ColorTranslator.FromHtml(pair.Key),
                            BorderColor = ColorTranslator.FromHtml("#000000"),
                            Width = 20,
                            Height = 20,
                            BorderWidth = 2,
                            BorderStyle = BorderStyle.Inset                            
                        };
                Colorpanel.Controls.Add(d);
                // Szoveg
                var w = new Label {Text = "- " + pair.Value+" "};
                Colorpanel.Controls.Add(w);
            }
        }
    }
}
