namespace CourierApp.ProductService {
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductData", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ProductData : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool DealActiveField;
        
        private System.DateTime DealEndDateField;
        
        private double DealPriceField;
        
        private System.DateTime DealStartDateField;
        
        private bool InWishListField;
        
        private double PriceField;
        
        private string ProductIdField;
        
        private string ProductTitleField;
        
        private double RatingField;
        
        private string ThumbnailImageField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool DealActive {
            get {
                return this.DealActiveField;
            }
            set {
                if ((this.DealActiveField.Equals(value) != true)) {
                    this.DealActiveField = value;
                    this.RaisePropertyChanged("DealActive");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DealEndDate {
            get {
                return this.DealEndDateField;
            }
            set {
                if ((this.DealEndDateField.Equals(value) != true)) {
                    this.DealEndDateField = value;
                    this.RaisePropertyChanged("DealEndDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double DealPrice {
            get {
                return this.DealPriceField;
            }
            set {
                if ((this.DealPriceField.Equals(value) != true)) {
                    this.DealPriceField = value;
                    this.RaisePropertyChanged("DealPrice");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DealStartDate {
            get {
                return this.DealStartDateField;
            }
            set {
                if ((this.DealStartDateField.Equals(value) != true)) {
                    this.DealStartDateField = value;
                    this.RaisePropertyChanged("DealStartDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool InWishList {
            get {
                return this.InWishListField;
            }
            set {
                if ((this.InWishListField.Equals(value) != true)) {
                    this.InWishListField = value;
                    this.RaisePropertyChanged("InWishList");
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
        public string ProductTitle {
            get {
                return this.ProductTitleField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductTitleField, value) != true)) {
                    this.ProductTitleField = value;
                    this.RaisePropertyChanged("ProductTitle");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Rating {
            get {
                return this.RatingField;
            }
            set {
                if ((this.RatingField.Equals(value) != true)) {
                    this.RatingField = value;
                    this.RaisePropertyChanged("Rating");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ThumbnailImage {
            get {
                return this.ThumbnailImageField;
            }
            set {
                if ((object.ReferenceEquals(this.ThumbnailImageField, value) != true)) {
                    this.ThumbnailImageField = value;
                    this.RaisePropertyChanged("ThumbnailImage");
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductDetails", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ProductDetails : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.ObjectModel.ObservableCollection<CourierApp.ProductService.ProductAttribute> AttributesField;
        
        private System.Collections.ObjectModel.ObservableCollection<CourierApp.ProductService.ProductCustomField> CustomFieldsField;
        
        private bool DealActiveField;
        
        private System.DateTime DealEndingOnField;
        
        private string DescriptionField;
        
        private bool EggmarkField;
        
        private System.Collections.ObjectModel.ObservableCollection<CourierApp.ProductService.Media> ImagesField;
        
        private double PriceField;
        
        private string ProductIdField;
        
        private string ProductSkuField;
        
        private int QuantityField;
        
        private double RatingField;
        
        private bool ShowEggmarkField;
        
        private double SpecialPriceField;
        
        private string TitleField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CourierApp.ProductService.ProductAttribute> Attributes {
            get {
                return this.AttributesField;
            }
            set {
                if ((object.ReferenceEquals(this.AttributesField, value) != true)) {
                    this.AttributesField = value;
                    this.RaisePropertyChanged("Attributes");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CourierApp.ProductService.ProductCustomField> CustomFields {
            get {
                return this.CustomFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomFieldsField, value) != true)) {
                    this.CustomFieldsField = value;
                    this.RaisePropertyChanged("CustomFields");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool DealActive {
            get {
                return this.DealActiveField;
            }
            set {
                if ((this.DealActiveField.Equals(value) != true)) {
                    this.DealActiveField = value;
                    this.RaisePropertyChanged("DealActive");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DealEndingOn {
            get {
                return this.DealEndingOnField;
            }
            set {
                if ((this.DealEndingOnField.Equals(value) != true)) {
                    this.DealEndingOnField = value;
                    this.RaisePropertyChanged("DealEndingOn");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Eggmark {
            get {
                return this.EggmarkField;
            }
            set {
                if ((this.EggmarkField.Equals(value) != true)) {
                    this.EggmarkField = value;
                    this.RaisePropertyChanged("Eggmark");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CourierApp.ProductService.Media> Images {
            get {
                return this.ImagesField;
            }
            set {
                if ((object.ReferenceEquals(this.ImagesField, value) != true)) {
                    this.ImagesField = value;
                    this.RaisePropertyChanged("Images");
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
        public int Quantity {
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
        public double Rating {
            get {
                return this.RatingField;
            }
            set {
                if ((this.RatingField.Equals(value) != true)) {
                    this.RatingField = value;
                    this.RaisePropertyChanged("Rating");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowEggmark {
            get {
                return this.ShowEggmarkField;
            }
            set {
                if ((this.ShowEggmarkField.Equals(value) != true)) {
                    this.ShowEggmarkField = value;
                    this.RaisePropertyChanged("ShowEggmark");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double SpecialPrice {
            get {
                return this.SpecialPriceField;
            }
            set {
                if ((this.SpecialPriceField.Equals(value) != true)) {
                    this.SpecialPriceField = value;
                    this.RaisePropertyChanged("SpecialPrice");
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Media", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class Media : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string MediaTypeField;
        
        private string MediaURLField;
        
        private string ThumbnailURLField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MediaType {
            get {
                return this.MediaTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.MediaTypeField, value) != true)) {
                    this.MediaTypeField = value;
                    this.RaisePropertyChanged("MediaType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MediaURL {
            get {
                return this.MediaURLField;
            }
            set {
                if ((object.ReferenceEquals(this.MediaURLField, value) != true)) {
                    this.MediaURLField = value;
                    this.RaisePropertyChanged("MediaURL");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ThumbnailURL {
            get {
                return this.ThumbnailURLField;
            }
            set {
                if ((object.ReferenceEquals(this.ThumbnailURLField, value) != true)) {
                    this.ThumbnailURLField = value;
                    this.RaisePropertyChanged("ThumbnailURL");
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductAttribute", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ProductAttribute : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.ObjectModel.ObservableCollection<CourierApp.ProductService.AttributeKeys> AttributeDataField;
        
        private string DisplayNameField;
        
        private string IdField;
        
        private bool MultipleSelectionField;
        
        private string NameField;
        
        private double PriceField;
        
        private bool ValidationRequiredField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CourierApp.ProductService.AttributeKeys> AttributeData {
            get {
                return this.AttributeDataField;
            }
            set {
                if ((object.ReferenceEquals(this.AttributeDataField, value) != true)) {
                    this.AttributeDataField = value;
                    this.RaisePropertyChanged("AttributeData");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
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
        public bool MultipleSelection {
            get {
                return this.MultipleSelectionField;
            }
            set {
                if ((this.MultipleSelectionField.Equals(value) != true)) {
                    this.MultipleSelectionField = value;
                    this.RaisePropertyChanged("MultipleSelection");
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ValidationRequired {
            get {
                return this.ValidationRequiredField;
            }
            set {
                if ((this.ValidationRequiredField.Equals(value) != true)) {
                    this.ValidationRequiredField = value;
                    this.RaisePropertyChanged("ValidationRequired");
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AttributeKeys", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class AttributeKeys : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string KeyIdField;
        
        private string NameField;
        
        private double PriceField;
        
        private bool SelectedField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string KeyId {
            get {
                return this.KeyIdField;
            }
            set {
                if ((object.ReferenceEquals(this.KeyIdField, value) != true)) {
                    this.KeyIdField = value;
                    this.RaisePropertyChanged("KeyId");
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Selected {
            get {
                return this.SelectedField;
            }
            set {
                if ((this.SelectedField.Equals(value) != true)) {
                    this.SelectedField = value;
                    this.RaisePropertyChanged("Selected");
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductCustomField", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ProductCustomField : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string FieldNameField;
        
        private string FieldValueField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName {
            get {
                return this.FieldNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldNameField, value) != true)) {
                    this.FieldNameField = value;
                    this.RaisePropertyChanged("FieldName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldValue {
            get {
                return this.FieldValueField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldValueField, value) != true)) {
                    this.FieldValueField = value;
                    this.RaisePropertyChanged("FieldValue");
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductCategory", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ProductCategory : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string DescriptionField;
        
        private string IdField;
        
        private string ImageField;
        
        private string NameField;
        
        private string ParentCategoryIdField;
        
        private bool SelectedField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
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
        public string ParentCategoryId {
            get {
                return this.ParentCategoryIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ParentCategoryIdField, value) != true)) {
                    this.ParentCategoryIdField = value;
                    this.RaisePropertyChanged("ParentCategoryId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Selected {
            get {
                return this.SelectedField;
            }
            set {
                if ((this.SelectedField.Equals(value) != true)) {
                    this.SelectedField = value;
                    this.RaisePropertyChanged("Selected");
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AppBanner", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class AppBanner : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CourierApp.ProductService.Media AppBannerMediaField;
        
        private string TargetIdField;
        
        private string TargetTypeField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CourierApp.ProductService.Media AppBannerMedia {
            get {
                return this.AppBannerMediaField;
            }
            set {
                if ((object.ReferenceEquals(this.AppBannerMediaField, value) != true)) {
                    this.AppBannerMediaField = value;
                    this.RaisePropertyChanged("AppBannerMedia");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TargetId {
            get {
                return this.TargetIdField;
            }
            set {
                if ((object.ReferenceEquals(this.TargetIdField, value) != true)) {
                    this.TargetIdField = value;
                    this.RaisePropertyChanged("TargetId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TargetType {
            get {
                return this.TargetTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TargetTypeField, value) != true)) {
                    this.TargetTypeField = value;
                    this.RaisePropertyChanged("TargetType");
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductFilterOptions", Namespace="http://schemas.datacontract.org/2004/07/ECommerceClientAppServices")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ProductFilterOptions : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.ObjectModel.ObservableCollection<string> CategoriesField;
        
        private bool DailyDealsField;
        
        private bool EggmarkField;
        
        private int PageField;
        
        private int PageSizeField;
        
        private double ProductPriceFromField;
        
        private double ProductPriceToField;
        
        private string ProductTitleField;
        
        private bool SetProductPriceFromFilterField;
        
        private bool SetProductPriceToFilterField;
        
        private bool SortByRatingField;
        
        private bool SortDealEndingSoonField;
        
        private bool SortDealStartedSoonField;
        
        private bool SortMostPurchasedProductsField;
        
        private bool SortMostViewedProductsField;
        
        private bool SortNewProductsField;
        
        private bool SortPriceHighField;
        
        private bool SortPriceLowField;
        
        private bool SortProductTitleAscendingField;
        
        private bool SortProductTitleDescendingField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> Categories {
            get {
                return this.CategoriesField;
            }
            set {
                if ((object.ReferenceEquals(this.CategoriesField, value) != true)) {
                    this.CategoriesField = value;
                    this.RaisePropertyChanged("Categories");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool DailyDeals {
            get {
                return this.DailyDealsField;
            }
            set {
                if ((this.DailyDealsField.Equals(value) != true)) {
                    this.DailyDealsField = value;
                    this.RaisePropertyChanged("DailyDeals");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Eggmark {
            get {
                return this.EggmarkField;
            }
            set {
                if ((this.EggmarkField.Equals(value) != true)) {
                    this.EggmarkField = value;
                    this.RaisePropertyChanged("Eggmark");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Page {
            get {
                return this.PageField;
            }
            set {
                if ((this.PageField.Equals(value) != true)) {
                    this.PageField = value;
                    this.RaisePropertyChanged("Page");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PageSize {
            get {
                return this.PageSizeField;
            }
            set {
                if ((this.PageSizeField.Equals(value) != true)) {
                    this.PageSizeField = value;
                    this.RaisePropertyChanged("PageSize");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double ProductPriceFrom {
            get {
                return this.ProductPriceFromField;
            }
            set {
                if ((this.ProductPriceFromField.Equals(value) != true)) {
                    this.ProductPriceFromField = value;
                    this.RaisePropertyChanged("ProductPriceFrom");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double ProductPriceTo {
            get {
                return this.ProductPriceToField;
            }
            set {
                if ((this.ProductPriceToField.Equals(value) != true)) {
                    this.ProductPriceToField = value;
                    this.RaisePropertyChanged("ProductPriceTo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductTitle {
            get {
                return this.ProductTitleField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductTitleField, value) != true)) {
                    this.ProductTitleField = value;
                    this.RaisePropertyChanged("ProductTitle");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool SetProductPriceFromFilter {
            get {
                return this.SetProductPriceFromFilterField;
            }
            set {
                if ((this.SetProductPriceFromFilterField.Equals(value) != true)) {
                    this.SetProductPriceFromFilterField = value;
                    this.RaisePropertyChanged("SetProductPriceFromFilter");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool SetProductPriceToFilter {
            get {
                return this.SetProductPriceToFilterField;
            }
            set {
                if ((this.SetProductPriceToFilterField.Equals(value) != true)) {
                    this.SetProductPriceToFilterField = value;
                    this.RaisePropertyChanged("SetProductPriceToFilter");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool SortByRating {
            get {
                return this.SortByRatingField;
            }
            set {
                if ((this.SortByRatingField.Equals(value) != true)) {
                    this.SortByRatingField = value;
                    this.RaisePropertyChanged("SortByRating");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool SortDealEndingSoon {
            get {
                return this.SortDealEndingSoonField;
            }
            set {
                if ((this.SortDealEndingSoonField.Equals(value) != true)) {
                    this.SortDealEndingSoonField = value;
                    this.RaisePropertyChanged("SortDealEndingSoon");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool SortDealStartedSoon {
            get {
                return this.SortDealStartedSoonField;
            }
            set {
                if ((this.SortDealStartedSoonField.Equals(value) != true)) {
                    this.SortDealStartedSoonField = value;
                    this.RaisePropertyChanged("SortDealStartedSoon");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool SortMostPurchasedProducts {
            get {
                return this.SortMostPurchasedProductsField;
            }
            set {
                if ((this.SortMostPurchasedProductsField.Equals(value) != true)) {
                    this.SortMostPurchasedProductsField = value;
                    this.RaisePropertyChanged("SortMostPurchasedProducts");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool SortMostViewedProducts {
            get {
                return this.SortMostViewedProductsField;
            }
            set {
                if ((this.SortMostViewedProductsField.Equals(value) != true)) {
                    this.SortMostViewedProductsField = value;
                    this.RaisePropertyChanged("SortMostViewedProducts");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool SortNewProducts {
            get {
                return this.SortNewProductsField;
            }
            set {
                if ((this.SortNewProductsField.Equals(value) != true)) {
                    this.SortNewProductsField = value;
                    this.RaisePropertyChanged("SortNewProducts");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool SortPriceHigh {
            get {
                return this.SortPriceHighField;
            }
            set {
                if ((this.SortPriceHighField.Equals(value) != true)) {
                    this.SortPriceHighField = value;
                    this.RaisePropertyChanged("SortPriceHigh");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool SortPriceLow {
            get {
                return this.SortPriceLowField;
            }
            set {
                if ((this.SortPriceLowField.Equals(value) != true)) {
                    this.SortPriceLowField = value;
                    this.RaisePropertyChanged("SortPriceLow");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool SortProductTitleAscending {
            get {
                return this.SortProductTitleAscendingField;
            }
            set {
                if ((this.SortProductTitleAscendingField.Equals(value) != true)) {
                    this.SortProductTitleAscendingField = value;
                    this.RaisePropertyChanged("SortProductTitleAscending");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool SortProductTitleDescending {
            get {
                return this.SortProductTitleDescendingField;
            }
            set {
                if ((this.SortProductTitleDescendingField.Equals(value) != true)) {
                    this.SortProductTitleDescendingField = value;
                    this.RaisePropertyChanged("SortProductTitleDescending");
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
