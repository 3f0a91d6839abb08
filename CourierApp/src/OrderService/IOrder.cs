namespace CourierApp.OrderService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OrderService.IOrder")]
    public interface IOrder {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/AddOrder", ReplyAction="http://tempuri.org/IOrder/AddOrderResponse")]
        System.IAsyncResult BeginAddOrder(string appID, string userId, string locationId, string token, System.AsyncCallback callback, object asyncState);
        
        string EndAddOrder(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/AddOrderItem", ReplyAction="http://tempuri.org/IOrder/AddOrderItemResponse")]
        System.IAsyncResult BeginAddOrderItem(string appID, string userId, string orderId, CourierApp.OrderService.OrderProduct orderProduct, string token, System.AsyncCallback callback, object asyncState);
        
        CourierApp.OrderService.OrderProduct EndAddOrderItem(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/ChangeOrderItemQuantity", ReplyAction="http://tempuri.org/IOrder/ChangeOrderItemQuantityResponse")]
        System.IAsyncResult BeginChangeOrderItemQuantity(string appID, string userId, string orderId, string orderProductId, double quantity, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndChangeOrderItemQuantity(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/DeleteOrderItem", ReplyAction="http://tempuri.org/IOrder/DeleteOrderItemResponse")]
        System.IAsyncResult BeginDeleteOrderItem(string appID, string userId, string orderId, string orderProductId, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndDeleteOrderItem(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/GetOrderDetails", ReplyAction="http://tempuri.org/IOrder/GetOrderDetailsResponse")]
        System.IAsyncResult BeginGetOrderDetails(string appID, string userId, string orderId, string token, System.AsyncCallback callback, object asyncState);
        
        CourierApp.OrderService.OrderDetails EndGetOrderDetails(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/GetOrders", ReplyAction="http://tempuri.org/IOrder/GetOrdersResponse")]
        System.IAsyncResult BeginGetOrders(string appID, string userId, int page, string locationId, string token, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<CourierApp.OrderService.OrderData> EndGetOrders(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/AddOrderAddress", ReplyAction="http://tempuri.org/IOrder/AddOrderAddressResponse")]
        System.IAsyncResult BeginAddOrderAddress(string appID, string userId, string orderId, CourierApp.OrderService.UserAddress address, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndAddOrderAddress(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/ApplyCoupon", ReplyAction="http://tempuri.org/IOrder/ApplyCouponResponse")]
        System.IAsyncResult BeginApplyCoupon(string appID, string userId, string orderId, string coupon, string token, System.AsyncCallback callback, object asyncState);
        
        CourierApp.OrderService.DiscountedAmount EndApplyCoupon(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/RemoveCoupon", ReplyAction="http://tempuri.org/IOrder/RemoveCouponResponse")]
        System.IAsyncResult BeginRemoveCoupon(string appID, string userId, string orderId, string token, System.AsyncCallback callback, object asyncState);
        
        CourierApp.OrderService.DiscountedAmount EndRemoveCoupon(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/InitiateTransaction", ReplyAction="http://tempuri.org/IOrder/InitiateTransactionResponse")]
        System.IAsyncResult BeginInitiateTransaction(string appID, string userId, string orderId, CourierApp.OrderService.PaymentMode paymentMode, string ip, string locationId, string token, System.AsyncCallback callback, object asyncState);
        
        string EndInitiateTransaction(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/CompleteTransaction", ReplyAction="http://tempuri.org/IOrder/CompleteTransactionResponse")]
        System.IAsyncResult BeginCompleteTransaction(string appID, string userId, CourierApp.OrderService.TransactionDetails transactionDetails, string locationId, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndCompleteTransaction(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/AddShippingAmount", ReplyAction="http://tempuri.org/IOrder/AddShippingAmountResponse")]
        System.IAsyncResult BeginAddShippingAmount(string appID, string userId, string orderId, double amount, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndAddShippingAmount(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/AddOrderRemarks", ReplyAction="http://tempuri.org/IOrder/AddOrderRemarksResponse")]
        System.IAsyncResult BeginAddOrderRemarks(string appID, string userId, string orderId, string remarks, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndAddOrderRemarks(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/ScheduleOrder", ReplyAction="http://tempuri.org/IOrder/ScheduleOrderResponse")]
        System.IAsyncResult BeginScheduleOrder(string appID, string userId, string orderId, System.DateTime scheduleDate, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndScheduleOrder(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/AddOrderDeliveryType", ReplyAction="http://tempuri.org/IOrder/AddOrderDeliveryTypeResponse")]
        System.IAsyncResult BeginAddOrderDeliveryType(string appID, string userId, string orderId, CourierApp.OrderService.DeliveryType deliveryType, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndAddOrderDeliveryType(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/UpdateOrderLocation", ReplyAction="http://tempuri.org/IOrder/UpdateOrderLocationResponse")]
        System.IAsyncResult BeginUpdateOrderLocation(string appID, string userId, string orderId, string locationId, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndUpdateOrderLocation(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOrder/DeleteAllOrderItems", ReplyAction="http://tempuri.org/IOrder/DeleteAllOrderItemsResponse")]
        System.IAsyncResult BeginDeleteAllOrderItems(string appID, string userId, string orderId, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndDeleteAllOrderItems(System.IAsyncResult result);
    }
}
