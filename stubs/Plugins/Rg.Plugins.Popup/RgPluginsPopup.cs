// Stand-in for the Rg.Plugins.Popup package: a PopupPage is a ContentPage shown over the current
// page; PopupNavigation keeps the stack of open popups (top = last) for the host to show.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        /// <summary>Closes the popup unless the page returns false. The host calls it for a tap outside the content.</summary>
        protected virtual bool OnBackgroundClicked() => true;

        /// <summary>Called once the popup has appeared; PopupNavigation awaits it.</summary>
        protected virtual Task OnAppearingAnimationEnd() => Task.CompletedTask;

        /// <summary>Called as the popup begins to go; PopupNavigation awaits it.</summary>
        protected virtual Task OnDisappearingAnimationBegin() => Task.CompletedTask;

        internal Task SendAppearingAnimationEnd() => OnAppearingAnimationEnd();

        internal Task SendDisappearingAnimationBegin() => OnDisappearingAnimationBegin();

        public void SendBackgroundClick()
        {
            if (OnBackgroundClicked())
                Services.PopupNavigation.RemovePageAsync(this);
        }
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        static readonly List<PopupPage> popupStack = new List<PopupPage>();

        /// <summary>Open popups, the top one last.</summary>
        public static IReadOnlyList<PopupPage> PopupStack => popupStack;

        public static async Task PushAsync(PopupPage page, bool animate = true)
        {
            popupStack.Add(page);
            if (page.Parent == null)
                page.Parent = Application.Current;
            page.SendAppearing();
            await page.SendAppearingAnimationEnd();
        }

        public static Task PopAsync(bool animate = true)
        {
            if (popupStack.Count == 0)
                throw new IndexOutOfRangeException("There is not page in PopupStack");
            return RemovePageAsync(popupStack[popupStack.Count - 1]);
        }

        internal static async Task RemovePageAsync(PopupPage page)
        {
            if (popupStack.Contains(page))
                await page.SendDisappearingAnimationBegin();
            if (popupStack.Remove(page))
            {
                page.SendDisappearing();
                if (page.Parent == Application.Current)
                    page.Parent = null;
            }
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    using Rg.Plugins.Popup.Services;

    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true)
            => PopupNavigation.PushAsync(page, animate);
    }
}
