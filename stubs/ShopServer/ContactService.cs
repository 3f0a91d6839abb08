// Stand-in for the shop's SOAP back end: Contact.svc (FAQs, contact requests, bug reports, live chat).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CourierApp.ContactService;

namespace ShopServer
{
    public class ContactService : IContact
    {
        private readonly ShopStore shop;

        public ContactService(ShopStore shop) { this.shop = shop; }

        public ObservableCollection<SupportMessage> GetLiveSupportMessages(string appID, string userId, int page, string locationId, string token)
        {
            lock (shop.Sync)
            {
                if (shop.Authorize(userId, token) == null)
                    return null;
                var messages = shop.SupportMessages.Where(m => m.UserId == userId && (string.IsNullOrEmpty(locationId) || m.StoreLocation?.Id == locationId))
                    .Reverse();
                return ShopStore.Result(ShopStore.Page(messages, page));
            }
        }

        public string SendLiveSupportMessage(string appID, SupportMessage supportMessage, string token)
        {
            lock (shop.Sync)
            {
                if (supportMessage == null || string.IsNullOrWhiteSpace(supportMessage.Message) || shop.Authorize(supportMessage.UserId, token) == null)
                    return null;
                var message = new SupportMessage
                {
                    MessageId = shop.NewId("M"), UserId = supportMessage.UserId, Message = supportMessage.Message,
                    MessageDate = supportMessage.MessageDate == default ? DateTime.Now : supportMessage.MessageDate,
                    StoreLocation = supportMessage.StoreLocation, SupportOperator = supportMessage.SupportOperator
                };
                shop.SupportMessages.Add(message);
                Console.WriteLine("[live chat] " + message.UserId + " to store " + message.StoreLocation?.Id + ": " + message.Message);
                return message.MessageId;
            }
        }

        public bool ReportBug(string appID, string bugText, string appToken)
        {
            if (string.IsNullOrWhiteSpace(bugText))
                return false;
            lock (shop.Sync)
                shop.BugReports.Add(bugText);
            Console.WriteLine("[bug report] " + bugText);
            return true;
        }

        public bool ContactUs(string appID, string userId, string message, string token)
        {
            lock (shop.Sync)
            {
                if (string.IsNullOrWhiteSpace(message) || shop.Authorize(userId, token) == null)
                    return false;
                shop.ContactRequests.Add(userId + ": " + message);
                Console.WriteLine("[contact us] " + userId + ": " + message);
                return true;
            }
        }

        public ObservableCollection<FAQData> GetFaqs(string appID, string appToken)
        {
            lock (shop.Sync)
                return ShopStore.Result(shop.Data.Faqs.Select(f => new FAQData { Question = f.Question, Answer = f.Answer }));
        }
    }
}
