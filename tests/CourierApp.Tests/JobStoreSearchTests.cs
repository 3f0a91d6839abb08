/*
 * Opens the shop's product search page and filter popup directly on a guest's phone. It then
 * checks that a text search, and a category plus egg filter, return the matching products from the
 * server.
 */
using System.Linq;
using System.Threading.Tasks;
using CourierApp.ProductService;
using CourierApp.Views.PopUp;
using CourierApp.Views.Store;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace CourierApp.Tests
{
    // The store pages build their Search and Filter toolbar items but never add them: the test opens what they would.
    [Collection("Phone")]
    public class JobStoreSearchTests
    {
        [Fact]
        public async Task Hidden_search_page_and_filter_popup_query_the_shop()
        {
            using (var phone = await ShopPhone.AtHomeAsync(guest: true))
            {
                // The Daily Deal list is opened first, so the search page is pushed on top of it.
                phone.Tap("Daily Deal | See All");
                // The push goes through the flyout's Detail navigation on the app's loop, and the
                // following "screen" command reads the new page.
                phone.Loop.Invoke(() => { ((FlyoutPage)Application.Current.MainPage).Detail.Navigation.PushAsync(new SearchProduct("DailyDeal", "")); });
                phone.Run("screen");
                phone.Run("type " + phone.Find("SearchBar") + " cake");
                phone.Run("enter " + phone.Find("SearchBar"));
                // "cake" matches both cakes, each shown with its list price and its lower deal
                // price.
                Assert.Equal(new[] { "Chocolate Truffle Cake | ₹ 650 | ₹ 520", "Red Velvet Cake | ₹ 720 | ₹ 610" }, phone.Rows());
                phone.TapInRow("Red Velvet Cake", 2);
                // Index 2 in a search row is its heart: only Red Velvet Cake's heart fills, while
                // the truffle's stays unfilled.
                Assert.Equal(new[] { "unfilledheart", "filledheart.png" },
                    phone.Items.Where(i => i.Text.Contains("heart")).Select(i => i.Text.Split('"')[1]));
                phone.Run("back");

                // A fresh ProductFilterOptions opens the popup with no choices made.
                phone.Loop.Invoke(() => { PopupNavigation.PushAsync(new FilterProductPopup(new ProductFilterOptions())); });
                phone.Run("screen");
                Assert.Contains("Row \"Cakes\"", phone.Tap("SELECT CATEGORY"));
                phone.Tap("Cakes", "Row", "pick");
                phone.Tap("SUBMIT", "Button");
                // Taps the control one index past the NONVEG label, the one that follows it on
                // screen.
                phone.Run("tap " + (phone.Find("NONVEG") + 1));
                phone.Tap("SUBMIT", "Button");
                // The egg-marked products of the chosen category: the eggless cake is left out.
                Assert.Equal(new[] { "Chocolate Truffle Cake | ₹ 650 | ₹ 520", "Red Velvet Cake | ₹ 720 | ₹ 610", "Chocolate Chip Cookies | ₹ 160" }, phone.Rows());
            }
        }
    }
}
