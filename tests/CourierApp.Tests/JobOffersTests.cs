/*
 * Covers the Offers tab: its deal list, the heart that puts a deal on the wishlist, and the cart
 * icon that opens a slide menu of attributes whose Save adds a cart line. It runs these for a
 * signed-in user and for a guest, who is asked to log in first. Results are checked in the shop's
 * records under shop.Sync.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace CourierApp.Tests
{
    [Collection("Phone")]
    public class JobOffersTests
    {
        [Fact]
        public async Task Offers_tab_lists_deals_wishes_and_adds_to_cart_through_the_attribute_slide_menu()
        {
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                // Tab 2 is Offers.
                phone.Run("tab 2");
                Assert.Equal(new[] { "Chocolate Truffle Cake | ₹ 650 | ₹ 520", "Red Velvet Cake | ₹ 720 | ₹ 610", "Cold Coffee | ₹ 150 | ₹ 120" }, phone.Rows());
                // Element 1 is a row's heart; tapping Red Velvet's fills the second of the three.
                phone.TapInRow("Red Velvet Cake", 1);
                Assert.Equal(new[] { "unfilledheart", "filledheart.png", "unfilledheart" },
                    phone.Items.Where(i => i.Text.Contains("heart")).Select(i => i.Text.Split('"')[1]));

                // Element 3 opens the PopupOfAttribute slide menu.
                phone.TapInRow("Chocolate Truffle Cake", 3);
                Assert.Contains("== Slide menu PopupOfAttribute", phone.Screen());
                phone.Tap("Choose a size", "Row", "pick");
                phone.Tap("Large", "Row", "pick");
                phone.Tap("Done");
                Assert.Contains("Toast: Item add in cart successfully..", phone.Tap("Save"));

                var shop = await ServerFixture.StoreAsync();
                var user = phone.Loop.Invoke(() => new AppData.AppConfig().GetSetting("UserID").ToString());
                lock (shop.Sync)
                {
                    Assert.Equal(new[] { "P102" }, shop.Accounts.Single(a => a.Id == user).Wishlist);
                    var line = shop.Orders.Single(o => o.UserId == user && o.Status == "CART").Items.Single();
                    // One Large Chocolate Truffle Cake: the stored line price is 600, the size
                    // included, against the deal price of 520.
                    Assert.Equal(("P101", 600.0, 1.0), (line.ProductId, line.Price, line.Quantity));
                }
            }
        }

        [Fact]
        public async Task After_a_guests_refused_save_and_a_sign_up_one_save_adds_one_line()
        {
            using (var phone = await ShopPhone.AtHomeAsync(guest: true))
            {
                // Offers tab: Cold Coffee's cart icon, Oat milk chosen in the slide menu, Save; the screen after it.
                string SaveColdCoffeeWithOatMilk()
                {
                    phone.Run("tab 2");
                    phone.TapInRow("Cold Coffee", 3);
                    phone.Tap("Milk", "Row", "pick");
                    phone.Tap("Oat milk", "Row", "pick");
                    phone.Tap("Done");
                    return phone.Tap("Save");
                }
                // A guest's Save asks to log in.
                Assert.Contains("Question: Alert: Please LogIn", SaveColdCoffeeWithOatMilk());
                // "cancel" declines the login prompt, so the test can sign up through the menu
                // instead.
                phone.Run("cancel");
                string mobile = JobAccountTests.NewMobile();
                // Turns the guest into a freshly signed-up user with a new mobile.
                JobAccountTests.SignUp(phone, mobile, "password1");

                var saved = SaveColdCoffeeWithOatMilk();
                // Exactly one toast: the refused Save must not be carried out again after the
                // sign-up.
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(saved, "Toast: Item add in cart"));
                var shop = await ServerFixture.StoreAsync();
                lock (shop.Sync)
                {
                    var user = shop.FindUser(mobile).Id;
                    var line = shop.Orders.Single(o => o.UserId == user && o.Status == "CART").Items.Single();
                    // One line for P110 at 140, Cold Coffee's deal price of 120 raised by the Oat
                    // milk choice.
                    Assert.Equal(("P110", 140.0, 1.0), (line.ProductId, line.Price, line.Quantity));
                }
            }
        }

        [Fact]
        public async Task A_guest_adding_from_Offers_is_asked_to_log_in()
        {
            using (var phone = await ShopPhone.AtHomeAsync(guest: true))
            {
                phone.Run("tab 2");
                phone.TapInRow("Red Velvet Cake", 3);
                phone.Tap("Choose a size", "Row", "pick");
                phone.Tap("Small", "Row", "pick");
                phone.Tap("Done");
                Assert.Contains("Question: Alert: Please LogIn", phone.Tap("Save"));
                // Answering ok leads to StartPage with no loading indicator left on the screen.
                var start = phone.Run("ok");
                Assert.Contains("# StartPage", start);
                Assert.DoesNotContain("Loading", start);
            }
        }
    }
}
