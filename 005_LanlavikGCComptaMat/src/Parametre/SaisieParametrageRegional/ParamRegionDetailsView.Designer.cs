namespace Lanlavik.GC.ComptaMat.Parametre.SaisieParametrageRegional {
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data.PropertyDescription;
    
    
    /// <summary>
    /// Provides the WPF EntityView class
    /// </summary>
    public class ParamRegionDetailsView : Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails> {
        #region Static Descriptions
        
        /// <summary>
        /// Describes the static EntityViewDescription used to create instances of ParamRegionDetailsView.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView> ParamRegionDetailsViewInstance = new EntityInstanceProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView>();
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, bool?> ChaptSucrePossibleProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, bool?>("ChaptSucrePossible");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, ParametreCst.PeriodPaieTaxeSucreEnum> PeriodPaieTaxeSucreProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, ParametreCst.PeriodPaieTaxeSucreEnum>("PeriodPaieTaxeSucre");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, ParametreCst.PaieTaxeAchVenteVendangeEnum> PaieTaxeAchVenteVendangeProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, ParametreCst.PaieTaxeAchVenteVendangeEnum>("PaieTaxeAchVenteVendange");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, bool?> RecolteProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, bool?>("Recolte");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?> TauxCotisationInterprofProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?>("TauxCotisationInterprof");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, bool?> CotisationVisibleProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, bool?>("CotisationVisible");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?> TauxPerteEmbouteillageProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?>("TauxPerteEmbouteillage");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?> CoeffVinifChampBlancProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?>("CoeffVinifChampBlanc");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?> CoeffVinifChampRougeProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?>("CoeffVinifChampRouge");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?> CoeffVinifNonChampProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?>("CoeffVinifNonChamp");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?> FormuleChampBlancMultipProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?>("FormuleChampBlancMultip");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?> FormuleChampBlancDiviseurProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?>("FormuleChampBlancDiviseur");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?> FormuleChampRougeMultipProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?>("FormuleChampRougeMultip");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?> FormuleChampRougeDiviseurProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, decimal?>("FormuleChampRougeDiviseur");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string> JourChgtCompteAgeProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string>("JourChgtCompteAge");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string> MoisChgtCompteAgeProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string>("MoisChgtCompteAge");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, int?> CompteAgeMaxProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, int?>("CompteAgeMax");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string> FormExempDeclarantProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string>("FormExempDeclarant");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string> FormDouaneProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string>("FormDouane");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string> FormInterprof1Property = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string>("FormInterprof1");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string> FormInterprof2Property = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string>("FormInterprof2");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string> FormLiquiDroitsProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string>("FormLiquiDroits");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string> FormNonApurProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string>("FormNonApur");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string> FormLstdaaProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string>("FormLstdaa");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string> FormDAIProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string>("FormDAI");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string> FormRegistreESProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string>("FormRegistreES");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string> FormRegistreEmbouProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string>("FormRegistreEmbou");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, ParametreCst.TypeSortieParamCRDEnum> TypeSortieCRDProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, ParametreCst.TypeSortieParamCRDEnum>("TypeSortieCRD");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string> FormRegistreESDematProperty = new EntityValueProperty<global::Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails, ParamRegionDetailsView, string>("FormRegistreESDemat");
        #endregion
        
        #region Properties
        
        /// <summary>
        /// Provides strongly-typed access to the ChaptSucrePossible property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> ChaptSucrePossible {
            get {
                return this.GetValue(ChaptSucrePossibleProperty);
            }
            set {
                this.SetValue(ChaptSucrePossibleProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the PeriodPaieTaxeSucre property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ParametreCst.PeriodPaieTaxeSucreEnum PeriodPaieTaxeSucre {
            get {
                return this.GetValue(PeriodPaieTaxeSucreProperty);
            }
            set {
                this.SetValue(PeriodPaieTaxeSucreProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the PaieTaxeAchVenteVendange property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ParametreCst.PaieTaxeAchVenteVendangeEnum PaieTaxeAchVenteVendange {
            get {
                return this.GetValue(PaieTaxeAchVenteVendangeProperty);
            }
            set {
                this.SetValue(PaieTaxeAchVenteVendangeProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the Recolte property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> Recolte {
            get {
                return this.GetValue(RecolteProperty);
            }
            set {
                this.SetValue(RecolteProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the TauxCotisationInterprof property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> TauxCotisationInterprof {
            get {
                return this.GetValue(TauxCotisationInterprofProperty);
            }
            set {
                this.SetValue(TauxCotisationInterprofProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the CotisationVisible property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> CotisationVisible {
            get {
                return this.GetValue(CotisationVisibleProperty);
            }
            set {
                this.SetValue(CotisationVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the TauxPerteEmbouteillage property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> TauxPerteEmbouteillage {
            get {
                return this.GetValue(TauxPerteEmbouteillageProperty);
            }
            set {
                this.SetValue(TauxPerteEmbouteillageProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the CoeffVinifChampBlanc property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> CoeffVinifChampBlanc {
            get {
                return this.GetValue(CoeffVinifChampBlancProperty);
            }
            set {
                this.SetValue(CoeffVinifChampBlancProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the CoeffVinifChampRouge property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> CoeffVinifChampRouge {
            get {
                return this.GetValue(CoeffVinifChampRougeProperty);
            }
            set {
                this.SetValue(CoeffVinifChampRougeProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the CoeffVinifNonChamp property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> CoeffVinifNonChamp {
            get {
                return this.GetValue(CoeffVinifNonChampProperty);
            }
            set {
                this.SetValue(CoeffVinifNonChampProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the FormuleChampBlancMultip property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> FormuleChampBlancMultip {
            get {
                return this.GetValue(FormuleChampBlancMultipProperty);
            }
            set {
                this.SetValue(FormuleChampBlancMultipProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the FormuleChampBlancDiviseur property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> FormuleChampBlancDiviseur {
            get {
                return this.GetValue(FormuleChampBlancDiviseurProperty);
            }
            set {
                this.SetValue(FormuleChampBlancDiviseurProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the FormuleChampRougeMultip property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> FormuleChampRougeMultip {
            get {
                return this.GetValue(FormuleChampRougeMultipProperty);
            }
            set {
                this.SetValue(FormuleChampRougeMultipProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the FormuleChampRougeDiviseur property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> FormuleChampRougeDiviseur {
            get {
                return this.GetValue(FormuleChampRougeDiviseurProperty);
            }
            set {
                this.SetValue(FormuleChampRougeDiviseurProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the JourChgtCompteAge property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string JourChgtCompteAge {
            get {
                return this.GetValue(JourChgtCompteAgeProperty);
            }
            set {
                this.SetValue(JourChgtCompteAgeProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the MoisChgtCompteAge property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string MoisChgtCompteAge {
            get {
                return this.GetValue(MoisChgtCompteAgeProperty);
            }
            set {
                this.SetValue(MoisChgtCompteAgeProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the CompteAgeMax property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> CompteAgeMax {
            get {
                return this.GetValue(CompteAgeMaxProperty);
            }
            set {
                this.SetValue(CompteAgeMaxProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the FormExempDeclarant property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormExempDeclarant {
            get {
                return this.GetValue(FormExempDeclarantProperty);
            }
            set {
                this.SetValue(FormExempDeclarantProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the FormDouane property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormDouane {
            get {
                return this.GetValue(FormDouaneProperty);
            }
            set {
                this.SetValue(FormDouaneProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the FormInterprof1 property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormInterprof1 {
            get {
                return this.GetValue(FormInterprof1Property);
            }
            set {
                this.SetValue(FormInterprof1Property, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the FormInterprof2 property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormInterprof2 {
            get {
                return this.GetValue(FormInterprof2Property);
            }
            set {
                this.SetValue(FormInterprof2Property, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the FormLiquiDroits property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormLiquiDroits {
            get {
                return this.GetValue(FormLiquiDroitsProperty);
            }
            set {
                this.SetValue(FormLiquiDroitsProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the FormNonApur property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormNonApur {
            get {
                return this.GetValue(FormNonApurProperty);
            }
            set {
                this.SetValue(FormNonApurProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the FormLstdaa property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormLstdaa {
            get {
                return this.GetValue(FormLstdaaProperty);
            }
            set {
                this.SetValue(FormLstdaaProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the FormDAI property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormDAI {
            get {
                return this.GetValue(FormDAIProperty);
            }
            set {
                this.SetValue(FormDAIProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the FormRegistreES property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormRegistreES {
            get {
                return this.GetValue(FormRegistreESProperty);
            }
            set {
                this.SetValue(FormRegistreESProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the FormRegistreEmbou property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormRegistreEmbou {
            get {
                return this.GetValue(FormRegistreEmbouProperty);
            }
            set {
                this.SetValue(FormRegistreEmbouProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the TypeSortieCRD property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ParametreCst.TypeSortieParamCRDEnum TypeSortieCRD {
            get {
                return this.GetValue(TypeSortieCRDProperty);
            }
            set {
                this.SetValue(TypeSortieCRDProperty, value);
            }
        }
        
        /// <summary>
        /// Provides strongly-typed access to the FormRegistreESDemat property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormRegistreESDemat {
            get {
                return this.GetValue(FormRegistreESDematProperty);
            }
            set {
                this.SetValue(FormRegistreESDematProperty, value);
            }
        }
        #endregion
    }
}
