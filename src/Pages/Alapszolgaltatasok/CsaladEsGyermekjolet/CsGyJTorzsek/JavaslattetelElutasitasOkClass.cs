/*
 * Defines the list and edit data objects for two lookup tables of reasons, CsGyJJavElutOka and
 * CsGyJJavMegszuntOka. Each SelData class fills its column layout and query pieces in its
 * constructor. Its Init then sets the key, the paging and the insert page address, and a Select
 * page hands the object to a table control. Each InsData class builds its query and insert strings
 * only in Init, and gives the defaults for a fresh row through Get_New_Row. The two regions differ
 * only in table, key column and captions.
 */
using System.Web;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    #region JavaslattetelElutasitasOk

		public class SelData_JavaslattetelElutasitasOk : OsSzukitoTablaAdatok
		{
			public override void Set_TablaOszlopok()
			{
				TOK = new TablaOszlopok();
				// Two visible columns: the name at width 800 with a text filter, and the active
				// flag at width 80 with the LogikaiNemSzur filter type. The key column is selected
				// but not listed here.
				TOK.Add("Megnevezes", "Elutasítás oka", 800, HorizontalAlign.Left, SzuroType.Szoveg, true);
 				TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.LogikaiNemSzur, true);
			}

			public override void Set_SzukitoSelectString()
			{
				SSS = new SzukitoSelectString();
				SSS.select_string = "SELECT JavElutOkaID,Megnevezes,Aktiv";
				SSS.from_string = "FROM CsGyJJavElutOka";
				// By default only active rows are listed. The Select page replaces this with WHERE
				// 1=1 after construction, which works because the constructor has already created
				// SSS.
				SSS.where_string = "WHERE Aktiv = 1";
				SSS.orderby_string = "ORDER BY Megnevezes";
			}

            public override void Init()
            {
                MainIndex = "JavElutOkaID";
                orderNev = "";
                // Paging starts on page 1 with 10 rows per page, keyed by JavElutOkaID.
                RowPerPage = 10;
                PagerPage = 1;

                InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JavaslattetelElutasitasOk_Insert.aspx";
            }

            /// <summary>
            /// Both setters run here rather than in Init, so SSS and TOK exist as soon as the
            /// object is built and can be changed before Init is called.
            /// </summary>
            public SelData_JavaslattetelElutasitasOk()
            {
                Set_TablaOszlopok();
                Set_SzukitoSelectString();
            }
		}

        public class InsData_JavaslattetelElutasitasOk : OsInsFormDatas
        {

            public override void Set_InsertString()
            {
                SIS = new SzukitoInsertString();

                SIS.select_string = "SELECT JavElutOkaID,Megnevezes,Aktiv";
                SIS.from_string = "FROM CsGyJJavElutOka";
                SIS.where_string = "WHERE 1=1";
                SIS.orderby_string = "";

                // The key column is left out of the insert column list and named separately in
                // ID_string, while the select list above still reads it.
                SIS.Insert_string = "Megnevezes,Aktiv";
                SIS.table_string = "CsGyJJavElutOka";
                SIS.ID_string = "JavElutOkaID";
            }

            public override void Get_New_Row(ref DataRow ujsor)
            {

                // A fresh row starts with key 0, an empty name and the active flag set.
                ujsor["JavElutOkaID"] = 0;
                ujsor["Megnevezes"] = "";
                ujsor["Aktiv"] = true;
            }

            public override void Init()
            {
                // SIS is built only here, not in a constructor, so Init must run before the
                // object's query strings are used.
                this.Set_InsertString();
            }
        }

    #endregion

    #region JavaslattetelMegszuntetesOk

		public class SelData_JavaslattetelMegszuntetesOk : OsSzukitoTablaAdatok
		{
			public override void Set_TablaOszlopok()
			{
				TOK = new TablaOszlopok();
				TOK.Add("Megnevezes", "Megszüntetés oka", 800, HorizontalAlign.Left, SzuroType.Szoveg, true);
 				TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.LogikaiNemSzur, true);
			}

			public override void Set_SzukitoSelectString()
			{
				SSS = new SzukitoSelectString();
				SSS.select_string = "SELECT JavMegszuntOkaID,Megnevezes,Aktiv";
				SSS.from_string = "FROM CsGyJJavMegszuntOka";
				// Same pattern as the rejection-reason list, against CsGyJJavMegszuntOka keyed by
				// JavMegszuntOkaID.
				SSS.where_string = "WHERE Aktiv = 1";
				SSS.orderby_string = "ORDER BY Megnevezes";
			}

            public override void Init()
            {
                MainIndex = "JavMegszuntOkaID";
                orderNev = "";
                RowPerPage = 10;
                PagerPage = 1;

                InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JavaslattetelMegszuntetesOk_Insert.aspx";
            }

            public SelData_JavaslattetelMegszuntetesOk()
            {
                Set_TablaOszlopok();
                Set_SzukitoSelectString();
            }
		}

        public class InsData_JavaslattetelMegszuntetesOk : OsInsFormDatas
        {

            public override void Set_InsertString()
            {
                SIS = new SzukitoInsertString();

                SIS.select_string = "SELECT JavMegszuntOkaID,Megnevezes,Aktiv";
                SIS.from_string = "FROM CsGyJJavMegszuntOka";
                SIS.where_string = "WHERE 1=1";
                SIS.orderby_string = "";

                SIS.Insert_string = "Megnevezes,Aktiv";
                SIS.table_string = "CsGyJJavMegszuntOka";
                SIS.ID_string = "JavMegszuntOkaID";
            }

            public override void Get_New_Row(ref DataRow ujsor)
            {

                ujsor["JavMegszuntOkaID"] = 0;
                ujsor["Megnevezes"] = "";
                ujsor["Aktiv"] = true;
            }

            public override void Init()
            {
                this.Set_InsertString();
            }
        }

    #endregion

}
