using System.Linq;
using System.Threading.Tasks;
using CourierApp.UserService;
using Xunit;
using static CourierApp.Tests.ServerFixture;

namespace CourierApp.Tests
{
    public class ServerUserTests
    {
        private static UserClient Client() => new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);

        [Fact]
        public async Task Login_gives_a_token_and_a_wrong_password_gives_null()
        {
            var user = await NewUserAsync();
            Assert.False(string.IsNullOrEmpty(user.Token));
            var c = Client();
            var details = await Call<GetUserDetailsCompletedEventArgs>(h => c.GetUserDetailsCompleted += h, () => c.GetUserDetailsAsync(AppId, user.UserId, user.Token));
            var wrong = await Call<LoginCompletedEventArgs>(h => c.LoginCompleted += h, () => c.LoginAsync(AppId, details.Result.Phone, "wrong", "", "", AppToken));
            Assert.Null(wrong.Result);
        }
    }
}
