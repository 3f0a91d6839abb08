/*
 * Follows a logged-in user's wishlist from heart taps on the Daily Deal list and on a product page
 * to the My wishlist page, where one entry is deleted.
 */
using System.Threading.Tasks;
using Xunit;

namespace CourierApp.Tests
{
    [Collection("Phone")]
    public class JobWishlistTests
    {
        [Fact]
        public async Task Hearts_on_tiles_and_product_page_add_and_remove_and_My_wishlist_lists_and_removes()
        {
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                phone.Tap("Daily Deal | See All");
                // Index 1 in a tile row is its heart. The truffle is tapped once and Red Velvet
                // Cake twice, so only the truffle stays wished.
                phone.TapInRow("Chocolate Truffle Cake", 1);
                phone.TapInRow("Red Velvet Cake", 1);
                var tiles = phone.TapInRow("Red Velvet Cake", 1);
                Assert.Contains("Row \"Chocolate Truffle Cake | ₹ 650 | ₹ 520\"\n    [14] Image \"filledheart.png\"", tiles);
                Assert.Contains("Row \"Red Velvet Cake | ₹ 720 | ₹ 610\"\n    [18] Image \"unfilledheart\"", tiles);

                // Index 2 opens the product page instead, and there Cold Coffee's heart starts
                // unfilled.
                phone.TapInRow("Cold Coffee", 2);
                Assert.Contains("Image \"unfilledheart\"", phone.Screen());
                Assert.Contains("Image \"filledheart.png\"", phone.Tap("unfilledheart", "Image"));
                phone.Run("back");
                // Two backs return through the list to the home screen before the menu is opened.
                phone.Run("back");

                phone.Run("menu");
                phone.Tap("MY WISHLIST");
                // The latest wish first.
                Assert.Equal(new[] { "Cold Coffee | ₹ 150", "Chocolate Truffle Cake | ₹ 650" }, phone.Rows());
                // On this page index 1 deletes the row, and the removal waits for ok on the
                // confirmation prompt.
                phone.TapInRow("Chocolate Truffle Cake", 1);
                Assert.Contains("Do you want delete ?", phone.Screen());
                phone.Run("ok");
                Assert.Equal(new[] { "Cold Coffee | ₹ 150" }, phone.Rows());
            }
        }
    }
}
