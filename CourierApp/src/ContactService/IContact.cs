namespace CourierApp.ContactService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ContactService.IContact")]
    public interface IContact {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IContact/GetLiveSupportMessages", ReplyAction="http://tempuri.org/IContact/GetLiveSupportMessagesResponse")]
        System.IAsyncResult BeginGetLiveSupportMessages(string appID, string userId, int page, string locationId, string token, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<CourierApp.ContactService.SupportMessage> EndGetLiveSupportMessages(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IContact/SendLiveSupportMessage", ReplyAction="http://tempuri.org/IContact/SendLiveSupportMessageResponse")]
        System.IAsyncResult BeginSendLiveSupportMessage(string appID, CourierApp.ContactService.SupportMessage supportMessage, string token, System.AsyncCallback callback, object asyncState);
        
        string EndSendLiveSupportMessage(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IContact/ReportBug", ReplyAction="http://tempuri.org/IContact/ReportBugResponse")]
        System.IAsyncResult BeginReportBug(string appID, string bugText, string appToken, System.AsyncCallback callback, object asyncState);
        
        bool EndReportBug(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IContact/ContactUs", ReplyAction="http://tempuri.org/IContact/ContactUsResponse")]
        System.IAsyncResult BeginContactUs(string appID, string userId, string message, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndContactUs(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IContact/GetFaqs", ReplyAction="http://tempuri.org/IContact/GetFaqsResponse")]
        System.IAsyncResult BeginGetFaqs(string appID, string appToken, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<CourierApp.ContactService.FAQData> EndGetFaqs(System.IAsyncResult result);
    }
}
