// Stand-in for the Com.OneSignal push notification package: StartInit...EndInit keeps the
// handlers App registers; IdsAvailable answers with this device's player id, made once and kept
// in a file; the host delivers a received or an opened notification to the handlers.
using System;
using System.Collections.Generic;
using System.IO;
using Com.OneSignal.Abstractions;

namespace Com.OneSignal.Abstractions
{
    public delegate void NotificationReceived(OSNotification notification);
    public delegate void NotificationOpened(OSNotificationOpenedResult result);
    public delegate void IdsAvailableCallback(string playerID, string pushToken);

    public enum OSInFocusDisplayOption
    {
        None,
        InAppAlert,
        Notification
    }

    public class OSNotificationPayload
    {
        public string body;
        public Dictionary<string, object> additionalData = new Dictionary<string, object>();
    }

    public class OSNotification
    {
        public OSNotificationPayload payload = new OSNotificationPayload();
    }

    public class OSNotificationOpenedResult
    {
        public OSNotification notification;
    }
}

namespace Com.OneSignal
{
    public class OneSignal
    {
        public static OneSignal Current { get; } = new OneSignal();

        internal string appId;
        internal NotificationReceived received;
        internal NotificationOpened opened;
        internal OSInFocusDisplayOption inFocusDisplayType = OSInFocusDisplayOption.InAppAlert;

        public Builder StartInit(string appID) => new Builder(this, appID);

        /// <summary>
        /// Answers at once, on the calling thread, with a pushToken of null; the real SDK calls
        /// back once OneSignal has registered the device, and passes its push token.
        /// </summary>
        public void IdsAvailable(IdsAvailableCallback callback) => callback(PlayerId(), null);

        /// <summary>The host hands over a notification that arrived while the app runs.</summary>
        public void DeliverReceived(OSNotification notification) => received?.Invoke(notification);

        /// <summary>The host hands over a notification the user opened.</summary>
        public void DeliverOpened(OSNotification notification)
            => opened?.Invoke(new OSNotificationOpenedResult { notification = notification });

        static string PlayerId()
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "OneSignal");
            var file = Path.Combine(folder, "player_id");
            if (File.Exists(file))
                return File.ReadAllText(file);
            Directory.CreateDirectory(folder);
            var id = Guid.NewGuid().ToString();
            File.WriteAllText(file, id);
            return id;
        }

        public class Builder
        {
            readonly OneSignal oneSignal;
            readonly string appId;
            NotificationReceived received;
            NotificationOpened opened;
            OSInFocusDisplayOption inFocusDisplayType = OSInFocusDisplayOption.InAppAlert;

            internal Builder(OneSignal oneSignal, string appId)
            {
                this.oneSignal = oneSignal;
                this.appId = appId;
            }

            public Builder HandleNotificationReceived(NotificationReceived handler)
            {
                received = handler;
                return this;
            }

            public Builder HandleNotificationOpened(NotificationOpened handler)
            {
                opened = handler;
                return this;
            }

            public Builder InFocusDisplaying(OSInFocusDisplayOption display)
            {
                inFocusDisplayType = display;
                return this;
            }

            /// <summary>
            /// Only copies the builder's settings into Current; the real EndInit also starts the
            /// SDK and registers the device with OneSignal.
            /// </summary>
            public void EndInit()
            {
                oneSignal.appId = appId;
                oneSignal.received = received;
                oneSignal.opened = opened;
                oneSignal.inFocusDisplayType = inFocusDisplayType;
            }
        }
    }
}
