namespace Lanlavik.GC.GestionCom.Tiers.Lookup {
    
    public class ClientFournisseurListeDocumentsView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments> {
        
        #region ClientFournisseurListeDocumentsViewInstance
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView> ClientFournisseurListeDocumentsViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView>();
        #endregion
        
        #region FormeBcEmailProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string> FormeBcEmailProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string>("FormeBcEmail");
        #endregion
        
        #region FormeBcPapierProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string> FormeBcPapierProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string>("FormeBcPapier");
        #endregion
        
        #region FormeBlEmailProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string> FormeBlEmailProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string>("FormeBlEmail");
        #endregion
        
        #region FormeBlPapierProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string> FormeBlPapierProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string>("FormeBlPapier");
        #endregion
        
        #region FormeBrEmailProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string> FormeBrEmailProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string>("FormeBrEmail");
        #endregion
        
        #region FormeBrPapierProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string> FormeBrPapierProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string>("FormeBrPapier");
        #endregion
        
        #region FormeDevisEmailProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string> FormeDevisEmailProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string>("FormeDevisEmail");
        #endregion
        
        #region FormeDevisPapierProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string> FormeDevisPapierProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string>("FormeDevisPapier");
        #endregion
        
        #region FormeFactureEmailProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string> FormeFactureEmailProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string>("FormeFactureEmail");
        #endregion
        
        #region FormeFacturePapierProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string> FormeFacturePapierProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string>("FormeFacturePapier");
        #endregion
        
        #region LangueEditionProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string> LangueEditionProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, string>("LangueEdition");
        #endregion
        
        #region NbExemplaireBcProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, System.Nullable<int>> NbExemplaireBcProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, System.Nullable<int>>("NbExemplaireBc");
        #endregion
        
        #region NbExemplaireBlProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, System.Nullable<int>> NbExemplaireBlProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, System.Nullable<int>>("NbExemplaireBl");
        #endregion
        
        #region NbExemplaireBrProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, System.Nullable<int>> NbExemplaireBrProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, System.Nullable<int>>("NbExemplaireBr");
        #endregion
        
        #region NbExemplaireDevisProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, System.Nullable<int>> NbExemplaireDevisProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, System.Nullable<int>>("NbExemplaireDevis");
        #endregion
        
        #region NbExemplaireFactureProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, System.Nullable<int>> NbExemplaireFactureProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, System.Nullable<int>>("NbExemplaireFacture");
        #endregion
        
        #region EstDocCompatibleEDIProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, System.Nullable<bool>> EstDocCompatibleEDIProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeDocuments, ClientFournisseurListeDocumentsView, System.Nullable<bool>>("EstDocCompatibleEDI");
        #endregion

        #region Properties
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormeBcEmail {
            get {
                return base.GetValue<string>(FormeBcEmailProperty);
            }
            set {
                base.SetValue<string>(FormeBcEmailProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormeBcPapier {
            get {
                return base.GetValue<string>(FormeBcPapierProperty);
            }
            set {
                base.SetValue<string>(FormeBcPapierProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormeBlEmail {
            get {
                return base.GetValue<string>(FormeBlEmailProperty);
            }
            set {
                base.SetValue<string>(FormeBlEmailProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormeBlPapier {
            get {
                return base.GetValue<string>(FormeBlPapierProperty);
            }
            set {
                base.SetValue<string>(FormeBlPapierProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormeBrEmail {
            get {
                return base.GetValue<string>(FormeBrEmailProperty);
            }
            set {
                base.SetValue<string>(FormeBrEmailProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormeBrPapier {
            get {
                return base.GetValue<string>(FormeBrPapierProperty);
            }
            set {
                base.SetValue<string>(FormeBrPapierProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormeDevisEmail {
            get {
                return base.GetValue<string>(FormeDevisEmailProperty);
            }
            set {
                base.SetValue<string>(FormeDevisEmailProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormeDevisPapier {
            get {
                return base.GetValue<string>(FormeDevisPapierProperty);
            }
            set {
                base.SetValue<string>(FormeDevisPapierProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormeFactureEmail {
            get {
                return base.GetValue<string>(FormeFactureEmailProperty);
            }
            set {
                base.SetValue<string>(FormeFactureEmailProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormeFacturePapier {
            get {
                return base.GetValue<string>(FormeFacturePapierProperty);
            }
            set {
                base.SetValue<string>(FormeFacturePapierProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LangueEdition {
            get {
                return base.GetValue<string>(LangueEditionProperty);
            }
            set {
                base.SetValue<string>(LangueEditionProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NbExemplaireBc {
            get {
                return base.GetValue<System.Nullable<int> >(NbExemplaireBcProperty);
            }
            set {
                base.SetValue<System.Nullable<int> >(NbExemplaireBcProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NbExemplaireBl {
            get {
                return base.GetValue<System.Nullable<int> >(NbExemplaireBlProperty);
            }
            set {
                base.SetValue<System.Nullable<int> >(NbExemplaireBlProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NbExemplaireBr {
            get {
                return base.GetValue<System.Nullable<int> >(NbExemplaireBrProperty);
            }
            set {
                base.SetValue<System.Nullable<int> >(NbExemplaireBrProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NbExemplaireDevis {
            get {
                return base.GetValue<System.Nullable<int> >(NbExemplaireDevisProperty);
            }
            set {
                base.SetValue<System.Nullable<int> >(NbExemplaireDevisProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NbExemplaireFacture {
            get {
                return base.GetValue<System.Nullable<int> >(NbExemplaireFactureProperty);
            }
            set {
                base.SetValue<System.Nullable<int> >(NbExemplaireFactureProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstDocCompatibleEDI {
            get {
                return base.GetValue<System.Nullable<bool> >(EstDocCompatibleEDIProperty);
            }
            set {
                base.SetValue<System.Nullable<bool> >(EstDocCompatibleEDIProperty, value);
            }
        }
        #endregion
    }
}
