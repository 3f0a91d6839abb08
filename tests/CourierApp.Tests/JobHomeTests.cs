/*
 * Walks a guest's Home page. It checks the banners, the category strip and the section rows, then
 * opens a category and a banner, then each "See All" store page with its ten-per-page paging, a
 * page load that fails, and the Daily Deal sort. The tests compare the list rows from Rows()
 * directly as "name | price" strings.
 */
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;

namespace CourierApp.Tests
{
    [Collection("Phone")]
    public class JobHomeTests
    {
        [Fact]
        public async Task Home_shows_banners_categories_and_rows_and_See_all_opens_each_store_with_sort_and_paging()
        {
            using (var phone = await ShopPhone.AtHomeAsync(guest: true))
            {
                var home = phone.Screen();
                Assert.Contains("Row \"banner_truffle.jpg\"", home);
                Assert.Contains("Tap \"Cakes\"", home);
                foreach (var row in new[] { "Daily Deal", "New Product", "Most Viewed", "Most Purchased", "Bakery", "Beverages", "Snacks" })
                    Assert.Contains("Tap \"" + row + " | See All\"", home);

                // A category of the strip and a banner open their products.
                phone.Tap("Cakes");
                // The Cakes strip lists four products, among them Chocolate Chip Cookies at 160.
                Assert.Equal(4, phone.Rows().Length);
                Assert.Contains("Chocolate Chip Cookies | ₹ 160", phone.Rows());
                phone.Run("back");
                phone.Tap("banner_beverages.jpg", "Row");
                // The beverages banner opens a list with Masala Chai first.
                Assert.Equal("Masala Chai | ₹ 50", phone.Rows()[0]);
                phone.Run("back");

                // Pairs each section row with the page type that its "See All" opens.
                var stores = new[] { ("New Product", "NewProductStore"), ("Most Viewed", "MostViewedStore"),
                    ("Most Purchased", "MostPurchasedStore"), ("Snacks", "OtherCategoryStore") };
                foreach (var (row, page) in stores)
                {
                    Assert.Contains(page, phone.Tap(row + " | See All"));
                    // Ten a page: scrolling to the end brings the other three products.
                    Assert.Equal(row == "Snacks" ? 3 : 10, phone.Rows().Length);
                    if (row != "Snacks")
                    {
                        phone.Tap("List", "List", "scroll");
                        // Distinct() keeps a repeated row from counting twice: ten from the first
                        // page plus three from the second make 13.
                        Assert.Equal(13, phone.Rows().Distinct().Count());
                    }
                    phone.Run("back");
                }

                // A page that fails to load stops the list's spinner.
                phone.Tap("Most Viewed | See All");
                // Unreachable runs the scroll while the server can't be reached and returns the
                // screen, which shows the refusal.
                Assert.Contains("Connection refused", ServerFixture.Unreachable(() => phone.Tap("List", "List", "scroll")));
                // Reads the page on top of the detail stack and checks that its spinner was
                // stopped.
                Assert.False(phone.Loop.Invoke(() =>
                    ((Views.Store.MostViewedStore)((FlyoutPage)Application.Current.MainPage).Detail.Navigation.NavigationStack.Last()).Indicator.IsRunning));
                phone.Run("back");

                phone.Tap("Daily Deal | See All");
                // Each row reads "name | price | deal price".
                Assert.Equal(new[] { "Chocolate Truffle Cake | ₹ 650 | ₹ 520", "Red Velvet Cake | ₹ 720 | ₹ 610", "Cold Coffee | ₹ 150 | ₹ 120" }, phone.Rows());
                phone.Tap("sort.png", "Toolbar");
                phone.Tap("PRICE HIGH TO LOW", "Row", "pick");
                phone.Tap("SUBMIT");
                var sortedDeals = new[] { "Red Velvet Cake | ₹ 720 | ₹ 610", "Chocolate Truffle Cake | ₹ 650 | ₹ 520", "Cold Coffee | ₹ 150 | ₹ 120" };
                // High to low puts 610 before 520 before 120, and the list prices 720, 650 and 150
                // are in the same order.
                Assert.Equal(sortedDeals, phone.Rows());
                phone.Tap("List", "List", "scroll");
                // Scrolling after the sort adds nothing, because all three deals fit on one page.
                Assert.Equal(sortedDeals, phone.Rows());
            }
        }
    }
}
