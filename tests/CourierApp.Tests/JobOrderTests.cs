/*
 * Tests a signed-in user's cart, checkout, My Orders and notifications through the pages on the
 * handset, and checks the server's records through StoreAsync. LoggedInAsync gives a fresh phone
 * plus the user's id and token from the app's settings. AddAndOpenCart fills the cart from the
 * Bakery store page, and NewAddress saves a Pune address. PlacedOrderAsync places an order
 * directly through OrderClient, so My Orders and notifications have something to show. Totals add
 * 5% tax to the subtotal after any coupon: 120 less WELCOME10's 10% is 108, plus 5.4 tax, giving
 * 113.4.
 */
using System.Linq;
using System.Threading.Tasks;
using CourierApp.AppData;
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
        // Types the text into the first element whose line holds the label; the screen after it.
        private static string Type(Handset phone, string label, string kind, string text) =>
            phone.Run("type " + phone.Find(label, kind) + " " + text);

        // A phone on store Central Bakehouse with a new user signed in; the user's login.
        private static async Task<(Handset phone, UserToken user)> LoggedInAsync()
        {
            var phone = await ShopPhone.AtHomeAsync();
            // Settings are read on the app's loop; the token lets tests call the order service as
            // this user.
            var user = phone.Loop.Invoke(() => new UserToken
            {
                UserId = new AppConfig().GetSetting("UserID").ToString(), Token = new AppConfig().GetSetting("TokenID").ToString()
            });
            return (phone, user);
        }

        // From Home: Bakery's "See all" store page, the product's cart icon, then the cart.
        private static string AddAndOpenCart(Handset phone, params string[] products)
        {
            // Tab 1 is Home, so the helper works from whichever tab is showing.
            phone.Run("tab 1");
            phone.Tap("Bakery | See All");
            foreach (var product in products)
                Assert.Contains("Toast: Item add in cart", phone.TapInRow(product, 3));
            return phone.Tap("carttab", "Toolbar");
        }

        // On the address list: a new address, 12 MG Road in Pune, saved; the screen after it.
        private static string NewAddress(Handset phone)
        {
            phone.Tap("Add a New Address", "Button");
            Type(phone, "Enter Address Here", "Entry", "12 MG Road");
            // City, State/Region and Pincode take the element just after their label, hence the
            // +1.
            phone.Run("type " + (phone.Find("City") + 1) + " Pune");
            phone.Run("type " + (phone.Find("State/Region") + 1) + " Maharashtra");
            Type(phone, "India", "Entry", "India");
            phone.Run("type " + (phone.Find("Pincode") + 1) + " 411001");
            return phone.Tap("Save", "Button");
        }

        /// <summary>
        /// Single() fails unless the user has exactly one open cart.
        /// </summary>
        private static async Task<Order> CartOrderAsync(UserToken user) =>
            (await StoreAsync()).Orders.Single(o => o.UserId == user.UserId && o.Status == "CART");

        [Fact]
        public async Task Cart_changes_quantity_deletes_applies_and_removes_a_coupon_and_sends_delivery_type_and_remarks()
        {
            var (phone, user) = await LoggedInAsync();
            using (phone)
            {
                var screen = AddAndOpenCart(phone, "Whole Wheat Bread", "Garlic Focaccia");
                // Bread at 60 and Focaccia at 140 make 200, plus 5% tax, 210.
                Assert.Contains("Total: ₹210", screen);
                screen = phone.TapInRow("Whole Wheat Bread", 3);   // plus
                Assert.Contains("Whole Wheat Bread | ₹ 120 | 2", screen);
                // Plus doubles the bread: 120 + 140 = 260, and with tax 273.
                Assert.Contains("Total: 273", screen);
                phone.TapInRow("Garlic Focaccia", 4);              // delete
                screen = phone.Run("ok");
                Assert.DoesNotContain("Garlic Focaccia", screen);
                // After the ok confirms the delete, 120 is left, and with tax 126.
                Assert.Contains("Total: 126", screen);
                // The server's cart now has one line with quantity 2.
                Assert.Equal(new[] { 2.0 }, (await CartOrderAsync(user)).Items.Select(i => i.Quantity));

                phone.Tap("Have a Promo Code");
                Type(phone, "Enter Promo Code", "Entry", "WELCOME10");
                screen = phone.Tap("APPLY", "Button");
                Assert.Contains("Total: ₹113.4", screen);
                // The applied coupon is stored on the server's cart as well.
                Assert.Equal("WELCOME10", (await CartOrderAsync(user)).Coupon);
                screen = phone.Tap("Remove Coupan", "Button");
                Assert.Contains("Total: ₹126", screen);
                Assert.Contains("Have a Promo Code", screen);

                Assert.Contains("CHOOSE DELIVERY TYPE", phone.Tap("CHECKOUT", "Button"));
                Type(phone, "Any Special Instructions?", "Editor", "Ring the bell");
                Assert.Contains("(ListOfAddresses)", phone.Tap("SUBMIT", "Button"));
                var order = await CartOrderAsync(user);
                // The delivery type and remarks reach the server's order, and the null coupon
                // shows the removal was sent too.
                Assert.Equal((DeliveryType.Delivery, "Ring the bell", null), (order.DeliveryType, order.Remarks, order.Coupon));
                Assert.Empty(phone.Crashes);
            }
        }

        [Fact]
        public async Task Cart_total_with_a_coupon_after_plus_equals_the_order_summary_total()
        {
            var (phone, user) = await LoggedInAsync();
            using (phone)
            {
                AddAndOpenCart(phone, "Whole Wheat Bread", "Garlic Focaccia");
                phone.Tap("Have a Promo Code");
                Type(phone, "Enter Promo Code", "Entry", "WELCOME10");
                // 200 less 10% is 180, and with tax 189.
                Assert.Contains("Total: ₹189", phone.Tap("APPLY", "Button"));
                var cart = phone.TapInRow("Whole Wheat Bread", 3);   // plus
                // The coupon still applies after plus: 260 less 26 is 234, and with tax 245.7.
                Assert.Contains("Total: ₹245.7", cart);
                phone.Tap("CHECKOUT", "Button");
                phone.Tap("SUBMIT", "Button");
                var summary = NewAddress(phone);
                Assert.Contains("(CheckOut)", summary);
                // The order summary must show the same 245.7 as the cart.
                Assert.Contains("Label \"₹245.7\"", summary);
            }
        }

        [Fact]
        public async Task Checkout_to_a_new_then_a_saved_address_places_cash_on_delivery_orders_with_the_area_charge()
        {
            var (phone, user) = await LoggedInAsync();
            using (phone)
            {
                phone.Run("menu");
                // Choosing Central Bakehouse and then the area Shivaji Nagar sets the delivery
                // area that brings the 30 charge.
                phone.Tap("STORES");
                phone.Tap("Central Bakehouse", "Row", "pick");
                phone.Tap("ORDER NOW", "Button");
                phone.Tap("Shivaji Nagar", "Row", "pick");
                AddAndOpenCart(phone, "Whole Wheat Bread");
                phone.Tap("CHECKOUT", "Button");
                Type(phone, "Any Special Instructions?", "Editor", "Leave at the door");
                phone.Tap("SUBMIT", "Button");
                var screen = NewAddress(phone);
                Assert.Contains("(CheckOut)", screen);
                Assert.Contains("12 MG Road-411001", screen);
                Assert.Contains("Leave at the door", screen);
                // The label on the screen line right after "Delivery Charge", whatever its element
                // number, must read ₹30.
                Assert.Matches("Delivery Charge\"\\n\\[\\d+\\] Label \"₹30\"", screen);
                Assert.Contains("₹93", screen);                       // 60 + 3 tax + 30
                Assert.Contains("Cash On Delivery", phone.Tap("PROCEED TO PAY", "Button"));
                phone.Tap("Cash On Delivery");
                // ok confirms the Cash On Delivery choice.
                screen = phone.Run("ok");
                // Exactly one order of the user must now have left the CART status.
                var placed = (await StoreAsync()).Orders.Single(o => o.UserId == user.UserId && o.Status != "CART");
                Assert.Contains("Your Order has been confirmed", screen);
                Assert.Contains(placed.Number, screen);
                // The stored shipping amount and street match the screen.
                Assert.Equal((30.0, "12 MG Road"), (placed.ShippingAmount, placed.Address.Street));

                Assert.Contains("Tabs:", phone.Tap("CONTINUE SHOPPING", "Button"));
                // The second order goes through the saved address, without typing a new one.
                AddAndOpenCart(phone, "Garlic Focaccia");
                phone.Tap("CHECKOUT", "Button");
                phone.Tap("SUBMIT", "Button");
                screen = phone.Tap("Deliver to this Address", "Button");
                Assert.Contains("12 MG Road-411001", screen);
                // No remarks were typed this time, so no REMARKS section is shown.
                Assert.DoesNotContain("REMARKS", screen);
                Assert.Equal("12 MG Road", (await CartOrderAsync(user)).Address.Street);
                Assert.Empty(phone.Crashes);
            }
        }

        // An order placed for the user through the shop's OrderClient (as the checkout pages do): its id and number.
        private static async Task<(string id, string number)> PlacedOrderAsync(UserToken user)
        {
            // Every call goes to store "S1" through ServerFixture.Call, each one awaited on its
            // Completed event.
            var c = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
            string id = (await Call<AddOrderCompletedEventArgs>(h => c.AddOrderCompleted += h, () => c.AddOrderAsync(AppId, user.UserId, "S1", user.Token))).Result;
            await Call<AddOrderItemCompletedEventArgs>(h => c.AddOrderItemCompleted += h, () => c.AddOrderItemAsync(AppId, user.UserId, id,
                new OrderProduct { ProductId = "P109", Quantity = 2, Price = 260 }, user.Token));
            await Call<ApplyCouponCompletedEventArgs>(h => c.ApplyCouponCompleted += h, () => c.ApplyCouponAsync(AppId, user.UserId, id, "WELCOME10", user.Token));
            await Call<AddOrderRemarksCompletedEventArgs>(h => c.AddOrderRemarksCompleted += h, () => c.AddOrderRemarksAsync(AppId, user.UserId, id, "Extra hot", user.Token));
            await Call<AddOrderAddressCompletedEventArgs>(h => c.AddOrderAddressCompleted += h, () => c.AddOrderAddressAsync(AppId, user.UserId, id,
                new CourierApp.OrderService.UserAddress { AddressId = "", Street = "7 Hill Road", City = "Pune", State = "Maharashtra", Country = "India", Pincode = "411004" }, user.Token));
            await Call<InitiateTransactionCompletedEventArgs>(h => c.InitiateTransactionCompleted += h,
                () => c.InitiateTransactionAsync(AppId, user.UserId, id, PaymentMode.CashOnDelivery, "device", "S1", user.Token));
            // The calls only return the id, so the order number is read from the shop's record.
            return (id, (await StoreAsync()).Orders.Single(o => o.Id == id).Number);
        }

        [Fact]
        public async Task My_orders_lists_the_placed_order_and_opens_its_detail_with_remarks()
        {
            var (phone, user) = await LoggedInAsync();
            using (phone)
            {
                phone.Run("menu");
                // Before any order, the list shows its empty message.
                Assert.Contains("No Orders here", phone.Tap("MY ORDERS"));
                phone.Run("back");
                // The order is placed while My Orders is closed, so reopening the page must load
                // it.
                var (_, number) = await PlacedOrderAsync(user);
                phone.Run("menu");
                var screen = phone.Tap("MY ORDERS");
                // The row shows the full address followed by the status.
                Assert.Contains("7 Hill Road, Pune, Maharashtra, India, 411004 | New Order", screen);
                screen = phone.Tap("7 Hill Road", "Row", "pick");
                Assert.Contains("# OrderNo:" + number + " (SingleOrderDetail)", screen);
                Assert.Contains("Cappuccino | 2 | ₹ 260", screen);
                Assert.Contains("-₹26", screen);                       // WELCOME10
                Assert.Contains("₹245.7", screen);                     // 260 - 26 + 11.7 tax
                Assert.Contains("Extra hot", phone.Tap("REMARKS"));
                phone.Run("back");
                phone.Run("back");
                // Opening the detail while the server is unreachable must not leave Loading on the
                // screen.
                screen = ServerFixture.Unreachable(() => phone.Tap("7 Hill Road", "Row", "pick"));
                Assert.DoesNotContain("Loading", screen);
                Assert.Empty(phone.Crashes);
            }
        }

        [Fact]
        public async Task Notifications_list_the_order_and_a_pushed_order_notification_shows_and_opens_the_order()
        {
            var (phone, user) = await LoggedInAsync();
            using (phone)
            {
                var (id, number) = await PlacedOrderAsync(user);
                // The app's notification list is static: a phone's app starts with it empty.
                phone.Loop.Invoke(() => CourierApp.Views.TabbedPage.NotificationTabbedPage.ListOfNotifications.Clear());
                var screen = phone.Run("tab 3");
                // Placing the order produced a notification, which tab 3 lists.
                Assert.Contains("Row \"Your order " + number + " has been placed.", screen);
                Assert.Contains("OrderNo:" + number, phone.Tap("has been placed", "Row", "pick"));
                phone.Run("back");
                // "push 1 <id> <text>" delivers a notification for the order; it appears as the
                // second row.
                screen = phone.Run("push 1 " + id + " Your order is on its way");
                Assert.Contains("[2] Row \"Your order is on its way", screen);
                // Opening that notification shows the order's detail.
                Assert.Contains("# OrderNo:" + number + " (SingleOrderDetail)", phone.Run("open 1 " + id));
                phone.Run("menu");
                phone.Tap("LOG OUT");
                // After logging out, the same notification leads to the store choice instead of
                // the order.
                Assert.Contains("# LocationStartPage", phone.Run("open 1 " + id));
                Assert.Empty(phone.Crashes);
            }
        }

        [Fact]
        public async Task Cart_rules_guest_login_unknown_coupon_coupon_flag_after_an_order_and_empty_cart()
        {
            using (var guest = await ShopPhone.AtHomeAsync(guest: true))
            {
                guest.Tap("Bakery | See All");
                // A guest's cart icon asks to log in, and ok opens Login1.
                Assert.Contains("Question: Alert: Please LogIn", guest.Tap("carttab", "Toolbar"));
                Assert.Contains("# Login1", guest.Run("ok"));
            }
            // The guest phone is disposed before the signed-in phone is made.
            var (phone, user) = await LoggedInAsync();
            using (phone)
            {
                AddAndOpenCart(phone, "Whole Wheat Bread");
                phone.Tap("Have a Promo Code");
                Type(phone, "Enter Promo Code", "Entry", "NOSUCHCODE");
                // An unknown code is refused with a toast.
                Assert.Contains("Toast: Coupon not applied..", phone.Tap("APPLY", "Button"));
                Type(phone, "Enter Promo Code", "Entry", "WELCOME10");
                phone.Tap("APPLY", "Button");
                await PlacedOrderAsync(user);          // the cart with its coupon becomes an order elsewhere
                phone.Run("back");
                phone.TapInRow("Garlic Focaccia", 3);
                var screen = phone.Tap("carttab", "Toolbar");
                Assert.Contains("Remove Coupan", screen);  // the app keeps its coupon flag
                Assert.Contains("Have a Promo Code", phone.Tap("Remove Coupan", "Button"));
                // Deleting the last line, once ok confirms it, leaves the empty cart message.
                phone.TapInRow("Garlic Focaccia", 4);
                Assert.Contains("No Items Yet", phone.Run("ok"));
                Assert.Empty(phone.Crashes);
            }
        }
    }
}
