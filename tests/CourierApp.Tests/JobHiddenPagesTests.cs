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
    }
}
