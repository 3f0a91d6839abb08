using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CourierApp.OrderService;
using CourierApp.UserService;
using Order = ShopServer.Order;
using Phone;
using Xunit;
using static CourierApp.Tests.ServerFixture;

namespace CourierApp.Tests
{
    // Cart, checkout, my orders and notifications, driven through the pages on the Phone.
    [Collection("Phone")]
    public class JobOrderTests
    {
        // Taps (or picks, types...) the first element whose line holds the text; the screen after it.
        private static string Do(Handset phone, string verb, string text, string kind = null, string typed = null)
        {
            int n = phone.Find(text, kind);
            Assert.True(n > 0, "no \"" + text + "\" on the screen:\n" + phone.Screen());
            return phone.Run(verb + " " + n + (typed == null ? "" : " " + typed));
        }

        // A phone on store Central Bakehouse with a new user logged in through Login1; the user's account.
        private static async Task<(Handset phone, UserToken user)> LoggedInAsync()
        {
            var user = await NewUserAsync("secret12");
            var phone = new Handset(Path.Combine(Path.GetTempPath(), "phone-" + Guid.NewGuid().ToString("N")));
            phone.Start(() => new App());
            phone.Screen();
            Do(phone, "pick", "Central Bakehouse", "Row");
            phone.Run("tab 4");
            phone.Run("ok");
            var account = (await StoreAsync()).Accounts.First(a => a.Id == user.UserId);
            Do(phone, "type", "Email Address / Phone No", "Entry", account.Phone);
            Do(phone, "type", "Password", "Entry", "secret12");
            var screen = Do(phone, "tap", "LOGIN", "Button");
            Assert.True(screen.Contains("Tabs:"), screen);
            return (phone, user);
        }

        // From Home: Bakery's "See all" store page, the product's cart icon, then the cart.
        private static string AddAndOpenCart(Handset phone, params string[] products)
        {
            phone.Run("tab 1");
            Do(phone, "tap", "Bakery | See All");
            foreach (var product in products)
                Assert.Contains("Toast: Item add in cart", phone.Run("tap " + (phone.Find(product, "Row") + 3)));
            return Do(phone, "tap", "carttab", "Toolbar");
        }

        private static async Task<Order> CartOrderAsync(UserToken user) =>
            (await StoreAsync()).Orders.Single(o => o.UserId == user.UserId && o.Status == "CART");

        [Fact]
        public async Task Cart_changes_quantity_deletes_applies_and_removes_a_coupon_and_sends_delivery_type_and_remarks()
        {
            var (phone, user) = await LoggedInAsync();
            using (phone)
            {
                var screen = AddAndOpenCart(phone, "Whole Wheat Bread", "Garlic Focaccia");
                Assert.Contains("Total: ₹210", screen);
                screen = phone.Run("tap " + (phone.Find("Whole Wheat Bread", "Row") + 3));   // plus
                Assert.Contains("Whole Wheat Bread | ₹ 120 | 2", screen);
                Assert.Contains("Total: 273", screen);
                phone.Run("tap " + (phone.Find("Garlic Focaccia", "Row") + 4));              // delete
                screen = phone.Run("ok");
                Assert.DoesNotContain("Garlic Focaccia", screen);
                Assert.Contains("Total: 126", screen);
                Assert.Equal(new[] { 2.0 }, (await CartOrderAsync(user)).Items.Select(i => i.Quantity));

                Do(phone, "tap", "Have a Promo Code");
                Do(phone, "type", "Enter Promo Code", "Entry", "WELCOME10");
                screen = Do(phone, "tap", "APPLY", "Button");
                Assert.Contains("Total: ₹113.4", screen);
                Assert.Equal("WELCOME10", (await CartOrderAsync(user)).Coupon);
                screen = Do(phone, "tap", "Remove Coupan", "Button");
                Assert.Contains("Total: ₹126", screen);
                Assert.Contains("Have a Promo Code", screen);

                Assert.Contains("CHOOSE DELIVERY TYPE", Do(phone, "tap", "CHECKOUT", "Button"));
                Do(phone, "type", "Any Special Instructions?", "Editor", "Ring the bell");
                Assert.Contains("(ListOfAddresses)", Do(phone, "tap", "SUBMIT", "Button"));
                var order = await CartOrderAsync(user);
                Assert.Equal((DeliveryType.Delivery, "Ring the bell", null), (order.DeliveryType, order.Remarks, order.Coupon));
                Assert.Empty(phone.Crashes);
            }
        }
    }
}
