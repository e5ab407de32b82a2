/*
 * Declares shared building blocks: a process-wide counter, an interface for reporting errors and
 * reading host values, fixed image paths for grid and popup buttons, a filter-kind enum, and an
 * interface exposing a DataTable.
 */
using System.Data;

namespace synoro
{
    public static class Settings
    {
        /// <summary>
        /// Static, so one value is shared by every caller in the AppDomain rather than per user,
        /// and it restarts at 0 whenever the AppDomain loads.
        /// </summary>
        public static int SessionCounter = 0;
    }
}

namespace synoro.Class
{
    public interface IErrorMasterP
    {
        void SetErrorMessage(string _error);
        void SetPopupErrorMessage(string _error);
        void HideErrorMessage();
        int GetMenuNumber();
        string GetUniqCode();
    }

    public static class Kepek
    {
        //ucEmptyGrid
        public const string SelectButImgGrid = "~/images_elemek/KSZH_SELECT_24_24.png";
        public const string EditButImgGrid = "~/images_elemek/KSZH_EDIT_NEW_24_24.png";
        public const string SearchButImgGrid = "~/images_elemek/KSZH_SEARCH_24_24.png";
        /// <summary>
        /// FindDeleteButImgGrid, CancelButImgGrid and PopupDeleteImg all point to the same image
        /// file.
        /// </summary>
        public const string FindDeleteButImgGrid = "~/images_elemek/KSZH_CANCEL_24_24.png";
        public const string NewButImgGrid = "~/images_elemek/KSZH_NEW_24_24.png";
        public const string SAveButImgGrid = "~/images_elemek/KSZH_SAVE_24_24.png";
        public const string CancelButImgGrid = "~/images_elemek/KSZH_CANCEL_24_24.png";
        public const string PrintButImgGrid = "~/images_elemek/KSZH_PRINT_24_24.png";
        public const string CopykaButImgGrid = "~/images_elemek/KSZH_MOVE_RIGHT_24_24.png";

        //ucEmptyPopup
        public const string PopupButImg = "~/images_elemek/KSZH_BROWSE_36_36.png";
        public const string PopupDeleteImg = "~/images_elemek/KSZH_CANCEL_24_24.png";
    }

    public enum SzuroType
    {
        /// <summary>
        /// First member, so it is 0 and the default value of any unset SzuroType.
        /// </summary>
        Nincs,
        Szoveg,
        Logikai,
        LogikaiNemSzur,
        Kep,
        Penz,
        LogikaiX
    };
}

namespace synoro.Pages.UserControls
{
    public interface LogItems
    {
        DataTable Fields { get; set; }
    }
}
