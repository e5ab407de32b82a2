/*
 * Keeps its items in view state as three parallel arrays (keys, display names and a selected flag
 * per item), showing unselected items in the upper list box and selected ones in the lower.
 * Insert_New_Items and Insert_New2_Items replace the items and clear every flag but do not redraw,
 * so Update_Item_Lists must be called to show them. The move buttons, Set_Value and SetSelected
 * change only the flags. The getters then read keys or names back by flag, so all three arrays
 * must keep the same length.
 */
using System;
using System.Data;
using System.Text;
using System.Web.UI.WebControls;

namespace synoro.Pages.UserControls
{
    /// <summary>
    /// Két lista: felül a választható, alul a kiválasztott tételek.
    /// Insert_New_Items: {mezőnév, szöveg} párok, minden tétel egy bit mező (az InsertFormControl a GetItems/Set_Value-val olvassa, írja);
    /// Insert_New2_Items: {szöveg, azonosító} párok (a Szoveg tárai), a kiválasztott tételek sorszáma (0-tól, ahogy a Szoveg tárát
    /// indexelik: ClsHSNYTevNap.Load_EllatReszl) a GetSelected.
    /// </summary>
    public partial class UCDualListBox : ClsMyUserControls
    {
        private string[] Kulcsok
        {
            get { return (string[])ViewState["Kulcsok"] ?? new string[0]; }
            set { ViewState["Kulcsok"] = value; }
        }
        private string[] Nevek
        {
            get { return (string[])ViewState["Nevek"] ?? new string[0]; }
            set { ViewState["Nevek"] = value; }
        }
        private bool[] Ertekek
        {
            get { return (bool[])ViewState["Ertekek"] ?? new bool[0]; }
            set { ViewState["Ertekek"] = value; }
        }
        private bool Mezok
        {
            get { return ViewState["Mezok"] != null && (bool)ViewState["Mezok"]; }
            set { ViewState["Mezok"] = value; }
        }

        public bool Enabled
        {
            get { return FelsoListBox.Enabled; }
            set { FelsoListBox.Enabled = AlsoListBox.Enabled = LeButton.Enabled = FelButton.Enabled = value; }
        }

        private void Betolt(string[,] tar, int kulcs, int nev, bool mezok)
        {
            int db = tar.GetLength(0);
            string[] k = new string[db], n = new string[db];
            for (int i = 0; i < db; i++)
            {
                // In field mode the key is the field name from column 0; otherwise the key is the
                // row index as text, so GetSelected returns positions. E.g. Insert_New2_Items with
                // rows {"A","7"},{"B","9"} gives keys "0","1" and names "A","B", and column 1 is
                // not stored.
                k[i] = mezok ? tar[i, kulcs] : i.ToString();
                n[i] = tar[i, nev];
            }
            Kulcsok = k;
            Nevek = n;
            Ertekek = new bool[db];
            Mezok = mezok;
        }

        public void Insert_New_Items(string[,] tar)
        {
            Betolt(tar, 0, 1, true);
        }

        public void Insert_New2_Items(string[,] tar)
        {
            Betolt(tar, 1, 0, false);
        }

        public void Erase_All_Items()
        {
            Kulcsok = Nevek = new string[0];
            Ertekek = new bool[0];
            Update_Item_Lists();
        }

        public void Reset()
        {
            Ertekek = new bool[Kulcsok.Length];
            Update_Item_Lists();
        }

        public void Update_Item_Lists()
        {
            FelsoListBox.Items.Clear();
            AlsoListBox.Items.Clear();
            string[] n = Nevek;
            bool[] e = Ertekek;
            for (int i = 0; i < n.Length; i++)
                (e[i] ? AlsoListBox : FelsoListBox).Items.Add(new ListItem(n[i], i.ToString()));
        }

        public int VariableCount
        {
            // Only field-mode items count, so after Insert_New2_Items this is 0 even when items
            // exist.
            get { return Mezok ? Kulcsok.Length : 0; }
        }

        public Tuple<string, bool> GetItems(int i)
        {
            return new Tuple<string, bool>(Kulcsok[i], Ertekek[i]);
        }

        public void Set_Value(int i, bool ertek)
        {
            // The changed array is written back to view state. The control does not redraw, and an
            // i outside the loaded item count throws.
            bool[] e = Ertekek;
            e[i] = ertek;
            Ertekek = e;
        }

        public bool Van_alul
        {
            get { return Array.IndexOf(Ertekek, true) >= 0; }
        }

        public string[] GetSelected
        {
            get
            {
                System.Collections.Generic.List<string> lista = new System.Collections.Generic.List<string>();
                string[] k = Kulcsok;
                bool[] e = Ertekek;
                for (int i = 0; i < k.Length; i++)
                    if (e[i]) lista.Add(k[i]);
                return lista.ToArray();
            }
        }

        public string GetSelectedNames
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                string[] n = Nevek;
                bool[] e = Ertekek;
                for (int i = 0; i < n.Length; i++)
                    if (e[i]) sb.Append(n[i] + "; ");
                return sb.ToString();
            }
        }

        public void SetSelected(DataTable kivalasztott)
        {
            string[] k = Kulcsok;
            bool[] e = new bool[k.Length];
            foreach (DataRow sor in kivalasztott.Rows)
            {
                // The first column of each row is compared as text with the keys. Rows with no
                // matching key are ignored, and every flag not matched is cleared; e.g. keys
                // "0","1","2" and rows 2 and 5 select only the third item.
                int i = Array.IndexOf(k, sor[0].ToString());
                if (i >= 0) e[i] = true;
            }
            Ertekek = e;
            Update_Item_Lists();
        }

        private void Athelyez(ListBox honnan, bool alulra)
        {
            bool[] e = Ertekek;
            foreach (ListItem li in honnan.Items)
                if (li.Selected) e[Convert.ToInt32(li.Value)] = alulra;
            Ertekek = e;
            Update_Item_Lists();
        }

        protected void LeButton_Click(object sender, EventArgs e)
        {
            Athelyez(FelsoListBox, true);
        }

        protected void FelButton_Click(object sender, EventArgs e)
        {
            Athelyez(AlsoListBox, false);
        }
    }
}
