/*
 * Tests the stores list reached from the side menu: its rows, its search, the store details and
 * the area picker behind ORDER NOW. Picking an area saves the chosen store and area in the app
 * settings. The last test first fills a cart on the server at store S1. It then checks that
 * switching to another store asks first and, once confirmed, moves the server's order to the new
 * store with its items dropped.
 */
using System.Linq;
using System.Threading.Tasks;
using CourierApp.AppData;
using CourierApp.OrderService;
using Xunit;

namespace CourierApp.Tests
{
    [Collection("Phone")]
    public class JobStoresTests
    {
        [Fact]
        public async Task Stores_list_details_with_hours_delivery_area_and_charge_and_switching_store()
        {
            using (var phone = await ShopPhone.AtHomeAsync(guest: true))
            {
                phone.Run("menu");
                phone.Tap("STORES");
                // Each row joins name, open state, street and distance, and Harbour Street Bakery
                // shows as closed.
                Assert.Contains("Harbour Street Bakery | Closed Now | 88 Harbour Street | 3.00 km", phone.Rows());
                phone.Run("type " + phone.Find("Search Store", "SearchBar") + " River");
                phone.Run("enter " + phone.Find("Search Store", "SearchBar"));
                // "River" leaves only Riverside Cafe in the list.
                Assert.Single(phone.Rows());
                var details = phone.Tap("Riverside Cafe", "Row", "pick");
                Assert.Contains("# Riverside Cafe (StoreDetails)", details);
                // The hours list gives Saturday with its opening times, and the next assertion
                // finds no Sunday entry at all.
                Assert.Contains("Label \"Saturday\"\n[24] Label \"09:00 AM  To  09:00 PM\"", details);
                Assert.DoesNotContain("Sunday", details);
                // The bracketed numbers are screen positions, so each assertion also pins the
                // value to the label right after its heading.
                Assert.Contains("Label \"Delivery Radius\"\n[26] Label \"5.00 km\"", details);
                phone.Tap("ORDER NOW");
                // Each delivery area of the store is listed with its own delivery charge.
                Assert.Equal(new[] { "Kothrud | Delivery Charge ₹25", "Karve Nagar | Delivery Charge ₹35" }, phone.Rows());
                Assert.Contains("Tabs: (1) Home*", phone.Tap("Karve Nagar", "Row", "pick"));
                // Picking Karve Nagar at Riverside Cafe stores LocationID S2 and AreaID D22.
                Assert.Equal(new[] { "S2", "D22" }, phone.Loop.Invoke(() =>
                    new[] { new AppConfig().GetSetting("LocationID").ToString(), new AppConfig().GetSetting("AreaID").ToString() }));
            }
        }

        [Fact]
        public async Task A_store_search_finding_nothing_says_so_leaves_the_app_usable_and_clearing_it_lists_the_stores()
        {
            using (var phone = await ShopPhone.AtHomeAsync(guest: true))
            {
                phone.Run("menu");
                phone.Tap("STORES");
                int bar = phone.Find("Search Store", "SearchBar");
                phone.Run("type " + bar + " Nowhere");
                // A search with no match must answer with the toast and leave no loading indicator
                // on screen.
                var screen = phone.Run("enter " + bar);
                Assert.Contains("Toast: No Location Found..", screen);
                Assert.DoesNotContain("Loading", screen);
                // The side menu still opens, so nothing is left blocking the page.
                Assert.Contains("Menu open", phone.Run("menu"));
                phone.Run("back");
                // Typing with no text clears the bar, and the list returns to all 3 stores.
                phone.Run("type " + bar);
                Assert.Equal(3, phone.Rows().Length);
            }
        }

        [Fact]
        public async Task Switching_store_with_a_filled_cart_asks_and_moves_the_cart()
        {
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                var (userId, token) = phone.Loop.Invoke(() =>
                    (new AppConfig().GetSetting("UserID").ToString(), new AppConfig().GetSetting("TokenID").ToString()));
                var orders = new OrderClient(OrderClient.EndpointConfiguration.wsHttpEndpoint);
                // The order is made directly through the order service, as this user and at store
                // S1. Its id is kept to find the order in the server's store later.
                var orderId = (await ServerFixture.Call<AddOrderCompletedEventArgs>(h => orders.AddOrderCompleted += h,
                    () => orders.AddOrderAsync(ServerFixture.AppId, userId, "S1", token))).Result;
                // One truffle cake at ₹ 520 makes the cart non-empty, and that is what brings up
                // the switch prompt.
                await ServerFixture.Call<AddOrderItemCompletedEventArgs>(h => orders.AddOrderItemCompleted += h,
                    () => orders.AddOrderItemAsync(ServerFixture.AppId, userId, orderId, new OrderProduct { ProductId = "P101", Quantity = 1, Price = 520 }, token));

                // Riverside Cafe with its Kothrud area: the app asks before it empties the cart.
                void AskToSwitch()
                {
                    phone.Run("menu");
                    phone.Tap("STORES");
                    phone.Tap("Riverside Cafe", "Row", "pick");
                    phone.Tap("ORDER NOW");
                    Assert.Contains("switching the location", phone.Tap("Kothrud", "Row", "pick"));
                }

                AskToSwitch();
                // Cancel keeps the store of the cart.
                Assert.Contains("Tabs: (1) Home*", phone.Run("cancel"));
                // The area setting stays empty, since no area was picked for S1.
                Assert.Equal(new[] { "S1", "" }, phone.Loop.Invoke(() =>
                    new[] { new AppConfig().GetSetting("LocationID").ToString(), new AppConfig().GetSetting("AreaID").ToString() }));

                AskToSwitch();
                Assert.Contains("Tabs: (1) Home*", phone.Run("ok"));
                // After ok, the same order now belongs to S2 and holds no items.
                var order = (await ServerFixture.StoreAsync()).Orders.Single(o => o.Id == orderId);
                Assert.Equal("S2", order.LocationId);
                Assert.Empty(order.Items);
            }
        }
    }
}
