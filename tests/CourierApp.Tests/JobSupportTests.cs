/*
 * Exercises the Support section of the side menu: the FAQ, the contact form and live chat. The
 * server's store confirms that the contact request arrived.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Phone;
using Xunit;

namespace CourierApp.Tests
{
    [Collection("Phone")]
    public class JobSupportTests
    {
        /// <summary>
        /// Opens the menu and taps a Support row by its text, returning the screen after that tap.
        /// Find returning 0 means the row is not on screen, so the section is expanded first.
        /// </summary>
        static string Support(Handset phone, string row)
        {
            phone.Run("menu");
            if (phone.Find(row, "Tap") == 0)
                phone.Run("tap " + phone.Find("SUPPORT")); // SUPPORT opens and closes its rows
            return phone.Run("tap " + phone.Find(row, "Tap"));
        }

        [Fact]
        public async Task Support_menu_FAQ_contact_us_and_live_chat()
        {
            var shop = await ServerFixture.StoreAsync();
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                Support(phone, "FAQ");
                var screen = phone.Run("tap " + phone.Find("How do I track my order?", "Tap"));
                // Tapping a question expands only that one: its row gains an answer after the
                // separator, while another question stays bare.
                Assert.Contains("Row \"How do I track my order? | ", screen);
                Assert.DoesNotContain("Row \"How do coupons work? | ", screen);

                phone.Run("back");
                Support(phone, "CONTACT US");
                phone.Run("type " + phone.Find("Editor") + " Please call me back");
                Assert.Contains("Toast: Our Team with Contact you soon", phone.Run("tap " + phone.Find("SUBMIT")));
                // The server records the typed text after a prefix that ends in a colon.
                Assert.Contains(shop.ContactRequests, r => r.EndsWith(": Please call me back"));

                Support(phone, "LIVE CHAT");
                phone.Run("type " + phone.Find("Editor") + " Is the cake eggless?");
                Assert.Contains("Row \"Is the cake eggless? | ", phone.Run("tap " + phone.Find("sendicon")));
                phone.Run("back");
                // The sent message is still there after leaving the chat and reopening it.
                Assert.Contains("Row \"Is the cake eggless? | ", Support(phone, "LIVE CHAT"));
                // No crash was recorded over the whole run through the three pages.
                Assert.Empty(phone.Crashes);
            }
        }
    }
}
