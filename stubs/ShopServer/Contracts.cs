// Stand-in for the shop's SOAP back end: the service contracts it serves, written from the app's
// generated clients (same operation and parameter names, which are the element names on the wire).
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using CourierApp.ContactService;
using CourierApp.LocationServices;
using CourierApp.Notificationservice;
using CourierApp.OrderService;
using CourierApp.ProductService;
using CourierApp.UserService;
using OrderAddress = CourierApp.OrderService.UserAddress;
using ProductKeyDictionary = CourierApp.ProductService.KeyDictionary;
using UserAddress = CourierApp.UserService.UserAddress;

namespace ShopServer
{
    [ServiceContract(Namespace = "http://tempuri.org/", Name = "IUser")]
    public interface IUser
    {
        [OperationContract] string Signup(string appID, UserDetails userDetails, string appToken);
        [OperationContract] UserToken Login(string appID, string userName, string password, string playerId, string ip, string appToken);
        [OperationContract] bool ChangePassword(string appID, string userId, string oldPassword, string newPassword, string token);
        [OperationContract] bool ForgotPassword(string appID, string userName, string otp, string password, string appToken);
        [OperationContract] bool SendOTP(string appID, string userName, string appToken);
        [OperationContract] bool VerifyOTP(string appID, string userName, string otp, string appToken);
        [OperationContract] bool Signout(string appID, string userId, string playerId, string token);
        [OperationContract] string AddUserAddress(string appID, string userId, UserAddress userAddress, string token);
        [OperationContract] ObservableCollection<UserAddress> GetAddresses(string appID, string userId, int page, string token);
        [OperationContract] bool VerifyAccount(string appID, string userName, string otp, string appToken);
        [OperationContract] UserDetails GetUserDetails(string appID, string userId, string token);
        [OperationContract] UserToken LoginWithFacebook(string appID, OAuthUserDetails oAuthUserDetails, string playerId, string appToken);
        [OperationContract] bool CheckOAuthUserIfExists(string appID, string oAuthUserId, string appToken);
        [OperationContract] bool SignoutEverywhere(string appID, string userId, string token);
    }

    [ServiceContract(Namespace = "http://tempuri.org/", Name = "IProduct")]
    public interface IProduct
    {
        [OperationContract] ProductDetails GetProductDetails(string appID, string userId, string productId, string locationId, string appToken);
        [OperationContract] bool AddToWishlist(string appID, string userId, string productId, string token);
        [OperationContract] bool RemoveFromWishlist(string appID, string userId, string productId, string token);
        [OperationContract] ObservableCollection<ProductData> GetWishlist(string appID, string userId, int page, string token);
        [OperationContract] ObservableCollection<ProductCategory> GetCategories(string appID, int page, int pageSize, string appToken);
        [OperationContract] ObservableCollection<ProductKeyDictionary> GetMainScreenProductListNames(string appID, string appToken);
        [OperationContract] ObservableCollection<AppBanner> GetAppBanners(string appID, string appToken);
        [OperationContract] ObservableCollection<ProductData> GetProducts(string appID, string userId, ProductFilterOptions filterOptions, string locationId, string appToken);
    }

    [ServiceContract(Namespace = "http://tempuri.org/", Name = "ILocation")]
    public interface ILocation
    {
        [OperationContract] ObservableCollection<StoreLocation> GetNearByStores(string appID, StoreLocation storeOptions, int page, string appToken);
        [OperationContract] bool GetStoreStatus(string appID, string locationId, string appToken);
        [OperationContract] StoreLocation GetStoreDetails(string appID, string locationId, double latitude, double longitude, string appToken);
        [OperationContract] ObservableCollection<DeliveryArea> GetStoreDeliveryAreas(string appID, string locationId, string area, string appToken);
        [OperationContract] double GetDeliveryCharge(string appID, string locationId, string areaId, string appToken);
    }

    [ServiceContract(Namespace = "http://tempuri.org/", Name = "IOrder")]
    public interface IOrder
    {
        [OperationContract] string AddOrder(string appID, string userId, string locationId, string token);
        [OperationContract] OrderProduct AddOrderItem(string appID, string userId, string orderId, OrderProduct orderProduct, string token);
        [OperationContract] bool ChangeOrderItemQuantity(string appID, string userId, string orderId, string orderProductId, double quantity, string token);
        [OperationContract] bool DeleteOrderItem(string appID, string userId, string orderId, string orderProductId, string token);
        [OperationContract] OrderDetails GetOrderDetails(string appID, string userId, string orderId, string token);
        [OperationContract] ObservableCollection<OrderData> GetOrders(string appID, string userId, int page, string locationId, string token);
        [OperationContract] bool AddOrderAddress(string appID, string userId, string orderId, OrderAddress address, string token);
        [OperationContract] DiscountedAmount ApplyCoupon(string appID, string userId, string orderId, string coupon, string token);
        [OperationContract] DiscountedAmount RemoveCoupon(string appID, string userId, string orderId, string token);
        [OperationContract] string InitiateTransaction(string appID, string userId, string orderId, PaymentMode paymentMode, string ip, string locationId, string token);
        [OperationContract] bool CompleteTransaction(string appID, string userId, TransactionDetails transactionDetails, string locationId, string token);
        [OperationContract] bool AddShippingAmount(string appID, string userId, string orderId, double amount, string token);
        [OperationContract] bool AddOrderRemarks(string appID, string userId, string orderId, string remarks, string token);
        [OperationContract] bool ScheduleOrder(string appID, string userId, string orderId, DateTime scheduleDate, string token);
        [OperationContract] bool AddOrderDeliveryType(string appID, string userId, string orderId, DeliveryType deliveryType, string token);
        [OperationContract] bool UpdateOrderLocation(string appID, string userId, string orderId, string locationId, string token);
        [OperationContract] bool DeleteAllOrderItems(string appID, string userId, string orderId, string token);
    }

    [ServiceContract(Namespace = "http://tempuri.org/", Name = "IContact")]
    public interface IContact
    {
        [OperationContract] ObservableCollection<SupportMessage> GetLiveSupportMessages(string appID, string userId, int page, string locationId, string token);
        [OperationContract] string SendLiveSupportMessage(string appID, SupportMessage supportMessage, string token);
        [OperationContract] bool ReportBug(string appID, string bugText, string appToken);
        [OperationContract] bool ContactUs(string appID, string userId, string message, string token);
        [OperationContract] ObservableCollection<FAQData> GetFaqs(string appID, string appToken);
    }

    [ServiceContract(Namespace = "http://tempuri.org/", Name = "INotification")]
    public interface INotification
    {
        [OperationContract] ObservableCollection<NotificationData> GetNotifications(string appID, string userId, int page, string token);
    }
}
