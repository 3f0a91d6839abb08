namespace CourierApp.OrderService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionState", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    public enum TransactionState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Paid = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 2,
    }
}
