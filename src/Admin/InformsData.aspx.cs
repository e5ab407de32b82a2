/*
 * Fills an admin information page with read-only labels. Page_Load opens a connection object from
 * the SynoroMain connection string and shows the session counter. It then calls dalmeria, which
 * fills the version, the active nodes from the AktivNode cookie, and the Catalog cookie value.
 * dalmeria also asks a SOAP service about that catalog and decrypts the BinData row stored for the
 * catalog.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using synoro.Pages.UserControls;

namespace synoro.Admin
{
    public class InformsData : System.Web.UI.Page
    {
        /// <summary>
        /// Assigned in Page_Load; dalmeria needs it set before the SQL step.
        /// </summary>
        private SqlConnection con;        
        protected TextBoxLabel VerzioTextBoxLabel;
        protected TextBoxLabel CatalogTextBoxLabel;
        protected TextBoxLabel AktivNodeTextBoxLabel;
        protected TextBoxLabel AktivPtelTextBoxLabel;
        protected TextBoxLabel AktivLocalTextBoxLabel;
        protected TextBoxLabel TBLsessionCounter;

        /// <summary>
        /// Each block below fills one label. A failing SOAP call is swallowed so the rest still
        /// runs. A missing Catalog cookie throws before the SOAP and database steps.
        /// </summary>
        protected void dalmeria()
        {
            //******************************************
            //W2 verzió ***************************
            Class.W2Ver w2Ver = new Class.W2Ver();
            VerzioTextBoxLabel.Text = w2Ver.Version;
            //******************************************


            //**************** Aktiv Node **************
            String node = "";
            HttpCookie cookies = Request.Cookies["AktivNode"];
            if (cookies != null)
            {
                // Each of Node1 through Node7 is added with a trailing comma, and missing values
                // come out as empty text. For example, Node1=A and Node2=B give "A,B,,,,,," with
                // seven commas.
                for (int i = 1; i < 8; ++i)
                {
                    node += cookies.Values["Node" + i] + ",";
                }
            }
            AktivNodeTextBoxLabel.Text = node;
            //******************************************

            //**************** Aktiv Catalog **************
            String catalog = Request.Cookies["Catalog"].Value;
            CatalogTextBoxLabel.Text = catalog;
            //******************************************

            //*********  aktîv WebÍksz2 telepîtée *************
            try
            {
                // The SOAP endpoint address comes from the user_permissionSoap app setting. It is
                // built here on each load instead of being read from a client configuration.
                System.ServiceModel.BasicHttpBinding ADAT = new System.ServiceModel.BasicHttpBinding();
                ADAT.Name = "user_permissionSoap";
                System.ServiceModel.EndpointAddress cim = new System.ServiceModel.EndpointAddress(ConfigurationManager.AppSettings["user_permissionSoap"]);
                synoro.myServiceReference.user_permissionSoapClient client = new synoro.myServiceReference.user_permissionSoapClient(ADAT, cim);
                String Aktive = client.SynoRoAktive(catalog);
                AktivPtelTextBoxLabel.Text = Aktive;
            }
            catch (Exception)
            { }
            //********************************************

            //******************  lokáls telepîtée *******************
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = "SELECT BinData FROM [aspnet_DataBases] WHERE Catalog = @Catalog";
            // The catalog is passed as a parameter. The null check sends an empty string when the
            // cookie value is null.
            cmd.Parameters.AddWithValue("@Catalog", (object)catalog ?? string.Empty);
            Account.titkoska crypt = new Account.titkoska();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            // ExecuteScalar returns the BinData column of the first matching row, and
            // titkoska.dekodol turns those bytes back into the text shown in the label.
            AktivLocalTextBoxLabel.Text = crypt.dekodol((byte[])cmd.ExecuteScalar());
            con.Close();
            //***************************************************
        }
        /// <summary>
        /// The connection must be created before dalmeria runs, because dalmeria uses it for its
        /// query.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            String GetConnectString = ConfigurationManager.ConnectionStrings["SynoroMain"].ConnectionString;
            con = new System.Data.SqlClient.SqlConnection(GetConnectString);
            TBLsessionCounter.Text = Settings.SessionCounter.ToString();

            dalmeria();
        }


    }
}
