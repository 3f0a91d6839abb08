/*
 * Each test starts the app on a fresh phone, reads the screen as text lines and acts on elements
 * by the number that Find returns. Results are checked either through the Row lines the store list
 * shows or through the LocationID setting the app stores once a store is chosen.
 */
using System.Linq;
using System.Threading.Tasks;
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
            using (var phone = await ShopPhone.StartAsync())
            {
                Assert.Contains("Row \"Harbour Street Bakery | Mumbai | Closed\"", phone.Screen());
                // Filtered by city through the location popup.
                phone.Tap("filterBlack.png");
                // Find returns the element's number, which the type command takes before the text
                // to enter.
                phone.Run("type " + phone.Find("Enter City") + " Pune");
                phone.Tap("Done");
                // Riverside Cafe is open from 9 to 21 only: its state is left out.
                Assert.Equal(new[] { "Central Bakehouse | Pune", "Riverside Cafe | Pune" },
                    phone.Rows().Select(r => r.Substring(0, r.LastIndexOf(" | "))));
                // Picking the row returns the next screen's text, so the tabs can be checked
                // without another Screen call.
                var screen = phone.Tap("Central Bakehouse", "Row", "pick");
                Assert.Contains("Tabs: (1) Home*  (2) Offers  (3) Notification  (4) Profile", screen);
                // The setting is read inside Loop.Invoke, on the phone's loop, the same way the
                // helpers write settings.
                Assert.Equal("S1", phone.Loop.Invoke(() => new AppData.AppConfig().GetSetting("LocationID").ToString()));
            }
        }

        [Fact]
        public async Task A_search_that_finds_one_store_takes_it_even_when_closed()
        {
            using (var phone = await ShopPhone.StartAsync())
            {
                // Find searches Items, which stay empty until Screen has been read once.
                phone.Screen();
                phone.Run("type " + phone.Find("Search Store", "SearchBar") + " Harbour");
                var screen = phone.Run("enter " + phone.Find("Search Store", "SearchBar"));
                Assert.Contains("Tabs: (1) Home*  (2) Offers  (3) Notification  (4) Profile", screen);
                Assert.Equal("S3", phone.Loop.Invoke(() => new AppData.AppConfig().GetSetting("LocationID").ToString()));
            }
        }

        [Fact]
        public async Task A_search_that_finds_nothing_says_so_and_clearing_it_lists_every_store()
        {
            using (var phone = await ShopPhone.StartAsync())
            {
                phone.Screen();
                int bar = phone.Find("Search Store", "SearchBar");
                phone.Run("type " + bar + " zzz");
                Assert.Contains("Toast: No Location Found..", phone.Run("enter " + bar));
                Assert.Empty(phone.Rows());
                // A type command with no text clears the bar, which brings back the full list of
                // three stores.
                phone.Run("type " + bar);
                Assert.Equal(3, phone.Rows().Length);
            }
        }
    }
}
