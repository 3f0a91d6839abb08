using System;
using System.Linq;
using System.Threading.Tasks;
using CourierApp.ContactService;
using Xunit;
using static CourierApp.Tests.ServerFixture;

namespace CourierApp.Tests
{
    public class ServerContactTests
    {
        [Fact]
        public async Task Live_chat_messages_are_kept_per_store_newest_first()
        {
            var user = await NewUserAsync();
            var c = new ContactClient(ContactClient.EndpointConfiguration.wsHttpEndpoint);
            foreach (var text in new[] { "Is the cake eggless?", "Thanks!" })
            {
                var sent = await Call<SendLiveSupportMessageCompletedEventArgs>(h => c.SendLiveSupportMessageCompleted += h, () => c.SendLiveSupportMessageAsync(AppId,
                    new SupportMessage { Message = text, MessageDate = DateTime.Now, UserId = user.UserId, MessageId = "", StoreLocation = new KeyDictionary { Id = "S2", Name = "S2" } }, user.Token));
                Assert.False(string.IsNullOrEmpty(sent.Result));
            }
            var e = await Call<GetLiveSupportMessagesCompletedEventArgs>(h => c.GetLiveSupportMessagesCompleted += h, () => c.GetLiveSupportMessagesAsync(AppId, user.UserId, 0, "S2", user.Token));
            Assert.Equal(new[] { "Thanks!", "Is the cake eggless?" }, e.Result.Select(m => m.Message));
        }
    }
}
