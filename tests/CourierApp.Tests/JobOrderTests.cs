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
        [Fact]
        public async Task Checkout_to_a_new_then_a_saved_address_places_cash_on_delivery_orders_with_the_area_charge()
        {
            var (phone, user) = await LoggedInAsync();
            using (phone)
            {
                phone.Run("menu");
                Do(phone, "tap", "STORES");
                Do(phone, "pick", "Central Bakehouse", "Row");
                Do(phone, "tap", "ORDER NOW", "Button");
                Do(phone, "pick", "Shivaji Nagar", "Row");
                Assert.Contains("Delivery charges", AddAndOpenCart(phone, "Whole Wheat Bread"));
                Do(phone, "tap", "CHECKOUT", "Button");
                Do(phone, "type", "Any Special Instructions?", "Editor", "Leave at the door");
                Do(phone, "tap", "SUBMIT", "Button");
                Do(phone, "tap", "Add a New Address", "Button");
                Do(phone, "type", "Enter Address Here", "Entry", "12 MG Road");
                phone.Run("type " + (phone.Find("City") + 1) + " Pune");
                phone.Run("type " + (phone.Find("State/Region") + 1) + " Maharashtra");
                Do(phone, "type", "India", "Entry", "India");
                phone.Run("type " + (phone.Find("Pincode") + 1) + " 411001");
                var screen = Do(phone, "tap", "Save", "Button");
                Assert.Contains("(CheckOut)", screen);
                Assert.Contains("12 MG Road-411001", screen);
                Assert.Contains("Leave at the door", screen);
                Assert.Contains("[14] Label \"₹30\"", screen);      // delivery charge
                Assert.Contains("₹93", screen);                       // 60 + 3 tax + 30
                Assert.Contains("Cash On Delivery", Do(phone, "tap", "PROCEED TO PAY", "Button"));
                Do(phone, "tap", "Cash On Delivery");
                screen = phone.Run("ok");
                var placed = (await StoreAsync()).Orders.Single(o => o.UserId == user.UserId && o.Status != "CART");
                Assert.Contains("Your Order has been confirmed", screen);
                Assert.Contains(placed.Number, screen);
                Assert.Equal((30.0, "12 MG Road"), (placed.ShippingAmount, placed.Address.Street));

                Assert.Contains("Tabs:", Do(phone, "tap", "CONTINUE SHOPPING", "Button"));
                AddAndOpenCart(phone, "Garlic Focaccia");
                Do(phone, "tap", "CHECKOUT", "Button");
                Do(phone, "tap", "SUBMIT", "Button");
                screen = Do(phone, "tap", "Deliver to this Address", "Button");
                Assert.Contains("12 MG Road-411001", screen);
                Assert.DoesNotContain("REMARKS", screen);
                Assert.Equal("12 MG Road", (await CartOrderAsync(user)).Address.Street);
                Assert.Empty(phone.Crashes);
            }
        }
        // An order placed for the user through the shop's OrderClient (as the checkout pages do): its id and number.
        private static async Task<(string id, string number)> PlacedOrderAsync(UserToken user)
        {
            var c = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
            string id = (await Call<AddOrderCompletedEventArgs>(h => c.AddOrderCompleted += h, () => c.AddOrderAsync(AppId, user.UserId, "S1", user.Token))).Result;
            await Call<AddOrderItemCompletedEventArgs>(h => c.AddOrderItemCompleted += h, () => c.AddOrderItemAsync(AppId, user.UserId, id,
                new OrderProduct { ProductId = "P109", Quantity = 2, Price = 130 }, user.Token));
            await Call<AddOrderRemarksCompletedEventArgs>(h => c.AddOrderRemarksCompleted += h, () => c.AddOrderRemarksAsync(AppId, user.UserId, id, "Extra hot", user.Token));
            await Call<AddOrderAddressCompletedEventArgs>(h => c.AddOrderAddressCompleted += h, () => c.AddOrderAddressAsync(AppId, user.UserId, id,
                new CourierApp.OrderService.UserAddress { AddressId = "", Street = "7 Hill Road", City = "Pune", State = "Maharashtra", Country = "India", Pincode = "411004" }, user.Token));
            await Call<InitiateTransactionCompletedEventArgs>(h => c.InitiateTransactionCompleted += h,
                () => c.InitiateTransactionAsync(AppId, user.UserId, id, PaymentMode.CashOnDelivery, "device", "S1", user.Token));
            return (id, (await StoreAsync()).Orders.Single(o => o.Id == id).Number);
        }

        [Fact]
        public async Task My_orders_lists_the_placed_order_and_opens_its_detail_with_remarks()
        {
            var (phone, user) = await LoggedInAsync();
            using (phone)
            {
                var (_, number) = await PlacedOrderAsync(user);
                phone.Run("menu");
                var screen = Do(phone, "tap", "MY ORDERS");
                Assert.Contains("7 Hill Road, Pune, Maharashtra, India, 411004 | New Order", screen);
                screen = Do(phone, "pick", "7 Hill Road", "Row");
                Assert.Contains("# OrderNo:" + number + " (SingleOrderDetail)", screen);
                Assert.Contains("Cappuccino | 2 | ₹ 260", screen);
                Assert.Contains("₹273", screen);                       // 260 + 13 tax
                Assert.Contains("Extra hot", Do(phone, "tap", "REMARKS"));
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
                var screen = phone.Run("tab 3");
                Assert.Contains("Row \"Your order " + number + " has been placed.", screen);
                Assert.Contains("OrderNo:" + number, Do(phone, "pick", "has been placed", "Row"));
                phone.Run("back");
                screen = phone.Run("push 1 " + id + " Your order is on its way");
                Assert.Contains("[2] Row \"Your order is on its way", screen);
                Assert.Contains("# OrderNo:" + number + " (SingleOrderDetail)", phone.Run("open 1 " + id));
                Assert.Empty(phone.Crashes);
            }
        }
    }
}
