// Stand-in for the shop's SOAP back end: everything it knows, kept in memory. The catalogue, stores,
// FAQs and coupons come from the plain data file beside it (shopdata.json); accounts, sessions, carts,
// orders, messages and notifications are made by the calls. Every service locks Sync while it works.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using CourierApp.ContactService;
using CourierApp.LocationServices;
using CourierApp.Notificationservice;
using CourierApp.OrderService;
using CourierApp.ProductService;
using OrderAddress = CourierApp.OrderService.UserAddress;
using ProductKeyDictionary = CourierApp.ProductService.KeyDictionary;

namespace ShopServer
{
    public class ShopStore
    {
        public readonly object Sync = new object();
        public readonly DateTime Started = DateTime.Now;
        public ShopData Data;
        public readonly List<Account> Accounts = new List<Account>();
        public readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        public readonly List<Order> Orders = new List<Order>();
        public readonly List<SupportMessage> SupportMessages = new List<SupportMessage>();
        public readonly List<string> ContactRequests = new List<string>();
        public readonly List<string> BugReports = new List<string>();
        public readonly List<Notice> Notifications = new List<Notice>();
        /// <summary>Messages "sent" to users (the stand-in for the SMS and e-mail gateway), also printed.</summary>
        public readonly List<string> Outbox = new List<string>();
        private int nextId = 1000;

        public static ShopStore Load(string file)
        {
            var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip };
            options.Converters.Add(new JsonStringEnumConverter());
            return new ShopStore { Data = JsonSerializer.Deserialize<ShopData>(File.ReadAllText(file), options) };
        }

        public string NewId(string prefix) => prefix + (++nextId);

        public void Send(Account account, string text)
        {
            string line = "To " + (account.Phone ?? account.Email) + ": " + text;
            Outbox.Add(line);
            Console.WriteLine("[sms/e-mail] " + line);
        }

        /// <summary>The account whose live token this is, or null.</summary>
        public Account Authorize(string userId, string token)
        {
            if (string.IsNullOrEmpty(token) || !Sessions.TryGetValue(token, out var session))
                return null;
            if (session.UserId != userId || session.Validity < DateTime.Now)
                return null;
            return Accounts.FirstOrDefault(a => a.Id == userId);
        }

        public Account FindUser(string userName)
        {
            if (string.IsNullOrWhiteSpace(userName))
                return null;
            string name = userName.Trim();
            return Accounts.FirstOrDefault(a => Same(a.Phone, name) || Same(a.Email, name))
                ?? Accounts.FirstOrDefault(a => Same(a.Name, name));
        }

        public static bool Same(string a, string b) => !string.IsNullOrEmpty(a) && string.Equals(a.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

        public static string Hash(string password, byte[] salt) =>
            Convert.ToBase64String(Rfc2898DeriveBytes.Pbkdf2(password ?? "", salt, 10000, HashAlgorithmName.SHA256, 32));

        public ProductSeed Product(string id) => Data.Products.FirstOrDefault(p => p.Id == id);

        public StoreSeed Store(string id) => Data.Stores.FirstOrDefault(s => s.Id == id);

        /// <summary>Rows a page when the caller names no page size.</summary>
        public const int PageSize = 10;

        public static List<T> Page<T>(IEnumerable<T> items, int page, int pageSize = PageSize) =>
            items.Skip(Math.Max(page, 0) * pageSize).Take(pageSize).ToList();

        /// <summary>A list as the callers expect it: null when there is nothing.</summary>
        public static ObservableCollection<T> Result<T>(IEnumerable<T> items)
        {
            var list = items.ToList();
            return list.Count == 0 ? null : new ObservableCollection<T>(list);
        }
    }

    public class Account
    {
        public string Id, Name, Email, Phone, PasswordHash, OAuthProvider, OAuthUserId, Otp;
        public byte[] Salt;
        public bool Verified;
        public DateTime OtpValidity;
        public readonly List<CourierApp.UserService.UserAddress> Addresses = new List<CourierApp.UserService.UserAddress>();
        public readonly List<string> Wishlist = new List<string>();
        public readonly HashSet<string> PlayerIds = new HashSet<string>();

        public void SetPassword(string password)
        {
            Salt = RandomNumberGenerator.GetBytes(16);
            PasswordHash = ShopStore.Hash(password, Salt);
        }

        public bool HasPassword(string password) =>
            PasswordHash != null && CryptographicOperations.FixedTimeEquals(
                Convert.FromBase64String(PasswordHash), Convert.FromBase64String(ShopStore.Hash(password, Salt)));
    }

    public class Session
    {
        public string UserId, PlayerId;
        public DateTime Validity;
    }

    public class Notice
    {
        public string UserId;
        public NotificationData Data;
    }

    public class Order
    {
        public string Id, Number, UserId, LocationId, Coupon, Remarks, PaymentReference;
        public string Status = "CART";
        public readonly List<OrderProduct> Items = new List<OrderProduct>();
        public double ShippingAmount, Discount;
        public OrderAddress Address;
        public DeliveryType DeliveryType;
        public DateTime ScheduledOn, OrderDate;
        public TransactionState PaymentState;
    }

    // ---- the data file ----

    public class ShopData
    {
        public double TaxRate { get; set; }
        public List<ProductCategory> Categories { get; set; }
        public List<ProductKeyDictionary> MainScreenLists { get; set; }
        public List<BannerSeed> Banners { get; set; }
        public List<ProductSeed> Products { get; set; }
        public List<StoreSeed> Stores { get; set; }
        public List<FAQData> Faqs { get; set; }
        public List<CouponSeed> Coupons { get; set; }
    }

    public class BannerSeed
    {
        public string Image { get; set; }
        public string TargetType { get; set; }
        public string TargetId { get; set; }
    }

    public class ProductSeed
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Sku { get; set; }
        public string Description { get; set; }
        public double Price { get; set; }
        /// <summary>The deal price, in force from DealStartHours to DealEndHours (hours from the server's start).</summary>
        public double SpecialPrice { get; set; }
        public double? DealStartHours { get; set; }
        public double? DealEndHours { get; set; }
        public List<string> Categories { get; set; } = new List<string>();
        /// <summary>Stores that sell it; empty = every store.</summary>
        public List<string> Locations { get; set; } = new List<string>();
        public List<Media> Images { get; set; } = new List<Media>();
        public List<ProductAttribute> Attributes { get; set; } = new List<ProductAttribute>();
        public List<ProductCustomField> CustomFields { get; set; } = new List<ProductCustomField>();
        public bool ShowEggmark { get; set; }
        public bool Eggmark { get; set; }
        public double Rating { get; set; }
        public int AddedDaysAgo { get; set; }
        public int Views { get; set; }
        public double Purchases { get; set; }
    }

    public class StoreSeed
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string Pincode { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        /// <summary>Metres.</summary>
        public double DeliveryRadius { get; set; }
        public bool Active { get; set; }
        public List<HoursSeed> Hours { get; set; } = new List<HoursSeed>();
        public List<DeliveryArea> Areas { get; set; } = new List<DeliveryArea>();
    }

    public class HoursSeed
    {
        public DayOfWeek Day { get; set; }
        public TimeSpan From { get; set; }
        public TimeSpan To { get; set; }
    }

    public class CouponSeed
    {
        public string Code { get; set; }
        public double Percent { get; set; }
        public double MaxDiscount { get; set; }
        public double MinAmount { get; set; }
    }
}
