namespace Lanlavik.GC.GestionCom.Tiers.Lookup {
    
    public class ClientFournisseurListeEntrepriseView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise> {
        
        #region ClientFournisseurListeEntrepriseViewInstance
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView> ClientFournisseurListeEntrepriseViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView>();
        #endregion
        
        #region CapitalSocialProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView, System.Nullable<double>> CapitalSocialProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView, System.Nullable<double>>("CapitalSocial");
        #endregion
        
        #region CategorieJuridiqueProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView, string> CategorieJuridiqueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView, string>("CategorieJuridique");
        #endregion
        
        #region NicProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView, string> NicProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView, string>("Nic");
        #endregion
        
        #region NomCommercialProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView, string> NomCommercialProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView, string>("NomCommercial");
        #endregion
        
        #region NrTvaProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView, string> NrTvaProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView, string>("NrTva");
        #endregion
        
        #region SirenProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView, string> SirenProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView, string>("Siren");
        #endregion
        
        #region SiretProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView, string> SiretProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView, string>("Siret");
        #endregion
        
        #region VilleRCSProperty
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView, string> VilleRCSProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeEntreprise, ClientFournisseurListeEntrepriseView, string>("VilleRCS");
        #endregion

        #region Properties
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> CapitalSocial {
            get {
                return base.GetValue<System.Nullable<double> >(CapitalSocialProperty);
            }
            set {
                base.SetValue<System.Nullable<double> >(CapitalSocialProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CategorieJuridique {
            get {
                return base.GetValue<string>(CategorieJuridiqueProperty);
            }
            set {
                base.SetValue<string>(CategorieJuridiqueProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Nic {
            get {
                return base.GetValue<string>(NicProperty);
            }
            set {
                base.SetValue<string>(NicProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomCommercial {
            get {
                return base.GetValue<string>(NomCommercialProperty);
            }
            set {
                base.SetValue<string>(NomCommercialProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrTva {
            get {
                return base.GetValue<string>(NrTvaProperty);
            }
            set {
                base.SetValue<string>(NrTvaProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Siren {
            get {
                return base.GetValue<string>(SirenProperty);
            }
            set {
                base.SetValue<string>(SirenProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Siret {
            get {
                return base.GetValue<string>(SiretProperty);
            }
            set {
                base.SetValue<string>(SiretProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string VilleRCS {
            get {
                return base.GetValue<string>(VilleRCSProperty);
            }
            set {
                base.SetValue<string>(VilleRCSProperty, value);
            }
        }
        #endregion
    }
}
