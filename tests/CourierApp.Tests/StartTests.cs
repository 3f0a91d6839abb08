using System;
using System.IO;
using System.Threading.Tasks;
using Phone;
using Xunit;

namespace CourierApp.Tests
{
    // Tests that drive the app through the Phone share one Xamarin.Forms platform: one collection, one at a time.
    [Collection("Phone")]
    public class StartTests
    {
        [Fact]
        public async Task Start_lists_the_stores_and_a_chosen_store_opens_the_menu_tabs()
        {
            await ServerFixture.StartAsync();
            using (var phone = new Handset(Path.Combine(Path.GetTempPath(), "phone-" + Guid.NewGuid().ToString("N"))))
            {
                phone.Start(() => new App());
                Assert.Contains("Harbour Street Bakery | Mumbai | Closed", phone.Screen());
                var screen = phone.Run("pick " + phone.Find("Central Bakehouse", "Row"));
                Assert.Contains("Tabs: (1) Home*  (2) Offers  (3) Notification  (4) Profile", screen);
            }
        }
    }
}
