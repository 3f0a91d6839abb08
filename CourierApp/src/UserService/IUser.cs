namespace CourierApp.UserService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UserService.IUser")]
    public interface IUser {

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUser/Signup", ReplyAction="http://tempuri.org/IUser/SignupResponse")]
        System.IAsyncResult BeginSignup(string appID, CourierApp.UserService.UserDetails userDetails, string appToken, System.AsyncCallback callback, object asyncState);
        
        string EndSignup(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUser/Login", ReplyAction="http://tempuri.org/IUser/LoginResponse")]
        System.IAsyncResult BeginLogin(string appID, string userName, string password, string playerId, string ip, string appToken, System.AsyncCallback callback, object asyncState);
        
        CourierApp.UserService.UserToken EndLogin(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUser/ChangePassword", ReplyAction="http://tempuri.org/IUser/ChangePasswordResponse")]
        System.IAsyncResult BeginChangePassword(string appID, string userId, string oldPassword, string newPassword, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndChangePassword(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUser/ForgotPassword", ReplyAction="http://tempuri.org/IUser/ForgotPasswordResponse")]
        System.IAsyncResult BeginForgotPassword(string appID, string userName, string otp, string password, string appToken, System.AsyncCallback callback, object asyncState);
        
        bool EndForgotPassword(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUser/SendOTP", ReplyAction="http://tempuri.org/IUser/SendOTPResponse")]
        System.IAsyncResult BeginSendOTP(string appID, string userName, string appToken, System.AsyncCallback callback, object asyncState);
        
        bool EndSendOTP(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUser/VerifyOTP", ReplyAction="http://tempuri.org/IUser/VerifyOTPResponse")]
        System.IAsyncResult BeginVerifyOTP(string appID, string userName, string otp, string appToken, System.AsyncCallback callback, object asyncState);
        
        bool EndVerifyOTP(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUser/Signout", ReplyAction="http://tempuri.org/IUser/SignoutResponse")]
        System.IAsyncResult BeginSignout(string appID, string userId, string playerId, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndSignout(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUser/AddUserAddress", ReplyAction="http://tempuri.org/IUser/AddUserAddressResponse")]
        System.IAsyncResult BeginAddUserAddress(string appID, string userId, CourierApp.UserService.UserAddress userAddress, string token, System.AsyncCallback callback, object asyncState);
        
        string EndAddUserAddress(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUser/GetAddresses", ReplyAction="http://tempuri.org/IUser/GetAddressesResponse")]
        System.IAsyncResult BeginGetAddresses(string appID, string userId, int page, string token, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<CourierApp.UserService.UserAddress> EndGetAddresses(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUser/VerifyAccount", ReplyAction="http://tempuri.org/IUser/VerifyAccountResponse")]
        System.IAsyncResult BeginVerifyAccount(string appID, string userName, string otp, string appToken, System.AsyncCallback callback, object asyncState);
        
        bool EndVerifyAccount(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUser/GetUserDetails", ReplyAction="http://tempuri.org/IUser/GetUserDetailsResponse")]
        System.IAsyncResult BeginGetUserDetails(string appID, string userId, string token, System.AsyncCallback callback, object asyncState);
        
        CourierApp.UserService.UserDetails EndGetUserDetails(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUser/LoginWithFacebook", ReplyAction="http://tempuri.org/IUser/LoginWithFacebookResponse")]
        System.IAsyncResult BeginLoginWithFacebook(string appID, CourierApp.UserService.OAuthUserDetails oAuthUserDetails, string playerId, string appToken, System.AsyncCallback callback, object asyncState);
        
        CourierApp.UserService.UserToken EndLoginWithFacebook(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUser/CheckOAuthUserIfExists", ReplyAction="http://tempuri.org/IUser/CheckOAuthUserIfExistsResponse")]
        System.IAsyncResult BeginCheckOAuthUserIfExists(string appID, string oAuthUserId, string appToken, System.AsyncCallback callback, object asyncState);
        
        bool EndCheckOAuthUserIfExists(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUser/SignoutEverywhere", ReplyAction="http://tempuri.org/IUser/SignoutEverywhereResponse")]
        System.IAsyncResult BeginSignoutEverywhere(string appID, string userId, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndSignoutEverywhere(System.IAsyncResult result);
    }
}
