namespace synoro.Pages.Alapszolgaltatasok.KSH
{
    // The column letters of CSGYJOsap/SzocEtkOsap.XLSOszlop ("A", "AB") as the 1-based column index of an ExcelWorksheet.
    public static class IExcelTechnologyConsts
    {
        public static int getIndex(string oszlop)
        {
            int index = 0;
            foreach (char c in oszlop.Trim().ToUpperInvariant())
                index = index * 26 + (c - 'A' + 1);
            return index;
        }
    }
}
