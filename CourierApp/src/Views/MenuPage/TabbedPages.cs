using Xamarin.Forms;

namespace CourierApp.Views.MenuPage
{
    /// <summary>
    /// The shop's main screen, shown as MenuPage's detail: one tab for each page of
    /// Views/TabbedPage that sets its Title and Icon. Written Xamarin.Forms.TabbedPage because
    /// inside CourierApp.Views the name TabbedPage is the namespace of those pages.
    /// </summary>
    public class TabbedPages : Xamarin.Forms.TabbedPage
    {
        public TabbedPages()
        {
            BarBackgroundColor = Color.White;
            SelectedTabColor = Color.FromHex(AppSettings.DailyDealBackgroundColor);
            UnselectedTabColor = Color.Gray;

            Children.Add(new Views.TabbedPage.HomeTabbedPage());
            Children.Add(new Views.TabbedPage.OffersTabbedPage());
            Children.Add(new Views.TabbedPage.NotificationTabbedPage());
            Children.Add(new Views.TabbedPage.ProfileTabbedPage());

            // The NavigationPage around this page shows its title: keep it the open tab's title.
            Title = CurrentPage?.Title;
            CurrentPageChanged += (sender, args) => Title = CurrentPage?.Title;
        }
    }
}
