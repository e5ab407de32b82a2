namespace synoro.Pages.UserControls
{
    /// <summary>
    /// A SzukitoGridControl állapota (Session[..."t_SzCoStatusz"]): lista, szerkesztés, új elem.
    /// </summary>
    public static class StartType
    {
        /// <summary>
        /// setup_page and set_filters test these as literal 1, 2, 3.
        /// </summary>
        public const int Normal_Grid = 1;
        public const int Edit_Mode = 2;
        public const int New_Mode = 3;
    }
}
