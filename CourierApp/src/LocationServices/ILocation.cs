namespace CourierApp.LocationServices {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LocationServices.ILocation")]
    public interface ILocation {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ILocation/GetNearByStores", ReplyAction="http://tempuri.org/ILocation/GetNearByStoresResponse")]
        System.IAsyncResult BeginGetNearByStores(string appID, CourierApp.LocationServices.StoreLocation storeOptions, int page, string appToken, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<CourierApp.LocationServices.StoreLocation> EndGetNearByStores(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ILocation/GetStoreStatus", ReplyAction="http://tempuri.org/ILocation/GetStoreStatusResponse")]
        System.IAsyncResult BeginGetStoreStatus(string appID, string locationId, string appToken, System.AsyncCallback callback, object asyncState);
        
        bool EndGetStoreStatus(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ILocation/GetStoreDetails", ReplyAction="http://tempuri.org/ILocation/GetStoreDetailsResponse")]
        System.IAsyncResult BeginGetStoreDetails(string appID, string locationId, double latitude, double longitude, string appToken, System.AsyncCallback callback, object asyncState);
        
        CourierApp.LocationServices.StoreLocation EndGetStoreDetails(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ILocation/GetStoreDeliveryAreas", ReplyAction="http://tempuri.org/ILocation/GetStoreDeliveryAreasResponse")]
        System.IAsyncResult BeginGetStoreDeliveryAreas(string appID, string locationId, string area, string appToken, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<CourierApp.LocationServices.DeliveryArea> EndGetStoreDeliveryAreas(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ILocation/GetDeliveryCharge", ReplyAction="http://tempuri.org/ILocation/GetDeliveryChargeResponse")]
        System.IAsyncResult BeginGetDeliveryCharge(string appID, string locationId, string areaId, string appToken, System.AsyncCallback callback, object asyncState);
        
        double EndGetDeliveryCharge(System.IAsyncResult result);
    }
}
