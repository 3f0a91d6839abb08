namespace CourierApp.ContactService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ContactClient : System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>, CourierApp.ContactService.IContact {
        
        private System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.BeginOperationDelegate onBeginGetLiveSupportMessagesDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.EndOperationDelegate onEndGetLiveSupportMessagesDelegate;
        
        private System.Threading.SendOrPostCallback onGetLiveSupportMessagesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.BeginOperationDelegate onBeginSendLiveSupportMessageDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.EndOperationDelegate onEndSendLiveSupportMessageDelegate;
        
        private System.Threading.SendOrPostCallback onSendLiveSupportMessageCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.BeginOperationDelegate onBeginReportBugDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.EndOperationDelegate onEndReportBugDelegate;
        
        private System.Threading.SendOrPostCallback onReportBugCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.BeginOperationDelegate onBeginContactUsDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.EndOperationDelegate onEndContactUsDelegate;
        
        private System.Threading.SendOrPostCallback onContactUsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.BeginOperationDelegate onBeginGetFaqsDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.EndOperationDelegate onEndGetFaqsDelegate;
        
        private System.Threading.SendOrPostCallback onGetFaqsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public ContactClient() : 
                base(ContactClient.GetDefaultBinding(), ContactClient.GetDefaultEndpointAddress()) {
        }

        public ContactClient(ContactClient.EndpointConfiguration endpointConfiguration) : 
                base(ContactClient.GetBindingForEndpoint(endpointConfiguration), ContactClient.GetEndpointAddress(endpointConfiguration)) {
        }

        public ContactClient(ContactClient.EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(ContactClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }

        public ContactClient(ContactClient.EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(ContactClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
        }

        public ContactClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
        
        public event System.EventHandler<CourierApp.ContactService.GetLiveSupportMessagesCompletedEventArgs> GetLiveSupportMessagesCompleted;
        
        public event System.EventHandler<CourierApp.ContactService.SendLiveSupportMessageCompletedEventArgs> SendLiveSupportMessageCompleted;
        
        public event System.EventHandler<CourierApp.ContactService.ReportBugCompletedEventArgs> ReportBugCompleted;
        
        public event System.EventHandler<CourierApp.ContactService.ContactUsCompletedEventArgs> ContactUsCompleted;
        
        public event System.EventHandler<CourierApp.ContactService.GetFaqsCompletedEventArgs> GetFaqsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.ContactService.IContact.BeginGetLiveSupportMessages(string appID, string userId, int page, string locationId, string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLiveSupportMessages(appID, userId, page, locationId, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<CourierApp.ContactService.SupportMessage> CourierApp.ContactService.IContact.EndGetLiveSupportMessages(System.IAsyncResult result) {
            return base.Channel.EndGetLiveSupportMessages(result);
        }
        
        private System.IAsyncResult OnBeginGetLiveSupportMessages(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            int page = ((int)(inValues[2]));
            string locationId = ((string)(inValues[3]));
            string token = ((string)(inValues[4]));
            return ((CourierApp.ContactService.IContact)(this)).BeginGetLiveSupportMessages(appID, userId, page, locationId, token, callback, asyncState);
        }
        
        private object[] OnEndGetLiveSupportMessages(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<CourierApp.ContactService.SupportMessage> retVal = ((CourierApp.ContactService.IContact)(this)).EndGetLiveSupportMessages(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLiveSupportMessagesCompleted(object state) {
            if ((this.GetLiveSupportMessagesCompleted != null)) {
                System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.InvokeAsyncCompletedEventArgs)(state));
                this.GetLiveSupportMessagesCompleted(this, new CourierApp.ContactService.GetLiveSupportMessagesCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetLiveSupportMessagesAsync(string appID, string userId, int page, string locationId, string token) {
            this.GetLiveSupportMessagesAsync(appID, userId, page, locationId, token, null);
        }
        
        public void GetLiveSupportMessagesAsync(string appID, string userId, int page, string locationId, string token, object userState) {
            if ((this.onBeginGetLiveSupportMessagesDelegate == null)) {
                this.onBeginGetLiveSupportMessagesDelegate = new System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.BeginOperationDelegate(this.OnBeginGetLiveSupportMessages);
            }
            if ((this.onEndGetLiveSupportMessagesDelegate == null)) {
                this.onEndGetLiveSupportMessagesDelegate = new System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.EndOperationDelegate(this.OnEndGetLiveSupportMessages);
            }
            if ((this.onGetLiveSupportMessagesCompletedDelegate == null)) {
                this.onGetLiveSupportMessagesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLiveSupportMessagesCompleted);
            }
            base.InvokeAsync(this.onBeginGetLiveSupportMessagesDelegate, new object[] {
                        appID,
                        userId,
                        page,
                        locationId,
                        token}, this.onEndGetLiveSupportMessagesDelegate, this.onGetLiveSupportMessagesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.ContactService.IContact.BeginSendLiveSupportMessage(string appID, CourierApp.ContactService.SupportMessage supportMessage, string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendLiveSupportMessage(appID, supportMessage, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string CourierApp.ContactService.IContact.EndSendLiveSupportMessage(System.IAsyncResult result) {
            return base.Channel.EndSendLiveSupportMessage(result);
        }
        
        private System.IAsyncResult OnBeginSendLiveSupportMessage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            CourierApp.ContactService.SupportMessage supportMessage = ((CourierApp.ContactService.SupportMessage)(inValues[1]));
            string token = ((string)(inValues[2]));
            return ((CourierApp.ContactService.IContact)(this)).BeginSendLiveSupportMessage(appID, supportMessage, token, callback, asyncState);
        }
        
        private object[] OnEndSendLiveSupportMessage(System.IAsyncResult result) {
            string retVal = ((CourierApp.ContactService.IContact)(this)).EndSendLiveSupportMessage(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSendLiveSupportMessageCompleted(object state) {
            if ((this.SendLiveSupportMessageCompleted != null)) {
                System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.InvokeAsyncCompletedEventArgs)(state));
                this.SendLiveSupportMessageCompleted(this, new CourierApp.ContactService.SendLiveSupportMessageCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SendLiveSupportMessageAsync(string appID, CourierApp.ContactService.SupportMessage supportMessage, string token) {
            this.SendLiveSupportMessageAsync(appID, supportMessage, token, null);
        }
        
        public void SendLiveSupportMessageAsync(string appID, CourierApp.ContactService.SupportMessage supportMessage, string token, object userState) {
            if ((this.onBeginSendLiveSupportMessageDelegate == null)) {
                this.onBeginSendLiveSupportMessageDelegate = new System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.BeginOperationDelegate(this.OnBeginSendLiveSupportMessage);
            }
            if ((this.onEndSendLiveSupportMessageDelegate == null)) {
                this.onEndSendLiveSupportMessageDelegate = new System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.EndOperationDelegate(this.OnEndSendLiveSupportMessage);
            }
            if ((this.onSendLiveSupportMessageCompletedDelegate == null)) {
                this.onSendLiveSupportMessageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendLiveSupportMessageCompleted);
            }
            base.InvokeAsync(this.onBeginSendLiveSupportMessageDelegate, new object[] {
                        appID,
                        supportMessage,
                        token}, this.onEndSendLiveSupportMessageDelegate, this.onSendLiveSupportMessageCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.ContactService.IContact.BeginReportBug(string appID, string bugText, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReportBug(appID, bugText, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool CourierApp.ContactService.IContact.EndReportBug(System.IAsyncResult result) {
            return base.Channel.EndReportBug(result);
        }
        
        private System.IAsyncResult OnBeginReportBug(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string bugText = ((string)(inValues[1]));
            string appToken = ((string)(inValues[2]));
            return ((CourierApp.ContactService.IContact)(this)).BeginReportBug(appID, bugText, appToken, callback, asyncState);
        }
        
        private object[] OnEndReportBug(System.IAsyncResult result) {
            bool retVal = ((CourierApp.ContactService.IContact)(this)).EndReportBug(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReportBugCompleted(object state) {
            if ((this.ReportBugCompleted != null)) {
                System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.InvokeAsyncCompletedEventArgs)(state));
                this.ReportBugCompleted(this, new CourierApp.ContactService.ReportBugCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReportBugAsync(string appID, string bugText, string appToken) {
            this.ReportBugAsync(appID, bugText, appToken, null);
        }
        
        public void ReportBugAsync(string appID, string bugText, string appToken, object userState) {
            if ((this.onBeginReportBugDelegate == null)) {
                this.onBeginReportBugDelegate = new System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.BeginOperationDelegate(this.OnBeginReportBug);
            }
            if ((this.onEndReportBugDelegate == null)) {
                this.onEndReportBugDelegate = new System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.EndOperationDelegate(this.OnEndReportBug);
            }
            if ((this.onReportBugCompletedDelegate == null)) {
                this.onReportBugCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReportBugCompleted);
            }
            base.InvokeAsync(this.onBeginReportBugDelegate, new object[] {
                        appID,
                        bugText,
                        appToken}, this.onEndReportBugDelegate, this.onReportBugCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.ContactService.IContact.BeginContactUs(string appID, string userId, string message, string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginContactUs(appID, userId, message, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool CourierApp.ContactService.IContact.EndContactUs(System.IAsyncResult result) {
            return base.Channel.EndContactUs(result);
        }
        
        private System.IAsyncResult OnBeginContactUs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string message = ((string)(inValues[2]));
            string token = ((string)(inValues[3]));
            return ((CourierApp.ContactService.IContact)(this)).BeginContactUs(appID, userId, message, token, callback, asyncState);
        }
        
        private object[] OnEndContactUs(System.IAsyncResult result) {
            bool retVal = ((CourierApp.ContactService.IContact)(this)).EndContactUs(result);
            return new object[] {
                    retVal};
        }
        
        private void OnContactUsCompleted(object state) {
            if ((this.ContactUsCompleted != null)) {
                System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.InvokeAsyncCompletedEventArgs)(state));
                this.ContactUsCompleted(this, new CourierApp.ContactService.ContactUsCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ContactUsAsync(string appID, string userId, string message, string token) {
            this.ContactUsAsync(appID, userId, message, token, null);
        }
        
        public void ContactUsAsync(string appID, string userId, string message, string token, object userState) {
            if ((this.onBeginContactUsDelegate == null)) {
                this.onBeginContactUsDelegate = new System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.BeginOperationDelegate(this.OnBeginContactUs);
            }
            if ((this.onEndContactUsDelegate == null)) {
                this.onEndContactUsDelegate = new System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.EndOperationDelegate(this.OnEndContactUs);
            }
            if ((this.onContactUsCompletedDelegate == null)) {
                this.onContactUsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnContactUsCompleted);
            }
            base.InvokeAsync(this.onBeginContactUsDelegate, new object[] {
                        appID,
                        userId,
                        message,
                        token}, this.onEndContactUsDelegate, this.onContactUsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CourierApp.ContactService.IContact.BeginGetFaqs(string appID, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFaqs(appID, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<CourierApp.ContactService.FAQData> CourierApp.ContactService.IContact.EndGetFaqs(System.IAsyncResult result) {
            return base.Channel.EndGetFaqs(result);
        }
        
        private System.IAsyncResult OnBeginGetFaqs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string appToken = ((string)(inValues[1]));
            return ((CourierApp.ContactService.IContact)(this)).BeginGetFaqs(appID, appToken, callback, asyncState);
        }
        
        private object[] OnEndGetFaqs(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<CourierApp.ContactService.FAQData> retVal = ((CourierApp.ContactService.IContact)(this)).EndGetFaqs(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFaqsCompleted(object state) {
            if ((this.GetFaqsCompleted != null)) {
                System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFaqsCompleted(this, new CourierApp.ContactService.GetFaqsCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFaqsAsync(string appID, string appToken) {
            this.GetFaqsAsync(appID, appToken, null);
        }
        
        public void GetFaqsAsync(string appID, string appToken, object userState) {
            if ((this.onBeginGetFaqsDelegate == null)) {
                this.onBeginGetFaqsDelegate = new System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.BeginOperationDelegate(this.OnBeginGetFaqs);
            }
            if ((this.onEndGetFaqsDelegate == null)) {
                this.onEndGetFaqsDelegate = new System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.EndOperationDelegate(this.OnEndGetFaqs);
            }
            if ((this.onGetFaqsCompletedDelegate == null)) {
                this.onGetFaqsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFaqsCompleted);
            }
            base.InvokeAsync(this.onBeginGetFaqsDelegate, new object[] {
                        appID,
                        appToken}, this.onEndGetFaqsDelegate, this.onGetFaqsCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override CourierApp.ContactService.IContact CreateChannel() {
            return new ContactClientChannel(this);
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if (((endpointConfiguration == EndpointConfiguration.wsHttpEndpoint) || (endpointConfiguration == EndpointConfiguration.BasicHttpsBinding_IContact))) {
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
            if (((endpointConfiguration == EndpointConfiguration.wsHttpEndpoint) || (endpointConfiguration == EndpointConfiguration.BasicHttpsBinding_IContact))) {
                return new System.ServiceModel.EndpointAddress(CourierApp.ServiceEndpoint.Resolve("https://server.example/client/apiv1/app/Contact.svc"));
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return ContactClient.GetBindingForEndpoint(EndpointConfiguration.wsHttpEndpoint);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return ContactClient.GetEndpointAddress(EndpointConfiguration.wsHttpEndpoint);
        }
        
        private class ContactClientChannel : System.ServiceModel.ClientBase<CourierApp.ContactService.IContact>.ChannelBase<CourierApp.ContactService.IContact>, CourierApp.ContactService.IContact {
            
            public ContactClientChannel(System.ServiceModel.ClientBase<CourierApp.ContactService.IContact> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetLiveSupportMessages(string appID, string userId, int page, string locationId, string token, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = page;
                _args[3] = locationId;
                _args[4] = token;
                System.IAsyncResult _result = base.BeginInvoke("GetLiveSupportMessages", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<CourierApp.ContactService.SupportMessage> EndGetLiveSupportMessages(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<CourierApp.ContactService.SupportMessage> _result = ((System.Collections.ObjectModel.ObservableCollection<CourierApp.ContactService.SupportMessage>)(base.EndInvoke("GetLiveSupportMessages", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSendLiveSupportMessage(string appID, CourierApp.ContactService.SupportMessage supportMessage, string token, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = appID;
                _args[1] = supportMessage;
                _args[2] = token;
                System.IAsyncResult _result = base.BeginInvoke("SendLiveSupportMessage", _args, callback, asyncState);
                return _result;
            }
            
            public string EndSendLiveSupportMessage(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("SendLiveSupportMessage", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginReportBug(string appID, string bugText, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = appID;
                _args[1] = bugText;
                _args[2] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("ReportBug", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndReportBug(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("ReportBug", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginContactUs(string appID, string userId, string message, string token, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = message;
                _args[3] = token;
                System.IAsyncResult _result = base.BeginInvoke("ContactUs", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndContactUs(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("ContactUs", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetFaqs(string appID, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = appID;
                _args[1] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("GetFaqs", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<CourierApp.ContactService.FAQData> EndGetFaqs(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<CourierApp.ContactService.FAQData> _result = ((System.Collections.ObjectModel.ObservableCollection<CourierApp.ContactService.FAQData>)(base.EndInvoke("GetFaqs", _args, result)));
                return _result;
            }
        }
        
        public enum EndpointConfiguration {
            
            wsHttpEndpoint,
            
            BasicHttpsBinding_IContact,
        }
    }
}
