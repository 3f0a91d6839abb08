/*
 * Drives the shop app on a simulated phone through its product pages. It checks that adding to the
 * cart respects the chosen attributes and quantity, and that visiting one page after another
 * leaves the app idle. Each test starts from the home screen, as a logged-in user or, in the last
 * test, as a guest. It asserts on the screen text that each tap or command returns.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace CourierApp.Tests
{
    [Collection("Phone")]
    public class JobProductTests
    {
        [Fact]
        public async Task Product_page_adds_to_cart_with_chosen_attributes_and_without_attributes()
        {
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                var page = phone.Tap("p101_thumb.jpg", "Image");
                // The tapped thumbnail p101_thumb.jpg opens a page showing the full-size p101.jpg
                // and the cake's name.
                Assert.Contains("Row \"p101.jpg\"", page);
                Assert.Contains("Chocolate Truffle Cake", page);
                phone.Tap("ADD", "Button");
                // On this product, ADD opens an attribute picker, and a size has to be picked and
                // confirmed before Add to cart.
                phone.Tap("Choose a size", "Row", "pick");
                phone.Tap("Medium", "Row", "pick");
                phone.Tap("Confirm", "Button");
                // After Confirm, the page price reads ₹ 560, the price for the Medium size.
                Assert.Contains("Label \"₹ 560\"", phone.Screen());
                Assert.Contains("Toast: Item add in cart successfully..", phone.Tap("Add to cart", "Button"));
                phone.Run("back");

                // ADD on p113 adds it at once, with no picker, at the quantity set by one tap on
                // plusicon.
                phone.Tap("p113_thumb.jpg", "Image");
                phone.Tap("plusicon", "Image");
                Assert.Contains("Toast: Item add in cart successfully..", phone.Tap("ADD", "Button"));
                phone.Tap("carttab", "Toolbar");
                // The cart lists both products in the order they were added. The cookies show
                // quantity 2: the starting 1 plus one tap. Their ₹ 320 matches two at the ₹ 160
                // listed in the store search test.
                Assert.Equal(new[] { "Chocolate Truffle Cake | ₹ 560 | 1", "Chocolate Chip Cookies | ₹ 320 | 2" }, phone.Rows());
            }
        }

        [Fact]
        public async Task Quantity_chosen_on_the_product_page_reaches_the_cart_for_a_product_with_attributes()
        {
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                phone.Tap("p101_thumb.jpg", "Image");
                phone.Tap("plusicon", "Image");
                phone.Tap("ADD", "Button");
                phone.Tap("Choose a size", "Row", "pick");
                phone.Tap("Large", "Row", "pick");
                phone.Tap("Confirm", "Button");
                Assert.Contains("Toast: Item add in cart successfully..", phone.Tap("Add to cart", "Button"));
                phone.Tap("carttab", "Toolbar");
                // Quantity 2 from one plus tap survives the trip through the size picker, and the
                // Large row shows ₹ 1200.
                Assert.Equal(new[] { "Chocolate Truffle Cake | ₹ 1200 | 2" }, phone.Rows());
            }
        }

        [Fact]
        public async Task Required_attribute_unchosen_adds_nothing()
        {
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                phone.Tap("p101_thumb.jpg", "Image");
                phone.Tap("ADD", "Button");
                // With no size chosen, Add to cart answers with the required-attributes message
                // instead of the success toast.
                Assert.Contains("Please select required attributes", phone.Tap("Add to cart", "Button"));
            }
        }

        [Fact]
        public async Task Product_pages_seen_one_after_another_leave_the_app_responsive()
        {
            using (var phone = await ShopPhone.AtHomeAsync(guest: true))
            {
                // Each product page runs a one-second clock while it is shown.
                phone.IdleTimeout = System.TimeSpan.FromSeconds(3);
                // Seven visits, with p102 opened twice, so a page is shown again after its earlier
                // clock should have stopped. A "still busy" reply to any tap or back fails the
                // test.
                foreach (var image in new[] { "p101", "p102", "p110", "p113", "p104", "p106", "p102" })
                {
                    Assert.DoesNotContain("still busy", phone.Tap(image + "_thumb.jpg", "Image"));
                    Assert.DoesNotContain("still busy", phone.Run("back"));
                }
            }
        }
    }
}
