/*
 * Checks the profile tab against the server's own records. A logged-in user sees their name,
 * email, phone and a default address added through the user service, while a guest is sent to log
 * in.
 */
using System.Threading.Tasks;
using CourierApp.AppData;
using CourierApp.UserService;
using Xunit;

namespace CourierApp.Tests
{
    [Collection("Phone")]
    public class JobProfileTests
    {
        [Fact]
        public async Task Profile_tab_shows_the_users_details_and_address()
        {
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                // The user id and token are read on the app's loop, where its settings live, and
                // they are needed to add the address as that user.
                var (userId, token) = phone.Loop.Invoke(() =>
                    (new AppConfig().GetSetting("UserID").ToString(), new AppConfig().GetSetting("TokenID").ToString()));
                var users = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
                await ServerFixture.Call<AddUserAddressCompletedEventArgs>(h => users.AddUserAddressCompleted += h, () => users.AddUserAddressAsync(ServerFixture.AppId, userId,
                    new UserAddress { Street = "7 Lake Road", City = "Pune", State = "Maharashtra", Country = "India", Pincode = "411004", IsDefault = true }, token));
                // The expected name, email and phone come from the server's in-memory store rather
                // than from literals.
                var account = (await ServerFixture.StoreAsync()).Accounts.Find(a => a.Id == userId);

                var profile = phone.Run("tab 4");
                Assert.Contains("[2] Label \"" + account.Name + "\"", profile);
                Assert.Contains("[5] Label \"" + account.Email + "\"", profile);
                Assert.Contains("[7] Label \"" + account.Phone + "\"", profile);
                // The primary address shows street and pincode on one label and city and country
                // on the next, each pair joined by two spaces. The state is not shown.
                Assert.Contains("[8] Label \"Address(Primary)\"\n[9] Label \"7 Lake Road  411004\"\n[10] Label \"Pune  India\"", profile);
            }
        }

        [Fact]
        public async Task A_guest_on_the_profile_tab_is_asked_to_log_in()
        {
            using (var phone = await ShopPhone.AtHomeAsync(guest: true))
            {
                Assert.Contains("Please LogIn", phone.Run("tab 4"));
                // Confirming the prompt opens the Login1 page.
                Assert.Contains("# Login1", phone.Run("ok"));
            }
        }
    }
}
