/*
 * Image-button handlers select or clear every item in two checkbox lists and switch a matching
 * dropdown's Required flag; two helpers test a string against pipe-separated alternatives.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using synoro.Models;

namespace synoro.Pages.Alapszolgaltatasok.KSH
{
    public partial class csalgyjKSH : System.Web.UI.Page
    {
        protected void CheckAll_Click(object sender, ImageClickEventArgs e)
        {
            foreach (ListItem item in ChkBxLstCsalgyjKSH.Items)
            {
                item.Selected = true;
            }
            // Selecting every item makes TelepulesIdDDDB mandatory; clearing the list makes it
            // optional again.
            TelepulesIdDDDB.Required = true;

        }
        protected void CheckNone_Click(object sender, ImageClickEventArgs e)
        {
            ChkBxLstCsalgyjKSH.ClearSelection();
            TelepulesIdDDDB.Required = false;
        }


        protected void CheckAll_Click_F(object sender, ImageClickEventArgs e)
        {
            foreach (ListItem item in ChkBxLstCsalgyjKSH_F.Items)
            {
                item.Selected = true;
            }
            TelephelyIdDDDB.Required = true;
        }
        protected void CheckNone_Click_F(object sender, ImageClickEventArgs e)
        {
            ChkBxLstCsalgyjKSH_F.ClearSelection();
            TelephelyIdDDDB.Required = false;
        }

        /// <summary>
        /// Returns true at the first '|'-separated piece found inside miben: "abc" with "x|bc"
        /// gives true. An empty piece, as in "x|", matches any miben.
        /// </summary>
        public bool MultiContains(string miben, string miket)
        {
            foreach (var item in miket.Split('|'))
            {
                if (miben.Contains(item))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Needs a whole, case-sensitive match: "abc" with "ab|abc" gives true, with "ab" false.
        /// </summary>
        public bool MultiEquals(string miben, string miket)
        {
            foreach (var item in miket.Split('|'))
            {
                if (miben.Equals(item))
                    return true;
            }
            return false;
        }
    }
}
