namespace CourierApp.OrderService
{
    

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class OrderClient : System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>, CourierApp.OrderService.IOrder
    {
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginAddOrderDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndAddOrderDelegate;
        
        private System.Threading.SendOrPostCallback onAddOrderCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginAddOrderItemDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndAddOrderItemDelegate;
        
        private System.Threading.SendOrPostCallback onAddOrderItemCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginChangeOrderItemQuantityDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndChangeOrderItemQuantityDelegate;
        
        private System.Threading.SendOrPostCallback onChangeOrderItemQuantityCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginDeleteOrderItemDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndDeleteOrderItemDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteOrderItemCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginGetOrderDetailsDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndGetOrderDetailsDelegate;
        
        private System.Threading.SendOrPostCallback onGetOrderDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginGetOrdersDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndGetOrdersDelegate;
        
        private System.Threading.SendOrPostCallback onGetOrdersCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginAddOrderAddressDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndAddOrderAddressDelegate;
        
        private System.Threading.SendOrPostCallback onAddOrderAddressCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginApplyCouponDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndApplyCouponDelegate;
        
        private System.Threading.SendOrPostCallback onApplyCouponCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginRemoveCouponDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndRemoveCouponDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveCouponCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginInitiateTransactionDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndInitiateTransactionDelegate;
        
        private System.Threading.SendOrPostCallback onInitiateTransactionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginCompleteTransactionDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndCompleteTransactionDelegate;
        
        private System.Threading.SendOrPostCallback onCompleteTransactionCompletedDelegate;

        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginAddShippingAmountDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndAddShippingAmountDelegate;
        
        private System.Threading.SendOrPostCallback onAddShippingAmountCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginAddOrderRemarksDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndAddOrderRemarksDelegate;
        
        private System.Threading.SendOrPostCallback onAddOrderRemarksCompletedDelegate;

        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginScheduleOrderDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndScheduleOrderDelegate;
        
        private System.Threading.SendOrPostCallback onScheduleOrderCompletedDelegate;

        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginAddOrderDeliveryTypeDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndAddOrderDeliveryTypeDelegate;
        
        private System.Threading.SendOrPostCallback onAddOrderDeliveryTypeCompletedDelegate;

        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginUpdateOrderLocationDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndUpdateOrderLocationDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateOrderLocationCompletedDelegate;

        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginDeleteAllOrderItemsDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndDeleteAllOrderItemsDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteAllOrderItemsCompletedDelegate;

        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;

        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        /// <remarks/>
        public OrderClient() : 
                base(OrderClient.GetDefaultBinding(), OrderClient.GetDefaultEndpointAddress())
        {
        }
        
        /// <remarks/>
        public OrderClient(EndpointConfiguration endpointConfiguration) : 
                base(OrderClient.GetBindingForEndpoint(endpointConfiguration), OrderClient.GetEndpointAddress(endpointConfiguration))
        {
        }
        
        /// <remarks/>
        public OrderClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(OrderClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
        }
        
        /// <remarks/>
        public OrderClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(OrderClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
        }
        
        /// <remarks/>
        public OrderClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        /// <remarks/>
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null))
                {
                    return httpCookieContainerManager.CookieContainer;
                }
                else
                {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null))
                {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else
                {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCo" +
                            "okieContainerBindingElement.");
                }
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<AddOrderCompletedEventArgs> AddOrderCompleted;
        
        /// <remarks/>
        public event System.EventHandler<AddOrderItemCompletedEventArgs> AddOrderItemCompleted;
        
        /// <remarks/>
        public event System.EventHandler<ChangeOrderItemQuantityCompletedEventArgs> ChangeOrderItemQuantityCompleted;
        
        /// <remarks/>
        public event System.EventHandler<DeleteOrderItemCompletedEventArgs> DeleteOrderItemCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetOrderDetailsCompletedEventArgs> GetOrderDetailsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetOrdersCompletedEventArgs> GetOrdersCompleted;
        
        /// <remarks/>
        public event System.EventHandler<AddOrderAddressCompletedEventArgs> AddOrderAddressCompleted;
        
        /// <remarks/>
        public event System.EventHandler<ApplyCouponCompletedEventArgs> ApplyCouponCompleted;
        
        /// <remarks/>
        public event System.EventHandler<RemoveCouponCompletedEventArgs> RemoveCouponCompleted;
        
        /// <remarks/>
        public event System.EventHandler<InitiateTransactionCompletedEventArgs> InitiateTransactionCompleted;
        
        /// <remarks/>
        public event System.EventHandler<CompleteTransactionCompletedEventArgs> CompleteTransactionCompleted;

        /// <remarks/>
        public event System.EventHandler<AddShippingAmountCompletedEventArgs> AddShippingAmountCompleted;
        
        /// <remarks/>
        public event System.EventHandler<AddOrderRemarksCompletedEventArgs> AddOrderRemarksCompleted;

        /// <remarks/>
        public event System.EventHandler<ScheduleOrderCompletedEventArgs> ScheduleOrderCompleted;

        /// <remarks/>
        public event System.EventHandler<AddOrderDeliveryTypeCompletedEventArgs> AddOrderDeliveryTypeCompleted;

        /// <remarks/>
        public event System.EventHandler<UpdateOrderLocationCompletedEventArgs> UpdateOrderLocationCompleted;

        /// <remarks/>
        public event System.EventHandler<DeleteAllOrderItemsCompletedEventArgs> DeleteAllOrderItemsCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginAddOrder(string appID, string userId, string locationId, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginAddOrder(appID, userId, locationId, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string CourierApp.OrderService.IOrder.EndAddOrder(System.IAsyncResult result)
        {
            return base.Channel.EndAddOrder(result);
        }
        
        private System.IAsyncResult OnBeginAddOrder(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string locationId = ((string)(inValues[2]));
            string token = ((string)(inValues[3]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginAddOrder(appID, userId, locationId, token, callback, asyncState);
        }
        
        private object[] OnEndAddOrder(System.IAsyncResult result)
        {
            string retVal = ((CourierApp.OrderService.IOrder)(this)).EndAddOrder(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddOrderCompleted(object state)
        {
            if ((this.AddOrderCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.AddOrderCompleted(this, new AddOrderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddOrderAsync(string appID, string userId, string locationId, string token)
        {
            this.AddOrderAsync(appID, userId, locationId, token, null);
        }
        
        /// <remarks/>
        public void AddOrderAsync(string appID, string userId, string locationId, string token, object userState)
        {
            if ((this.onBeginAddOrderDelegate == null))
            {
                this.onBeginAddOrderDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginAddOrder);
            }
            if ((this.onEndAddOrderDelegate == null))
            {
                this.onEndAddOrderDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndAddOrder);
            }
            if ((this.onAddOrderCompletedDelegate == null))
            {
                this.onAddOrderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddOrderCompleted);
            }
            base.InvokeAsync(this.onBeginAddOrderDelegate, new object[] {
                        appID,
                        userId,
                        locationId,
                        token}, this.onEndAddOrderDelegate, this.onAddOrderCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginAddOrderItem(string appID, string userId, string orderId, CourierApp.OrderService.OrderProduct orderProduct, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginAddOrderItem(appID, userId, orderId, orderProduct, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CourierApp.OrderService.OrderProduct CourierApp.OrderService.IOrder.EndAddOrderItem(System.IAsyncResult result)
        {
            return base.Channel.EndAddOrderItem(result);
        }
        
        private System.IAsyncResult OnBeginAddOrderItem(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string orderId = ((string)(inValues[2]));
            CourierApp.OrderService.OrderProduct orderProduct = ((CourierApp.OrderService.OrderProduct)(inValues[3]));
            string token = ((string)(inValues[4]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginAddOrderItem(appID, userId, orderId, orderProduct, token, callback, asyncState);
        }
        
        private object[] OnEndAddOrderItem(System.IAsyncResult result)
        {
            CourierApp.OrderService.OrderProduct retVal = ((CourierApp.OrderService.IOrder)(this)).EndAddOrderItem(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddOrderItemCompleted(object state)
        {
            if ((this.AddOrderItemCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.AddOrderItemCompleted(this, new AddOrderItemCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void AddOrderItemAsync(string appID, string userId, string orderId, CourierApp.OrderService.OrderProduct orderProduct, string token)
        {
            this.AddOrderItemAsync(appID, userId, orderId, orderProduct, token, null);
        }
        
        /// <remarks/>
        public void AddOrderItemAsync(string appID, string userId, string orderId, CourierApp.OrderService.OrderProduct orderProduct, string token, object userState)
        {
            if ((this.onBeginAddOrderItemDelegate == null))
            {
                this.onBeginAddOrderItemDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginAddOrderItem);
            }
            if ((this.onEndAddOrderItemDelegate == null))
            {
                this.onEndAddOrderItemDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndAddOrderItem);
            }
            if ((this.onAddOrderItemCompletedDelegate == null))
            {
                this.onAddOrderItemCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddOrderItemCompleted);
            }
            base.InvokeAsync(this.onBeginAddOrderItemDelegate, new object[] {
                        appID,
                        userId,
                        orderId,
                        orderProduct,
                        token}, this.onEndAddOrderItemDelegate, this.onAddOrderItemCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginChangeOrderItemQuantity(string appID, string userId, string orderId, string orderProductId, double quantity, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginChangeOrderItemQuantity(appID, userId, orderId, orderProductId, quantity, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool CourierApp.OrderService.IOrder.EndChangeOrderItemQuantity(System.IAsyncResult result)
        {
            return base.Channel.EndChangeOrderItemQuantity(result);
        }
        
        private System.IAsyncResult OnBeginChangeOrderItemQuantity(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string orderId = ((string)(inValues[2]));
            string orderProductId = ((string)(inValues[3]));
            double quantity = ((double)(inValues[4]));
            string token = ((string)(inValues[5]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginChangeOrderItemQuantity(appID, userId, orderId, orderProductId, quantity, token, callback, asyncState);
        }
        
        private object[] OnEndChangeOrderItemQuantity(System.IAsyncResult result)
        {
            bool retVal = ((CourierApp.OrderService.IOrder)(this)).EndChangeOrderItemQuantity(result);
            return new object[] {
                    retVal};
        }
        
        private void OnChangeOrderItemQuantityCompleted(object state)
        {
            if ((this.ChangeOrderItemQuantityCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.ChangeOrderItemQuantityCompleted(this, new ChangeOrderItemQuantityCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void ChangeOrderItemQuantityAsync(string appID, string userId, string orderId, string orderProductId, double quantity, string token)
        {
            this.ChangeOrderItemQuantityAsync(appID, userId, orderId, orderProductId, quantity, token, null);
        }
        
        /// <remarks/>
        public void ChangeOrderItemQuantityAsync(string appID, string userId, string orderId, string orderProductId, double quantity, string token, object userState)
        {
            if ((this.onBeginChangeOrderItemQuantityDelegate == null))
            {
                this.onBeginChangeOrderItemQuantityDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginChangeOrderItemQuantity);
            }
            if ((this.onEndChangeOrderItemQuantityDelegate == null))
            {
                this.onEndChangeOrderItemQuantityDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndChangeOrderItemQuantity);
            }
            if ((this.onChangeOrderItemQuantityCompletedDelegate == null))
            {
                this.onChangeOrderItemQuantityCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnChangeOrderItemQuantityCompleted);
            }
            base.InvokeAsync(this.onBeginChangeOrderItemQuantityDelegate, new object[] {
                        appID,
                        userId,
                        orderId,
                        orderProductId,
                        quantity,
                        token}, this.onEndChangeOrderItemQuantityDelegate, this.onChangeOrderItemQuantityCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginDeleteOrderItem(string appID, string userId, string orderId, string orderProductId, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDeleteOrderItem(appID, userId, orderId, orderProductId, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool CourierApp.OrderService.IOrder.EndDeleteOrderItem(System.IAsyncResult result)
        {
            return base.Channel.EndDeleteOrderItem(result);
        }
        
        private System.IAsyncResult OnBeginDeleteOrderItem(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string orderId = ((string)(inValues[2]));
            string orderProductId = ((string)(inValues[3]));
            string token = ((string)(inValues[4]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginDeleteOrderItem(appID, userId, orderId, orderProductId, token, callback, asyncState);
        }
        
        private object[] OnEndDeleteOrderItem(System.IAsyncResult result)
        {
            bool retVal = ((CourierApp.OrderService.IOrder)(this)).EndDeleteOrderItem(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteOrderItemCompleted(object state)
        {
            if ((this.DeleteOrderItemCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteOrderItemCompleted(this, new DeleteOrderItemCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void DeleteOrderItemAsync(string appID, string userId, string orderId, string orderProductId, string token)
        {
            this.DeleteOrderItemAsync(appID, userId, orderId, orderProductId, token, null);
        }
        
        /// <remarks/>
        public void DeleteOrderItemAsync(string appID, string userId, string orderId, string orderProductId, string token, object userState)
        {
            if ((this.onBeginDeleteOrderItemDelegate == null))
            {
                this.onBeginDeleteOrderItemDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginDeleteOrderItem);
            }
            if ((this.onEndDeleteOrderItemDelegate == null))
            {
                this.onEndDeleteOrderItemDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndDeleteOrderItem);
            }
            if ((this.onDeleteOrderItemCompletedDelegate == null))
            {
                this.onDeleteOrderItemCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteOrderItemCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteOrderItemDelegate, new object[] {
                        appID,
                        userId,
                        orderId,
                        orderProductId,
                        token}, this.onEndDeleteOrderItemDelegate, this.onDeleteOrderItemCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginGetOrderDetails(string appID, string userId, string orderId, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetOrderDetails(appID, userId, orderId, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CourierApp.OrderService.OrderDetails CourierApp.OrderService.IOrder.EndGetOrderDetails(System.IAsyncResult result)
        {
            return base.Channel.EndGetOrderDetails(result);
        }
        
        private System.IAsyncResult OnBeginGetOrderDetails(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string orderId = ((string)(inValues[2]));
            string token = ((string)(inValues[3]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginGetOrderDetails(appID, userId, orderId, token, callback, asyncState);
        }
        
        private object[] OnEndGetOrderDetails(System.IAsyncResult result)
        {
            CourierApp.OrderService.OrderDetails retVal = ((CourierApp.OrderService.IOrder)(this)).EndGetOrderDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetOrderDetailsCompleted(object state)
        {
            if ((this.GetOrderDetailsCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.GetOrderDetailsCompleted(this, new GetOrderDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetOrderDetailsAsync(string appID, string userId, string orderId, string token)
        {
            this.GetOrderDetailsAsync(appID, userId, orderId, token, null);
        }
        
        /// <remarks/>
        public void GetOrderDetailsAsync(string appID, string userId, string orderId, string token, object userState)
        {
            if ((this.onBeginGetOrderDetailsDelegate == null))
            {
                this.onBeginGetOrderDetailsDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginGetOrderDetails);
            }
            if ((this.onEndGetOrderDetailsDelegate == null))
            {
                this.onEndGetOrderDetailsDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndGetOrderDetails);
            }
            if ((this.onGetOrderDetailsCompletedDelegate == null))
            {
                this.onGetOrderDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetOrderDetailsCompleted);
            }
            base.InvokeAsync(this.onBeginGetOrderDetailsDelegate, new object[] {
                        appID,
                        userId,
                        orderId,
                        token}, this.onEndGetOrderDetailsDelegate, this.onGetOrderDetailsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginGetOrders(string appID, string userId, int page, string locationId, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetOrders(appID, userId, page, locationId, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<CourierApp.OrderService.OrderData> CourierApp.OrderService.IOrder.EndGetOrders(System.IAsyncResult result)
        {
            return base.Channel.EndGetOrders(result);
        }
        
        private System.IAsyncResult OnBeginGetOrders(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            int page = ((int)(inValues[2]));
            string locationId = ((string)(inValues[3]));
            string token = ((string)(inValues[4]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginGetOrders(appID, userId, page, locationId, token, callback, asyncState);
        }
        
        private object[] OnEndGetOrders(System.IAsyncResult result)
        {
            System.Collections.ObjectModel.ObservableCollection<CourierApp.OrderService.OrderData> retVal = ((CourierApp.OrderService.IOrder)(this)).EndGetOrders(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetOrdersCompleted(object state)
        {
            if ((this.GetOrdersCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.GetOrdersCompleted(this, new GetOrdersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetOrdersAsync(string appID, string userId, int page, string locationId, string token)
        {
            this.GetOrdersAsync(appID, userId, page, locationId, token, null);
        }
        
        /// <remarks/>
        public void GetOrdersAsync(string appID, string userId, int page, string locationId, string token, object userState)
        {
            if ((this.onBeginGetOrdersDelegate == null))
            {
                this.onBeginGetOrdersDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginGetOrders);
            }
            if ((this.onEndGetOrdersDelegate == null))
            {
                this.onEndGetOrdersDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndGetOrders);
            }
            if ((this.onGetOrdersCompletedDelegate == null))
            {
                this.onGetOrdersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetOrdersCompleted);
            }
            base.InvokeAsync(this.onBeginGetOrdersDelegate, new object[] {
                        appID,
                        userId,
                        page,
                        locationId,
                        token}, this.onEndGetOrdersDelegate, this.onGetOrdersCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginAddOrderAddress(string appID, string userId, string orderId, CourierApp.OrderService.UserAddress address, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginAddOrderAddress(appID, userId, orderId, address, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool CourierApp.OrderService.IOrder.EndAddOrderAddress(System.IAsyncResult result)
        {
            return base.Channel.EndAddOrderAddress(result);
        }
        
        private System.IAsyncResult OnBeginAddOrderAddress(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string orderId = ((string)(inValues[2]));
            CourierApp.OrderService.UserAddress address = ((CourierApp.OrderService.UserAddress)(inValues[3]));
            string token = ((string)(inValues[4]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginAddOrderAddress(appID, userId, orderId, address, token, callback, asyncState);
        }
        
        private object[] OnEndAddOrderAddress(System.IAsyncResult result)
        {
            bool retVal = ((CourierApp.OrderService.IOrder)(this)).EndAddOrderAddress(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddOrderAddressCompleted(object state)
        {
            if ((this.AddOrderAddressCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.AddOrderAddressCompleted(this, new AddOrderAddressCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddOrderAddressAsync(string appID, string userId, string orderId, CourierApp.OrderService.UserAddress address, string token)
        {
            this.AddOrderAddressAsync(appID, userId, orderId, address, token, null);
        }
        
        /// <remarks/>
        public void AddOrderAddressAsync(string appID, string userId, string orderId, CourierApp.OrderService.UserAddress address, string token, object userState)
        {
            if ((this.onBeginAddOrderAddressDelegate == null))
            {
                this.onBeginAddOrderAddressDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginAddOrderAddress);
            }
            if ((this.onEndAddOrderAddressDelegate == null))
            {
                this.onEndAddOrderAddressDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndAddOrderAddress);
            }
            if ((this.onAddOrderAddressCompletedDelegate == null))
            {
                this.onAddOrderAddressCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddOrderAddressCompleted);
            }
            base.InvokeAsync(this.onBeginAddOrderAddressDelegate, new object[] {
                        appID,
                        userId,
                        orderId,
                        address,
                        token}, this.onEndAddOrderAddressDelegate, this.onAddOrderAddressCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginApplyCoupon(string appID, string userId, string orderId, string coupon, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginApplyCoupon(appID, userId, orderId, coupon, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CourierApp.OrderService.DiscountedAmount CourierApp.OrderService.IOrder.EndApplyCoupon(System.IAsyncResult result)
        {
            return base.Channel.EndApplyCoupon(result);
        }
        
        private System.IAsyncResult OnBeginApplyCoupon(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string orderId = ((string)(inValues[2]));
            string coupon = ((string)(inValues[3]));
            string token = ((string)(inValues[4]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginApplyCoupon(appID, userId, orderId, coupon, token, callback, asyncState);
        }
        
        private object[] OnEndApplyCoupon(System.IAsyncResult result)
        {
            CourierApp.OrderService.DiscountedAmount retVal = ((CourierApp.OrderService.IOrder)(this)).EndApplyCoupon(result);
            return new object[] {
                    retVal};
        }
        
        private void OnApplyCouponCompleted(object state)
        {
            if ((this.ApplyCouponCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.ApplyCouponCompleted(this, new ApplyCouponCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ApplyCouponAsync(string appID, string userId, string orderId, string coupon, string token)
        {
            this.ApplyCouponAsync(appID, userId, orderId, coupon, token, null);
        }
        
        /// <remarks/>
        public void ApplyCouponAsync(string appID, string userId, string orderId, string coupon, string token, object userState)
        {
            if ((this.onBeginApplyCouponDelegate == null))
            {
                this.onBeginApplyCouponDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginApplyCoupon);
            }
            if ((this.onEndApplyCouponDelegate == null))
            {
                this.onEndApplyCouponDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndApplyCoupon);
            }
            if ((this.onApplyCouponCompletedDelegate == null))
            {
                this.onApplyCouponCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnApplyCouponCompleted);
            }
            base.InvokeAsync(this.onBeginApplyCouponDelegate, new object[] {
                        appID,
                        userId,
                        orderId,
                        coupon,
                        token}, this.onEndApplyCouponDelegate, this.onApplyCouponCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginRemoveCoupon(string appID, string userId, string orderId, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginRemoveCoupon(appID, userId, orderId, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CourierApp.OrderService.DiscountedAmount CourierApp.OrderService.IOrder.EndRemoveCoupon(System.IAsyncResult result)
        {
            return base.Channel.EndRemoveCoupon(result);
        }
        
        private System.IAsyncResult OnBeginRemoveCoupon(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string orderId = ((string)(inValues[2]));
            string token = ((string)(inValues[3]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginRemoveCoupon(appID, userId, orderId, token, callback, asyncState);
        }
        
        private object[] OnEndRemoveCoupon(System.IAsyncResult result)
        {
            CourierApp.OrderService.DiscountedAmount retVal = ((CourierApp.OrderService.IOrder)(this)).EndRemoveCoupon(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRemoveCouponCompleted(object state)
        {
            if ((this.RemoveCouponCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.RemoveCouponCompleted(this, new RemoveCouponCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RemoveCouponAsync(string appID, string userId, string orderId, string token)
        {
            this.RemoveCouponAsync(appID, userId, orderId, token, null);
        }
        
        /// <remarks/>
        public void RemoveCouponAsync(string appID, string userId, string orderId, string token, object userState)
        {
            if ((this.onBeginRemoveCouponDelegate == null))
            {
                this.onBeginRemoveCouponDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginRemoveCoupon);
            }
            if ((this.onEndRemoveCouponDelegate == null))
            {
                this.onEndRemoveCouponDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndRemoveCoupon);
            }
            if ((this.onRemoveCouponCompletedDelegate == null))
            {
                this.onRemoveCouponCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveCouponCompleted);
            }
            base.InvokeAsync(this.onBeginRemoveCouponDelegate, new object[] {
                        appID,
                        userId,
                        orderId,
                        token}, this.onEndRemoveCouponDelegate, this.onRemoveCouponCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginInitiateTransaction(string appID, string userId, string orderId, CourierApp.OrderService.PaymentMode paymentMode, string ip, string locationId, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginInitiateTransaction(appID, userId, orderId, paymentMode, ip, locationId, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string CourierApp.OrderService.IOrder.EndInitiateTransaction(System.IAsyncResult result)
        {
            return base.Channel.EndInitiateTransaction(result);
        }
        
        private System.IAsyncResult OnBeginInitiateTransaction(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string orderId = ((string)(inValues[2]));
            CourierApp.OrderService.PaymentMode paymentMode = ((CourierApp.OrderService.PaymentMode)(inValues[3]));
            string ip = ((string)(inValues[4]));
            string locationId = ((string)(inValues[5]));
            string token = ((string)(inValues[6]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginInitiateTransaction(appID, userId, orderId, paymentMode, ip, locationId, token, callback, asyncState);
        }
        
        private object[] OnEndInitiateTransaction(System.IAsyncResult result)
        {
            string retVal = ((CourierApp.OrderService.IOrder)(this)).EndInitiateTransaction(result);
            return new object[] {
                    retVal};
        }
        
        private void OnInitiateTransactionCompleted(object state)
        {
            if ((this.InitiateTransactionCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.InitiateTransactionCompleted(this, new InitiateTransactionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void InitiateTransactionAsync(string appID, string userId, string orderId, CourierApp.OrderService.PaymentMode paymentMode, string ip, string locationId, string token)
        {
            this.InitiateTransactionAsync(appID, userId, orderId, paymentMode, ip, locationId, token, null);
        }
        
        /// <remarks/>
        public void InitiateTransactionAsync(string appID, string userId, string orderId, CourierApp.OrderService.PaymentMode paymentMode, string ip, string locationId, string token, object userState)
        {
            if ((this.onBeginInitiateTransactionDelegate == null))
            {
                this.onBeginInitiateTransactionDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginInitiateTransaction);
            }
            if ((this.onEndInitiateTransactionDelegate == null))
            {
                this.onEndInitiateTransactionDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndInitiateTransaction);
            }
            if ((this.onInitiateTransactionCompletedDelegate == null))
            {
                this.onInitiateTransactionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInitiateTransactionCompleted);
            }
            base.InvokeAsync(this.onBeginInitiateTransactionDelegate, new object[] {
                        appID,
                        userId,
                        orderId,
                        paymentMode,
                        ip,
                        locationId,
                        token}, this.onEndInitiateTransactionDelegate, this.onInitiateTransactionCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginCompleteTransaction(string appID, string userId, CourierApp.OrderService.TransactionDetails transactionDetails, string locationId, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCompleteTransaction(appID, userId, transactionDetails, locationId, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool CourierApp.OrderService.IOrder.EndCompleteTransaction(System.IAsyncResult result)
        {
            return base.Channel.EndCompleteTransaction(result);
        }
        
        private System.IAsyncResult OnBeginCompleteTransaction(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            CourierApp.OrderService.TransactionDetails transactionDetails = ((CourierApp.OrderService.TransactionDetails)(inValues[2]));
            string locationId = ((string)(inValues[3]));
            string token = ((string)(inValues[4]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginCompleteTransaction(appID, userId, transactionDetails, locationId, token, callback, asyncState);
        }
        
        private object[] OnEndCompleteTransaction(System.IAsyncResult result)
        {
            bool retVal = ((CourierApp.OrderService.IOrder)(this)).EndCompleteTransaction(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCompleteTransactionCompleted(object state)
        {
            if ((this.CompleteTransactionCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.CompleteTransactionCompleted(this, new CompleteTransactionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CompleteTransactionAsync(string appID, string userId, CourierApp.OrderService.TransactionDetails transactionDetails, string locationId, string token)
        {
            this.CompleteTransactionAsync(appID, userId, transactionDetails, locationId, token, null);
        }
        
        /// <remarks/>
        public void CompleteTransactionAsync(string appID, string userId, CourierApp.OrderService.TransactionDetails transactionDetails, string locationId, string token, object userState)
        {
            if ((this.onBeginCompleteTransactionDelegate == null))
            {
                this.onBeginCompleteTransactionDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginCompleteTransaction);
            }
            if ((this.onEndCompleteTransactionDelegate == null))
            {
                this.onEndCompleteTransactionDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndCompleteTransaction);
            }
            if ((this.onCompleteTransactionCompletedDelegate == null))
            {
                this.onCompleteTransactionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCompleteTransactionCompleted);
            }
            base.InvokeAsync(this.onBeginCompleteTransactionDelegate, new object[] {
                        appID,
                        userId,
                        transactionDetails,
                        locationId,
                        token}, this.onEndCompleteTransactionDelegate, this.onCompleteTransactionCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginAddShippingAmount(string appID, string userId, string orderId, double amount, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginAddShippingAmount(appID, userId, orderId, amount, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool CourierApp.OrderService.IOrder.EndAddShippingAmount(System.IAsyncResult result)
        {
            return base.Channel.EndAddShippingAmount(result);
        }
        
        private System.IAsyncResult OnBeginAddShippingAmount(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string orderId = ((string)(inValues[2]));
            double amount = ((double)(inValues[3]));
            string token = ((string)(inValues[4]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginAddShippingAmount(appID, userId, orderId, amount, token, callback, asyncState);
        }
        
        private object[] OnEndAddShippingAmount(System.IAsyncResult result)
        {
            bool retVal = ((CourierApp.OrderService.IOrder)(this)).EndAddShippingAmount(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddShippingAmountCompleted(object state)
        {
            if ((this.AddShippingAmountCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.AddShippingAmountCompleted(this, new AddShippingAmountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddShippingAmountAsync(string appID, string userId, string orderId, double amount, string token)
        {
            this.AddShippingAmountAsync(appID, userId, orderId, amount, token, null);
        }
        
        /// <remarks/>
        public void AddShippingAmountAsync(string appID, string userId, string orderId, double amount, string token, object userState)
        {
            if ((this.onBeginAddShippingAmountDelegate == null))
            {
                this.onBeginAddShippingAmountDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginAddShippingAmount);
            }
            if ((this.onEndAddShippingAmountDelegate == null))
            {
                this.onEndAddShippingAmountDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndAddShippingAmount);
            }
            if ((this.onAddShippingAmountCompletedDelegate == null))
            {
                this.onAddShippingAmountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddShippingAmountCompleted);
            }
            base.InvokeAsync(this.onBeginAddShippingAmountDelegate, new object[] {
                        appID,
                        userId,
                        orderId,
                        amount,
                        token}, this.onEndAddShippingAmountDelegate, this.onAddShippingAmountCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginAddOrderRemarks(string appID, string userId, string orderId, string remarks, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginAddOrderRemarks(appID, userId, orderId, remarks, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool CourierApp.OrderService.IOrder.EndAddOrderRemarks(System.IAsyncResult result)
        {
            return base.Channel.EndAddOrderRemarks(result);
        }
        
        private System.IAsyncResult OnBeginAddOrderRemarks(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string orderId = ((string)(inValues[2]));
            string remarks = ((string)(inValues[3]));
            string token = ((string)(inValues[4]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginAddOrderRemarks(appID, userId, orderId, remarks, token, callback, asyncState);
        }
        
        private object[] OnEndAddOrderRemarks(System.IAsyncResult result)
        {
            bool retVal = ((CourierApp.OrderService.IOrder)(this)).EndAddOrderRemarks(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddOrderRemarksCompleted(object state)
        {
            if ((this.AddOrderRemarksCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.AddOrderRemarksCompleted(this, new AddOrderRemarksCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddOrderRemarksAsync(string appID, string userId, string orderId, string remarks, string token)
        {
            this.AddOrderRemarksAsync(appID, userId, orderId, remarks, token, null);
        }
        
        /// <remarks/>
        public void AddOrderRemarksAsync(string appID, string userId, string orderId, string remarks, string token, object userState)
        {
            if ((this.onBeginAddOrderRemarksDelegate == null))
            {
                this.onBeginAddOrderRemarksDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginAddOrderRemarks);
            }
            if ((this.onEndAddOrderRemarksDelegate == null))
            {
                this.onEndAddOrderRemarksDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndAddOrderRemarks);
            }
            if ((this.onAddOrderRemarksCompletedDelegate == null))
            {
                this.onAddOrderRemarksCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddOrderRemarksCompleted);
            }
            base.InvokeAsync(this.onBeginAddOrderRemarksDelegate, new object[] {
                        appID,
                        userId,
                        orderId,
                        remarks,
                        token}, this.onEndAddOrderRemarksDelegate, this.onAddOrderRemarksCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginScheduleOrder(string appID, string userId, string orderId, System.DateTime scheduleDate, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginScheduleOrder(appID, userId, orderId, scheduleDate, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool CourierApp.OrderService.IOrder.EndScheduleOrder(System.IAsyncResult result)
        {
            return base.Channel.EndScheduleOrder(result);
        }
        
        private System.IAsyncResult OnBeginScheduleOrder(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string orderId = ((string)(inValues[2]));
            System.DateTime scheduleDate = ((System.DateTime)(inValues[3]));
            string token = ((string)(inValues[4]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginScheduleOrder(appID, userId, orderId, scheduleDate, token, callback, asyncState);
        }
        
        private object[] OnEndScheduleOrder(System.IAsyncResult result)
        {
            bool retVal = ((CourierApp.OrderService.IOrder)(this)).EndScheduleOrder(result);
            return new object[] {
                    retVal};
        }
        
        private void OnScheduleOrderCompleted(object state)
        {
            if ((this.ScheduleOrderCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.ScheduleOrderCompleted(this, new ScheduleOrderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ScheduleOrderAsync(string appID, string userId, string orderId, System.DateTime scheduleDate, string token)
        {
            this.ScheduleOrderAsync(appID, userId, orderId, scheduleDate, token, null);
        }
        
        /// <remarks/>
        public void ScheduleOrderAsync(string appID, string userId, string orderId, System.DateTime scheduleDate, string token, object userState)
        {
            if ((this.onBeginScheduleOrderDelegate == null))
            {
                this.onBeginScheduleOrderDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginScheduleOrder);
            }
            if ((this.onEndScheduleOrderDelegate == null))
            {
                this.onEndScheduleOrderDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndScheduleOrder);
            }
            if ((this.onScheduleOrderCompletedDelegate == null))
            {
                this.onScheduleOrderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnScheduleOrderCompleted);
            }
            base.InvokeAsync(this.onBeginScheduleOrderDelegate, new object[] {
                        appID,
                        userId,
                        orderId,
                        scheduleDate,
                        token}, this.onEndScheduleOrderDelegate, this.onScheduleOrderCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginAddOrderDeliveryType(string appID, string userId, string orderId, CourierApp.OrderService.DeliveryType deliveryType, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginAddOrderDeliveryType(appID, userId, orderId, deliveryType, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool CourierApp.OrderService.IOrder.EndAddOrderDeliveryType(System.IAsyncResult result)
        {
            return base.Channel.EndAddOrderDeliveryType(result);
        }
        
        private System.IAsyncResult OnBeginAddOrderDeliveryType(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string orderId = ((string)(inValues[2]));
            CourierApp.OrderService.DeliveryType deliveryType = ((CourierApp.OrderService.DeliveryType)(inValues[3]));
            string token = ((string)(inValues[4]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginAddOrderDeliveryType(appID, userId, orderId, deliveryType, token, callback, asyncState);
        }
        
        private object[] OnEndAddOrderDeliveryType(System.IAsyncResult result)
        {
            bool retVal = ((CourierApp.OrderService.IOrder)(this)).EndAddOrderDeliveryType(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddOrderDeliveryTypeCompleted(object state)
        {
            if ((this.AddOrderDeliveryTypeCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.AddOrderDeliveryTypeCompleted(this, new AddOrderDeliveryTypeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddOrderDeliveryTypeAsync(string appID, string userId, string orderId, CourierApp.OrderService.DeliveryType deliveryType, string token)
        {
            this.AddOrderDeliveryTypeAsync(appID, userId, orderId, deliveryType, token, null);
        }
        
        /// <remarks/>
        public void AddOrderDeliveryTypeAsync(string appID, string userId, string orderId, CourierApp.OrderService.DeliveryType deliveryType, string token, object userState)
        {
            if ((this.onBeginAddOrderDeliveryTypeDelegate == null))
            {
                this.onBeginAddOrderDeliveryTypeDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginAddOrderDeliveryType);
            }
            if ((this.onEndAddOrderDeliveryTypeDelegate == null))
            {
                this.onEndAddOrderDeliveryTypeDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndAddOrderDeliveryType);
            }
            if ((this.onAddOrderDeliveryTypeCompletedDelegate == null))
            {
                this.onAddOrderDeliveryTypeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddOrderDeliveryTypeCompleted);
            }
            base.InvokeAsync(this.onBeginAddOrderDeliveryTypeDelegate, new object[] {
                        appID,
                        userId,
                        orderId,
                        deliveryType,
                        token}, this.onEndAddOrderDeliveryTypeDelegate, this.onAddOrderDeliveryTypeCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginUpdateOrderLocation(string appID, string userId, string orderId, string locationId, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateOrderLocation(appID, userId, orderId, locationId, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool CourierApp.OrderService.IOrder.EndUpdateOrderLocation(System.IAsyncResult result)
        {
            return base.Channel.EndUpdateOrderLocation(result);
        }
        
        private System.IAsyncResult OnBeginUpdateOrderLocation(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string orderId = ((string)(inValues[2]));
            string locationId = ((string)(inValues[3]));
            string token = ((string)(inValues[4]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginUpdateOrderLocation(appID, userId, orderId, locationId, token, callback, asyncState);
        }
        
        private object[] OnEndUpdateOrderLocation(System.IAsyncResult result)
        {
            bool retVal = ((CourierApp.OrderService.IOrder)(this)).EndUpdateOrderLocation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateOrderLocationCompleted(object state)
        {
            if ((this.UpdateOrderLocationCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateOrderLocationCompleted(this, new UpdateOrderLocationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UpdateOrderLocationAsync(string appID, string userId, string orderId, string locationId, string token)
        {
            this.UpdateOrderLocationAsync(appID, userId, orderId, locationId, token, null);
        }
        
        /// <remarks/>
        public void UpdateOrderLocationAsync(string appID, string userId, string orderId, string locationId, string token, object userState)
        {
            if ((this.onBeginUpdateOrderLocationDelegate == null))
            {
                this.onBeginUpdateOrderLocationDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginUpdateOrderLocation);
            }
            if ((this.onEndUpdateOrderLocationDelegate == null))
            {
                this.onEndUpdateOrderLocationDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndUpdateOrderLocation);
            }
            if ((this.onUpdateOrderLocationCompletedDelegate == null))
            {
                this.onUpdateOrderLocationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateOrderLocationCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateOrderLocationDelegate, new object[] {
                        appID,
                        userId,
                        orderId,
                        locationId,
                        token}, this.onEndUpdateOrderLocationDelegate, this.onUpdateOrderLocationCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.OrderService.IOrder.BeginDeleteAllOrderItems(string appID, string userId, string orderId, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDeleteAllOrderItems(appID, userId, orderId, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool CourierApp.OrderService.IOrder.EndDeleteAllOrderItems(System.IAsyncResult result)
        {
            return base.Channel.EndDeleteAllOrderItems(result);
        }
        
        private System.IAsyncResult OnBeginDeleteAllOrderItems(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string orderId = ((string)(inValues[2]));
            string token = ((string)(inValues[3]));
            return ((CourierApp.OrderService.IOrder)(this)).BeginDeleteAllOrderItems(appID, userId, orderId, token, callback, asyncState);
        }
        
        private object[] OnEndDeleteAllOrderItems(System.IAsyncResult result)
        {
            bool retVal = ((CourierApp.OrderService.IOrder)(this)).EndDeleteAllOrderItems(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteAllOrderItemsCompleted(object state)
        {
            if ((this.DeleteAllOrderItemsCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteAllOrderItemsCompleted(this, new DeleteAllOrderItemsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void DeleteAllOrderItemsAsync(string appID, string userId, string orderId, string token)
        {
            this.DeleteAllOrderItemsAsync(appID, userId, orderId, token, null);
        }
        
        /// <remarks/>
        public void DeleteAllOrderItemsAsync(string appID, string userId, string orderId, string token, object userState)
        {
            if ((this.onBeginDeleteAllOrderItemsDelegate == null))
            {
                this.onBeginDeleteAllOrderItemsDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginDeleteAllOrderItems);
            }
            if ((this.onEndDeleteAllOrderItemsDelegate == null))
            {
                this.onEndDeleteAllOrderItemsDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndDeleteAllOrderItems);
            }
            if ((this.onDeleteAllOrderItemsCompletedDelegate == null))
            {
                this.onDeleteAllOrderItemsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteAllOrderItemsCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteAllOrderItemsDelegate, new object[] {
                        appID,
                        userId,
                        orderId,
                        token}, this.onEndDeleteAllOrderItemsDelegate, this.onDeleteAllOrderItemsCompletedDelegate, userState);
        }

        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState)
        {    
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result)
        {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state)
        {
            if ((this.OpenCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void OpenAsync()
        {
            this.OpenAsync(null);
        }
        
        /// <remarks/>
        public void OpenAsync(object userState)
        {
            if ((this.onBeginOpenDelegate == null))
            {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null))
            {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null))
            {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }

        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }

        private object[] OnEndClose(System.IAsyncResult result)
        {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }

        private void OnCloseCompleted(object state)
        {
            if ((this.CloseCompleted != null))
            {
                System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void CloseAsync()
        {
            this.CloseAsync(null);
        }

        /// <remarks/>
        public void CloseAsync(object userState)
        {
            if ((this.onBeginCloseDelegate == null))
            {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null))
            {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null))
            {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IOrder CreateChannel()
        {
            return new OrderClientChannel(this);
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.wsHttpEndpoint))
            {
                System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
                System.ServiceModel.Channels.TextMessageEncodingBindingElement textBindingElement = new System.ServiceModel.Channels.TextMessageEncodingBindingElement();
                result.Elements.Add(textBindingElement);
                System.ServiceModel.Channels.HttpsTransportBindingElement httpsBindingElement = new System.ServiceModel.Channels.HttpsTransportBindingElement();
                httpsBindingElement.MaxBufferSize = int.MaxValue;
                httpsBindingElement.MaxReceivedMessageSize = int.MaxValue;
                result.Elements.Add(httpsBindingElement);
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.wsHttpEndpoint))
            {
                return new System.ServiceModel.EndpointAddress(CourierApp.ServiceEndpoint.Resolve("https://server.example/client/apiv1/app/Order.svc"));
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding()
        {
            return OrderClient.GetBindingForEndpoint(EndpointConfiguration.wsHttpEndpoint);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress()
        {
            return OrderClient.GetEndpointAddress(EndpointConfiguration.wsHttpEndpoint);
        }
        
        private class OrderClientChannel : System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder>.ChannelBase<CourierApp.OrderService.IOrder>, CourierApp.OrderService.IOrder
        {
            
            public OrderClientChannel(System.ServiceModel.ClientBase<CourierApp.OrderService.IOrder> client) : 
                    base(client)
            {
            }
            
            public System.IAsyncResult BeginAddOrder(string appID, string userId, string locationId, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = locationId;
                _args[3] = token;
                System.IAsyncResult _result = base.BeginInvoke("AddOrder", _args, callback, asyncState);
                return _result;
            }
            
            public string EndAddOrder(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("AddOrder", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddOrderItem(string appID, string userId, string orderId, CourierApp.OrderService.OrderProduct orderProduct, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = orderId;
                _args[3] = orderProduct;
                _args[4] = token;
                System.IAsyncResult _result = base.BeginInvoke("AddOrderItem", _args, callback, asyncState);
                return _result;
            }
            
            public CourierApp.OrderService.OrderProduct EndAddOrderItem(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                CourierApp.OrderService.OrderProduct _result = ((CourierApp.OrderService.OrderProduct)(base.EndInvoke("AddOrderItem", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginChangeOrderItemQuantity(string appID, string userId, string orderId, string orderProductId, double quantity, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[6];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = orderId;
                _args[3] = orderProductId;
                _args[4] = quantity;
                _args[5] = token;
                System.IAsyncResult _result = base.BeginInvoke("ChangeOrderItemQuantity", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndChangeOrderItemQuantity(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("ChangeOrderItemQuantity", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteOrderItem(string appID, string userId, string orderId, string orderProductId, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = orderId;
                _args[3] = orderProductId;
                _args[4] = token;
                System.IAsyncResult _result = base.BeginInvoke("DeleteOrderItem", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndDeleteOrderItem(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("DeleteOrderItem", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetOrderDetails(string appID, string userId, string orderId, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = orderId;
                _args[3] = token;
                System.IAsyncResult _result = base.BeginInvoke("GetOrderDetails", _args, callback, asyncState);
                return _result;
            }
            
            public CourierApp.OrderService.OrderDetails EndGetOrderDetails(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                CourierApp.OrderService.OrderDetails _result = ((CourierApp.OrderService.OrderDetails)(base.EndInvoke("GetOrderDetails", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetOrders(string appID, string userId, int page, string locationId, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = page;
                _args[3] = locationId;
                _args[4] = token;
                System.IAsyncResult _result = base.BeginInvoke("GetOrders", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<CourierApp.OrderService.OrderData> EndGetOrders(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<CourierApp.OrderService.OrderData> _result = ((System.Collections.ObjectModel.ObservableCollection<CourierApp.OrderService.OrderData>)(base.EndInvoke("GetOrders", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddOrderAddress(string appID, string userId, string orderId, CourierApp.OrderService.UserAddress address, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = orderId;
                _args[3] = address;
                _args[4] = token;
                System.IAsyncResult _result = base.BeginInvoke("AddOrderAddress", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndAddOrderAddress(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("AddOrderAddress", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginApplyCoupon(string appID, string userId, string orderId, string coupon, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = orderId;
                _args[3] = coupon;
                _args[4] = token;
                System.IAsyncResult _result = base.BeginInvoke("ApplyCoupon", _args, callback, asyncState);
                return _result;
            }
            
            public CourierApp.OrderService.DiscountedAmount EndApplyCoupon(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                CourierApp.OrderService.DiscountedAmount _result = ((CourierApp.OrderService.DiscountedAmount)(base.EndInvoke("ApplyCoupon", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRemoveCoupon(string appID, string userId, string orderId, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = orderId;
                _args[3] = token;
                System.IAsyncResult _result = base.BeginInvoke("RemoveCoupon", _args, callback, asyncState);
                return _result;
            }
            
            public CourierApp.OrderService.DiscountedAmount EndRemoveCoupon(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                CourierApp.OrderService.DiscountedAmount _result = ((CourierApp.OrderService.DiscountedAmount)(base.EndInvoke("RemoveCoupon", _args, result)));
                return _result;
            }

            public System.IAsyncResult BeginInitiateTransaction(string appID, string userId, string orderId, PaymentMode paymentMode, string ip, string locationId, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[7];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = orderId;
                _args[3] = paymentMode;
                _args[4] = ip;
                _args[5] = locationId;
                _args[6] = token;
                System.IAsyncResult _result = base.BeginInvoke("InitiateTransaction", _args, callback, asyncState);
                return _result;
            }
            
            public string EndInitiateTransaction(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("InitiateTransaction", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCompleteTransaction(string appID, string userId, CourierApp.OrderService.TransactionDetails transactionDetails, string locationId, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = transactionDetails;
                _args[3] = locationId;
                _args[4] = token;
                System.IAsyncResult _result = base.BeginInvoke("CompleteTransaction", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndCompleteTransaction(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("CompleteTransaction", _args, result)));
                return _result;
            }

            public System.IAsyncResult BeginAddShippingAmount(string appID, string userId, string orderId, double amount, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = orderId;
                _args[3] = amount;
                _args[4] = token;
                System.IAsyncResult _result = base.BeginInvoke("AddShippingAmount", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndAddShippingAmount(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("AddShippingAmount", _args, result)));
                return _result;
            }

            public System.IAsyncResult BeginAddOrderRemarks(string appID, string userId, string orderId, string remarks, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = orderId;
                _args[3] = remarks;
                _args[4] = token;
                System.IAsyncResult _result = base.BeginInvoke("AddOrderRemarks", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndAddOrderRemarks(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("AddOrderRemarks", _args, result)));
                return _result;
            }

            public System.IAsyncResult BeginScheduleOrder(string appID, string userId, string orderId, System.DateTime scheduleDate, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = orderId;
                _args[3] = scheduleDate;
                _args[4] = token;
                System.IAsyncResult _result = base.BeginInvoke("ScheduleOrder", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndScheduleOrder(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("ScheduleOrder", _args, result)));
                return _result;
            }

            public System.IAsyncResult BeginAddOrderDeliveryType(string appID, string userId, string orderId, DeliveryType deliveryType, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = orderId;
                _args[3] = deliveryType;
                _args[4] = token;
                System.IAsyncResult _result = base.BeginInvoke("AddOrderDeliveryType", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndAddOrderDeliveryType(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("AddOrderDeliveryType", _args, result)));
                return _result;
            }

            public System.IAsyncResult BeginUpdateOrderLocation(string appID, string userId, string orderId, string locationId, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = orderId;
                _args[3] = locationId;
                _args[4] = token;
                System.IAsyncResult _result = base.BeginInvoke("UpdateOrderLocation", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndUpdateOrderLocation(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("UpdateOrderLocation", _args, result)));
                return _result;
            }

            public System.IAsyncResult BeginDeleteAllOrderItems(string appID, string userId, string orderId, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = orderId;
                _args[3] = token;
                System.IAsyncResult _result = base.BeginInvoke("DeleteAllOrderItems", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndDeleteAllOrderItems(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("DeleteAllOrderItems", _args, result)));
                return _result;
            }
        }

        /// <remarks/>
        public enum EndpointConfiguration
        {
            
            /// <remarks/>
            wsHttpEndpoint,
        }
    }
}
