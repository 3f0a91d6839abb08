using System;
using System.Linq;
using System.Threading.Tasks;
using Phone;
using Xamarin.Forms;
using Xunit;

namespace CourierApp.Tests
{
    // Job 15: pages that only other versions or hidden buttons reach, built here as a host would and
    // pushed on the menu's detail; what they ask of the shop must work.
    [Collection("Phone")]
    public class JobHiddenPagesTests
    {
        internal static string Open(Handset phone, Func<Page> create)
        {
            phone.Loop.Invoke(() => ((FlyoutPage)Application.Current.MainPage).Detail.Navigation.PushAsync(create()));
            return phone.Run("screen");
        }

        [Fact]
        public async Task Facebook_sign_in_makes_an_account_then_logs_it_in()
        {
            string dialog = "https://localhost:" + ServerFixture.Port + "/graph/dialog/oauth?name=Asha%20Fb" + Guid.NewGuid().ToString("N").Substring(0, 6)
                + "&redirect_uri=http://www.facebook.com/connect/login_success.html";
            using (var phone = await JobSupportTests.LoggedInPhoneAsync())
            {
                Open(phone, () => new Views.Facebook.FacebookProfilePage());
                var screen = phone.Run("type " + phone.Find("WebView") + " " + dialog);
                Assert.Contains("Label \"Name: Asha Fb", screen);
                phone.Run("type " + phone.Find("(Mobile)") + " 9876501234");
                phone.Run("type " + phone.Find("(Email)") + " asha@mail.test");
                Assert.Contains("Tabs: (1) Home*", phone.Run("tap " + phone.Find("CONTINUE")));

                Open(phone, () => new Views.Facebook.FacebookProfilePage());
                Assert.Contains("Tabs: (1) Home*", phone.Run("type " + phone.Find("WebView") + " " + dialog));
                Assert.Empty(phone.Crashes);
            }
        }
            [Fact]
        public async Task Change_password_then_log_in_with_it_from_the_popup_and_the_login_page()
        {
            var shop = await ServerFixture.StoreAsync();
            using (var phone = await JobSupportTests.LoggedInPhoneAsync())
            {
                string userId = phone.Loop.Invoke(() => new AppData.AppConfig().GetSetting("UserID").ToString());
                string name = shop.Accounts.Single(a => a.Id == userId).Phone;
                Open(phone, () => new Views.User.ChangePassword());
                phone.Run("type " + phone.Find("(Old Password)") + " secret1");
                phone.Run("type " + phone.Find("(New Password)") + " newsecret2");
                phone.Run("type " + phone.Find("(Retype Password)") + " newsecret2");
                Assert.Contains("Toast: Password Changed Successfully..", phone.Run("tap " + phone.Find("DONE")));

                phone.Loop.Invoke(() => Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new Views.PopUp.LogInPopup()));
                phone.Run("screen");
                phone.Run("type " + phone.Find("Entry", "Entry") + " " + name);
                phone.Run("type " + phone.Find("Password", "Entry") + " secret1");
                Assert.Contains("Toast: Please check login id & password", phone.Run("tap " + phone.Find("LOGIN", "Button")));
                phone.Run("type " + phone.Find("Password", "Entry") + " newsecret2");
                Assert.DoesNotContain("Popup", phone.Run("tap " + phone.Find("LOGIN", "Button")));

                // The login page signs in again with what the popup saved.
                phone.Loop.Invoke(() => new AppData.AppConfig().SetSetting("UserID", ""));
                Open(phone, () => new Views.User.LogInPage());
                Assert.Contains("# LocationStartPage", phone.Run("screen"));
                Assert.Equal(userId, phone.Loop.Invoke(() => new AppData.AppConfig().GetSetting("UserID").ToString()));
                Assert.Empty(phone.Crashes);
            }
        }
    }
}
