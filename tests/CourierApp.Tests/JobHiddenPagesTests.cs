/*
 * Opens pages that normal navigation does not reach and checks what each one asks of the shop.
 * Open pushes a page onto the FlyoutPage's detail navigation and returns the screen. It gets the
 * page either from a factory or by reflection from a type name under CourierApp.Views. The tests
 * cover Facebook sign-in, changing a password and logging in with it, order tracking and the
 * wallet, category pages, chat and bug reports, two product pages, the filter popup, the offers
 * page, OTP verification and the XAML login menu. Most tests end by asserting that phone.Crashes
 * is empty, so a crash the handset recorded fails the test even when the screen looked right.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Phone;
using Xamarin.Forms;
using Xunit;

namespace CourierApp.Tests
{
    // Job 15: pages that only other versions or hidden buttons reach, built here as a host would and
    // pushed on the menu's detail; what they ask of the shop must work.
    [Collection("Phone")]
    public class JobHiddenPagesTests
    {
        internal static string Open(Handset phone, Func<Page> create)
        {
            // The push runs on the app's loop and its task is not awaited; the "screen" command
            // then reports what is showing. The app's MainPage must be a FlyoutPage, or the cast
            // throws.
            phone.Loop.Invoke(() => ((FlyoutPage)Application.Current.MainPage).Detail.Navigation.PushAsync(create()));
            return phone.Run("screen");
        }

        // Pages the app keeps internal, made by name.
        static string Open(Handset phone, string page) =>
            Open(phone, () => (Page)Activator.CreateInstance(typeof(App).Assembly.GetType("CourierApp.Views." + page), true));

        [Fact]
        public async Task Facebook_sign_in_makes_an_account_then_logs_it_in()
        {
            // A new six-hex-digit suffix from a Guid gives each run a name that no account has
            // yet, so the first pass creates an account; the dialog is served on the local
            // ServerFixture port.
            string dialog = "https://localhost:" + ServerFixture.Port + "/graph/dialog/oauth?name=Asha%20Fb" + Guid.NewGuid().ToString("N").Substring(0, 6)
                + "&redirect_uri=http://www.facebook.com/connect/login_success.html";
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                Open(phone, () => new Views.Facebook.FacebookProfilePage());
                // Typing the URL into the WebView navigates it, and the screen that follows shows
                // the profile name taken from the dialog.
                var screen = phone.Run("type " + phone.Find("WebView") + " " + dialog);
                Assert.Contains("Label \"Name: Asha Fb", screen);
                phone.Run("type " + phone.Find("(Mobile)") + " 9876501234");
                phone.Run("type " + phone.Find("(Email)") + " asha@mail.test");
                // CONTINUE with a mobile and an email creates the account and lands on Home.
                Assert.Contains("Tabs: (1) Home*", phone.Run("tap " + phone.Find("CONTINUE")));

                Open(phone, () => new Views.Facebook.FacebookProfilePage());
                // With the same dialog the account already exists, so the page goes straight to
                // Home without the form.
                Assert.Contains("Tabs: (1) Home*", phone.Run("type " + phone.Find("WebView") + " " + dialog));
                Assert.Empty(phone.Crashes);
            }
        }
            [Fact]
        public async Task Change_password_then_log_in_with_it_from_the_popup_and_the_login_page()
        {
            var shop = await ServerFixture.StoreAsync();
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                // Read before anything changes, so the end of the test can check that the same
                // user signs in again.
                string userId = phone.Loop.Invoke(() => new AppData.AppConfig().GetSetting("UserID").ToString());
                // The login name typed into the popup is the account's phone number.
                string name = shop.Accounts.Single(a => a.Id == userId).Phone;
                Open(phone, () => new Views.User.ChangePassword());
                // secret1 is taken as the current password of the user the phone starts with.
                phone.Run("type " + phone.Find("(Old Password)") + " secret1");
                phone.Run("type " + phone.Find("(New Password)") + " short7");
                phone.Run("type " + phone.Find("(Retype Password)") + " short7");
                // "short7" has six characters, below the eight the page requires, so DONE only
                // raises an alert.
                Assert.Contains("Alert: Password minimum 8 characters", phone.Run("tap " + phone.Find("DONE")));
                phone.Run("type " + phone.Find("(New Password)") + " newsecret2");
                phone.Run("type " + phone.Find("(Retype Password)") + " newsecret2");
                Assert.Contains("Toast: Password Changed Successfully..", phone.Run("tap " + phone.Find("DONE")));

                // The popup goes through Rg.Plugins.Popup's PopupNavigation rather than the detail
                // stack, so Open doesn't apply; "screen" refreshes the view after the push.
                phone.Loop.Invoke(() => Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new Views.PopUp.LogInPopup()));
                phone.Run("screen");
                // The popup's first Entry takes the login name.
                phone.Run("type " + phone.Find("Entry", "Entry") + " " + name);
                phone.Run("type " + phone.Find("Password", "Entry") + " secret1");
                // Refusing the old password shows that the change reached the server.
                Assert.Contains("Toast: Please check login id & password", phone.Run("tap " + phone.Find("LOGIN", "Button")));
                phone.Run("type " + phone.Find("Password", "Entry") + " newsecret2");
                // A successful login closes the popup.
                Assert.DoesNotContain("Popup", phone.Run("tap " + phone.Find("LOGIN", "Button")));

                // The login page signs in again with what the popup saved.
                phone.Loop.Invoke(() => new AppData.AppConfig().SetSetting("UserID", ""));
                // With UserID cleared first, the id checked below can only come from LogInPage's
                // own sign-in.
                Open(phone, () => new Views.User.LogInPage());
                // After signing in, LogInPage moves on to the store choice.
                Assert.Contains("# LocationStartPage", phone.Run("screen"));
                Assert.Equal(userId, phone.Loop.Invoke(() => new AppData.AppConfig().GetSetting("UserID").ToString()));
                Assert.Empty(phone.Crashes);
            }
        }
            [Fact]
        public async Task My_order_tracks_a_placed_order_and_the_wallet_sums_it()
        {
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                // Settings are read on the app's loop; the tuple gives the current store id and a
                // UserToken for calling the order service directly.
                var (store, user) = phone.Loop.Invoke(() => (new AppData.AppConfig().GetSetting("LocationID").ToString(), new UserService.UserToken
                    { UserId = new AppData.AppConfig().GetSetting("UserID").ToString(), Token = new AppData.AppConfig().GetSetting("TokenID").ToString() }));
                var orders = new OrderService.OrderClient(OrderService.OrderClient.EndpointConfiguration.wsHttpEndpoint);
                // AddOrder's Result is the new order's id, which the next calls use.
                string orderId = (await ServerFixture.Call<OrderService.AddOrderCompletedEventArgs>(h => orders.AddOrderCompleted += h,
                    () => orders.AddOrderAsync(ServerFixture.AppId, user.UserId, store, user.Token))).Result;
                // Adds two of product P109 to the order.
                await ServerFixture.Call<OrderService.AddOrderItemCompletedEventArgs>(h => orders.AddOrderItemCompleted += h, () => orders.AddOrderItemAsync(ServerFixture.AppId,
                    user.UserId, orderId, new OrderService.OrderProduct { ProductId = "P109", Quantity = 2, Price = 130 }, user.Token));
                // A cash-on-delivery transaction places the order, so MyOrder lists it.
                await ServerFixture.Call<OrderService.InitiateTransactionCompletedEventArgs>(h => orders.InitiateTransactionCompleted += h, () => orders.InitiateTransactionAsync(
                    ServerFixture.AppId, user.UserId, orderId, OrderService.PaymentMode.CashOnDelivery, "device", store, user.Token));

                Open(phone, () => new Views.Order.MyOrder());
                var screen = phone.Run("tap " + phone.Find("Track Order", "Tap"));
                Assert.Contains("# Track Order (TraceOrder)", screen);
                // Single() also fails if the user has any order row besides this one.
                string total = phone.Rows().Single().Split(" | ").Last();   // the order's ₹ total
                Assert.Contains(" | New Order | ", phone.Rows().Single());
                // Picking the row opens its detail, where the status reads NEW.
                screen = phone.Run("pick " + phone.Find("New Order", "Row"));
                Assert.Contains("Label \"Status: NEW\"", screen);

                Open(phone, () => new Views.Order.Wallet());
                // With only one order, the wallet's sum must equal that order's total.
                Assert.Contains("Label \"" + total + "\"", phone.Run("screen"));
                Assert.Empty(phone.Crashes);
            }
        }

        [Fact]
        public async Task Category_pages_list_the_shop_categories_and_open_a_category_store()
        {
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                // Category lists the shop's categories as rows; picking one opens
                // OtherCategoryStore.
                var screen = Open(phone, "Category.Category");
                Assert.Contains("Row \"Cakes\"", screen);
                Assert.Contains("# OtherCategoryStore", phone.Run("pick " + phone.Find("Cakes", "Row")));

                Open(phone, "Category.Category1");
                // Category1 reaches the full category list through its toolbar item.
                screen = phone.Run("tap " + phone.Find("morecategory", "Toolbar"));
                Assert.Contains("# All Categories (CategoryPage1)", screen);
                Assert.Contains("# OtherCategoryStore", phone.Run("pick " + phone.Find("Tea", "Row")));

                // Counts screen lines containing "Row ": seven on Category2, and seven again after
                // its toolbar item.
                Assert.Equal(7, Open(phone, "Category.Category2").Split('\n').Count(l => l.Contains("Row ")));
                Assert.Equal(7, phone.Run("tap " + phone.Find("category", "Toolbar")).Split('\n').Count(l => l.Contains("Row ")));
                // ProductCategory shows the categories as tappable items and MenuCategory shows
                // them as labels; Snacks must appear in both.
                Assert.Contains("Tap \"Snacks\"", Open(phone, "ProductView.ProductCategory"));
                Assert.Contains("Label \"Snacks\"", Open(phone, "Menu.MenuCategory"));
                Assert.Empty(phone.Crashes);
            }
        }
            [Fact]
        public async Task Chat_pages_send_and_load_messages_and_a_bug_report_reaches_the_shop()
        {
            var shop = await ServerFixture.StoreAsync();
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                Open(phone, "LiveChat.Chat");
                phone.Run("type " + phone.Find("Editor") + " Do you deliver today?");
                // Tapping sendicon adds a row that begins with the typed text.
                Assert.Contains("Row \"Do you deliver today? | ", phone.Run("tap " + phone.Find("sendicon")));
                phone.Run("back");
                // A freshly created Chat page shows the message again, so it was loaded from the
                // shop and not kept by the old page.
                Assert.Contains("Row \"Do you deliver today? | ", Open(phone, "LiveChat.Chat"));

                // Chat by store: another store's chat has its own messages.
                Open(phone, () => new Views.LiveChat.LiveChatByLocation());
                // Picking another store opens OnlineSupport for that store.
                var screen = phone.Run("pick " + phone.Find("Riverside Cafe", "Row"));
                Assert.Contains("# OnlineSupport", screen);
                Assert.DoesNotContain("Do you deliver today?", screen);

                Open(phone, "Order.BugReport");
                phone.Run("type " + phone.Find("Editor") + " Cart total is wrong");
                Assert.Contains("Toast: Thankyou for submitting bug report", phone.Run("tap " + phone.Find("SUBMIT")));
                // The report text reaches the shop's BugReports.
                Assert.Contains("Cart total is wrong", shop.BugReports);
                Assert.Empty(phone.Crashes);
            }
        }
            [Fact]
        public async Task Product1_and_Product2_add_to_the_cart_with_and_without_attributes()
        {
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                Open(phone, () => new Views.SingleProduct.Product1("P101"));
                // Product1 for P101 refuses to add before the size attribute is chosen; "ok" then
                // dismisses the alert.
                Assert.Contains("Alert: Oops!!: Please select Choose a size", phone.Run("tap " + phone.Find("ADD TO CART")));
                phone.Run("ok");
                phone.Run("tap " + phone.Find("Choose a size", "Tap"));
                phone.Run("pick " + phone.Find("Medium", "Row"));
                // Saving from the toolbar returns to the product, with the choice shown as
                // "attribute | value, | price".
                var chosen = phone.Run("tap " + phone.Find("Save", "Toolbar"));
                // Medium adds 40 to the deal price of 520, giving the 560 checked below; the cart
                // row later shows the same 560.
                Assert.Contains("Tap \"Choose a size | Medium, | 40\"", chosen);
                // During the deal the shown total is the deal price with the attribute's, as the cart charges.
                Assert.Contains("Label \"₹ 560\"", chosen);
                Assert.Contains("Toast: Item add in cart successfully", phone.Run("tap " + phone.Find("ADD TO CART")));

                Open(phone, () => new Views.SingleProduct.Product2("P104"));
                // Product2 for P104 adds to the cart with no attribute step.
                Assert.Contains("Toast: Item add in cart successfully", phone.Run("tap " + phone.Find("ADD TO CART")));
                // The cart then holds both lines, each with quantity 1.
                var cart = phone.Run("tap " + phone.Find("carttab", "Toolbar"));
                Assert.Contains("Row \"Chocolate Truffle Cake | ₹ 560 | 1\"", cart);
                Assert.Contains("Row \"Whole Wheat Bread | ₹ 60 | 1\"", cart);
                Assert.Empty(phone.Crashes);
            }
        }
            [Fact]
        public async Task FilterPopup_with_CategoryPopUp_filters_a_store_list()
        {
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                Open(phone, () => new Views.Store.MostPurchasedStore());
                // FilterPopup opens over MostPurchasedStore and filters the list beneath it.
                phone.Loop.Invoke(() => Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new Views.PopUp.FilterPopup()));
                phone.Run("screen");
                phone.Run("tap " + phone.Find("Select Product Category", "Tap"));
                phone.Run("pick " + phone.Find("Tea", "Row"));
                // The first SUBMIT closes CategoryPopUp and shows the chosen category, with a
                // leading space, on the filter popup.
                Assert.Contains("Tap \" Tea\"", phone.Run("tap " + phone.Find("SUBMIT", "Button")));
                // The second SUBMIT closes the filter; the list then keeps Green Tea and drops
                // Cappuccino.
                var screen = phone.Run("tap " + phone.Find("SUBMIT", "Button"));
                Assert.DoesNotContain("Popup", screen);
                Assert.Contains("Green Tea", screen);
                Assert.DoesNotContain("Cappuccino", screen);
                Assert.Empty(phone.Crashes);
            }
        }
            [Fact]
        public async Task Offers_page_wishes_the_tapped_deal_and_adds_to_cart_through_the_slide_menu()
        {
            var shop = await ServerFixture.StoreAsync();
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                Open(phone, () => new Views.Offers.Offers());
                // Element 1 of a row is its heart; tapping the first row's heart fills only that
                // one.
                phone.TapInRow("Chocolate Truffle Cake", 1);
                // Hearts in row order; the text between the first pair of quotes is the image
                // name.
                Assert.Equal(new[] { "filledheart.png", "unfilledheart", "unfilledheart" },
                    phone.Items.Where(i => i.Text.Contains("heart")).Select(i => i.Text.Split('"')[1]));
                // Element 3 is the cart icon; for Cold Coffee it opens the attribute slide menu.
                phone.TapInRow("Cold Coffee", 3);
                phone.Tap("Milk", "Row", "pick");
                phone.Tap("Oat milk", "Row", "pick");
                phone.Tap("Done");
                Assert.Contains("Toast: Item add in cart successfully..", phone.Tap("Save"));
                var user = phone.Loop.Invoke(() => new AppData.AppConfig().GetSetting("UserID").ToString());
                // The shop's lists are read under shop.Sync.
                lock (shop.Sync)
                {
                    // The wishlist holds only P101, the cake whose heart was tapped, and the cart
                    // holds one line for P110, the Cold Coffee.
                    Assert.Equal(new[] { "P101" }, shop.Accounts.Single(a => a.Id == user).Wishlist);
                    Assert.Equal("P110", shop.Orders.Single(o => o.UserId == user && o.Status == "CART").Items.Single().ProductId);
                }
            }
        }
            [Fact]
        public async Task Otp_page_verifies_a_new_account_with_the_sent_code_and_logs_it_in()
        {
            var shop = await ServerFixture.StoreAsync();
            var user = await ServerFixture.NewUserAsync();
            string number = shop.Accounts.Single(a => a.Id == user.UserId).Phone;
            // A guest phone whose whole MainPage becomes the Otp page.
            using (var phone = await ShopPhone.AtHomeAsync(guest: true))
            {
                // As SignUp1 leaves them before it shows the OTP page.
                phone.Loop.Invoke(() =>
                {
                    new AppData.AppConfig().SetSetting("Phone", number);
                    new AppData.AppConfig().SetSetting("Password", "secret1");
                    Application.Current.MainPage = new Views.User.Otp(number);
                });
                phone.Run("screen");
                // RESEND makes sure a code for this number is in the outbox.
                phone.Tap("RESEND OTP");
                string otp = shop.Outbox.Last(m => m.StartsWith("To " + number + ":")).Split(' ').Last();
                // Picks a four-digit code that always differs from the sent one.
                phone.Run("type " + phone.Find("(Enter OTP)") + " " + (otp == "0000" ? "1111" : "0000"));
                Assert.Contains("Toast: Invalid OTP..", phone.Tap("SUBMIT"));
                phone.Run("type " + phone.Find("(Enter OTP)") + " " + otp);
                Assert.Contains("Tabs: (1) Home*", phone.Tap("SUBMIT"));
                // The correct code marks the account Verified on the server and stores its id as
                // UserID.
                Assert.True(shop.Accounts.Single(a => a.Id == user.UserId).Verified);
                Assert.Equal(user.UserId, phone.Loop.Invoke(() => new AppData.AppConfig().GetSetting("UserID").ToString()));
            }
        }
            [Fact]
        public async Task Login_page_opens_the_XAML_menu_whose_home_and_category_rows_load_from_the_shop()
        {
            using (var phone = await ShopPhone.AtHomeAsync())
            {
                Open(phone, () => new Views.User.Login());
                // LOGIN on this page opens HomeTabbedPage1 inside the XAML menu.
                var screen = phone.Tap("LOGIN", "Button");
                Assert.Contains("# Home (HomeTabbedPage1) [menu]", screen);
                // The banner and the product labels are loaded from the shop.
                Assert.Contains("Row \"banner_truffle.jpg\"", screen);
                Assert.Contains("Label \"Chocolate Truffle Cake\"", screen);

                phone.Run("menu");
                screen = phone.Tap("CATEGORY");
                // CATEGORY opens MasterPage1, titled with the ☰ sign, which lists Beverages.
                Assert.Contains("# \u2630 (MasterPage1)", screen);
                Assert.Contains("Label \"Beverages\"", screen);
                phone.Run("menu");
                // The Daily Deal "See All" entry in this menu opens the Daily Deal page.
                Assert.Contains("# Daily Deal", phone.Tap("Daily Deal | See All"));
                Assert.Empty(phone.Crashes);
            }
        }
    }
}
