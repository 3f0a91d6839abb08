using System.Linq;
using System.Threading.Tasks;
using CourierApp.LocationServices;
using Xunit;
using static CourierApp.Tests.ServerFixture;

namespace CourierApp.Tests
{
    public class ServerLocationTests
    {
        private readonly LocationClient c = new LocationClient(LocationClient.EndpointConfiguration.wsHttpEndpoint);

        private async Task<bool> Open(string locationId) =>
            (await Call<GetStoreStatusCompletedEventArgs>(h => c.GetStoreStatusCompleted += h, () => c.GetStoreStatusAsync(AppId, locationId, AppToken))).Result;

        [Fact]
        public async Task Stores_are_filtered_by_city_and_open_now_follows_working_hours()
        {
            var e = await Call<GetNearByStoresCompletedEventArgs>(h => c.GetNearByStoresCompleted += h, () => c.GetNearByStoresAsync(AppId, new StoreLocation { City = "Pune", Street = "" }, 0, AppToken));
            Assert.Equal(new[] { "S1", "S2" }, e.Result.Select(s => s.LocationID));
            Assert.Equal(7, e.Result[0].WorkingDays.Count);
            Assert.True(await Open("S1"));   // open all day, every day
            Assert.False(await Open("S3"));  // not active
        }

        [Fact]
        public async Task Delivery_charge_is_the_chosen_areas()
        {
            var areas = await Call<GetStoreDeliveryAreasCompletedEventArgs>(h => c.GetStoreDeliveryAreasCompleted += h, () => c.GetStoreDeliveryAreasAsync(AppId, "S1", "koregaon", AppToken));
            var area = Assert.Single(areas.Result);
            var charge = await Call<GetDeliveryChargeCompletedEventArgs>(h => c.GetDeliveryChargeCompleted += h, () => c.GetDeliveryChargeAsync(AppId, "S1", area.Id, AppToken));
            Assert.Equal(60, charge.Result);
        }
    }
}
