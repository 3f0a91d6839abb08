using System.Linq;
using System.Threading.Tasks;
using CourierApp.UserService;
using Xunit;
using static CourierApp.Tests.ServerFixture;

namespace CourierApp.Tests
{
    public class ServerUserTests
    {
        private readonly UserClient c = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);

        private async Task<UserDetails> Details(UserToken user) =>
            (await Call<GetUserDetailsCompletedEventArgs>(h => c.GetUserDetailsCompleted += h, () => c.GetUserDetailsAsync(AppId, user.UserId, user.Token))).Result;

        private async Task<UserToken> Login(string userName, string password) =>
            (await Call<LoginCompletedEventArgs>(h => c.LoginCompleted += h, () => c.LoginAsync(AppId, userName, password, "player", "device", AppToken))).Result;

        [Fact]
        public async Task Login_with_a_wrong_password_gives_null()
        {
            var phone = (await Details(await NewUserAsync())).Phone;
            Assert.Null(await Login(phone, "wrong"));
        }

        [Fact]
        public async Task Signup_with_a_taken_phone_gives_EXISTS()
        {
            var phone = (await Details(await NewUserAsync())).Phone;
            var e = await Call<SignupCompletedEventArgs>(h => c.SignupCompleted += h, () => c.SignupAsync(AppId,
                new UserDetails { Name = "Other", Phone = phone, Email = "other" + phone + "@mail.test", Password = "x1" }, AppToken));
            Assert.Equal("EXISTS", e.Result);
        }

        [Fact]
        public async Task Forgot_password_sends_an_OTP_that_sets_a_new_password()
        {
            var user = await Details(await NewUserAsync());
            string email = user.Email;
            var sent = await Call<SendOTPCompletedEventArgs>(h => c.SendOTPCompleted += h, () => c.SendOTPAsync(AppId, email, AppToken));
            Assert.True(sent.Result);
            var shop = await StoreAsync();
            string otp;
            lock (shop.Sync)
                otp = shop.Outbox.Last(m => m.StartsWith("To " + user.Phone + ":")).Split(' ').Last();
            var wrong = await Call<VerifyOTPCompletedEventArgs>(h => c.VerifyOTPCompleted += h, () => c.VerifyOTPAsync(AppId, email, otp == "0000" ? "1111" : "0000", AppToken));
            var right = await Call<VerifyOTPCompletedEventArgs>(h => c.VerifyOTPCompleted += h, () => c.VerifyOTPAsync(AppId, email, otp, AppToken));
            var reset = await Call<ForgotPasswordCompletedEventArgs>(h => c.ForgotPasswordCompleted += h, () => c.ForgotPasswordAsync(AppId, email, otp, "newpass", AppToken));
            Assert.False(wrong.Result);
            Assert.True(right.Result && reset.Result);
            Assert.NotNull(await Login(email, "newpass"));
        }

        [Fact]
        public async Task A_token_is_refused_after_Signout()
        {
            var user = await NewUserAsync();
            var e = await Call<SignoutCompletedEventArgs>(h => c.SignoutCompleted += h, () => c.SignoutAsync(AppId, user.UserId, "player", user.Token));
            Assert.True(e.Result);
            Assert.Null(await Details(user));
        }
    }
}
