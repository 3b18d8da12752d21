namespace Lanlavik.GC.Common.com.telrevel.auditeur {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="wsAuditeurSoap", Namespace="http://tempuri.org/")]
    public partial class wsAuditeur : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;
        
        private System.Threading.SendOrPostCallback AuditeInsertOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public wsAuditeur() {
            this.Url = global::Lanlavik.GC.Common.Properties.Settings.Default.GC_Common_Client_com_telrevel_auditeur_wsAuditeur;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public AuthHeader AuthHeaderValue {
            get {
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event AuditeInsertCompletedEventHandler AuditeInsertCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AuditeInsert", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public cOperationResult AuditeInsert(ref Audite audite) {
            object[] results = this.Invoke("AuditeInsert", new object[] {
                        audite});
            audite = ((Audite)(results[1]));
            return ((cOperationResult)(results[0]));
        }
        
        public void AuditeInsertAsync(Audite audite) {
            this.AuditeInsertAsync(audite, null);
        }
        
        public void AuditeInsertAsync(Audite audite, object userState) {
            if ((this.AuditeInsertOperationCompleted == null)) {
                this.AuditeInsertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAuditeInsertOperationCompleted);
            }
            this.InvokeAsync("AuditeInsert", new object[] {
                        audite}, this.AuditeInsertOperationCompleted, userState);
        }
        
        private void OnAuditeInsertOperationCompleted(object arg) {
            if ((this.AuditeInsertCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AuditeInsertCompleted(this, new AuditeInsertCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string passwordField;
        
        private string loginField;

        private System.Xml.XmlAttribute[] anyAttrField;
        
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public string Login {
            get {
                return this.loginField;
            }
            set {
                this.loginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class cOperationResult {
        
        private bool isErrorField;
        
        private string sErrField;
        
        private int iErrField;
        
        public bool IsError {
            get {
                return this.isErrorField;
            }
            set {
                this.isErrorField = value;
            }
        }
        
        public string sErr {
            get {
                return this.sErrField;
            }
            set {
                this.sErrField = value;
            }
        }
        
        public int iErr {
            get {
                return this.iErrField;
            }
            set {
                this.iErrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Qualification {
        
        private string codeField;
        
        private string valeurField;
        
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        public string Valeur {
            get {
                return this.valeurField;
            }
            set {
                this.valeurField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Audite {
        
        private System.Nullable<int> idAuditeField;
        
        private TypeProtection protectionField;
        
        private string idClientField;
        
        private string produitField;
        
        private string versionField;
        
        private string domaineField;
        
        private System.DateTime dateMAJField;
        
        private Qualification[] qualifsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdAudite {
            get {
                return this.idAuditeField;
            }
            set {
                this.idAuditeField = value;
            }
        }
        
        public TypeProtection Protection {
            get {
                return this.protectionField;
            }
            set {
                this.protectionField = value;
            }
        }
        
        public string IdClient {
            get {
                return this.idClientField;
            }
            set {
                this.idClientField = value;
            }
        }
        
        public string Produit {
            get {
                return this.produitField;
            }
            set {
                this.produitField = value;
            }
        }
        
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public string Domaine {
            get {
                return this.domaineField;
            }
            set {
                this.domaineField = value;
            }
        }
        
        public System.DateTime DateMAJ {
            get {
                return this.dateMAJField;
            }
            set {
                this.dateMAJField = value;
            }
        }
        
        public Qualification[] Qualifs {
            get {
                return this.qualifsField;
            }
            set {
                this.qualifsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AuditeInsertCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AuditeInsertCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public cOperationResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((cOperationResult)(this.results[0]));
            }
        }
        
        public Audite audite {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Audite)(this.results[1]));
            }
        }
    }
}
