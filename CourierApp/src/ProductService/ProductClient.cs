namespace CourierApp.ProductService {
    using System;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ProductClient : System.ServiceModel.ClientBase<CourierApp.ProductService.IProduct>, CourierApp.ProductService.IProduct {
        
        private BeginOperationDelegate onBeginGetProductDetailsDelegate;
        
        private EndOperationDelegate onEndGetProductDetailsDelegate;
        
        private System.Threading.SendOrPostCallback onGetProductDetailsCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddToWishlistDelegate;
        
        private EndOperationDelegate onEndAddToWishlistDelegate;
        
        private System.Threading.SendOrPostCallback onAddToWishlistCompletedDelegate;
        
        private BeginOperationDelegate onBeginRemoveFromWishlistDelegate;
        
        private EndOperationDelegate onEndRemoveFromWishlistDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveFromWishlistCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetWishlistDelegate;
        
        private EndOperationDelegate onEndGetWishlistDelegate;
        
        private System.Threading.SendOrPostCallback onGetWishlistCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCategoriesDelegate;
        
        private EndOperationDelegate onEndGetCategoriesDelegate;
        
        private System.Threading.SendOrPostCallback onGetCategoriesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetMainScreenProductListNamesDelegate;
        
        private EndOperationDelegate onEndGetMainScreenProductListNamesDelegate;
        
        private System.Threading.SendOrPostCallback onGetMainScreenProductListNamesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAppBannersDelegate;
        
        private EndOperationDelegate onEndGetAppBannersDelegate;
        
        private System.Threading.SendOrPostCallback onGetAppBannersCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetProductsDelegate;
        
        private EndOperationDelegate onEndGetProductsDelegate;
        
        private System.Threading.SendOrPostCallback onGetProductsCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        /// <remarks/>
        public ProductClient() : 
                base(ProductClient.GetDefaultBinding(), ProductClient.GetDefaultEndpointAddress()) {
        }
        
        /// <remarks/>
        public ProductClient(EndpointConfiguration endpointConfiguration) : 
                base(ProductClient.GetBindingForEndpoint(endpointConfiguration), ProductClient.GetEndpointAddress(endpointConfiguration)) {
        }
        
        /// <remarks/>
        public ProductClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(ProductClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        /// <remarks/>
        public ProductClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(ProductClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
        }
        
        /// <remarks/>
        public ProductClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains a" +
                            "n HttpCookieContainerBindingElement.");
                }
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<GetProductDetailsCompletedEventArgs> GetProductDetailsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<AddToWishlistCompletedEventArgs> AddToWishlistCompleted;
        
        /// <remarks/>
        public event System.EventHandler<RemoveFromWishlistCompletedEventArgs> RemoveFromWishlistCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetWishlistCompletedEventArgs> GetWishlistCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetCategoriesCompletedEventArgs> GetCategoriesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetMainScreenProductListNamesCompletedEventArgs> GetMainScreenProductListNamesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetAppBannersCompletedEventArgs> GetAppBannersCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetProductsCompletedEventArgs> GetProductsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.ProductService.IProduct.BeginGetProductDetails(string appID, string userId, string productId, string locationId, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProductDetails(appID, userId, productId, locationId, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ProductDetails CourierApp.ProductService.IProduct.EndGetProductDetails(System.IAsyncResult result) {
            return base.Channel.EndGetProductDetails(result);
        }
        
        private System.IAsyncResult OnBeginGetProductDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string productId = ((string)(inValues[2]));
            string locationId = ((string)(inValues[3]));
            string appToken = ((string)(inValues[4]));
            return ((CourierApp.ProductService.IProduct)(this)).BeginGetProductDetails(appID, userId, productId, locationId, appToken, callback, asyncState);
        }
        
        private object[] OnEndGetProductDetails(System.IAsyncResult result) {
            ProductDetails retVal = ((CourierApp.ProductService.IProduct)(this)).EndGetProductDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetProductDetailsCompleted(object state) {
            if ((this.GetProductDetailsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetProductDetailsCompleted(this, new GetProductDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetProductDetailsAsync(string appID, string userId, string productId, string locationId, string appToken) {
            this.GetProductDetailsAsync(appID, userId, productId, locationId, appToken, null);
        }
        
        /// <remarks/>
        public void GetProductDetailsAsync(string appID, string userId, string productId, string locationId, string appToken, object userState) {
            if ((this.onBeginGetProductDetailsDelegate == null)) {
                this.onBeginGetProductDetailsDelegate = new BeginOperationDelegate(this.OnBeginGetProductDetails);
            }
            if ((this.onEndGetProductDetailsDelegate == null)) {
                this.onEndGetProductDetailsDelegate = new EndOperationDelegate(this.OnEndGetProductDetails);
            }
            if ((this.onGetProductDetailsCompletedDelegate == null)) {
                this.onGetProductDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProductDetailsCompleted);
            }
            base.InvokeAsync(this.onBeginGetProductDetailsDelegate, new object[] {
                        appID,
                        userId,
                        productId,
                        locationId,
                        appToken}, this.onEndGetProductDetailsDelegate, this.onGetProductDetailsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.ProductService.IProduct.BeginAddToWishlist(string appID, string userId, string productId, string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddToWishlist(appID, userId, productId, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool CourierApp.ProductService.IProduct.EndAddToWishlist(System.IAsyncResult result) {
            return base.Channel.EndAddToWishlist(result);
        }
        
        private System.IAsyncResult OnBeginAddToWishlist(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string productId = ((string)(inValues[2]));
            string token = ((string)(inValues[3]));
            return ((CourierApp.ProductService.IProduct)(this)).BeginAddToWishlist(appID, userId, productId, token, callback, asyncState);
        }
        
        private object[] OnEndAddToWishlist(System.IAsyncResult result) {
            bool retVal = ((CourierApp.ProductService.IProduct)(this)).EndAddToWishlist(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddToWishlistCompleted(object state) {
            if ((this.AddToWishlistCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AddToWishlistCompleted(this, new AddToWishlistCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddToWishlistAsync(string appID, string userId, string productId, string token) {
            this.AddToWishlistAsync(appID, userId, productId, token, null);
        }
        
        /// <remarks/>
        public void AddToWishlistAsync(string appID, string userId, string productId, string token, object userState) {
            if ((this.onBeginAddToWishlistDelegate == null)) {
                this.onBeginAddToWishlistDelegate = new BeginOperationDelegate(this.OnBeginAddToWishlist);
            }
            if ((this.onEndAddToWishlistDelegate == null)) {
                this.onEndAddToWishlistDelegate = new EndOperationDelegate(this.OnEndAddToWishlist);
            }
            if ((this.onAddToWishlistCompletedDelegate == null)) {
                this.onAddToWishlistCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddToWishlistCompleted);
            }
            base.InvokeAsync(this.onBeginAddToWishlistDelegate, new object[] {
                        appID,
                        userId,
                        productId,
                        token}, this.onEndAddToWishlistDelegate, this.onAddToWishlistCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.ProductService.IProduct.BeginRemoveFromWishlist(string appID, string userId, string productId, string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveFromWishlist(appID, userId, productId, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool CourierApp.ProductService.IProduct.EndRemoveFromWishlist(System.IAsyncResult result) {
            return base.Channel.EndRemoveFromWishlist(result);
        }
        
        private System.IAsyncResult OnBeginRemoveFromWishlist(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string productId = ((string)(inValues[2]));
            string token = ((string)(inValues[3]));
            return ((CourierApp.ProductService.IProduct)(this)).BeginRemoveFromWishlist(appID, userId, productId, token, callback, asyncState);
        }
        
        private object[] OnEndRemoveFromWishlist(System.IAsyncResult result) {
            bool retVal = ((CourierApp.ProductService.IProduct)(this)).EndRemoveFromWishlist(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRemoveFromWishlistCompleted(object state) {
            if ((this.RemoveFromWishlistCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RemoveFromWishlistCompleted(this, new RemoveFromWishlistCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RemoveFromWishlistAsync(string appID, string userId, string productId, string token) {
            this.RemoveFromWishlistAsync(appID, userId, productId, token, null);
        }
        
        /// <remarks/>
        public void RemoveFromWishlistAsync(string appID, string userId, string productId, string token, object userState) {
            if ((this.onBeginRemoveFromWishlistDelegate == null)) {
                this.onBeginRemoveFromWishlistDelegate = new BeginOperationDelegate(this.OnBeginRemoveFromWishlist);
            }
            if ((this.onEndRemoveFromWishlistDelegate == null)) {
                this.onEndRemoveFromWishlistDelegate = new EndOperationDelegate(this.OnEndRemoveFromWishlist);
            }
            if ((this.onRemoveFromWishlistCompletedDelegate == null)) {
                this.onRemoveFromWishlistCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveFromWishlistCompleted);
            }
            base.InvokeAsync(this.onBeginRemoveFromWishlistDelegate, new object[] {
                        appID,
                        userId,
                        productId,
                        token}, this.onEndRemoveFromWishlistDelegate, this.onRemoveFromWishlistCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.ProductService.IProduct.BeginGetWishlist(string appID, string userId, int page, string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetWishlist(appID, userId, page, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<ProductData> CourierApp.ProductService.IProduct.EndGetWishlist(System.IAsyncResult result) {
            return base.Channel.EndGetWishlist(result);
        }
        
        private System.IAsyncResult OnBeginGetWishlist(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            int page = ((int)(inValues[2]));
            string token = ((string)(inValues[3]));
            return ((CourierApp.ProductService.IProduct)(this)).BeginGetWishlist(appID, userId, page, token, callback, asyncState);
        }
        
        private object[] OnEndGetWishlist(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<ProductData> retVal = ((CourierApp.ProductService.IProduct)(this)).EndGetWishlist(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetWishlistCompleted(object state) {
            if ((this.GetWishlistCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetWishlistCompleted(this, new GetWishlistCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetWishlistAsync(string appID, string userId, int page, string token) {
            this.GetWishlistAsync(appID, userId, page, token, null);
        }
        
        /// <remarks/>
        public void GetWishlistAsync(string appID, string userId, int page, string token, object userState) {
            if ((this.onBeginGetWishlistDelegate == null)) {
                this.onBeginGetWishlistDelegate = new BeginOperationDelegate(this.OnBeginGetWishlist);
            }
            if ((this.onEndGetWishlistDelegate == null)) {
                this.onEndGetWishlistDelegate = new EndOperationDelegate(this.OnEndGetWishlist);
            }
            if ((this.onGetWishlistCompletedDelegate == null)) {
                this.onGetWishlistCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetWishlistCompleted);
            }
            base.InvokeAsync(this.onBeginGetWishlistDelegate, new object[] {
                        appID,
                        userId,
                        page,
                        token}, this.onEndGetWishlistDelegate, this.onGetWishlistCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.ProductService.IProduct.BeginGetCategories(string appID, int page, int pageSize, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCategories(appID, page, pageSize, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<ProductCategory> CourierApp.ProductService.IProduct.EndGetCategories(System.IAsyncResult result) {
            return base.Channel.EndGetCategories(result);
        }
        
        private System.IAsyncResult OnBeginGetCategories(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            int page = ((int)(inValues[1]));
            int pageSize = ((int)(inValues[2]));
            string appToken = ((string)(inValues[3]));
            return ((CourierApp.ProductService.IProduct)(this)).BeginGetCategories(appID, page, pageSize, appToken, callback, asyncState);
        }
        
        private object[] OnEndGetCategories(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<ProductCategory> retVal = ((CourierApp.ProductService.IProduct)(this)).EndGetCategories(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCategoriesCompleted(object state) {
            if ((this.GetCategoriesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCategoriesCompleted(this, new GetCategoriesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetCategoriesAsync(string appID, int page, int pageSize, string appToken) {
            this.GetCategoriesAsync(appID, page, pageSize, appToken, null);
        }
        
        /// <remarks/>
        public void GetCategoriesAsync(string appID, int page, int pageSize, string appToken, object userState) {
            if ((this.onBeginGetCategoriesDelegate == null)) {
                this.onBeginGetCategoriesDelegate = new BeginOperationDelegate(this.OnBeginGetCategories);
            }
            if ((this.onEndGetCategoriesDelegate == null)) {
                this.onEndGetCategoriesDelegate = new EndOperationDelegate(this.OnEndGetCategories);
            }
            if ((this.onGetCategoriesCompletedDelegate == null)) {
                this.onGetCategoriesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCategoriesCompleted);
            }
            base.InvokeAsync(this.onBeginGetCategoriesDelegate, new object[] {
                        appID,
                        page,
                        pageSize,
                        appToken}, this.onEndGetCategoriesDelegate, this.onGetCategoriesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.ProductService.IProduct.BeginGetMainScreenProductListNames(string appID, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMainScreenProductListNames(appID, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<KeyDictionary> CourierApp.ProductService.IProduct.EndGetMainScreenProductListNames(System.IAsyncResult result) {
            return base.Channel.EndGetMainScreenProductListNames(result);
        }
        
        private System.IAsyncResult OnBeginGetMainScreenProductListNames(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string appToken = ((string)(inValues[1]));
            return ((CourierApp.ProductService.IProduct)(this)).BeginGetMainScreenProductListNames(appID, appToken, callback, asyncState);
        }
        
        private object[] OnEndGetMainScreenProductListNames(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<KeyDictionary> retVal = ((CourierApp.ProductService.IProduct)(this)).EndGetMainScreenProductListNames(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetMainScreenProductListNamesCompleted(object state) {
            if ((this.GetMainScreenProductListNamesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetMainScreenProductListNamesCompleted(this, new GetMainScreenProductListNamesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetMainScreenProductListNamesAsync(string appID, string appToken) {
            this.GetMainScreenProductListNamesAsync(appID, appToken, null);
        }
        
        /// <remarks/>
        public void GetMainScreenProductListNamesAsync(string appID, string appToken, object userState) {
            if ((this.onBeginGetMainScreenProductListNamesDelegate == null)) {
                this.onBeginGetMainScreenProductListNamesDelegate = new BeginOperationDelegate(this.OnBeginGetMainScreenProductListNames);
            }
            if ((this.onEndGetMainScreenProductListNamesDelegate == null)) {
                this.onEndGetMainScreenProductListNamesDelegate = new EndOperationDelegate(this.OnEndGetMainScreenProductListNames);
            }
            if ((this.onGetMainScreenProductListNamesCompletedDelegate == null)) {
                this.onGetMainScreenProductListNamesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMainScreenProductListNamesCompleted);
            }
            base.InvokeAsync(this.onBeginGetMainScreenProductListNamesDelegate, new object[] {
                        appID,
                        appToken}, this.onEndGetMainScreenProductListNamesDelegate, this.onGetMainScreenProductListNamesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.ProductService.IProduct.BeginGetAppBanners(string appID, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAppBanners(appID, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<AppBanner> CourierApp.ProductService.IProduct.EndGetAppBanners(System.IAsyncResult result) {
            return base.Channel.EndGetAppBanners(result);
        }
        
        private System.IAsyncResult OnBeginGetAppBanners(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string appToken = ((string)(inValues[1]));
            return ((CourierApp.ProductService.IProduct)(this)).BeginGetAppBanners(appID, appToken, callback, asyncState);
        }
        
        private object[] OnEndGetAppBanners(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<AppBanner> retVal = ((CourierApp.ProductService.IProduct)(this)).EndGetAppBanners(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAppBannersCompleted(object state) {
            if ((this.GetAppBannersCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAppBannersCompleted(this, new GetAppBannersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAppBannersAsync(string appID, string appToken) {
            this.GetAppBannersAsync(appID, appToken, null);
        }
        
        /// <remarks/>
        public void GetAppBannersAsync(string appID, string appToken, object userState) {
            if ((this.onBeginGetAppBannersDelegate == null)) {
                this.onBeginGetAppBannersDelegate = new BeginOperationDelegate(this.OnBeginGetAppBanners);
            }
            if ((this.onEndGetAppBannersDelegate == null)) {
                this.onEndGetAppBannersDelegate = new EndOperationDelegate(this.OnEndGetAppBanners);
            }
            if ((this.onGetAppBannersCompletedDelegate == null)) {
                this.onGetAppBannersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAppBannersCompleted);
            }
            base.InvokeAsync(this.onBeginGetAppBannersDelegate, new object[] {
                        appID,
                        appToken}, this.onEndGetAppBannersDelegate, this.onGetAppBannersCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.ProductService.IProduct.BeginGetProducts(string appID, string userId, ProductFilterOptions filterOptions, string locationId, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProducts(appID, userId, filterOptions, locationId, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<ProductData> CourierApp.ProductService.IProduct.EndGetProducts(System.IAsyncResult result) {
            return base.Channel.EndGetProducts(result);
        }
        
        private System.IAsyncResult OnBeginGetProducts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            ProductFilterOptions filterOptions = ((ProductFilterOptions)(inValues[2]));
            string locationId = ((string)(inValues[3]));
            string appToken = ((string)(inValues[4]));
            return ((CourierApp.ProductService.IProduct)(this)).BeginGetProducts(appID, userId, filterOptions, locationId, appToken, callback, asyncState);
        }
        
        private object[] OnEndGetProducts(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<ProductData> retVal = ((CourierApp.ProductService.IProduct)(this)).EndGetProducts(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetProductsCompleted(object state) {
            if ((this.GetProductsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetProductsCompleted(this, new GetProductsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetProductsAsync(string appID, string userId, ProductFilterOptions filterOptions, string locationId, string appToken) {
            this.GetProductsAsync(appID, userId, filterOptions, locationId, appToken, null);
        }
        
        /// <remarks/>
        public void GetProductsAsync(string appID, string userId, ProductFilterOptions filterOptions, string locationId, string appToken, object userState) {
            if ((this.onBeginGetProductsDelegate == null)) {
                this.onBeginGetProductsDelegate = new BeginOperationDelegate(this.OnBeginGetProducts);
            }
            if ((this.onEndGetProductsDelegate == null)) {
                this.onEndGetProductsDelegate = new EndOperationDelegate(this.OnEndGetProducts);
            }
            if ((this.onGetProductsCompletedDelegate == null)) {
                this.onGetProductsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProductsCompleted);
            }
            base.InvokeAsync(this.onBeginGetProductsDelegate, new object[] {
                        appID,
                        userId,
                        filterOptions,
                        locationId,
                        appToken}, this.onEndGetProductsDelegate, this.onGetProductsCompletedDelegate, userState);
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
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        /// <remarks/>
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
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
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        /// <remarks/>
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        /// <remarks/>
        protected override CourierApp.ProductService.IProduct CreateChannel() {
            return new ProductClientChannel(this);
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if (((endpointConfiguration == EndpointConfiguration.wsHttpEndpoint) || (endpointConfiguration == EndpointConfiguration.BasicHttpsBinding_IProduct))) {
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
            if (((endpointConfiguration == EndpointConfiguration.wsHttpEndpoint) || (endpointConfiguration == EndpointConfiguration.BasicHttpsBinding_IProduct))) {
                return new System.ServiceModel.EndpointAddress(CourierApp.ServiceEndpoint.Resolve("https://server.courier-backend.example/client/apiv1/app/Product.svc"));
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return ProductClient.GetBindingForEndpoint(EndpointConfiguration.wsHttpEndpoint);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return ProductClient.GetEndpointAddress(EndpointConfiguration.wsHttpEndpoint);
        }
        
        /// <remarks/>
        public enum EndpointConfiguration {
            
            /// <remarks/>
            wsHttpEndpoint,
            
            /// <remarks/>
            BasicHttpsBinding_IProduct,
        }
        
        private class ProductClientChannel : System.ServiceModel.ClientBase<CourierApp.ProductService.IProduct>.ChannelBase<CourierApp.ProductService.IProduct>, CourierApp.ProductService.IProduct {
            
            public ProductClientChannel(System.ServiceModel.ClientBase<CourierApp.ProductService.IProduct> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetProductDetails(string appID, string userId, string productId, string locationId, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = productId;
                _args[3] = locationId;
                _args[4] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("GetProductDetails", _args, callback, asyncState);
                return _result;
            }
            
            public ProductDetails EndGetProductDetails(System.IAsyncResult result) {
                object[] _args = new object[0];
                ProductDetails _result = ((ProductDetails)(base.EndInvoke("GetProductDetails", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddToWishlist(string appID, string userId, string productId, string token, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = productId;
                _args[3] = token;
                System.IAsyncResult _result = base.BeginInvoke("AddToWishlist", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndAddToWishlist(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("AddToWishlist", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRemoveFromWishlist(string appID, string userId, string productId, string token, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = productId;
                _args[3] = token;
                System.IAsyncResult _result = base.BeginInvoke("RemoveFromWishlist", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndRemoveFromWishlist(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("RemoveFromWishlist", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetWishlist(string appID, string userId, int page, string token, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = page;
                _args[3] = token;
                System.IAsyncResult _result = base.BeginInvoke("GetWishlist", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<ProductData> EndGetWishlist(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<ProductData> _result = ((System.Collections.ObjectModel.ObservableCollection<ProductData>)(base.EndInvoke("GetWishlist", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCategories(string appID, int page, int pageSize, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = page;
                _args[2] = pageSize;
                _args[3] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("GetCategories", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<ProductCategory> EndGetCategories(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<ProductCategory> _result = ((System.Collections.ObjectModel.ObservableCollection<ProductCategory>)(base.EndInvoke("GetCategories", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetMainScreenProductListNames(string appID, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = appID;
                _args[1] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("GetMainScreenProductListNames", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<KeyDictionary> EndGetMainScreenProductListNames(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<KeyDictionary> _result = ((System.Collections.ObjectModel.ObservableCollection<KeyDictionary>)(base.EndInvoke("GetMainScreenProductListNames", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAppBanners(string appID, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = appID;
                _args[1] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("GetAppBanners", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<AppBanner> EndGetAppBanners(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<AppBanner> _result = ((System.Collections.ObjectModel.ObservableCollection<AppBanner>)(base.EndInvoke("GetAppBanners", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetProducts(string appID, string userId, ProductFilterOptions filterOptions, string locationId, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = filterOptions;
                _args[3] = locationId;
                _args[4] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("GetProducts", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<ProductData> EndGetProducts(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<ProductData> _result = ((System.Collections.ObjectModel.ObservableCollection<ProductData>)(base.EndInvoke("GetProducts", _args, result)));
                return _result;
            }
        }
    }
}
