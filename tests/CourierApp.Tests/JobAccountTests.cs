/*
 * Drives account flows on a handset: a guest skips login, signs up, logs out and logs back in; a
 * second sign-up with a taken mobile and a login with the wrong password are refused; and a
 * guest-flagged log out reaches the start page, whose sign-up tab works. SignUp, FillSignUp and
 * LogIn return the screen text after their last tap, so each test asserts on what they return.
 * JobOffersTests also uses SignUp and NewMobile. Each test gets its mobile from NewMobile, so
 * accounts left in the shop by earlier tests don't collide with it.
 */
using System;
using System.Threading.Tasks;
using CourierApp.AppData;
using Phone;
using Xunit;

namespace CourierApp.Tests
{
    /// <summary>
    /// Classes in the "Phone" xUnit collection run one after another, so no two tests change the
    /// app's static state, such as Login1.IsGest, at the same time.
    /// </summary>
    [Collection("Phone")]
    public class JobAccountTests
    {
        /// <summary>
        /// Every call of NewMobile shares this counter; its last digit tells apart numbers made in
        /// the same clock step.
        /// </summary>
        static int numbers;
        /// <summary>
        /// Ten characters: "8", the tick count divided by 1000 (0.1 ms steps) taken modulo 10^8 and
        /// padded to eight digits, then the counter's last digit; a reduced count of 1234567 with
        /// the counter at 13 gives "8012345673".
        /// </summary>
        internal static string NewMobile() => "8" + (DateTime.Now.Ticks / 1000 % 100000000).ToString("D8") + (++numbers % 10);

        static async Task<Handset> GuestAsync()
        {
            var phone = await ShopPhone.AtHomeAsync(guest: true);
            // As a new start has it (the Facebook sign-in of another test leaves it set in this process).
            phone.Loop.Invoke(() => Views.User.Login1.IsGest = false);
            return phone;
        }

        internal static string SignUp(Handset phone, string mobile, string password)
        {
            phone.Run("menu");
            phone.Tap("LOG IN");
            phone.Tap("SIGN UP");
            // Reaches the sign-up form through the menu's LOG IN page, so the phone must be on a
            // page where the menu opens.
            return FillSignUp(phone, "Asha", mobile, password);
        }

        static string FillSignUp(Handset phone, string name, string mobile, string password)
        {
            phone.Run("type " + phone.Find("Name*") + " " + name);
            phone.Run("type " + phone.Find("Mobile*") + " " + mobile);
            // The email is built from the mobile so a later login can use mobile + "@mail.test" as
            // the user name.
            phone.Run("type " + phone.Find("Email Address*") + " " + mobile + "@mail.test");
            phone.Run("type " + phone.Find("(Password*)") + " " + password);
            phone.Run("type " + phone.Find("Confirm Password*") + " " + password);
            // Limiting the tap to a Button submits the form rather than hitting any other SIGN UP
            // text on the screen.
            return phone.Tap("SIGN UP", "Button");
        }

        static string LogIn(Handset phone, string user, string password)
        {
            phone.Run("type " + phone.Find("Email Address / Phone No*") + " " + user);
            phone.Run("type " + phone.Find("Password*") + " " + password);
            return phone.Tap("LOGIN", "Button");
        }

        [Fact]
        public async Task Guest_goes_on_without_login_then_signs_up_logs_out_and_logs_in()
        {
            string mobile = NewMobile();
            using (var phone = await GuestAsync())
            {
                phone.Run("menu");
                phone.Tap("LOG IN");
                // BACK from the login page returns a guest to the Home tab without signing in, and
                // the menu still offers LOG IN.
                Assert.Contains("Tabs: (1) Home*", phone.Tap("BACK"));
                Assert.Contains("Tap \"LOG IN\"", phone.Run("menu"));
                phone.Run("menu");

                Assert.Contains("Tabs: (1) Home*", SignUp(phone, mobile, "password1"));
                var account = (await ServerFixture.StoreAsync()).FindUser(mobile);
                Assert.Equal("Asha", account.Name);
                // After sign-up the app holds the server's user id as UserID and keeps no password
                // setting.
                Assert.Equal(account.Id, phone.Loop.Invoke(() => new AppConfig().GetSetting("UserID").ToString()));
                Assert.Equal("", phone.Loop.Invoke(() => new AppConfig().GetSetting("Password").ToString()));

                phone.Run("menu");
                var start = phone.Tap("LOG OUT");
                // Logging out shows the store choice and clears UserID; picking Central Bakehouse
                // returns to Home so the menu can be used again.
                Assert.Contains("# LocationStartPage", start);
                Assert.Equal("", phone.Loop.Invoke(() => new AppConfig().GetSetting("UserID").ToString()));
                phone.Tap("Central Bakehouse", "Row", "pick");
                phone.Run("menu");
                phone.Tap("LOG IN");
                // The derived email works as the login name here; the second test logs in with the
                // bare mobile.
                Assert.Contains("Tabs: (1) Home*", LogIn(phone, mobile + "@mail.test", "password1"));
                Assert.Contains("Tap \"LOG OUT\"", phone.Run("menu"));
                Assert.Equal(account.Id, phone.Loop.Invoke(() => new AppConfig().GetSetting("UserID").ToString()));
            }
        }

        [Fact]
        public async Task A_wrong_password_and_a_taken_mobile_are_refused()
        {
            string mobile = NewMobile();
            using (var phone = await GuestAsync())
            {
                SignUp(phone, mobile, "password1");
                phone.Run("menu");
                phone.Tap("LOG OUT");
                phone.Tap("Central Bakehouse", "Row", "pick");

                var taken = SignUp(phone, mobile, "password2");
                // A refused sign-up stays on SignUp1 and only shows a toast.
                Assert.Contains("# SignUp1", taken);
                Assert.Contains("Toast: User Already Exists..", taken);
                phone.Tap("LOGIN", "Button");
                var wrong = LogIn(phone, mobile, "password2");
                Assert.Contains("# Login1", wrong);
                Assert.Contains("Toast: Please check login id & password", wrong);
            }
        }
        [Fact]
        public async Task A_guests_log_out_leads_to_the_start_page_whose_sign_up_carousel_works()
        {
            string mobile = NewMobile();
            // A signed-in phone (no guest flag) with IsGest forced on; the log out must then lead
            // to StartPage.
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                // As the Facebook sign-in leaves it.
                phone.Loop.Invoke(() => Views.User.Login1.IsGest = true);
                phone.Run("menu");
                Assert.Contains("# StartPage", phone.Tap("LOG OUT"));
                // StartPage's SIGNUP opens a two-tab page with SignUp1 selected, so FillSignUp
                // types straight into it without the menu.
                Assert.Contains("Tabs: (1) SignUp1*  (2) Login1", phone.Tap("SIGNUP"));
                Assert.Contains("Tabs: (1) Home*", FillSignUp(phone, "Ravi", mobile, "password1"));
                Assert.Equal("Ravi", (await ServerFixture.StoreAsync()).FindUser(mobile).Name);
            }
        }
    }
}
