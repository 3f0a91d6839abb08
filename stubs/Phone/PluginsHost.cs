// Stand-in for the phone's side of the plug-ins (stubs/Plugins): Acr.UserDialogs' dialogs on the console,
// Rg.Plugins.Popup's popup stack and SlideOverKit's slide menus drawn over the page, OneSignal's delivery of
// received and opened notifications, and Syncfusion lists scrolled to their end.
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Com.OneSignal;
using Com.OneSignal.Abstractions;
using Rg.Plugins.Popup.Services;
using SlideOverKit;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace Phone
{
    sealed class PhoneUserDialogs : IUserDialogs
    {
        readonly Dialogs dialogs;

        public PhoneUserDialogs(Dialogs dialogs) { this.dialogs = dialogs; }

        public void Alert(string message, string title = null, string okText = null) => dialogs.Alert(title, message, okText);

        public Task AlertAsync(string message, string title = null, string okText = null)
        {
            dialogs.Alert(title, message, okText);
            return Task.CompletedTask;
        }

        public void Confirm(ConfirmConfig config) =>
            dialogs.Ask(string.Join(": ", new[] { config.Title, config.Message }.Where(s => !string.IsNullOrEmpty(s))),
                config.OkText, config.CancelText, ok => config.OnAction?.Invoke(ok));

        public void Toast(string title, TimeSpan? dismissTimer = null) => dialogs.Toast(title);
        public void ShowLoading(string title = null, MaskType? maskType = null) => dialogs.Loading = title ?? "";
        public void HideLoading() => dialogs.Loading = null;
    }

    /// <summary>The top popup of PopupNavigation covers the page.</summary>
    sealed class PopupOverlay : IOverlay
    {
        public (string Caption, Element Content) Over(Page page)
        {
            var top = PopupNavigation.PopupStack.LastOrDefault();
            return top == null ? (null, null) : ("Popup " + (string.IsNullOrEmpty(top.Title) ? top.GetType().Name : top.Title + " (" + top.GetType().Name + ")"), top);
        }

        public bool Close(Page page)
        {
            if (PopupNavigation.PopupStack.Count == 0) return false;
            PopupNavigation.PopAsync();
            return true;
        }
    }

    /// <summary>A MenuContainerPage's SlideMenu, while shown, covers its page.</summary>
    sealed class SlideMenuOverlay : IOverlay
    {
        public (string Caption, Element Content) Over(Page page) =>
            page is MenuContainerPage m && m.SlideMenu != null && m.SlideMenu.IsShown ? ("Slide menu " + m.SlideMenu.GetType().Name, m.SlideMenu) : (null, null);

        public bool Close(Page page)
        {
            if (!(page is MenuContainerPage m) || m.SlideMenu == null || !m.SlideMenu.IsShown) return false;
            m.HideMenu();
            return true;
        }
    }

    static class PluginsHost
    {
        /// <summary>Closes what a phone being put away still shows (the popup stack is the process's).</summary>
        public static void Leave()
        {
            while (PopupNavigation.PopupStack.Count > 0)
                PopupNavigation.PopAsync();
        }

        public static void Join(Handset phone)
        {
            UserDialogs.Instance = new PhoneUserDialogs(phone.Dialogs);
            phone.Overlays.Add(new PopupOverlay());
            phone.Overlays.Add(new SlideMenuOverlay());
            phone.Notify = (open, key, eventId, body) =>
            {
                // OneSignal hands the payload's additional data over as the JSON strings it was sent with.
                var notification = new OSNotification();
                notification.payload.body = body;
                notification.payload.additionalData["key"] = key;
                notification.payload.additionalData["event_id"] = eventId;
                if (open)
                    OneSignal.Current.DeliverOpened(notification);
                else
                    OneSignal.Current.DeliverReceived(notification);
                return null;
            };
            phone.Scroll = element =>
            {
                if (!(element is SfListView list)) return false;
                // A finger scrolls through every line down to the last one; the list tells each step.
                var rows = list.VisualContainer.ScrollRows;
                for (int line = rows.LastBodyVisibleLineIndex + 1; line < rows.LineCount; line++)
                    rows.LastBodyVisibleLineIndex = line;
                return true;
            };
        }
    }
}
