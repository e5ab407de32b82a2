/*
 * Turns an XML string assigned to Fill_XML into a DataSet and rebuilds SajatTreeView under a
 * single root node labelled "Teljes LOG". CollectTables wraps each three-column table in a Leaf.
 * AddLeaf then turns the first row of each such table into one node. The node shows the column 0
 * value, with child nodes for the non-empty "Régi érték" (column 1) and "Új érték" (column 2)
 * values. Assigning an empty string leaves the current tree untouched.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace synoro.Pages.UserControls
{
    public partial class STreeView : System.Web.UI.UserControl
    {
        // Mezőnév amiből kapjja az xml adatot
        public String Field { set; get; }

        private void AddLeaf(DataTable dt, TreeNodeCollection Nodes)
        {
            // Only the first row is read, so each table must have at least one row; the node's
            // value is the first column's name, not the row data.
            TreeNode node = new TreeNode(dt.Rows[0][0].ToString(), dt.Columns[0].ColumnName);
            node.SelectAction = TreeNodeSelectAction.Expand; // Lenyílik ha van altétel
            // Children are added only for non-empty values, so a field with just a new value gets
            // a single child node.
            if (dt.Rows[0][1].ToString().Length > 0)
            {
                TreeNode node2 = new TreeNode("Régi érték: " + dt.Rows[0][1].ToString(), dt.Columns[1].ColumnName); // Alsó szint megjelenítése
                node.ChildNodes.Add(node2); // Csak lenyílás után akivásak
            }
            if (dt.Rows[0][2].ToString().Length > 0)
            {
                TreeNode node3 = new TreeNode("Új érték: " + dt.Rows[0][2].ToString(), dt.Columns[2].ColumnName); // Alsó szint megjelenítése
                node.ChildNodes.Add(node3); // Csak lenyílás után akivásak
            }
            Nodes.Add(node);
        }

        private List<LogItems> CollectTables(DataSet ds)
        {
            List<LogItems> lst = new List<LogItems>();
            foreach (DataTable dt in ds.Tables)
            {
                // Tables with any other column count are skipped and never appear in the tree.
                if (dt.Columns.Count == 3)
                {
                    lst.Add(new Leaf() { Fields = dt });
                }
            }
            return lst;
        }

        public string Fill_XML
        {
            set
            {
                if (value != string.Empty)
                {
                    // An XML declaration is prepended, so the assigned value must not carry its
                    // own declaration.
                    System.IO.StringReader XMLSR = new System.IO.StringReader("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + value);
                    DataSet myds = new DataSet();
                    // DTDs are prohibited and no resolver is set, so input containing a DOCTYPE
                    // throws instead of loading.
                    System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null };
                    myds.ReadXml(System.Xml.XmlReader.Create(XMLSR, settings));

                    // Clearing first makes each assignment replace the tree rather than append a
                    // second root.
                    SajatTreeView.Nodes.Clear();
                    TreeNode node1 = new TreeNode("Teljes LOG");
                    node1.SelectAction = TreeNodeSelectAction.Expand;
                    SajatTreeView.Nodes.Add(node1);

                    List<LogItems> tables = CollectTables(myds);

                    foreach (LogItems table in tables)
                    {
                        if (table is Leaf)
                            AddLeaf(((Leaf)table).Fields, node1.ChildNodes);
                    }
                    SajatTreeView.DataBind();
                }
            }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
