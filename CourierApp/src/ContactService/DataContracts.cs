namespace CourierApp.ContactService {
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SupportMessage", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class SupportMessage : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string MessageField;
        
        private System.DateTime MessageDateField;
        
        private string MessageIdField;
        
        private CourierApp.ContactService.KeyDictionary StoreLocationField;
        
        private CourierApp.ContactService.KeyDictionary SupportOperatorField;
        
        private string UserIdField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime MessageDate {
            get {
                return this.MessageDateField;
            }
            set {
                if ((this.MessageDateField.Equals(value) != true)) {
                    this.MessageDateField = value;
                    this.RaisePropertyChanged("MessageDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MessageId {
            get {
                return this.MessageIdField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageIdField, value) != true)) {
                    this.MessageIdField = value;
                    this.RaisePropertyChanged("MessageId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CourierApp.ContactService.KeyDictionary StoreLocation {
            get {
                return this.StoreLocationField;
            }
            set {
                if ((object.ReferenceEquals(this.StoreLocationField, value) != true)) {
                    this.StoreLocationField = value;
                    this.RaisePropertyChanged("StoreLocation");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CourierApp.ContactService.KeyDictionary SupportOperator {
            get {
                return this.SupportOperatorField;
            }
            set {
                if ((object.ReferenceEquals(this.SupportOperatorField, value) != true)) {
                    this.SupportOperatorField = value;
                    this.RaisePropertyChanged("SupportOperator");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserId {
            get {
                return this.UserIdField;
            }
            set {
                if ((object.ReferenceEquals(this.UserIdField, value) != true)) {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="KeyDictionary", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class KeyDictionary : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string IdField;
        
        private string NameField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                if ((object.ReferenceEquals(this.IdField, value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
