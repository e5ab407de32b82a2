/*
 * Describes how the edit form for the JogiSzemely table reads and writes a record: the columns
 * selected, the columns inserted, the key column and the defaults of a new row. Query strings are
 * built only when Init runs. The constructor prepares six named parameters, each starting as an
 * empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
	public class InsData_JogiSzemelyek : OsInsFormDatas
	{
		public override void Set_InsertString()
		{
			SIS = new SzukitoInsertString();

            StringBuilder SelectString = new StringBuilder();
            // Each fragment except the last ends with a comma, which separates it from the next
            // one; the select list holds 18 columns, including the key.
            SelectString.Append("SELECT JogiSzemelyID,Nev,Adoszam,Megjegyzes,Aktiv,TitulusID,Mobil,ListaRovidNev,TipusID,");
            SelectString.Append("KontaktSzemelyNeve,KontaktSzemelyTelSzam,KontaktSzemelyEmail,RogzitoUser,RogzitesDatum,");
            SelectString.Append("Fajta,MasIntezmeny,Email,SzMobil");

			SIS.select_string = SelectString.ToString();
			SIS.from_string = "FROM JogiSzemely";
			SIS.where_string = "WHERE 1=1";
			SIS.orderby_string = "";

            StringBuilder InsertString = new StringBuilder();
            // The insert list holds the other 17 columns, without JogiSzemelyID, in a different
            // order from the select list.
            InsertString.Append("Nev,Adoszam,Megjegyzes,Aktiv,TitulusID,");
            InsertString.Append("ListaRovidNev,TipusID,KontaktSzemelyNeve,KontaktSzemelyTelSzam,");
            InsertString.Append("KontaktSzemelyEmail,RogzitoUser,RogzitesDatum,Mobil,Fajta,MasIntezmeny,Email,SzMobil");
            
			SIS.Insert_string = InsertString.ToString();
			SIS.table_string = "JogiSzemely";
			SIS.ID_string = "JogiSzemelyID";
		}

		public override void Get_New_Row(ref DataRow ujsor)
		{

			ujsor["JogiSzemelyID"] = 0;
			ujsor["Nev"] = "";
			ujsor["Adoszam"] = "";
			ujsor["Megjegyzes"] = "";
			ujsor["Aktiv"] = true;
			ujsor["TitulusID"] = 0;
			ujsor["Mobil"] = "";
			ujsor["ListaRovidNev"] = "";
			ujsor["TipusID"] = 0;
			ujsor["KontaktSzemelyNeve"] = "";
			ujsor["KontaktSzemelyTelSzam"] = "";
			ujsor["KontaktSzemelyEmail"] = "";
			ujsor["RogzitoUser"] = 0;
			// The recording time is taken when the new row is created, not when it is saved, and
			// the recording user starts at 0.
			ujsor["RogzitesDatum"] = DateTime.Now;
            ujsor["Fajta"] = "";
            ujsor["MasIntezmeny"] = false;
            ujsor["Email"] = "";
            ujsor["SzMobil"] = "";
		}

		public override void Init()
		{
			this.Set_InsertString();
		}
        public InsData_JogiSzemelyek()
        {
            // Dictionary.Add throws on a repeated key, so these six names must stay distinct.
            paramNevek = new string[] {"HAZIORVOS","TIPUS", "JELZORENDSZER", "JAVHATINT", "HATAROZAT", "MASSZOLGALAT" };
            paramok = new Dictionary<string, string>();
            foreach (string paramN in paramNevek)
            {
                paramok.Add(paramN, "");
            }
        }

	}
}
