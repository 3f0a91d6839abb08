// Stand-in for the shop's SOAP back end: Notification.svc (the user's notifications, newest first).
using System.Collections.ObjectModel;
using System.Linq;
using CourierApp.Notificationservice;

namespace ShopServer
{
    public class NotificationService : INotification
    {
        private readonly ShopStore shop;

        public NotificationService(ShopStore shop) { this.shop = shop; }

        public ObservableCollection<NotificationData> GetNotifications(string appID, string userId, int page, string token)
        {
            lock (shop.Sync)
            {
                if (shop.Authorize(userId, token) == null)
                    return null;
                var notices = shop.Notifications.Where(n => n.UserId == userId).Select(n => n.Data).Reverse();
                return ShopStore.Result(ShopStore.Page(notices, page));
            }
        }
    }
}
