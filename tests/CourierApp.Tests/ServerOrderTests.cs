using System.Linq;
using System.Threading.Tasks;
using CourierApp.Notificationservice;
using CourierApp.OrderService;
using CourierApp.UserService;
using UserAddress = CourierApp.OrderService.UserAddress;
using Xunit;
using static CourierApp.Tests.ServerFixture;

namespace CourierApp.Tests
{
    public class ServerOrderTests
    {
        private readonly OrderClient c = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);

        private async Task<string> Cart(UserToken user) =>
            (await Call<AddOrderCompletedEventArgs>(h => c.AddOrderCompleted += h, () => c.AddOrderAsync(AppId, user.UserId, "S1", user.Token))).Result;

        private async Task<OrderProduct> Add(UserToken user, string orderId, string productId, double quantity, double price) =>
            (await Call<AddOrderItemCompletedEventArgs>(h => c.AddOrderItemCompleted += h, () => c.AddOrderItemAsync(AppId, user.UserId, orderId,
                new OrderProduct { ProductId = productId, Quantity = quantity, Price = price }, user.Token))).Result;

        private async Task<OrderDetails> Details(UserToken user, string orderId) =>
            (await Call<GetOrderDetailsCompletedEventArgs>(h => c.GetOrderDetailsCompleted += h, () => c.GetOrderDetailsAsync(AppId, user.UserId, orderId, user.Token))).Result;

        private async Task<DiscountedAmount> Coupon(UserToken user, string orderId, string code) =>
            (await Call<ApplyCouponCompletedEventArgs>(h => c.ApplyCouponCompleted += h, () => c.ApplyCouponAsync(AppId, user.UserId, orderId, code, user.Token))).Result;

        [Fact]
        public async Task Cart_lines_quantity_and_coupon_make_the_totals()
        {
            var user = await NewUserAsync();
            string orderId = await Cart(user);
            Assert.Equal(orderId, await Cart(user));
            var tea = await Add(user, orderId, "P107", 2, 100);
            await Add(user, orderId, "P104", 1, 60);
            Assert.Equal(5, tea.Tax);
            var changed = await Call<ChangeOrderItemQuantityCompletedEventArgs>(h => c.ChangeOrderItemQuantityCompleted += h,
                () => c.ChangeOrderItemQuantityAsync(AppId, user.UserId, orderId, tea.OrderProductId, 4, user.Token));
            Assert.True(changed.Result);
            var order = await Details(user, orderId);
            Assert.Equal(new[] { 4.0, 1.0 }, order.Items.Select(i => i.Quantity));
            Assert.Equal(260, order.TotalAmount);
            Assert.Equal(13, order.TotalTax);

            Assert.False((await Coupon(user, orderId, "NOSUCHCODE")).Status);
            Assert.False((await Coupon(user, orderId, "BIGTREAT")).Status);   // needs 1000
            var discounted = await Coupon(user, orderId, "WELCOME10");
            Assert.True(discounted.Status);
            Assert.Equal(234, discounted.Amount);
            Assert.Equal(11.7, discounted.TaxAmount);
            Assert.Null(await Details(await NewUserAsync(), orderId));   // not theirs
        }

        [Fact]
        public async Task Placing_an_order_notifies_and_opens_a_new_empty_cart()
        {
            var user = await NewUserAsync();
            string orderId = await Cart(user);
            await Add(user, orderId, "P109", 1, 130);
            await Call<AddShippingAmountCompletedEventArgs>(h => c.AddShippingAmountCompleted += h, () => c.AddShippingAmountAsync(AppId, user.UserId, orderId, 30, user.Token));
            var placed = await Call<InitiateTransactionCompletedEventArgs>(h => c.InitiateTransactionCompleted += h,
                () => c.InitiateTransactionAsync(AppId, user.UserId, orderId, PaymentMode.CashOnDelivery, "device", "S1", user.Token));
            Assert.False(string.IsNullOrEmpty(placed.Result));
            var order = await Details(user, orderId);
            Assert.Equal("NEW", order.Status);
            Assert.Equal(30, order.ShippingAmount);

            string next = await Cart(user);
            Assert.NotEqual(orderId, next);
            Assert.Empty((await Details(user, next)).Items);
            var orders = await Call<GetOrdersCompletedEventArgs>(h => c.GetOrdersCompleted += h, () => c.GetOrdersAsync(AppId, user.UserId, 0, "S1", user.Token));
            Assert.Equal(orderId, Assert.Single(orders.Result).OrderId);

            var n = new NotificationClient(NotificationClient.EndpointConfiguration.wsHttpEndpoint);
            var notes = await Call<GetNotificationsCompletedEventArgs>(h => n.GetNotificationsCompleted += h, () => n.GetNotificationsAsync(AppId, user.UserId, 0, user.Token));
            var note = Assert.Single(notes.Result);
            Assert.Equal(ModuleType.Order, note.Key);
            Assert.Equal(orderId, note.EventId);
        }
    

        [Fact]
        public async Task A_new_delivery_address_is_kept_for_the_next_checkout()
        {
            var user = await NewUserAsync();
            string orderId = await Cart(user);
            var added = await Call<AddOrderAddressCompletedEventArgs>(h => c.AddOrderAddressCompleted += h, () => c.AddOrderAddressAsync(AppId, user.UserId, orderId,
                new UserAddress { AddressId = "", Street = "7 Hill Road", City = "Pune", State = "Maharashtra", Country = "India", Pincode = "411004" }, user.Token));
            Assert.True(added.Result);
            Assert.Equal("7 Hill Road", (await Details(user, orderId)).Address.Street);
            var u = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
            var saved = await Call<GetAddressesCompletedEventArgs>(h => u.GetAddressesCompleted += h, () => u.GetAddressesAsync(AppId, user.UserId, 0, user.Token));
            Assert.Equal("411004", Assert.Single(saved.Result).Pincode);
        }
    }
}
