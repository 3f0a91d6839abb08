/*
 * Tests the forgotten-password flow. NewAccountAsync creates an account directly through the user
 * service, AtOtpAsync walks a guest phone from the menu to the OTP page, and each test reads the
 * sent code from the shop's outbox. The first test verifies the code, sets a new password and logs
 * in with it. The second enters a wrong code, asks for another one and goes back to sign in.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CourierApp.UserService;
using Xunit;

namespace CourierApp.Tests
{
    [Collection("Phone")]
    public class JobForgotPasswordTests
    {
        static async Task<string> NewAccountAsync()
        {
            // "7" plus the time of day to the millisecond, ten characters; 14:05:09.123 gives
            // "7140509123".
            string mobile = "7" + DateTime.Now.ToString("HHmmssfff");
            var users = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
            // Skips the app's sign-up screens; ServerFixture.Call attaches the handler to
            // SignupCompleted, starts SignupAsync and awaits the completion.
            await ServerFixture.Call<SignupCompletedEventArgs>(h => users.SignupCompleted += h, () => users.SignupAsync(ServerFixture.AppId,
                new UserDetails { Name = "Mira", Phone = mobile, Email = mobile + "@mail.test", Password = "oldpass123", Ip = "device" }, ServerFixture.AppToken));
            return mobile;
        }

        static async Task<Phone.Handset> AtOtpAsync(string mobile)
        {
            var phone = await ShopPhone.AtHomeAsync(guest: true);
            phone.Run("menu");
            phone.Tap("LOG IN");
            phone.Tap("Forgot Password");
            phone.Run("type " + phone.Find("Mobile or Email") + " " + mobile);
            // If SEND OTP does not reach the Otp page, the setup itself fails, before any test
            // step.
            Assert.Contains("# Otp", phone.Tap("SEND OTP"));
            return phone;
        }

        [Fact]
        public async Task An_OTP_is_sent_and_verified_a_new_password_set_and_login_works_with_it()
        {
            string mobile = await NewAccountAsync();
            var shop = await ServerFixture.StoreAsync();
            using (var phone = await AtOtpAsync(mobile))
            {
                // The code is the last space-separated word of the newest outbox line that begins
                // "To <mobile>:".
                string otp = shop.Outbox.Last(l => l.StartsWith("To " + mobile + ":")).Split(' ').Last();
                phone.Run("type " + phone.Find("Enter OTP") + " " + otp);
                Assert.Contains("# ResetPassword", phone.Tap("SUBMIT"));
                phone.Run("type " + phone.Find("Enter new password") + " newpass123");
                phone.Run("type " + phone.Find("Retype new password") + " newpass123");
                Assert.Contains("Your password has been changed", phone.Tap("Done"));
                phone.Tap("LogIn", "Button");
                phone.Run("type " + phone.Find("Email Address / Phone No*") + " " + mobile);
                phone.Run("type " + phone.Find("Password*") + " newpass123");
                Assert.Contains("Tabs: (1) Home*", phone.Tap("LOGIN", "Button"));
                // UserID now matches the account's id, which shows that the new password really
                // signed in.
                Assert.Equal(shop.FindUser(mobile).Id, phone.Loop.Invoke(() => new AppData.AppConfig().GetSetting("UserID").ToString()));
            }
        }

        [Fact]
        public async Task A_wrong_OTP_is_refused_another_can_be_sent_and_back_leads_to_sign_in()
        {
            string mobile = await NewAccountAsync();
            using (var phone = await AtOtpAsync(mobile))
            {
                string otp = (await ServerFixture.StoreAsync()).Outbox.Last(l => l.StartsWith("To " + mobile + ":")).Split(' ').Last();
                // Adding one modulo 10000, padded to four digits, always gives a different
                // four-digit code: 0420 becomes 0421 and 9999 becomes 0000.
                phone.Run("type " + phone.Find("Enter OTP") + " " + ((int.Parse(otp) + 1) % 10000).ToString("D4"));
                var wrong = phone.Tap("SUBMIT");
                Assert.Contains("# Otp", wrong);
                Assert.Contains("Toast: Invalid OTP..", wrong);
                var shop = await ServerFixture.StoreAsync();
                // Counted before RESEND, so the check that follows sees exactly one new message
                // for this mobile.
                int sent = shop.Outbox.Count(l => l.StartsWith("To " + mobile + ":"));
                Assert.Contains("Toast: OTP resend successfully", phone.Tap("RESEND OTP"));
                Assert.Equal(sent + 1, shop.Outbox.Count(l => l.StartsWith("To " + mobile + ":")));
                // Element 1 on the Otp page leads back to Login1.
                Assert.Contains("# Login1", phone.Run("tap 1"));
            }
        }
    }
}
