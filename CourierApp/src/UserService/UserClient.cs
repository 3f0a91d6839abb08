#pragma warning disable 1591

namespace CourierApp.UserService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UserClient : System.ServiceModel.ClientBase<IUser>, IUser {
        
        private System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate onBeginSignupDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.EndOperationDelegate onEndSignupDelegate;
        
        private System.Threading.SendOrPostCallback onSignupCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate onBeginLoginDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.EndOperationDelegate onEndLoginDelegate;
        
        private System.Threading.SendOrPostCallback onLoginCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate onBeginChangePasswordDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.EndOperationDelegate onEndChangePasswordDelegate;
        
        private System.Threading.SendOrPostCallback onChangePasswordCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate onBeginForgotPasswordDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.EndOperationDelegate onEndForgotPasswordDelegate;
        
        private System.Threading.SendOrPostCallback onForgotPasswordCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate onBeginSendOTPDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.EndOperationDelegate onEndSendOTPDelegate;
        
        private System.Threading.SendOrPostCallback onSendOTPCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate onBeginVerifyOTPDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.EndOperationDelegate onEndVerifyOTPDelegate;
        
        private System.Threading.SendOrPostCallback onVerifyOTPCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate onBeginSignoutDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.EndOperationDelegate onEndSignoutDelegate;
        
        private System.Threading.SendOrPostCallback onSignoutCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate onBeginAddUserAddressDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.EndOperationDelegate onEndAddUserAddressDelegate;
        
        private System.Threading.SendOrPostCallback onAddUserAddressCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate onBeginGetAddressesDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.EndOperationDelegate onEndGetAddressesDelegate;
        
        private System.Threading.SendOrPostCallback onGetAddressesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate onBeginVerifyAccountDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.EndOperationDelegate onEndVerifyAccountDelegate;
        
        private System.Threading.SendOrPostCallback onVerifyAccountCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate onBeginGetUserDetailsDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.EndOperationDelegate onEndGetUserDetailsDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate onBeginLoginWithFacebookDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.EndOperationDelegate onEndLoginWithFacebookDelegate;
        
        private System.Threading.SendOrPostCallback onLoginWithFacebookCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate onBeginCheckOAuthUserIfExistsDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.EndOperationDelegate onEndCheckOAuthUserIfExistsDelegate;
        
        private System.Threading.SendOrPostCallback onCheckOAuthUserIfExistsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate onBeginSignoutEverywhereDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.EndOperationDelegate onEndSignoutEverywhereDelegate;
        
        private System.Threading.SendOrPostCallback onSignoutEverywhereCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IUser>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public UserClient() : 
                base(UserClient.GetDefaultBinding(), UserClient.GetDefaultEndpointAddress()) {
        }
        
        public UserClient(EndpointConfiguration endpointConfiguration) : 
                base(UserClient.GetBindingForEndpoint(endpointConfiguration), UserClient.GetEndpointAddress(endpointConfiguration)) {
        }
        
        public UserClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(UserClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public UserClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(UserClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
        }
        
        public UserClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an" +
                            " HttpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<SignupCompletedEventArgs> SignupCompleted;
        
        public event System.EventHandler<LoginCompletedEventArgs> LoginCompleted;
        
        public event System.EventHandler<ChangePasswordCompletedEventArgs> ChangePasswordCompleted;
        
        public event System.EventHandler<ForgotPasswordCompletedEventArgs> ForgotPasswordCompleted;
        
        public event System.EventHandler<SendOTPCompletedEventArgs> SendOTPCompleted;
        
        public event System.EventHandler<VerifyOTPCompletedEventArgs> VerifyOTPCompleted;
        
        public event System.EventHandler<SignoutCompletedEventArgs> SignoutCompleted;
        
        public event System.EventHandler<AddUserAddressCompletedEventArgs> AddUserAddressCompleted;
        
        public event System.EventHandler<GetAddressesCompletedEventArgs> GetAddressesCompleted;
        
        public event System.EventHandler<VerifyAccountCompletedEventArgs> VerifyAccountCompleted;
        
        public event System.EventHandler<GetUserDetailsCompletedEventArgs> GetUserDetailsCompleted;
        
        public event System.EventHandler<LoginWithFacebookCompletedEventArgs> LoginWithFacebookCompleted;
        
        public event System.EventHandler<CheckOAuthUserIfExistsCompletedEventArgs> CheckOAuthUserIfExistsCompleted;
        
        public event System.EventHandler<SignoutEverywhereCompletedEventArgs> SignoutEverywhereCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUser.BeginSignup(string appID, UserDetails userDetails, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSignup(appID, userDetails, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IUser.EndSignup(System.IAsyncResult result) {
            return base.Channel.EndSignup(result);
        }
        
        private System.IAsyncResult OnBeginSignup(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            UserDetails userDetails = ((UserDetails)(inValues[1]));
            string appToken = ((string)(inValues[2]));
            return ((IUser)(this)).BeginSignup(appID, userDetails, appToken, callback, asyncState);
        }
        
        private object[] OnEndSignup(System.IAsyncResult result) {
            string retVal = ((IUser)(this)).EndSignup(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSignupCompleted(object state) {
            if ((this.SignupCompleted != null)) {
                System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs)(state));
                this.SignupCompleted(this, new SignupCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SignupAsync(string appID, UserDetails userDetails, string appToken) {
            this.SignupAsync(appID, userDetails, appToken, null);
        }
        
        public void SignupAsync(string appID, UserDetails userDetails, string appToken, object userState) {
            if ((this.onBeginSignupDelegate == null)) {
                this.onBeginSignupDelegate = new System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate(this.OnBeginSignup);
            }
            if ((this.onEndSignupDelegate == null)) {
                this.onEndSignupDelegate = new System.ServiceModel.ClientBase<IUser>.EndOperationDelegate(this.OnEndSignup);
            }
            if ((this.onSignupCompletedDelegate == null)) {
                this.onSignupCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSignupCompleted);
            }
            base.InvokeAsync(this.onBeginSignupDelegate, new object[] {
                        appID,
                        userDetails,
                        appToken}, this.onEndSignupDelegate, this.onSignupCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUser.BeginLogin(string appID, string userName, string password, string playerId, string ip, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLogin(appID, userName, password, playerId, ip, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UserToken IUser.EndLogin(System.IAsyncResult result) {
            return base.Channel.EndLogin(result);
        }
        
        private System.IAsyncResult OnBeginLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userName = ((string)(inValues[1]));
            string password = ((string)(inValues[2]));
            string playerId = ((string)(inValues[3]));
            string ip = ((string)(inValues[4]));
            string appToken = ((string)(inValues[5]));
            return ((IUser)(this)).BeginLogin(appID, userName, password, playerId, ip, appToken, callback, asyncState);
        }
        
        private object[] OnEndLogin(System.IAsyncResult result) {
            UserToken retVal = ((IUser)(this)).EndLogin(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLoginCompleted(object state) {
            if ((this.LoginCompleted != null)) {
                System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs)(state));
                this.LoginCompleted(this, new LoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoginAsync(string appID, string userName, string password, string playerId, string ip, string appToken) {
            this.LoginAsync(appID, userName, password, playerId, ip, appToken, null);
        }
        
        public void LoginAsync(string appID, string userName, string password, string playerId, string ip, string appToken, object userState) {
            if ((this.onBeginLoginDelegate == null)) {
                this.onBeginLoginDelegate = new System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate(this.OnBeginLogin);
            }
            if ((this.onEndLoginDelegate == null)) {
                this.onEndLoginDelegate = new System.ServiceModel.ClientBase<IUser>.EndOperationDelegate(this.OnEndLogin);
            }
            if ((this.onLoginCompletedDelegate == null)) {
                this.onLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginCompleted);
            }
            base.InvokeAsync(this.onBeginLoginDelegate, new object[] {
                        appID,
                        userName,
                        password,
                        playerId,
                        ip,
                        appToken}, this.onEndLoginDelegate, this.onLoginCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUser.BeginChangePassword(string appID, string userId, string oldPassword, string newPassword, string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginChangePassword(appID, userId, oldPassword, newPassword, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IUser.EndChangePassword(System.IAsyncResult result) {
            return base.Channel.EndChangePassword(result);
        }
        
        private System.IAsyncResult OnBeginChangePassword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string oldPassword = ((string)(inValues[2]));
            string newPassword = ((string)(inValues[3]));
            string token = ((string)(inValues[4]));
            return ((IUser)(this)).BeginChangePassword(appID, userId, oldPassword, newPassword, token, callback, asyncState);
        }
        
        private object[] OnEndChangePassword(System.IAsyncResult result) {
            bool retVal = ((IUser)(this)).EndChangePassword(result);
            return new object[] {
                    retVal};
        }
        
        private void OnChangePasswordCompleted(object state) {
            if ((this.ChangePasswordCompleted != null)) {
                System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs)(state));
                this.ChangePasswordCompleted(this, new ChangePasswordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ChangePasswordAsync(string appID, string userId, string oldPassword, string newPassword, string token) {
            this.ChangePasswordAsync(appID, userId, oldPassword, newPassword, token, null);
        }
        
        public void ChangePasswordAsync(string appID, string userId, string oldPassword, string newPassword, string token, object userState) {
            if ((this.onBeginChangePasswordDelegate == null)) {
                this.onBeginChangePasswordDelegate = new System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate(this.OnBeginChangePassword);
            }
            if ((this.onEndChangePasswordDelegate == null)) {
                this.onEndChangePasswordDelegate = new System.ServiceModel.ClientBase<IUser>.EndOperationDelegate(this.OnEndChangePassword);
            }
            if ((this.onChangePasswordCompletedDelegate == null)) {
                this.onChangePasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnChangePasswordCompleted);
            }
            base.InvokeAsync(this.onBeginChangePasswordDelegate, new object[] {
                        appID,
                        userId,
                        oldPassword,
                        newPassword,
                        token}, this.onEndChangePasswordDelegate, this.onChangePasswordCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUser.BeginForgotPassword(string appID, string userName, string otp, string password, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginForgotPassword(appID, userName, otp, password, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IUser.EndForgotPassword(System.IAsyncResult result) {
            return base.Channel.EndForgotPassword(result);
        }
        
        private System.IAsyncResult OnBeginForgotPassword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userName = ((string)(inValues[1]));
            string otp = ((string)(inValues[2]));
            string password = ((string)(inValues[3]));
            string appToken = ((string)(inValues[4]));
            return ((IUser)(this)).BeginForgotPassword(appID, userName, otp, password, appToken, callback, asyncState);
        }
        
        private object[] OnEndForgotPassword(System.IAsyncResult result) {
            bool retVal = ((IUser)(this)).EndForgotPassword(result);
            return new object[] {
                    retVal};
        }
        
        private void OnForgotPasswordCompleted(object state) {
            if ((this.ForgotPasswordCompleted != null)) {
                System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs)(state));
                this.ForgotPasswordCompleted(this, new ForgotPasswordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ForgotPasswordAsync(string appID, string userName, string otp, string password, string appToken) {
            this.ForgotPasswordAsync(appID, userName, otp, password, appToken, null);
        }
        
        public void ForgotPasswordAsync(string appID, string userName, string otp, string password, string appToken, object userState) {
            if ((this.onBeginForgotPasswordDelegate == null)) {
                this.onBeginForgotPasswordDelegate = new System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate(this.OnBeginForgotPassword);
            }
            if ((this.onEndForgotPasswordDelegate == null)) {
                this.onEndForgotPasswordDelegate = new System.ServiceModel.ClientBase<IUser>.EndOperationDelegate(this.OnEndForgotPassword);
            }
            if ((this.onForgotPasswordCompletedDelegate == null)) {
                this.onForgotPasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnForgotPasswordCompleted);
            }
            base.InvokeAsync(this.onBeginForgotPasswordDelegate, new object[] {
                        appID,
                        userName,
                        otp,
                        password,
                        appToken}, this.onEndForgotPasswordDelegate, this.onForgotPasswordCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUser.BeginSendOTP(string appID, string userName, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendOTP(appID, userName, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IUser.EndSendOTP(System.IAsyncResult result) {
            return base.Channel.EndSendOTP(result);
        }
        
        private System.IAsyncResult OnBeginSendOTP(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userName = ((string)(inValues[1]));
            string appToken = ((string)(inValues[2]));
            return ((IUser)(this)).BeginSendOTP(appID, userName, appToken, callback, asyncState);
        }
        
        private object[] OnEndSendOTP(System.IAsyncResult result) {
            bool retVal = ((IUser)(this)).EndSendOTP(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSendOTPCompleted(object state) {
            if ((this.SendOTPCompleted != null)) {
                System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs)(state));
                this.SendOTPCompleted(this, new SendOTPCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SendOTPAsync(string appID, string userName, string appToken) {
            this.SendOTPAsync(appID, userName, appToken, null);
        }
        
        public void SendOTPAsync(string appID, string userName, string appToken, object userState) {
            if ((this.onBeginSendOTPDelegate == null)) {
                this.onBeginSendOTPDelegate = new System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate(this.OnBeginSendOTP);
            }
            if ((this.onEndSendOTPDelegate == null)) {
                this.onEndSendOTPDelegate = new System.ServiceModel.ClientBase<IUser>.EndOperationDelegate(this.OnEndSendOTP);
            }
            if ((this.onSendOTPCompletedDelegate == null)) {
                this.onSendOTPCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendOTPCompleted);
            }
            base.InvokeAsync(this.onBeginSendOTPDelegate, new object[] {
                        appID,
                        userName,
                        appToken}, this.onEndSendOTPDelegate, this.onSendOTPCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUser.BeginVerifyOTP(string appID, string userName, string otp, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginVerifyOTP(appID, userName, otp, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IUser.EndVerifyOTP(System.IAsyncResult result) {
            return base.Channel.EndVerifyOTP(result);
        }
        
        private System.IAsyncResult OnBeginVerifyOTP(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userName = ((string)(inValues[1]));
            string otp = ((string)(inValues[2]));
            string appToken = ((string)(inValues[3]));
            return ((IUser)(this)).BeginVerifyOTP(appID, userName, otp, appToken, callback, asyncState);
        }
        
        private object[] OnEndVerifyOTP(System.IAsyncResult result) {
            bool retVal = ((IUser)(this)).EndVerifyOTP(result);
            return new object[] {
                    retVal};
        }
        
        private void OnVerifyOTPCompleted(object state) {
            if ((this.VerifyOTPCompleted != null)) {
                System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs)(state));
                this.VerifyOTPCompleted(this, new VerifyOTPCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void VerifyOTPAsync(string appID, string userName, string otp, string appToken) {
            this.VerifyOTPAsync(appID, userName, otp, appToken, null);
        }
        
        public void VerifyOTPAsync(string appID, string userName, string otp, string appToken, object userState) {
            if ((this.onBeginVerifyOTPDelegate == null)) {
                this.onBeginVerifyOTPDelegate = new System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate(this.OnBeginVerifyOTP);
            }
            if ((this.onEndVerifyOTPDelegate == null)) {
                this.onEndVerifyOTPDelegate = new System.ServiceModel.ClientBase<IUser>.EndOperationDelegate(this.OnEndVerifyOTP);
            }
            if ((this.onVerifyOTPCompletedDelegate == null)) {
                this.onVerifyOTPCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnVerifyOTPCompleted);
            }
            base.InvokeAsync(this.onBeginVerifyOTPDelegate, new object[] {
                        appID,
                        userName,
                        otp,
                        appToken}, this.onEndVerifyOTPDelegate, this.onVerifyOTPCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUser.BeginSignout(string appID, string userId, string playerId, string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSignout(appID, userId, playerId, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IUser.EndSignout(System.IAsyncResult result) {
            return base.Channel.EndSignout(result);
        }
        
        private System.IAsyncResult OnBeginSignout(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string playerId = ((string)(inValues[2]));
            string token = ((string)(inValues[3]));
            return ((IUser)(this)).BeginSignout(appID, userId, playerId, token, callback, asyncState);
        }
        
        private object[] OnEndSignout(System.IAsyncResult result) {
            bool retVal = ((IUser)(this)).EndSignout(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSignoutCompleted(object state) {
            if ((this.SignoutCompleted != null)) {
                System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs)(state));
                this.SignoutCompleted(this, new SignoutCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SignoutAsync(string appID, string userId, string playerId, string token) {
            this.SignoutAsync(appID, userId, playerId, token, null);
        }
        
        public void SignoutAsync(string appID, string userId, string playerId, string token, object userState) {
            if ((this.onBeginSignoutDelegate == null)) {
                this.onBeginSignoutDelegate = new System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate(this.OnBeginSignout);
            }
            if ((this.onEndSignoutDelegate == null)) {
                this.onEndSignoutDelegate = new System.ServiceModel.ClientBase<IUser>.EndOperationDelegate(this.OnEndSignout);
            }
            if ((this.onSignoutCompletedDelegate == null)) {
                this.onSignoutCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSignoutCompleted);
            }
            base.InvokeAsync(this.onBeginSignoutDelegate, new object[] {
                        appID,
                        userId,
                        playerId,
                        token}, this.onEndSignoutDelegate, this.onSignoutCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUser.BeginAddUserAddress(string appID, string userId, UserAddress userAddress, string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddUserAddress(appID, userId, userAddress, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IUser.EndAddUserAddress(System.IAsyncResult result) {
            return base.Channel.EndAddUserAddress(result);
        }
        
        private System.IAsyncResult OnBeginAddUserAddress(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            UserAddress userAddress = ((UserAddress)(inValues[2]));
            string token = ((string)(inValues[3]));
            return ((IUser)(this)).BeginAddUserAddress(appID, userId, userAddress, token, callback, asyncState);
        }
        
        private object[] OnEndAddUserAddress(System.IAsyncResult result) {
            string retVal = ((IUser)(this)).EndAddUserAddress(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddUserAddressCompleted(object state) {
            if ((this.AddUserAddressCompleted != null)) {
                System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs)(state));
                this.AddUserAddressCompleted(this, new AddUserAddressCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddUserAddressAsync(string appID, string userId, UserAddress userAddress, string token) {
            this.AddUserAddressAsync(appID, userId, userAddress, token, null);
        }
        
        public void AddUserAddressAsync(string appID, string userId, UserAddress userAddress, string token, object userState) {
            if ((this.onBeginAddUserAddressDelegate == null)) {
                this.onBeginAddUserAddressDelegate = new System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate(this.OnBeginAddUserAddress);
            }
            if ((this.onEndAddUserAddressDelegate == null)) {
                this.onEndAddUserAddressDelegate = new System.ServiceModel.ClientBase<IUser>.EndOperationDelegate(this.OnEndAddUserAddress);
            }
            if ((this.onAddUserAddressCompletedDelegate == null)) {
                this.onAddUserAddressCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddUserAddressCompleted);
            }
            base.InvokeAsync(this.onBeginAddUserAddressDelegate, new object[] {
                        appID,
                        userId,
                        userAddress,
                        token}, this.onEndAddUserAddressDelegate, this.onAddUserAddressCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUser.BeginGetAddresses(string appID, string userId, int page, string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAddresses(appID, userId, page, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<UserAddress> IUser.EndGetAddresses(System.IAsyncResult result) {
            return base.Channel.EndGetAddresses(result);
        }
        
        private System.IAsyncResult OnBeginGetAddresses(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            int page = ((int)(inValues[2]));
            string token = ((string)(inValues[3]));
            return ((IUser)(this)).BeginGetAddresses(appID, userId, page, token, callback, asyncState);
        }
        
        private object[] OnEndGetAddresses(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<UserAddress> retVal = ((IUser)(this)).EndGetAddresses(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAddressesCompleted(object state) {
            if ((this.GetAddressesCompleted != null)) {
                System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAddressesCompleted(this, new GetAddressesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAddressesAsync(string appID, string userId, int page, string token) {
            this.GetAddressesAsync(appID, userId, page, token, null);
        }
        
        public void GetAddressesAsync(string appID, string userId, int page, string token, object userState) {
            if ((this.onBeginGetAddressesDelegate == null)) {
                this.onBeginGetAddressesDelegate = new System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate(this.OnBeginGetAddresses);
            }
            if ((this.onEndGetAddressesDelegate == null)) {
                this.onEndGetAddressesDelegate = new System.ServiceModel.ClientBase<IUser>.EndOperationDelegate(this.OnEndGetAddresses);
            }
            if ((this.onGetAddressesCompletedDelegate == null)) {
                this.onGetAddressesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAddressesCompleted);
            }
            base.InvokeAsync(this.onBeginGetAddressesDelegate, new object[] {
                        appID,
                        userId,
                        page,
                        token}, this.onEndGetAddressesDelegate, this.onGetAddressesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUser.BeginVerifyAccount(string appID, string userName, string otp, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginVerifyAccount(appID, userName, otp, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IUser.EndVerifyAccount(System.IAsyncResult result) {
            return base.Channel.EndVerifyAccount(result);
        }
        
        private System.IAsyncResult OnBeginVerifyAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userName = ((string)(inValues[1]));
            string otp = ((string)(inValues[2]));
            string appToken = ((string)(inValues[3]));
            return ((IUser)(this)).BeginVerifyAccount(appID, userName, otp, appToken, callback, asyncState);
        }
        
        private object[] OnEndVerifyAccount(System.IAsyncResult result) {
            bool retVal = ((IUser)(this)).EndVerifyAccount(result);
            return new object[] {
                    retVal};
        }
        
        private void OnVerifyAccountCompleted(object state) {
            if ((this.VerifyAccountCompleted != null)) {
                System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs)(state));
                this.VerifyAccountCompleted(this, new VerifyAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void VerifyAccountAsync(string appID, string userName, string otp, string appToken) {
            this.VerifyAccountAsync(appID, userName, otp, appToken, null);
        }
        
        public void VerifyAccountAsync(string appID, string userName, string otp, string appToken, object userState) {
            if ((this.onBeginVerifyAccountDelegate == null)) {
                this.onBeginVerifyAccountDelegate = new System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate(this.OnBeginVerifyAccount);
            }
            if ((this.onEndVerifyAccountDelegate == null)) {
                this.onEndVerifyAccountDelegate = new System.ServiceModel.ClientBase<IUser>.EndOperationDelegate(this.OnEndVerifyAccount);
            }
            if ((this.onVerifyAccountCompletedDelegate == null)) {
                this.onVerifyAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnVerifyAccountCompleted);
            }
            base.InvokeAsync(this.onBeginVerifyAccountDelegate, new object[] {
                        appID,
                        userName,
                        otp,
                        appToken}, this.onEndVerifyAccountDelegate, this.onVerifyAccountCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUser.BeginGetUserDetails(string appID, string userId, string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserDetails(appID, userId, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UserDetails IUser.EndGetUserDetails(System.IAsyncResult result) {
            return base.Channel.EndGetUserDetails(result);
        }
        
        private System.IAsyncResult OnBeginGetUserDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string token = ((string)(inValues[2]));
            return ((IUser)(this)).BeginGetUserDetails(appID, userId, token, callback, asyncState);
        }
        
        private object[] OnEndGetUserDetails(System.IAsyncResult result) {
            UserDetails retVal = ((IUser)(this)).EndGetUserDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUserDetailsCompleted(object state) {
            if ((this.GetUserDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserDetailsCompleted(this, new GetUserDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUserDetailsAsync(string appID, string userId, string token) {
            this.GetUserDetailsAsync(appID, userId, token, null);
        }
        
        public void GetUserDetailsAsync(string appID, string userId, string token, object userState) {
            if ((this.onBeginGetUserDetailsDelegate == null)) {
                this.onBeginGetUserDetailsDelegate = new System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate(this.OnBeginGetUserDetails);
            }
            if ((this.onEndGetUserDetailsDelegate == null)) {
                this.onEndGetUserDetailsDelegate = new System.ServiceModel.ClientBase<IUser>.EndOperationDelegate(this.OnEndGetUserDetails);
            }
            if ((this.onGetUserDetailsCompletedDelegate == null)) {
                this.onGetUserDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserDetailsCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserDetailsDelegate, new object[] {
                        appID,
                        userId,
                        token}, this.onEndGetUserDetailsDelegate, this.onGetUserDetailsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUser.BeginLoginWithFacebook(string appID, OAuthUserDetails oAuthUserDetails, string playerId, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoginWithFacebook(appID, oAuthUserDetails, playerId, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UserToken IUser.EndLoginWithFacebook(System.IAsyncResult result) {
            return base.Channel.EndLoginWithFacebook(result);
        }
        
        private System.IAsyncResult OnBeginLoginWithFacebook(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            OAuthUserDetails oAuthUserDetails = ((OAuthUserDetails)(inValues[1]));
            string playerId = ((string)(inValues[2]));
            string appToken = ((string)(inValues[3]));
            return ((IUser)(this)).BeginLoginWithFacebook(appID, oAuthUserDetails, playerId, appToken, callback, asyncState);
        }
        
        private object[] OnEndLoginWithFacebook(System.IAsyncResult result) {
            UserToken retVal = ((IUser)(this)).EndLoginWithFacebook(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLoginWithFacebookCompleted(object state) {
            if ((this.LoginWithFacebookCompleted != null)) {
                System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs)(state));
                this.LoginWithFacebookCompleted(this, new LoginWithFacebookCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoginWithFacebookAsync(string appID, OAuthUserDetails oAuthUserDetails, string playerId, string appToken) {
            this.LoginWithFacebookAsync(appID, oAuthUserDetails, playerId, appToken, null);
        }
        
        public void LoginWithFacebookAsync(string appID, OAuthUserDetails oAuthUserDetails, string playerId, string appToken, object userState) {
            if ((this.onBeginLoginWithFacebookDelegate == null)) {
                this.onBeginLoginWithFacebookDelegate = new System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate(this.OnBeginLoginWithFacebook);
            }
            if ((this.onEndLoginWithFacebookDelegate == null)) {
                this.onEndLoginWithFacebookDelegate = new System.ServiceModel.ClientBase<IUser>.EndOperationDelegate(this.OnEndLoginWithFacebook);
            }
            if ((this.onLoginWithFacebookCompletedDelegate == null)) {
                this.onLoginWithFacebookCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginWithFacebookCompleted);
            }
            base.InvokeAsync(this.onBeginLoginWithFacebookDelegate, new object[] {
                        appID,
                        oAuthUserDetails,
                        playerId,
                        appToken}, this.onEndLoginWithFacebookDelegate, this.onLoginWithFacebookCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUser.BeginCheckOAuthUserIfExists(string appID, string oAuthUserId, string appToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckOAuthUserIfExists(appID, oAuthUserId, appToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IUser.EndCheckOAuthUserIfExists(System.IAsyncResult result) {
            return base.Channel.EndCheckOAuthUserIfExists(result);
        }
        
        private System.IAsyncResult OnBeginCheckOAuthUserIfExists(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string oAuthUserId = ((string)(inValues[1]));
            string appToken = ((string)(inValues[2]));
            return ((IUser)(this)).BeginCheckOAuthUserIfExists(appID, oAuthUserId, appToken, callback, asyncState);
        }
        
        private object[] OnEndCheckOAuthUserIfExists(System.IAsyncResult result) {
            bool retVal = ((IUser)(this)).EndCheckOAuthUserIfExists(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCheckOAuthUserIfExistsCompleted(object state) {
            if ((this.CheckOAuthUserIfExistsCompleted != null)) {
                System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs)(state));
                this.CheckOAuthUserIfExistsCompleted(this, new CheckOAuthUserIfExistsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CheckOAuthUserIfExistsAsync(string appID, string oAuthUserId, string appToken) {
            this.CheckOAuthUserIfExistsAsync(appID, oAuthUserId, appToken, null);
        }
        
        public void CheckOAuthUserIfExistsAsync(string appID, string oAuthUserId, string appToken, object userState) {
            if ((this.onBeginCheckOAuthUserIfExistsDelegate == null)) {
                this.onBeginCheckOAuthUserIfExistsDelegate = new System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate(this.OnBeginCheckOAuthUserIfExists);
            }
            if ((this.onEndCheckOAuthUserIfExistsDelegate == null)) {
                this.onEndCheckOAuthUserIfExistsDelegate = new System.ServiceModel.ClientBase<IUser>.EndOperationDelegate(this.OnEndCheckOAuthUserIfExists);
            }
            if ((this.onCheckOAuthUserIfExistsCompletedDelegate == null)) {
                this.onCheckOAuthUserIfExistsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckOAuthUserIfExistsCompleted);
            }
            base.InvokeAsync(this.onBeginCheckOAuthUserIfExistsDelegate, new object[] {
                        appID,
                        oAuthUserId,
                        appToken}, this.onEndCheckOAuthUserIfExistsDelegate, this.onCheckOAuthUserIfExistsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUser.BeginSignoutEverywhere(string appID, string userId, string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSignoutEverywhere(appID, userId, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IUser.EndSignoutEverywhere(System.IAsyncResult result) {
            return base.Channel.EndSignoutEverywhere(result);
        }
        
        private System.IAsyncResult OnBeginSignoutEverywhere(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string appID = ((string)(inValues[0]));
            string userId = ((string)(inValues[1]));
            string token = ((string)(inValues[2]));
            return ((IUser)(this)).BeginSignoutEverywhere(appID, userId, token, callback, asyncState);
        }
        
        private object[] OnEndSignoutEverywhere(System.IAsyncResult result) {
            bool retVal = ((IUser)(this)).EndSignoutEverywhere(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSignoutEverywhereCompleted(object state) {
            if ((this.SignoutEverywhereCompleted != null)) {
                System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs)(state));
                this.SignoutEverywhereCompleted(this, new SignoutEverywhereCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SignoutEverywhereAsync(string appID, string userId, string token) {
            this.SignoutEverywhereAsync(appID, userId, token, null);
        }
        
        public void SignoutEverywhereAsync(string appID, string userId, string token, object userState) {
            if ((this.onBeginSignoutEverywhereDelegate == null)) {
                this.onBeginSignoutEverywhereDelegate = new System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate(this.OnBeginSignoutEverywhere);
            }
            if ((this.onEndSignoutEverywhereDelegate == null)) {
                this.onEndSignoutEverywhereDelegate = new System.ServiceModel.ClientBase<IUser>.EndOperationDelegate(this.OnEndSignoutEverywhere);
            }
            if ((this.onSignoutEverywhereCompletedDelegate == null)) {
                this.onSignoutEverywhereCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSignoutEverywhereCompleted);
            }
            base.InvokeAsync(this.onBeginSignoutEverywhereDelegate, new object[] {
                        appID,
                        userId,
                        token}, this.onEndSignoutEverywhereDelegate, this.onSignoutEverywhereCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<IUser>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUser>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<IUser>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<IUser>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IUser CreateChannel() {
            return new UserClientChannel(this);
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.wsHttpEndpoint)) {
                System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
                System.ServiceModel.Channels.TextMessageEncodingBindingElement textBindingElement = new System.ServiceModel.Channels.TextMessageEncodingBindingElement();
                result.Elements.Add(textBindingElement);
                System.ServiceModel.Channels.HttpsTransportBindingElement httpBindingElement = new System.ServiceModel.Channels.HttpsTransportBindingElement();
                httpBindingElement.MaxBufferSize = int.MaxValue;
                httpBindingElement.MaxReceivedMessageSize = 2147483647;
                result.Elements.Add(httpBindingElement);
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.wsHttpEndpoint)) {
                return new System.ServiceModel.EndpointAddress(CourierApp.ServiceEndpoint.Resolve("https://server.example/client/apiv1/app/User.svc"));
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return UserClient.GetBindingForEndpoint(EndpointConfiguration.wsHttpEndpoint);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return UserClient.GetEndpointAddress(EndpointConfiguration.wsHttpEndpoint);
        }
        
        public enum EndpointConfiguration {
            
            wsHttpEndpoint,
        }
        
        private class UserClientChannel : System.ServiceModel.ClientBase<IUser>.ChannelBase<IUser>, IUser {
            
            public UserClientChannel(System.ServiceModel.ClientBase<IUser> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginSignup(string appID, UserDetails userDetails, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = appID;
                _args[1] = userDetails;
                _args[2] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("Signup", _args, callback, asyncState);
                return _result;
            }
            
            public string EndSignup(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("Signup", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginLogin(string appID, string userName, string password, string playerId, string ip, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = appID;
                _args[1] = userName;
                _args[2] = password;
                _args[3] = playerId;
                _args[4] = ip;
                _args[5] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("Login", _args, callback, asyncState);
                return _result;
            }
            
            public UserToken EndLogin(System.IAsyncResult result) {
                object[] _args = new object[0];
                UserToken _result = ((UserToken)(base.EndInvoke("Login", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginChangePassword(string appID, string userId, string oldPassword, string newPassword, string token, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = oldPassword;
                _args[3] = newPassword;
                _args[4] = token;
                System.IAsyncResult _result = base.BeginInvoke("ChangePassword", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndChangePassword(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("ChangePassword", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginForgotPassword(string appID, string userName, string otp, string password, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = appID;
                _args[1] = userName;
                _args[2] = otp;
                _args[3] = password;
                _args[4] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("ForgotPassword", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndForgotPassword(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("ForgotPassword", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSendOTP(string appID, string userName, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = appID;
                _args[1] = userName;
                _args[2] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("SendOTP", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndSendOTP(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("SendOTP", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginVerifyOTP(string appID, string userName, string otp, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = userName;
                _args[2] = otp;
                _args[3] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("VerifyOTP", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndVerifyOTP(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("VerifyOTP", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSignout(string appID, string userId, string playerId, string token, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = playerId;
                _args[3] = token;
                System.IAsyncResult _result = base.BeginInvoke("Signout", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndSignout(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("Signout", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddUserAddress(string appID, string userId, UserAddress userAddress, string token, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = userAddress;
                _args[3] = token;
                System.IAsyncResult _result = base.BeginInvoke("AddUserAddress", _args, callback, asyncState);
                return _result;
            }
            
            public string EndAddUserAddress(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("AddUserAddress", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAddresses(string appID, string userId, int page, string token, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = page;
                _args[3] = token;
                System.IAsyncResult _result = base.BeginInvoke("GetAddresses", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<UserAddress> EndGetAddresses(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<UserAddress> _result = ((System.Collections.ObjectModel.ObservableCollection<UserAddress>)(base.EndInvoke("GetAddresses", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginVerifyAccount(string appID, string userName, string otp, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = userName;
                _args[2] = otp;
                _args[3] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("VerifyAccount", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndVerifyAccount(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("VerifyAccount", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetUserDetails(string appID, string userId, string token, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = token;
                System.IAsyncResult _result = base.BeginInvoke("GetUserDetails", _args, callback, asyncState);
                return _result;
            }
            
            public UserDetails EndGetUserDetails(System.IAsyncResult result) {
                object[] _args = new object[0];
                UserDetails _result = ((UserDetails)(base.EndInvoke("GetUserDetails", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginLoginWithFacebook(string appID, OAuthUserDetails oAuthUserDetails, string playerId, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = appID;
                _args[1] = oAuthUserDetails;
                _args[2] = playerId;
                _args[3] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("LoginWithFacebook", _args, callback, asyncState);
                return _result;
            }
            
            public UserToken EndLoginWithFacebook(System.IAsyncResult result) {
                object[] _args = new object[0];
                UserToken _result = ((UserToken)(base.EndInvoke("LoginWithFacebook", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCheckOAuthUserIfExists(string appID, string oAuthUserId, string appToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = appID;
                _args[1] = oAuthUserId;
                _args[2] = appToken;
                System.IAsyncResult _result = base.BeginInvoke("CheckOAuthUserIfExists", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndCheckOAuthUserIfExists(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("CheckOAuthUserIfExists", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSignoutEverywhere(string appID, string userId, string token, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = appID;
                _args[1] = userId;
                _args[2] = token;
                System.IAsyncResult _result = base.BeginInvoke("SignoutEverywhere", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndSignoutEverywhere(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("SignoutEverywhere", _args, result)));
                return _result;
            }
        }
    }
}
#pragma warning restore 1591
