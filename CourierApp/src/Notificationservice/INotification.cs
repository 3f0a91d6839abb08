namespace CourierApp.Notificationservice {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Notificationservice.INotification")]
    public interface INotification {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/INotification/GetNotifications", ReplyAction="http://tempuri.org/INotification/GetNotificationsResponse")]
        System.IAsyncResult BeginGetNotifications(string appID, string userId, int page, string token, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<CourierApp.Notificationservice.NotificationData> EndGetNotifications(System.IAsyncResult result);
    }
}
