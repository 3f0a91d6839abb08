// Stand-in for the shop's SOAP back end: Order.svc (the one open cart per user, coupons, delivery,
// placing orders with cash on delivery, order lists).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CourierApp.Notificationservice;
using CourierApp.OrderService;

namespace ShopServer
{
    public class OrderService : IOrder
    {
        public const string Cart = "CART", Placed = "NEW";
        private readonly ShopStore shop;

        public OrderService(ShopStore shop) { this.shop = shop; }

        public string AddOrder(string appID, string userId, string locationId, string token)
        {
            lock (shop.Sync)
            {
                if (shop.Authorize(userId, token) == null)
                    return null;
                var order = shop.Orders.FirstOrDefault(o => o.UserId == userId && o.Status == Cart);
                if (order == null)
                {
                    if (shop.Store(locationId) == null)
                        return null;
                    order = NewCart(userId, locationId);
                }
                return order.Id;
            }
        }

        public OrderProduct AddOrderItem(string appID, string userId, string orderId, OrderProduct orderProduct, string token)
        {
            lock (shop.Sync)
            {
                var order = CartOf(userId, orderId, token);
                var product = shop.Product(orderProduct?.ProductId);
                if (order == null || product == null || orderProduct.Quantity <= 0)
                    return null;
                var attributes = orderProduct.OrderProductAttributes ?? new ObservableCollection<OrderProductAttribute>();
                var line = order.Items.FirstOrDefault(l => l.ProductId == product.Id && Keys(l.OrderProductAttributes) == Keys(attributes));
                if (line == null)
                {
                    line = new OrderProduct
                    {
                        OrderProductId = shop.NewId("L"), ProductId = product.Id, ProductSku = orderProduct.ProductSku ?? product.Sku,
                        Title = orderProduct.Title ?? product.Title, OrderProductAttributes = attributes,
                        Image = product.Images.Select(i => i.ThumbnailURL ?? i.MediaURL).FirstOrDefault()
                    };
                    order.Items.Add(line);
                }
                line.Quantity += orderProduct.Quantity;
                line.Price += orderProduct.Price;
                line.Tax = Tax(line.Price);
                return Copy(line);
            }
        }

        public bool ChangeOrderItemQuantity(string appID, string userId, string orderId, string orderProductId, double quantity, string token)
        {
            lock (shop.Sync)
            {
                var line = CartOf(userId, orderId, token)?.Items.FirstOrDefault(l => l.OrderProductId == orderProductId);
                if (line == null || quantity <= 0)
                    return false;
                line.Price = Math.Round(line.Price / line.Quantity * quantity, 2);
                line.Quantity = quantity;
                line.Tax = Tax(line.Price);
                return true;
            }
        }

        public bool DeleteOrderItem(string appID, string userId, string orderId, string orderProductId, string token)
        {
            lock (shop.Sync)
            {
                var order = CartOf(userId, orderId, token);
                return order != null && order.Items.RemoveAll(l => l.OrderProductId == orderProductId) > 0;
            }
        }

        public bool DeleteAllOrderItems(string appID, string userId, string orderId, string token)
        {
            lock (shop.Sync)
            {
                var order = CartOf(userId, orderId, token);
                if (order == null)
                    return false;
                order.Items.Clear();
                order.Coupon = null;
                return true;
            }
        }

        public OrderDetails GetOrderDetails(string appID, string userId, string orderId, string token)
        {
            lock (shop.Sync)
            {
                var order = OrderOf(userId, orderId, token);
                if (order == null)
                    return null;
                var store = shop.Store(order.LocationId);
                double subtotal = Subtotal(order), discount = Discount(order);
                return new OrderDetails
                {
                    Items = new ObservableCollection<OrderProduct>(order.Items.Select(Copy)),
                    TotalAmount = subtotal,
                    // The amount the coupon takes off the subtotal (SingleOrderDetail shows it as "-₹…").
                    DiscountAmount = discount,
                    TotalTax = Tax(subtotal - discount),
                    ShippingAmount = order.ShippingAmount,
                    Address = order.Address,
                    OrderDeliveryType = order.DeliveryType,
                    DeliveryDetails = new OrderDeliveryDetails { Remarks = order.Remarks },
                    Remarks = order.Remarks,
                    ScheduledOn = order.ScheduledOn,
                    OrderDate = order.OrderDate,
                    OrderNumber = order.Number,
                    OrderLocation = new OrderLocation { LocationID = order.LocationId, LocaionName = store?.Name, City = store?.City },
                    Status = order.Status
                };
            }
        }

        public ObservableCollection<OrderData> GetOrders(string appID, string userId, int page, string locationId, string token)
        {
            lock (shop.Sync)
            {
                if (shop.Authorize(userId, token) == null)
                    return null;
                var placed = shop.Orders.Where(o => o.UserId == userId && o.Status != Cart).OrderByDescending(o => o.OrderDate);
                return ShopStore.Result(ShopStore.Page(placed, page).Select(o => new OrderData
                {
                    OrderId = o.Id, State = o.Status == Placed ? "New" : o.Status, OrderDate = o.OrderDate, Address = o.Address,
                    TotalAmount = Math.Round(Subtotal(o) - Discount(o) + Tax(Subtotal(o) - Discount(o)) + o.ShippingAmount, 2)
                }));
            }
        }

        public bool AddOrderAddress(string appID, string userId, string orderId, UserAddress address, string token)
        {
            lock (shop.Sync)
            {
                var order = CartOf(userId, orderId, token);
                if (order == null || address == null || string.IsNullOrWhiteSpace(address.Street))
                    return false;
                var account = shop.Accounts.First(a => a.Id == userId);
                string id = UserService.SaveAddress(account, address.AddressId, address.Street, address.City, address.State, address.Country, address.Pincode, address.IsDefault);
                order.Address = new UserAddress
                {
                    AddressId = id, Street = address.Street, City = address.City, State = address.State,
                    Country = address.Country, Pincode = address.Pincode, IsDefault = address.IsDefault
                };
                return true;
            }
        }

        public DiscountedAmount ApplyCoupon(string appID, string userId, string orderId, string coupon, string token)
        {
            lock (shop.Sync)
            {
                var order = CartOf(userId, orderId, token);
                if (order == null)
                    return new DiscountedAmount { Status = false };
                var known = shop.Data.Coupons.FirstOrDefault(c => ShopStore.Same(c.Code, coupon));
                bool applies = known != null && Subtotal(order) >= known.MinAmount;
                if (applies)
                    order.Coupon = known.Code;
                return Amounts(order, applies);
            }
        }

        public DiscountedAmount RemoveCoupon(string appID, string userId, string orderId, string token)
        {
            lock (shop.Sync)
            {
                var order = CartOf(userId, orderId, token);
                if (order == null)
                    return new DiscountedAmount { Status = false };
                // Also when none is on the order: the app keeps its coupon flag across orders ("CoupanStatus").
                order.Coupon = null;
                return Amounts(order, true);
            }
        }

        public string InitiateTransaction(string appID, string userId, string orderId, PaymentMode paymentMode, string ip, string locationId, string token)
        {
            lock (shop.Sync)
            {
                var order = CartOf(userId, orderId, token);
                if (order == null || order.Items.Count == 0 || paymentMode != PaymentMode.CashOnDelivery)
                    return null;
                order.Status = Placed;
                order.OrderDate = DateTime.Now;
                order.PaymentState = TransactionState.Pending;
                order.PaymentReference = "COD-" + order.Number;
                foreach (var line in order.Items)
                {
                    var product = shop.Product(line.ProductId);
                    if (product != null)
                        product.Purchases += line.Quantity;
                }
                shop.Notifications.Add(new Notice
                {
                    UserId = userId,
                    Data = new NotificationData { Key = ModuleType.Order, EventId = order.Id, NotificationTime = order.OrderDate, Message = "Your order " + order.Number + " has been placed." }
                });
                NewCart(userId, order.LocationId);
                return order.PaymentReference;
            }
        }

        public bool CompleteTransaction(string appID, string userId, TransactionDetails transactionDetails, string locationId, string token)
        {
            lock (shop.Sync)
            {
                var order = OrderOf(userId, transactionDetails?.OrderId, token);
                if (order == null || order.Status == Cart)
                    return false;
                order.PaymentState = transactionDetails.State;
                if (!string.IsNullOrEmpty(transactionDetails.TransactionId))
                    order.PaymentReference = transactionDetails.TransactionId;
                return true;
            }
        }

        public bool AddShippingAmount(string appID, string userId, string orderId, double amount, string token) =>
            Change(userId, orderId, token, o => amount >= 0, o => o.ShippingAmount = amount);

        public bool AddOrderRemarks(string appID, string userId, string orderId, string remarks, string token) =>
            Change(userId, orderId, token, o => true, o => o.Remarks = remarks);

        public bool ScheduleOrder(string appID, string userId, string orderId, DateTime scheduleDate, string token) =>
            Change(userId, orderId, token, o => true, o => o.ScheduledOn = scheduleDate);

        public bool AddOrderDeliveryType(string appID, string userId, string orderId, DeliveryType deliveryType, string token) =>
            Change(userId, orderId, token, o => true, o => o.DeliveryType = deliveryType);

        public bool UpdateOrderLocation(string appID, string userId, string orderId, string locationId, string token) =>
            Change(userId, orderId, token, o => shop.Store(locationId) != null, o =>
            {
                o.LocationId = locationId;
                o.Items.Clear();
                o.Coupon = null;
            });

        private bool Change(string userId, string orderId, string token, Func<Order, bool> allowed, Action<Order> change)
        {
            lock (shop.Sync)
            {
                var order = CartOf(userId, orderId, token);
                if (order == null || !allowed(order))
                    return false;
                change(order);
                return true;
            }
        }

        private Order NewCart(string userId, string locationId)
        {
            var order = new Order { Id = shop.NewId("O"), UserId = userId, LocationId = locationId };
            order.Number = "ORD" + order.Id.Substring(1);
            shop.Orders.Add(order);
            return order;
        }

        /// <summary>The user's order, if the token is live and the order is theirs.</summary>
        private Order OrderOf(string userId, string orderId, string token) =>
            shop.Authorize(userId, token) == null ? null : shop.Orders.FirstOrDefault(o => o.Id == orderId && o.UserId == userId);

        private Order CartOf(string userId, string orderId, string token)
        {
            var order = OrderOf(userId, orderId, token);
            return order?.Status == Cart ? order : null;
        }

        private static double Subtotal(Order order) => Math.Round(order.Items.Sum(l => l.Price), 2);

        private double Discount(Order order)
        {
            var coupon = shop.Data.Coupons.FirstOrDefault(c => c.Code == order.Coupon);
            double subtotal = Subtotal(order);
            if (coupon == null || subtotal < coupon.MinAmount)
                return 0;
            double discount = subtotal * coupon.Percent / 100;
            return Math.Round(coupon.MaxDiscount > 0 ? Math.Min(discount, coupon.MaxDiscount) : discount, 2);
        }

        private double Tax(double amount) => Math.Round(amount * shop.Data.TaxRate, 2);

        private DiscountedAmount Amounts(Order order, bool status)
        {
            double amount = Math.Round(Subtotal(order) - Discount(order), 2);
            return new DiscountedAmount { Status = status, Amount = amount, TaxAmount = Tax(amount) };
        }

        private static string Keys(ObservableCollection<OrderProductAttribute> attributes) =>
            string.Join(",", (attributes ?? new ObservableCollection<OrderProductAttribute>())
                .SelectMany(a => (a.AttributeKey ?? new ObservableCollection<OrderProductAttributeKey>()).Select(k => a.AttributeId + ":" + k.AttributeKeyId))
                .OrderBy(k => k, StringComparer.Ordinal));

        private static OrderProduct Copy(OrderProduct l) => new OrderProduct
        {
            OrderProductId = l.OrderProductId, ProductId = l.ProductId, ProductSku = l.ProductSku, Title = l.Title, Quantity = l.Quantity,
            Price = l.Price, Tax = l.Tax, Image = l.Image, OrderProductAttributes = l.OrderProductAttributes
        };
    }
}
