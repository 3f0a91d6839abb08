/*
 * The app's look and switches, read by every page: colours as hex strings for Color.FromHex, the
 * app name shown in live chat, and whether the wishlist and rating parts of product tiles show.
 */
using CourierApp.AppData;

namespace CourierApp
{
    public static class AppSettings
    {
        public const string APPNAME = "Courier Shop";

        public const string AppPrimaryBackgroundColor = "#FFFFFF";
        public const string AppPrimaryTextColor = "#3F4B4F";
        public const string AppSecondaryBackgroundColor = "#EBEBEB";
        public const string AppSecondaryTextColor = "#808080";

        public const string ButtonPrimaryBackgroundColor = "#394C6B";
        public const string ButtonPrimaryTextColor = "#FFFFFF";
        public const string ButtonSecondaryBackgroundColor = "#3F4B4F";

        public const string MenuPrimaryBackgroundColor = "#394C6B";
        public const string MenuPrimaryTextColor = "#FFFFFF";

        public const string DailyDealBackgroundColor = "#EA2618";
        public const string DailyDealTextColor = "#FFFFFF";

        public const string LogInTextColor = "#FFFFFF";

        public const string ChatMeBackgroundColor = "#394C6B";
        public const string ChatMeTextColor = "#FFFFFF";
        public const string ChatAdminBackgroundColor = "#F2CABA";

        public static readonly bool AppMyWhishList = true;
        public static readonly bool AppRatingList = true;

        /// <summary>
        /// The signed-in user's id and token, as the login saved them in the settings store.
        /// </summary>
        public static string UserId { get { return new AppConfig().GetSetting("UserID").ToString(); } }
        public static string TokenId { get { return new AppConfig().GetSetting("TokenID").ToString(); } }
    }
}
