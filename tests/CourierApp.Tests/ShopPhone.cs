using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CourierApp.AppData;
using Phone;
using Xunit;

namespace CourierApp.Tests
{
    /// <summary>The app on a phone, a store chosen (Central Bakehouse), signed in as a new user unless a guest.</summary>
    static class ShopPhone
    {
        /// <summary>The app started on a new phone (its own data folder), the server running.</summary>
        public static async Task<Handset> StartAsync()
        {
            await ServerFixture.StartAsync();
            var phone = new Handset(Path.Combine(Path.GetTempPath(), "phone-" + Guid.NewGuid().ToString("N")));
            phone.Start(() => new App());
            return phone;
        }

        public static async Task<Handset> AtHomeAsync(bool guest = false)
        {
            var user = guest ? null : await ServerFixture.NewUserAsync();
            var phone = await StartAsync();
            if (user != null)
                // The login the phone kept from an earlier start.
                phone.Loop.Invoke(() =>
                {
                    new AppConfig().SetSetting("UserID", user.UserId);
                    new AppConfig().SetSetting("TokenID", user.Token);
                });
            phone.Tap("Central Bakehouse", "Row", "pick");
            return phone;
        }

        /// <summary>Taps (or picks) the first element showing the text; fails when there is none.</summary>
        public static string Tap(this Handset phone, string text, string kind = null, string verb = "tap")
        {
            if (phone.Items.Count == 0) phone.Screen();
            int n = phone.Find(text, kind);
            Assert.True(n > 0, "no \"" + text + "\" on the screen:\n" + phone.Screen());
            return phone.Run(verb + " " + n);
        }

        /// <summary>Taps the n-th element (1-based) of the list row that shows the text.</summary>
        public static string TapInRow(this Handset phone, string row, int n)
        {
            int at = phone.Find(row, "Row");
            Assert.True(at > 0, "no row \"" + row + "\":\n" + phone.Screen());
            return phone.Run("tap " + (at + n));
        }

        /// <summary>The row lines of the screen, in order.</summary>
        public static string[] Rows(this Handset phone) =>
            phone.Items.Where(i => i.Text.StartsWith("Row ")).Select(i => i.Text.Substring(4).Trim('"')).ToArray();
    }
}
