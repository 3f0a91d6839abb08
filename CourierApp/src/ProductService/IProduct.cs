namespace CourierApp.ProductService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ProductService.IProduct")]
    public interface IProduct {

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IProduct/GetProductDetails", ReplyAction="http://tempuri.org/IProduct/GetProductDetailsResponse")]
        System.IAsyncResult BeginGetProductDetails(string appID, string userId, string productId, string locationId, string appToken, System.AsyncCallback callback, object asyncState);
        
        CourierApp.ProductService.ProductDetails EndGetProductDetails(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IProduct/AddToWishlist", ReplyAction="http://tempuri.org/IProduct/AddToWishlistResponse")]
        System.IAsyncResult BeginAddToWishlist(string appID, string userId, string productId, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndAddToWishlist(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IProduct/RemoveFromWishlist", ReplyAction="http://tempuri.org/IProduct/RemoveFromWishlistResponse")]
        System.IAsyncResult BeginRemoveFromWishlist(string appID, string userId, string productId, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndRemoveFromWishlist(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IProduct/GetWishlist", ReplyAction="http://tempuri.org/IProduct/GetWishlistResponse")]
        System.IAsyncResult BeginGetWishlist(string appID, string userId, int page, string token, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<CourierApp.ProductService.ProductData> EndGetWishlist(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IProduct/GetCategories", ReplyAction="http://tempuri.org/IProduct/GetCategoriesResponse")]
        System.IAsyncResult BeginGetCategories(string appID, int page, int pageSize, string appToken, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<CourierApp.ProductService.ProductCategory> EndGetCategories(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IProduct/GetMainScreenProductListNames", ReplyAction="http://tempuri.org/IProduct/GetMainScreenProductListNamesResponse")]
        System.IAsyncResult BeginGetMainScreenProductListNames(string appID, string appToken, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<CourierApp.ProductService.KeyDictionary> EndGetMainScreenProductListNames(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IProduct/GetAppBanners", ReplyAction="http://tempuri.org/IProduct/GetAppBannersResponse")]
        System.IAsyncResult BeginGetAppBanners(string appID, string appToken, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<CourierApp.ProductService.AppBanner> EndGetAppBanners(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IProduct/GetProducts", ReplyAction="http://tempuri.org/IProduct/GetProductsResponse")]
        System.IAsyncResult BeginGetProducts(string appID, string userId, CourierApp.ProductService.ProductFilterOptions filterOptions, string locationId, string appToken, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<CourierApp.ProductService.ProductData> EndGetProducts(System.IAsyncResult result);
    }
}
