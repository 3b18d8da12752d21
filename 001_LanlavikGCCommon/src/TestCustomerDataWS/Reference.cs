namespace Lanlavik.GC.Common.TestCustomerDataWS {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// GetTiersMainteneursRequestV1.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTiersMainteneursRequestV1", Namespace="http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    [System.SerializableAttribute()]
    public partial class GetTiersMainteneursRequestV1 : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApplicationCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Version ApplicationVersionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientIdField;

        [global::System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// ApplicationCode.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationCode {
            get {
                return this.ApplicationCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ApplicationCodeField, value) != true)) {
                    this.ApplicationCodeField = value;
                    this.RaisePropertyChanged("ApplicationCode");
                }
            }
        }
        
        /// <summary>
        /// ApplicationVersion.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Version ApplicationVersion {
            get {
                return this.ApplicationVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.ApplicationVersionField, value) != true)) {
                    this.ApplicationVersionField = value;
                    this.RaisePropertyChanged("ApplicationVersion");
                }
            }
        }
        
        /// <summary>
        /// ClientId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientId {
            get {
                return this.ClientIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientIdField, value) != true)) {
                    this.ClientIdField = value;
                    this.RaisePropertyChanged("ClientId");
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

    /// <summary>
    /// GetTiersMainteneursResponseV1.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTiersMainteneursResponseV1", Namespace="http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    [System.SerializableAttribute()]
    public partial class GetTiersMainteneursResponseV1 : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsTiersMainteneurLANLAVIKField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] TiersMainteneursField;

        [global::System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// IsTiersMainteneurLANLAVIK.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsTiersMainteneurLANLAVIK {
            get {
                return this.IsTiersMainteneurLANLAVIKField;
            }
            set {
                if ((this.IsTiersMainteneurLANLAVIKField.Equals(value) != true)) {
                    this.IsTiersMainteneurLANLAVIKField = value;
                    this.RaisePropertyChanged("IsTiersMainteneurLANLAVIK");
                }
            }
        }
        
        /// <summary>
        /// TiersMainteneurs.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] TiersMainteneurs {
            get {
                return this.TiersMainteneursField;
            }
            set {
                if ((object.ReferenceEquals(this.TiersMainteneursField, value) != true)) {
                    this.TiersMainteneursField = value;
                    this.RaisePropertyChanged("TiersMainteneurs");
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
