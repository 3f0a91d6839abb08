/*
 * Shows a map address in an embedded web view, with a toolbar button that opens the same address
 * in the device's external browser.
 */
using System;

using Xamarin.Forms;

namespace CourierApp.Views.Location
{
    public class GoogleMapweb : ContentPage
    {
        #region Constructor

        public GoogleMapweb(string mapURL)
        {
            ToolbarItem browser = new ToolbarItem
            {
                Icon = (FileImageSource)Device.OnPlatform("Icons/browser.png", "browser.png", "Icons/browser.png")
            };
            browser.Clicked += async (s, e) =>
            {
                Device.OpenUri(new Uri(mapURL));
            };
            this.ToolbarItems.Add(browser);

            WebView webView = new WebView { Source = ((mapURL)) };
            this.Content = webView;
        }

        #endregion
    }
}
