// Stand-in for the Acr.UserDialogs package: the dialog service the pages reach through
// UserDialogs.Instance. The host (the device) sets Instance to its own IUserDialogs.
using System;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void Alert(string message, string title = null, string okText = null);
        Task AlertAsync(string message, string title = null, string okText = null);
        void Confirm(ConfirmConfig config);
        void Toast(string title, TimeSpan? dismissTimer = null);
        void ShowLoading(string title = null, MaskType? maskType = null);
        void HideLoading();
    }

    public static class UserDialogs
    {
        /// <summary>Set by the host before the app starts.</summary>
        public static IUserDialogs Instance { get; set; }
    }

    public class ConfirmConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
        /// <summary>Called with true when OkText is chosen, false for CancelText.</summary>
        public Action<bool> OnAction { get; set; }
    }

    public enum MaskType
    {
        None,
        Clear,
        Black,
        Gradient
    }
}
