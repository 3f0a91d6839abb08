namespace CourierApp.OrderService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeliveryType", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    public enum DeliveryType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delivery = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pickup = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Store = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentMode", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    public enum PaymentMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CashOnDelivery = 0,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderData", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class OrderData : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CourierApp.OrderService.UserAddress AddressField;
        
        private System.DateTime OrderDateField;
        
        private string OrderIdField;
        
        private string StateField;
        
        private double TotalAmountField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CourierApp.OrderService.UserAddress Address {
            get {
                return this.AddressField;
            }
            set {
                if ((object.ReferenceEquals(this.AddressField, value) != true)) {
                    this.AddressField = value;
                    this.RaisePropertyChanged("Address");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime OrderDate {
            get {
                return this.OrderDateField;
            }
            set {
                if ((this.OrderDateField.Equals(value) != true)) {
                    this.OrderDateField = value;
                    this.RaisePropertyChanged("OrderDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderId {
            get {
                return this.OrderIdField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderIdField, value) != true)) {
                    this.OrderIdField = value;
                    this.RaisePropertyChanged("OrderId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string State {
            get {
                return this.StateField;
            }
            set {
                if ((object.ReferenceEquals(this.StateField, value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double TotalAmount {
            get {
                return this.TotalAmountField;
            }
            set {
                if ((this.TotalAmountField.Equals(value) != true)) {
                    this.TotalAmountField = value;
                    this.RaisePropertyChanged("TotalAmount");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderDetails", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class OrderDetails : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CourierApp.OrderService.UserAddress AddressField;
        
        private CourierApp.OrderService.OrderDeliveryDetails DeliveryDetailsField;
        
        private double DiscountAmountField;
        
        private System.Collections.ObjectModel.ObservableCollection<CourierApp.OrderService.OrderProduct> ItemsField;
        
        private System.DateTime OrderDateField;
        
        private CourierApp.OrderService.DeliveryType OrderDeliveryTypeField;
        
        private CourierApp.OrderService.OrderLocation OrderLocationField;
        
        private string OrderNumberField;
        
        private string RemarksField;
        
        private System.DateTime ScheduledOnField;
        
        private double ShippingAmountField;
        
        private string StatusField;
        
        private double TotalAmountField;
        
        private double TotalTaxField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CourierApp.OrderService.UserAddress Address {
            get {
                return this.AddressField;
            }
            set {
                if ((object.ReferenceEquals(this.AddressField, value) != true)) {
                    this.AddressField = value;
                    this.RaisePropertyChanged("Address");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CourierApp.OrderService.OrderDeliveryDetails DeliveryDetails {
            get {
                return this.DeliveryDetailsField;
            }
            set {
                if ((object.ReferenceEquals(this.DeliveryDetailsField, value) != true)) {
                    this.DeliveryDetailsField = value;
                    this.RaisePropertyChanged("DeliveryDetails");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double DiscountAmount {
            get {
                return this.DiscountAmountField;
            }
            set {
                if ((this.DiscountAmountField.Equals(value) != true)) {
                    this.DiscountAmountField = value;
                    this.RaisePropertyChanged("DiscountAmount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CourierApp.OrderService.OrderProduct> Items {
            get {
                return this.ItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.ItemsField, value) != true)) {
                    this.ItemsField = value;
                    this.RaisePropertyChanged("Items");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime OrderDate {
            get {
                return this.OrderDateField;
            }
            set {
                if ((this.OrderDateField.Equals(value) != true)) {
                    this.OrderDateField = value;
                    this.RaisePropertyChanged("OrderDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CourierApp.OrderService.DeliveryType OrderDeliveryType {
            get {
                return this.OrderDeliveryTypeField;
            }
            set {
                if ((this.OrderDeliveryTypeField.Equals(value) != true)) {
                    this.OrderDeliveryTypeField = value;
                    this.RaisePropertyChanged("OrderDeliveryType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CourierApp.OrderService.OrderLocation OrderLocation {
            get {
                return this.OrderLocationField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderLocationField, value) != true)) {
                    this.OrderLocationField = value;
                    this.RaisePropertyChanged("OrderLocation");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderNumber {
            get {
                return this.OrderNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderNumberField, value) != true)) {
                    this.OrderNumberField = value;
                    this.RaisePropertyChanged("OrderNumber");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Remarks {
            get {
                return this.RemarksField;
            }
            set {
                if ((object.ReferenceEquals(this.RemarksField, value) != true)) {
                    this.RemarksField = value;
                    this.RaisePropertyChanged("Remarks");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ScheduledOn {
            get {
                return this.ScheduledOnField;
            }
            set {
                if ((this.ScheduledOnField.Equals(value) != true)) {
                    this.ScheduledOnField = value;
                    this.RaisePropertyChanged("ScheduledOn");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double ShippingAmount {
            get {
                return this.ShippingAmountField;
            }
            set {
                if ((this.ShippingAmountField.Equals(value) != true)) {
                    this.ShippingAmountField = value;
                    this.RaisePropertyChanged("ShippingAmount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusField, value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double TotalAmount {
            get {
                return this.TotalAmountField;
            }
            set {
                if ((this.TotalAmountField.Equals(value) != true)) {
                    this.TotalAmountField = value;
                    this.RaisePropertyChanged("TotalAmount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double TotalTax {
            get {
                return this.TotalTaxField;
            }
            set {
                if ((this.TotalTaxField.Equals(value) != true)) {
                    this.TotalTaxField = value;
                    this.RaisePropertyChanged("TotalTax");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderLocation", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class OrderLocation : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string CityField;
        
        private string LocaionNameField;
        
        private string LocationIDField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string City {
            get {
                return this.CityField;
            }
            set {
                if ((object.ReferenceEquals(this.CityField, value) != true)) {
                    this.CityField = value;
                    this.RaisePropertyChanged("City");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LocaionName {
            get {
                return this.LocaionNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LocaionNameField, value) != true)) {
                    this.LocaionNameField = value;
                    this.RaisePropertyChanged("LocaionName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LocationID {
            get {
                return this.LocationIDField;
            }
            set {
                if ((object.ReferenceEquals(this.LocationIDField, value) != true)) {
                    this.LocationIDField = value;
                    this.RaisePropertyChanged("LocationID");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderDeliveryDetails", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class OrderDeliveryDetails : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string RemarksField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Remarks {
            get {
                return this.RemarksField;
            }
            set {
                if ((object.ReferenceEquals(this.RemarksField, value) != true)) {
                    this.RemarksField = value;
                    this.RaisePropertyChanged("Remarks");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderProduct", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class OrderProduct : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string ImageField;
        
        private System.Collections.ObjectModel.ObservableCollection<CourierApp.OrderService.OrderProductAttribute> OrderProductAttributesField;
        
        private string OrderProductIdField;
        
        private double PriceField;
        
        private string ProductIdField;
        
        private string ProductSkuField;
        
        private double QuantityField;
        
        private double TaxField;
        
        private string TitleField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Image {
            get {
                return this.ImageField;
            }
            set {
                if ((object.ReferenceEquals(this.ImageField, value) != true)) {
                    this.ImageField = value;
                    this.RaisePropertyChanged("Image");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CourierApp.OrderService.OrderProductAttribute> OrderProductAttributes {
            get {
                return this.OrderProductAttributesField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderProductAttributesField, value) != true)) {
                    this.OrderProductAttributesField = value;
                    this.RaisePropertyChanged("OrderProductAttributes");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderProductId {
            get {
                return this.OrderProductIdField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderProductIdField, value) != true)) {
                    this.OrderProductIdField = value;
                    this.RaisePropertyChanged("OrderProductId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Price {
            get {
                return this.PriceField;
            }
            set {
                if ((this.PriceField.Equals(value) != true)) {
                    this.PriceField = value;
                    this.RaisePropertyChanged("Price");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductId {
            get {
                return this.ProductIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductIdField, value) != true)) {
                    this.ProductIdField = value;
                    this.RaisePropertyChanged("ProductId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductSku {
            get {
                return this.ProductSkuField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductSkuField, value) != true)) {
                    this.ProductSkuField = value;
                    this.RaisePropertyChanged("ProductSku");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Quantity {
            get {
                return this.QuantityField;
            }
            set {
                if ((this.QuantityField.Equals(value) != true)) {
                    this.QuantityField = value;
                    this.RaisePropertyChanged("Quantity");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Tax {
            get {
                return this.TaxField;
            }
            set {
                if ((this.TaxField.Equals(value) != true)) {
                    this.TaxField = value;
                    this.RaisePropertyChanged("Tax");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.TitleField, value) != true)) {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderProductAttribute", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class OrderProductAttribute : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string AttributeIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<CourierApp.OrderService.OrderProductAttributeKey> AttributeKeyField;
        
        private string AttributeNameField;
        
        private double PriceField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AttributeId {
            get {
                return this.AttributeIdField;
            }
            set {
                if ((object.ReferenceEquals(this.AttributeIdField, value) != true)) {
                    this.AttributeIdField = value;
                    this.RaisePropertyChanged("AttributeId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CourierApp.OrderService.OrderProductAttributeKey> AttributeKey {
            get {
                return this.AttributeKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.AttributeKeyField, value) != true)) {
                    this.AttributeKeyField = value;
                    this.RaisePropertyChanged("AttributeKey");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AttributeName {
            get {
                return this.AttributeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AttributeNameField, value) != true)) {
                    this.AttributeNameField = value;
                    this.RaisePropertyChanged("AttributeName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Price {
            get {
                return this.PriceField;
            }
            set {
                if ((this.PriceField.Equals(value) != true)) {
                    this.PriceField = value;
                    this.RaisePropertyChanged("Price");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderProductAttributeKey", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class OrderProductAttributeKey : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string AttributeKeyIdField;
        
        private string NameField;
        
        private double PriceField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AttributeKeyId {
            get {
                return this.AttributeKeyIdField;
            }
            set {
                if ((object.ReferenceEquals(this.AttributeKeyIdField, value) != true)) {
                    this.AttributeKeyIdField = value;
                    this.RaisePropertyChanged("AttributeKeyId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Price {
            get {
                return this.PriceField;
            }
            set {
                if ((this.PriceField.Equals(value) != true)) {
                    this.PriceField = value;
                    this.RaisePropertyChanged("Price");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="UserAddress", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class UserAddress : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string AddressIdField;
        
        private string CityField;
        
        private string CountryField;
        
        private bool IsDefaultField;
        
        private string PincodeField;
        
        private string StateField;
        
        private string StreetField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AddressId {
            get {
                return this.AddressIdField;
            }
            set {
                if ((object.ReferenceEquals(this.AddressIdField, value) != true)) {
                    this.AddressIdField = value;
                    this.RaisePropertyChanged("AddressId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string City {
            get {
                return this.CityField;
            }
            set {
                if ((object.ReferenceEquals(this.CityField, value) != true)) {
                    this.CityField = value;
                    this.RaisePropertyChanged("City");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Country {
            get {
                return this.CountryField;
            }
            set {
                if ((object.ReferenceEquals(this.CountryField, value) != true)) {
                    this.CountryField = value;
                    this.RaisePropertyChanged("Country");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                if ((this.IsDefaultField.Equals(value) != true)) {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Pincode {
            get {
                return this.PincodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PincodeField, value) != true)) {
                    this.PincodeField = value;
                    this.RaisePropertyChanged("Pincode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string State {
            get {
                return this.StateField;
            }
            set {
                if ((object.ReferenceEquals(this.StateField, value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Street {
            get {
                return this.StreetField;
            }
            set {
                if ((object.ReferenceEquals(this.StreetField, value) != true)) {
                    this.StreetField = value;
                    this.RaisePropertyChanged("Street");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DiscountedAmount", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class DiscountedAmount : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double AmountField;
        
        private bool StatusField;
        
        private double TaxAmountField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Amount {
            get {
                return this.AmountField;
            }
            set {
                if ((this.AmountField.Equals(value) != true)) {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double TaxAmount {
            get {
                return this.TaxAmountField;
            }
            set {
                if ((this.TaxAmountField.Equals(value) != true)) {
                    this.TaxAmountField = value;
                    this.RaisePropertyChanged("TaxAmount");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionDetails", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class TransactionDetails : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string OrderIdField;
        
        private CourierApp.OrderService.TransactionState StateField;
        
        private string TransactionIdField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderId {
            get {
                return this.OrderIdField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderIdField, value) != true)) {
                    this.OrderIdField = value;
                    this.RaisePropertyChanged("OrderId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CourierApp.OrderService.TransactionState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TransactionId {
            get {
                return this.TransactionIdField;
            }
            set {
                if ((object.ReferenceEquals(this.TransactionIdField, value) != true)) {
                    this.TransactionIdField = value;
                    this.RaisePropertyChanged("TransactionId");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
