namespace CourierApp.LocationServices {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LocationClient : System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>, CourierApp.LocationServices.ILocation {
        
        private System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.BeginOperationDelegate onBeginGetNearByStoresDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.EndOperationDelegate onEndGetNearByStoresDelegate;
        
        private System.Threading.SendOrPostCallback onGetNearByStoresCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.BeginOperationDelegate onBeginGetStoreStatusDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.EndOperationDelegate onEndGetStoreStatusDelegate;
        
        private System.Threading.SendOrPostCallback onGetStoreStatusCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.BeginOperationDelegate onBeginGetStoreDetailsDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.EndOperationDelegate onEndGetStoreDetailsDelegate;
        
        private System.Threading.SendOrPostCallback onGetStoreDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.BeginOperationDelegate onBeginGetStoreDeliveryAreasDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.EndOperationDelegate onEndGetStoreDeliveryAreasDelegate;
        
        private System.Threading.SendOrPostCallback onGetStoreDeliveryAreasCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.BeginOperationDelegate onBeginGetDeliveryChargeDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.EndOperationDelegate onEndGetDeliveryChargeDelegate;
        
        private System.Threading.SendOrPostCallback onGetDeliveryChargeCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public LocationClient() : 
                base(LocationClient.GetDefaultBinding(), LocationClient.GetDefaultEndpointAddress()) {
        }

        public LocationClient(LocationClient.EndpointConfiguration endpointConfiguration) : 
                base(LocationClient.GetBindingForEndpoint(endpointConfiguration), LocationClient.GetEndpointAddress(endpointConfiguration)) {
        }

        public LocationClient(LocationClient.EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(LocationClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }

        public LocationClient(LocationClient.EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(LocationClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
        }

        public LocationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCo" +
                            "okieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<CourierApp.LocationServices.GetNearByStoresCompletedEventArgs> GetNearByStoresCompleted;
        
        public event System.EventHandler<CourierApp.LocationServices.GetStoreStatusCompletedEventArgs> GetStoreStatusCompleted;
        
        public event System.EventHandler<CourierApp.LocationServices.GetStoreDetailsCompletedEventArgs> GetStoreDetailsCompleted;
        
        public event System.EventHandler<CourierApp.LocationServices.GetStoreDeliveryAreasCompletedEventArgs> GetStoreDeliveryAreasCompleted;
        
        public event System.EventHandler<CourierApp.LocationServices.GetDeliveryChargeCompletedEventArgs> GetDeliveryChargeCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.LocationServices.ILocation.BeginGetNearByStores(string appID, CourierApp.LocationServices.StoreLocation storeOptions, int page, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetNearByStores(appID, storeOptions, page, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<CourierApp.LocationServices.StoreLocation> CourierApp.LocationServices.ILocation.EndGetNearByStores(System.IAsyncResult result) {
            return base.Channel.EndGetNearByStores(result);
        }
        
        private System.IAsyncResult OnBeginGetNearByStores(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            CourierApp.LocationServices.StoreLocation storeOptions = ((CourierApp.LocationServices.StoreLocation)(inValues[1]));
            int page = ((int)(inValues[2]));
            string appToken = ((string)(inValues[3]));
            return ((CourierApp.LocationServices.ILocation)(this)).BeginGetNearByStores(appID, storeOptions, page, appToken, callback, asyncState);
        }
        
        private object[] OnEndGetNearByStores(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<CourierApp.LocationServices.StoreLocation> retVal = ((CourierApp.LocationServices.ILocation)(this)).EndGetNearByStores(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetNearByStoresCompleted(object state) {
            if ((this.GetNearByStoresCompleted != null)) {
                System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.InvokeAsyncCompletedEventArgs)(state));
                this.GetNearByStoresCompleted(this, new CourierApp.LocationServices.GetNearByStoresCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetNearByStoresAsync(string appID, CourierApp.LocationServices.StoreLocation storeOptions, int page, string appToken) {
            this.GetNearByStoresAsync(appID, storeOptions, page, appToken, null);
        }
        
        public void GetNearByStoresAsync(string appID, CourierApp.LocationServices.StoreLocation storeOptions, int page, string appToken, object userState) {
            if ((this.onBeginGetNearByStoresDelegate == null)) {
                this.onBeginGetNearByStoresDelegate = new System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.BeginOperationDelegate(this.OnBeginGetNearByStores);
            }
            if ((this.onEndGetNearByStoresDelegate == null)) {
                this.onEndGetNearByStoresDelegate = new System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.EndOperationDelegate(this.OnEndGetNearByStores);
            }
            if ((this.onGetNearByStoresCompletedDelegate == null)) {
                this.onGetNearByStoresCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNearByStoresCompleted);
            }
            base.InvokeAsync(this.onBeginGetNearByStoresDelegate, new object[] {
                        appID,
                        storeOptions,
                        page,
                        appToken}, this.onEndGetNearByStoresDelegate, this.onGetNearByStoresCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.LocationServices.ILocation.BeginGetStoreStatus(string appID, string locationId, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetStoreStatus(appID, locationId, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool CourierApp.LocationServices.ILocation.EndGetStoreStatus(System.IAsyncResult result) {
            return base.Channel.EndGetStoreStatus(result);
        }
        
        private System.IAsyncResult OnBeginGetStoreStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string locationId = ((string)(inValues[1]));
            string appToken = ((string)(inValues[2]));
            return ((CourierApp.LocationServices.ILocation)(this)).BeginGetStoreStatus(appID, locationId, appToken, callback, asyncState);
        }
        
        private object[] OnEndGetStoreStatus(System.IAsyncResult result) {
            bool retVal = ((CourierApp.LocationServices.ILocation)(this)).EndGetStoreStatus(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetStoreStatusCompleted(object state) {
            if ((this.GetStoreStatusCompleted != null)) {
                System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.InvokeAsyncCompletedEventArgs)(state));
                this.GetStoreStatusCompleted(this, new CourierApp.LocationServices.GetStoreStatusCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetStoreStatusAsync(string appID, string locationId, string appToken) {
            this.GetStoreStatusAsync(appID, locationId, appToken, null);
        }
        
        public void GetStoreStatusAsync(string appID, string locationId, string appToken, object userState) {
            if ((this.onBeginGetStoreStatusDelegate == null)) {
                this.onBeginGetStoreStatusDelegate = new System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.BeginOperationDelegate(this.OnBeginGetStoreStatus);
            }
            if ((this.onEndGetStoreStatusDelegate == null)) {
                this.onEndGetStoreStatusDelegate = new System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.EndOperationDelegate(this.OnEndGetStoreStatus);
            }
            if ((this.onGetStoreStatusCompletedDelegate == null)) {
                this.onGetStoreStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetStoreStatusCompleted);
            }
            base.InvokeAsync(this.onBeginGetStoreStatusDelegate, new object[] {
                        appID,
                        locationId,
                        appToken}, this.onEndGetStoreStatusDelegate, this.onGetStoreStatusCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.LocationServices.ILocation.BeginGetStoreDetails(string appID, string locationId, double latitude, double longitude, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetStoreDetails(appID, locationId, latitude, longitude, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CourierApp.LocationServices.StoreLocation CourierApp.LocationServices.ILocation.EndGetStoreDetails(System.IAsyncResult result) {
            return base.Channel.EndGetStoreDetails(result);
        }
        
        private System.IAsyncResult OnBeginGetStoreDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string locationId = ((string)(inValues[1]));
            double latitude = ((double)(inValues[2]));
            double longitude = ((double)(inValues[3]));
            string appToken = ((string)(inValues[4]));
            return ((CourierApp.LocationServices.ILocation)(this)).BeginGetStoreDetails(appID, locationId, latitude, longitude, appToken, callback, asyncState);
        }
        
        private object[] OnEndGetStoreDetails(System.IAsyncResult result) {
            CourierApp.LocationServices.StoreLocation retVal = ((CourierApp.LocationServices.ILocation)(this)).EndGetStoreDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetStoreDetailsCompleted(object state) {
            if ((this.GetStoreDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.InvokeAsyncCompletedEventArgs)(state));
                this.GetStoreDetailsCompleted(this, new CourierApp.LocationServices.GetStoreDetailsCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetStoreDetailsAsync(string appID, string locationId, double latitude, double longitude, string appToken) {
            this.GetStoreDetailsAsync(appID, locationId, latitude, longitude, appToken, null);
        }
        
        public void GetStoreDetailsAsync(string appID, string locationId, double latitude, double longitude, string appToken, object userState) {
            if ((this.onBeginGetStoreDetailsDelegate == null)) {
                this.onBeginGetStoreDetailsDelegate = new System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.BeginOperationDelegate(this.OnBeginGetStoreDetails);
            }
            if ((this.onEndGetStoreDetailsDelegate == null)) {
                this.onEndGetStoreDetailsDelegate = new System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.EndOperationDelegate(this.OnEndGetStoreDetails);
            }
            if ((this.onGetStoreDetailsCompletedDelegate == null)) {
                this.onGetStoreDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetStoreDetailsCompleted);
            }
            base.InvokeAsync(this.onBeginGetStoreDetailsDelegate, new object[] {
                        appID,
                        locationId,
                        latitude,
                        longitude,
                        appToken}, this.onEndGetStoreDetailsDelegate, this.onGetStoreDetailsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.LocationServices.ILocation.BeginGetStoreDeliveryAreas(string appID, string locationId, string area, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetStoreDeliveryAreas(appID, locationId, area, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<CourierApp.LocationServices.DeliveryArea> CourierApp.LocationServices.ILocation.EndGetStoreDeliveryAreas(System.IAsyncResult result) {
            return base.Channel.EndGetStoreDeliveryAreas(result);
        }
        
        private System.IAsyncResult OnBeginGetStoreDeliveryAreas(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string locationId = ((string)(inValues[1]));
            string area = ((string)(inValues[2]));
            string appToken = ((string)(inValues[3]));
            return ((CourierApp.LocationServices.ILocation)(this)).BeginGetStoreDeliveryAreas(appID, locationId, area, appToken, callback, asyncState);
        }
        
        private object[] OnEndGetStoreDeliveryAreas(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<CourierApp.LocationServices.DeliveryArea> retVal = ((CourierApp.LocationServices.ILocation)(this)).EndGetStoreDeliveryAreas(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetStoreDeliveryAreasCompleted(object state) {
            if ((this.GetStoreDeliveryAreasCompleted != null)) {
                System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.InvokeAsyncCompletedEventArgs)(state));
                this.GetStoreDeliveryAreasCompleted(this, new CourierApp.LocationServices.GetStoreDeliveryAreasCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetStoreDeliveryAreasAsync(string appID, string locationId, string area, string appToken) {
            this.GetStoreDeliveryAreasAsync(appID, locationId, area, appToken, null);
        }
        
        public void GetStoreDeliveryAreasAsync(string appID, string locationId, string area, string appToken, object userState) {
            if ((this.onBeginGetStoreDeliveryAreasDelegate == null)) {
                this.onBeginGetStoreDeliveryAreasDelegate = new System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.BeginOperationDelegate(this.OnBeginGetStoreDeliveryAreas);
            }
            if ((this.onEndGetStoreDeliveryAreasDelegate == null)) {
                this.onEndGetStoreDeliveryAreasDelegate = new System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.EndOperationDelegate(this.OnEndGetStoreDeliveryAreas);
            }
            if ((this.onGetStoreDeliveryAreasCompletedDelegate == null)) {
                this.onGetStoreDeliveryAreasCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetStoreDeliveryAreasCompleted);
            }
            base.InvokeAsync(this.onBeginGetStoreDeliveryAreasDelegate, new object[] {
                        appID,
                        locationId,
                        area,
                        appToken}, this.onEndGetStoreDeliveryAreasDelegate, this.onGetStoreDeliveryAreasCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.LocationServices.ILocation.BeginGetDeliveryCharge(string appID, string locationId, string areaId, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDeliveryCharge(appID, locationId, areaId, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        double CourierApp.LocationServices.ILocation.EndGetDeliveryCharge(System.IAsyncResult result) {
            return base.Channel.EndGetDeliveryCharge(result);
        }
        
        private System.IAsyncResult OnBeginGetDeliveryCharge(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string locationId = ((string)(inValues[1]));
            string areaId = ((string)(inValues[2]));
            string appToken = ((string)(inValues[3]));
            return ((CourierApp.LocationServices.ILocation)(this)).BeginGetDeliveryCharge(appID, locationId, areaId, appToken, callback, asyncState);
        }
        
        private object[] OnEndGetDeliveryCharge(System.IAsyncResult result) {
            double retVal = ((CourierApp.LocationServices.ILocation)(this)).EndGetDeliveryCharge(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDeliveryChargeCompleted(object state) {
            if ((this.GetDeliveryChargeCompleted != null)) {
                System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDeliveryChargeCompleted(this, new CourierApp.LocationServices.GetDeliveryChargeCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDeliveryChargeAsync(string appID, string locationId, string areaId, string appToken) {
            this.GetDeliveryChargeAsync(appID, locationId, areaId, appToken, null);
        }
        
        public void GetDeliveryChargeAsync(string appID, string locationId, string areaId, string appToken, object userState) {
            if ((this.onBeginGetDeliveryChargeDelegate == null)) {
                this.onBeginGetDeliveryChargeDelegate = new System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.BeginOperationDelegate(this.OnBeginGetDeliveryCharge);
            }
            if ((this.onEndGetDeliveryChargeDelegate == null)) {
                this.onEndGetDeliveryChargeDelegate = new System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.EndOperationDelegate(this.OnEndGetDeliveryCharge);
            }
            if ((this.onGetDeliveryChargeCompletedDelegate == null)) {
                this.onGetDeliveryChargeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDeliveryChargeCompleted);
            }
            base.InvokeAsync(this.onBeginGetDeliveryChargeDelegate, new object[] {
                        appID,
                        locationId,
                        areaId,
                        appToken}, this.onEndGetDeliveryChargeDelegate, this.onGetDeliveryChargeCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override CourierApp.LocationServices.ILocation CreateChannel() {
            return new LocationClientChannel(this);
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.wsHttpEndpoint)) {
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
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.wsHttpEndpoint)) {
                return new System.ServiceModel.EndpointAddress(CourierApp.ServiceEndpoint.Resolve("https://services.example/client/apiv1/app/Location.svc"));
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return LocationClient.GetBindingForEndpoint(EndpointConfiguration.wsHttpEndpoint);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return LocationClient.GetEndpointAddress(EndpointConfiguration.wsHttpEndpoint);
        }
        
        private class LocationClientChannel : System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation>.ChannelBase<CourierApp.LocationServices.ILocation>, CourierApp.LocationServices.ILocation {
            
            public LocationClientChannel(System.ServiceModel.ClientBase<CourierApp.LocationServices.ILocation> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetNearByStores(string appID, CourierApp.LocationServices.StoreLocation storeOptions, int page, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = storeOptions;
                _args[2] = page;
                _args[3] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("GetNearByStores", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<CourierApp.LocationServices.StoreLocation> EndGetNearByStores(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<CourierApp.LocationServices.StoreLocation> _result = ((System.Collections.ObjectModel.ObservableCollection<CourierApp.LocationServices.StoreLocation>)(base.EndInvoke("GetNearByStores", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetStoreStatus(string appID, string locationId, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = appID;
                _args[1] = locationId;
                _args[2] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("GetStoreStatus", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndGetStoreStatus(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("GetStoreStatus", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetStoreDetails(string appID, string locationId, double latitude, double longitude, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = locationId;
                _args[2] = latitude;
                _args[3] = longitude;
                _args[4] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("GetStoreDetails", _args, callback, asyncState);
                return _result;
            }
            
            public CourierApp.LocationServices.StoreLocation EndGetStoreDetails(System.IAsyncResult result) {
                object[] _args = new object[0];
                CourierApp.LocationServices.StoreLocation _result = ((CourierApp.LocationServices.StoreLocation)(base.EndInvoke("GetStoreDetails", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetStoreDeliveryAreas(string appID, string locationId, string area, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = locationId;
                _args[2] = area;
                _args[3] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("GetStoreDeliveryAreas", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<CourierApp.LocationServices.DeliveryArea> EndGetStoreDeliveryAreas(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<CourierApp.LocationServices.DeliveryArea> _result = ((System.Collections.ObjectModel.ObservableCollection<CourierApp.LocationServices.DeliveryArea>)(base.EndInvoke("GetStoreDeliveryAreas", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDeliveryCharge(string appID, string locationId, string areaId, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = locationId;
                _args[2] = areaId;
                _args[3] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("GetDeliveryCharge", _args, callback, asyncState);
                return _result;
            }
            
            public double EndGetDeliveryCharge(System.IAsyncResult result) {
                object[] _args = new object[0];
                double _result = ((double)(base.EndInvoke("GetDeliveryCharge", _args, result)));
                return _result;
            }
        }
        
        public enum EndpointConfiguration {
            
            wsHttpEndpoint,
        }
    }
}
