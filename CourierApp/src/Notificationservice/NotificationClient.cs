namespace CourierApp.Notificationservice {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class NotificationClient : System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>, CourierApp.Notificationservice.INotification {
        
        private System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.BeginOperationDelegate onBeginGetNotificationsDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.EndOperationDelegate onEndGetNotificationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetNotificationsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public NotificationClient() : 
                base(NotificationClient.GetDefaultBinding(), NotificationClient.GetDefaultEndpointAddress()) {
        }

        public NotificationClient(NotificationClient.EndpointConfiguration endpointConfiguration) : 
                base(NotificationClient.GetBindingForEndpoint(endpointConfiguration), NotificationClient.GetEndpointAddress(endpointConfiguration)) {
        }

        public NotificationClient(NotificationClient.EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(NotificationClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }

        public NotificationClient(NotificationClient.EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(NotificationClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
        }

        public NotificationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
        
        public event System.EventHandler<CourierApp.Notificationservice.GetNotificationsCompletedEventArgs> GetNotificationsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.Notificationservice.INotification.BeginGetNotifications(string appID, string userId, int page, string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetNotifications(appID, userId, page, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<CourierApp.Notificationservice.NotificationData> CourierApp.Notificationservice.INotification.EndGetNotifications(System.IAsyncResult result) {
            return base.Channel.EndGetNotifications(result);
        }
        
        private System.IAsyncResult OnBeginGetNotifications(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            int page = ((int)(inValues[2]));
            string token = ((string)(inValues[3]));
            return ((CourierApp.Notificationservice.INotification)(this)).BeginGetNotifications(appID, userId, page, token, callback, asyncState);
        }
        
        private object[] OnEndGetNotifications(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<CourierApp.Notificationservice.NotificationData> retVal = ((CourierApp.Notificationservice.INotification)(this)).EndGetNotifications(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetNotificationsCompleted(object state) {
            if ((this.GetNotificationsCompleted != null)) {
                System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.InvokeAsyncCompletedEventArgs)(state));
                this.GetNotificationsCompleted(this, new CourierApp.Notificationservice.GetNotificationsCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetNotificationsAsync(string appID, string userId, int page, string token) {
            this.GetNotificationsAsync(appID, userId, page, token, null);
        }
        
        public void GetNotificationsAsync(string appID, string userId, int page, string token, object userState) {
            if ((this.onBeginGetNotificationsDelegate == null)) {
                this.onBeginGetNotificationsDelegate = new System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.BeginOperationDelegate(this.OnBeginGetNotifications);
            }
            if ((this.onEndGetNotificationsDelegate == null)) {
                this.onEndGetNotificationsDelegate = new System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.EndOperationDelegate(this.OnEndGetNotifications);
            }
            if ((this.onGetNotificationsCompletedDelegate == null)) {
                this.onGetNotificationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNotificationsCompleted);
            }
            base.InvokeAsync(this.onBeginGetNotificationsDelegate, new object[] {
                        appID,
                        userId,
                        page,
                        token}, this.onEndGetNotificationsDelegate, this.onGetNotificationsCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override CourierApp.Notificationservice.INotification CreateChannel() {
            return new NotificationClientChannel(this);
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
                return new System.ServiceModel.EndpointAddress(CourierApp.ServiceEndpoint.Resolve("https://server.example/client/apiv1/app/Notification.svc"));
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return NotificationClient.GetBindingForEndpoint(EndpointConfiguration.wsHttpEndpoint);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return NotificationClient.GetEndpointAddress(EndpointConfiguration.wsHttpEndpoint);
        }
        
        private class NotificationClientChannel : System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification>.ChannelBase<CourierApp.Notificationservice.INotification>, CourierApp.Notificationservice.INotification {
            
            public NotificationClientChannel(System.ServiceModel.ClientBase<CourierApp.Notificationservice.INotification> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetNotifications(string appID, string userId, int page, string token, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = page;
                _args[3] = token;
                System.IAsyncResult _result = base.BeginInvoke("GetNotifications", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<CourierApp.Notificationservice.NotificationData> EndGetNotifications(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<CourierApp.Notificationservice.NotificationData> _result = ((System.Collections.ObjectModel.ObservableCollection<CourierApp.Notificationservice.NotificationData>)(base.EndInvoke("GetNotifications", _args, result)));
                return _result;
            }
        }
        
        public enum EndpointConfiguration {
            
            wsHttpEndpoint,
        }
    }
}
