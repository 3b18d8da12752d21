/*
 * Exposes a fixed set of string settings. Each one defaults to an address template for a help
 * document, with the placeholders {0} and {1}. Each setting is paired with an accessor that
 * returns a description object for it. Reads and writes go through the inherited string indexer,
 * using a key equal to the property name. The only state this class holds is the private caches
 * for those description objects. Each cache is filled on its accessor's first read and reused
 * afterwards. The returned values are not formatted here, so callers must fill the placeholders
 * themselves.
 */
namespace Lanlavik.GC.Common {
    using System;
    using Lanlavik.Configuration;
    using PropertyAttributes = Lanlavik.Configuration;
    
    
    /// <summary>
    /// The two attributes give the settings group name and the provider type for this section. They
    /// are metadata only, so they take effect when the settings infrastructure reads them from the
    /// class, not through any code in this body.
    /// </summary>
    [global::System.Configuration.SettingsGroupNameAttribute("Default.EnSavoirPlus")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::Lanlavik.Progiciel.Configuration.ApplicationIHMProvider))]
    public class EnSavoirPlusSection : ParameterSectionBase {
        
        /// <summary>
        /// Cache for RecolteVCIProperty. It is null until that accessor is first read, then set
        /// once and returned on every later read.
        /// </summary>
        private ParameterPropertyInfo _recolteVCIProperty;
        
        /// <summary>
        /// Cache behind DRMDematProperty, null until its first read.
        /// </summary>
        private ParameterPropertyInfo _dRMDematProperty;
        
        /// <summary>
        /// Cache behind GestionFamilleVCIProperty, filled lazily on first access.
        /// </summary>
        private ParameterPropertyInfo _gestionFamilleVCIProperty;
        
        /// <summary>
        /// Cache behind GestionFamilleAcquittesProperty, filled lazily on first access.
        /// </summary>
        private ParameterPropertyInfo _gestionFamilleAcquittesProperty;
        
        /// <summary>
        /// Cache behind TPVMouvementsEspecesProperty, null until first read.
        /// </summary>
        private ParameterPropertyInfo _tPVMouvementsEspecesProperty;
        
        /// <summary>
        /// Cache behind CleConnecteurProperty, null until first read.
        /// </summary>
        private ParameterPropertyInfo _cleConnecteurProperty;
        
        /// <summary>
        /// Cache behind ParamTPVPosteProperty, filled lazily on first access.
        /// </summary>
        private ParameterPropertyInfo _paramTPVPosteProperty;
        
        /// <summary>
        /// Cache behind RapportErreurDRMStockFinNegatifProperty, null until first read.
        /// </summary>
        private ParameterPropertyInfo _rapportErreurDRMStockFinNegatifProperty;
        
        /// <summary>
        /// Cache behind RapportErreurDRMStockDebutNegatifProperty, null until first read.
        /// </summary>
        private ParameterPropertyInfo _rapportErreurDRMStockDebutNegatifProperty;
        
        /// <summary>
        /// Cache behind DRMSommaireProperty, filled lazily on first access.
        /// </summary>
        private ParameterPropertyInfo _dRMSommaireProperty;
        
        /// <summary>
        /// Cache behind AssistantChangementLibelleCielProperty, null until first read.
        /// </summary>
        private ParameterPropertyInfo _assistantChangementLibelleCielProperty;
        
        /// <summary>
        /// Cache behind RapportErreurDRMVinMousseuxSansTaxeFmtProperty, null until first read.
        /// </summary>
        private ParameterPropertyInfo _rapportErreurDRMVinMousseuxSansTaxeFmtProperty;
        
        /// <summary>
        /// Cache behind MouvementNegatifInterditProperty, filled lazily on first access.
        /// </summary>
        private ParameterPropertyInfo _mouvementNegatifInterditProperty;
        
        /// <summary>
        /// Cache behind MouvementNonReprisProperty, filled lazily on first access.
        /// </summary>
        private ParameterPropertyInfo _mouvementNonReprisProperty;
        
        /// <summary>
        /// Cache behind CodeInterproIntersudProperty, null until first read.
        /// </summary>
        private ParameterPropertyInfo _codeInterproIntersudProperty;
        
        /// <summary>
        /// Cache behind CodeInterproBourgogneProperty, null until first read.
        /// </summary>
        private ParameterPropertyInfo _codeInterproBourgogneProperty;
        
        /// <summary>
        /// Cache behind PurgeProperty, filled lazily on first access.
        /// </summary>
        private ParameterPropertyInfo _purgeProperty;
        
        /// <summary>
        /// Cache behind ParametrageMailProperty, null until first read.
        /// </summary>
        private ParameterPropertyInfo _parametrageMailProperty;
        
        /// <summary>
        /// Cache behind ExportTVAUEProperty, null until first read.
        /// </summary>
        private ParameterPropertyInfo _exportTVAUEProperty;
        /// <summary>
        /// Builds a section without an owner. The base class's parameterless constructor runs
        /// before this empty body, and every cache field starts out null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public EnSavoirPlusSection() {
        }
        
        /// <summary>
        /// Passes owner to the base constructor unchanged. This class keeps no reference of its own
        /// to it, so any behaviour tied to the owner lives in the base class.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public EnSavoirPlusSection(ParameterSectionBase owner) : 
                base(owner) {
        }
        /// <summary>
        /// String setting stored under the key "RecolteVCI". Its declared default is an address
        /// template containing {0} and {1}, and it is returned exactly as stored, with the
        /// placeholders still in place.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/En%20savoir%20plus/" +
            "Recolte_VCI.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string RecolteVCI {
            get {
                // The cast to string lets a null through as null, but throws InvalidCastException
                // if the indexer ever yields an object that is not a string.
                return ((string)(this["RecolteVCI"]));
            }
            set {
                // This key literal must stay identical to the getter's and to the one in
                // RecolteVCIProperty. They are separate strings, and a mismatch would make writes
                // land under a different key than reads.
                this["RecolteVCI"] = value;
            }
        }
        
        /// <summary>
        /// Returns a ParameterPropertyInfo built from the Properties entry named "RecolteVCI". It
        /// describes the setting itself, not its current value.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo RecolteVCIProperty {
            get {
                // On the first read this branch builds the wrapper. Every later read skips it and
                // returns the same instance, so references taken at different times compare equal.
                if ((this._recolteVCIProperty == null)) {
                    this._recolteVCIProperty = new ParameterPropertyInfo(this.Properties["RecolteVCI"]);
                }
                return this._recolteVCIProperty;
            }
        }
        /// <summary>
        /// Example: after DRMDemat = "x", reading DRMDemat yields "x" through the same "DRMDemat"
        /// key, while DRMDematProperty keeps returning the instance cached on its first read.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/En%20savoir%20plus/" +
            "Parametres_Compta_Mat_Demat.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string DRMDemat {
            get {
                // Yields null rather than failing when the stored value is null, because a cast to
                // string accepts null.
                return ((string)(this["DRMDemat"]));
            }
            set {
                // Whatever string is assigned, including one without the {0} and {1} placeholders,
                // is stored as is. No check happens here.
                this["DRMDemat"] = value;
            }
        }
        
        /// <summary>
        /// Gives access to the "DRMDemat" entry of the inherited Properties collection, wrapped
        /// once and cached.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo DRMDematProperty {
            get {
                // The null test is the only guard, so the wrapper is created at most once per
                // section instance in single-threaded use.
                if ((this._dRMDematProperty == null)) {
                    this._dRMDematProperty = new ParameterPropertyInfo(this.Properties["DRMDemat"]);
                }
                return this._dRMDematProperty;
            }
        }
        /// <summary>
        /// Setting under the key "GestionFamilleVCI". Its default points at a separate help page
        /// from RecolteVCI's, even though both names mention VCI.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/En%20savoir%20plus/" +
            "Gestion_VCI.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string GestionFamilleVCI {
            get {
                // Same cast rule as the other getters: null passes, and a non-string value throws.
                return ((string)(this["GestionFamilleVCI"]));
            }
            set {
                this["GestionFamilleVCI"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "GestionFamilleVCI" entry, created on first access.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo GestionFamilleVCIProperty {
            get {
                if ((this._gestionFamilleVCIProperty == null)) {
                    this._gestionFamilleVCIProperty = new ParameterPropertyInfo(this.Properties["GestionFamilleVCI"]);
                }
                return this._gestionFamilleVCIProperty;
            }
        }
        /// <summary>
        /// Setting under the key "GestionFamilleAcquittes". Its default template carries the same
        /// two placeholders as the others.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/En%20savoir%20plus/" +
            "Saisie_Acquitt%C3%A9s.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string GestionFamilleAcquittes {
            get {
                return ((string)(this["GestionFamilleAcquittes"]));
            }
            set {
                this["GestionFamilleAcquittes"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "GestionFamilleAcquittes" entry.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo GestionFamilleAcquittesProperty {
            get {
                // Built only when the field is still null, so the Properties lookup for this key
                // runs once per instance.
                if ((this._gestionFamilleAcquittesProperty == null)) {
                    this._gestionFamilleAcquittesProperty = new ParameterPropertyInfo(this.Properties["GestionFamilleAcquittes"]);
                }
                return this._gestionFamilleAcquittesProperty;
            }
        }
        /// <summary>
        /// Setting under the key "TPVMouvementsEspeces". The default is an address template
        /// returned raw, so a caller has to substitute {0} and {1} before using it.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/En%20savoir%20plus/" +
            "Mouvements_Espèces.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string TPVMouvementsEspeces {
            get {
                return ((string)(this["TPVMouvementsEspeces"]));
            }
            set {
                this["TPVMouvementsEspeces"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "TPVMouvementsEspeces" entry, created lazily.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo TPVMouvementsEspecesProperty {
            get {
                if ((this._tPVMouvementsEspecesProperty == null)) {
                    this._tPVMouvementsEspecesProperty = new ParameterPropertyInfo(this.Properties["TPVMouvementsEspeces"]);
                }
                return this._tPVMouvementsEspecesProperty;
            }
        }
        /// <summary>
        /// Setting under the key "CleConnecteur". Like every other setting in this class it is a
        /// plain string with a template default.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/En%20savoir%20plus/" +
            "Cle_connecteur.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string CleConnecteur {
            get {
                return ((string)(this["CleConnecteur"]));
            }
            set {
                this["CleConnecteur"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "CleConnecteur" entry.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo CleConnecteurProperty {
            get {
                if ((this._cleConnecteurProperty == null)) {
                    this._cleConnecteurProperty = new ParameterPropertyInfo(this.Properties["CleConnecteur"]);
                }
                return this._cleConnecteurProperty;
            }
        }
        /// <summary>
        /// Setting under the key "ParamTPVPoste". Changing the property name without changing the
        /// three key literals would leave the stored value reachable only under the old key.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/En%20savoir%20plus/" +
            "Param_TPV_Poste.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string ParamTPVPoste {
            get {
                return ((string)(this["ParamTPVPoste"]));
            }
            set {
                this["ParamTPVPoste"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "ParamTPVPoste" entry, created on first read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo ParamTPVPosteProperty {
            get {
                if ((this._paramTPVPosteProperty == null)) {
                    this._paramTPVPosteProperty = new ParameterPropertyInfo(this.Properties["ParamTPVPoste"]);
                }
                return this._paramTPVPosteProperty;
            }
        }
        /// <summary>
        /// Setting under the key "RapportErreurDRMStockFinNegatif". Its default document is the
        /// same as RapportErreurDRMStockDebutNegatif's, but each is stored under its own key, so
        /// changing one leaves the other as it was.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/Documentations/GC/Aide%20contextuelle/{0}/{1}/DRM_DEMAT_PDF/" +
            "MEP_Stocks.pdf")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string RapportErreurDRMStockFinNegatif {
            get {
                return ((string)(this["RapportErreurDRMStockFinNegatif"]));
            }
            set {
                this["RapportErreurDRMStockFinNegatif"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "RapportErreurDRMStockFinNegatif" entry.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo RapportErreurDRMStockFinNegatifProperty {
            get {
                if ((this._rapportErreurDRMStockFinNegatifProperty == null)) {
                    this._rapportErreurDRMStockFinNegatifProperty = new ParameterPropertyInfo(this.Properties["RapportErreurDRMStockFinNegatif"]);
                }
                return this._rapportErreurDRMStockFinNegatifProperty;
            }
        }
        /// <summary>
        /// Setting under the key "RapportErreurDRMStockDebutNegatif". Its default matches the
        /// previous setting's, so the two only diverge once one of them is assigned.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/Documentations/GC/Aide%20contextuelle/{0}/{1}/DRM_DEMAT_PDF/" +
            "MEP_Stocks.pdf")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string RapportErreurDRMStockDebutNegatif {
            get {
                return ((string)(this["RapportErreurDRMStockDebutNegatif"]));
            }
            set {
                this["RapportErreurDRMStockDebutNegatif"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "RapportErreurDRMStockDebutNegatif" entry.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo RapportErreurDRMStockDebutNegatifProperty {
            get {
                if ((this._rapportErreurDRMStockDebutNegatifProperty == null)) {
                    this._rapportErreurDRMStockDebutNegatifProperty = new ParameterPropertyInfo(this.Properties["RapportErreurDRMStockDebutNegatif"]);
                }
                return this._rapportErreurDRMStockDebutNegatifProperty;
            }
        }
        /// <summary>
        /// Setting under the key "DRMSommaire". Its default template points at a page in the same
        /// folder as most other settings here.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/En%20savoir%20plus/" +
            "MEP_DRM_DEMAT.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string DRMSommaire {
            get {
                return ((string)(this["DRMSommaire"]));
            }
            set {
                this["DRMSommaire"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "DRMSommaire" entry, built on first access.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo DRMSommaireProperty {
            get {
                if ((this._dRMSommaireProperty == null)) {
                    this._dRMSommaireProperty = new ParameterPropertyInfo(this.Properties["DRMSommaire"]);
                }
                return this._dRMSommaireProperty;
            }
        }
        /// <summary>
        /// Setting under the key "AssistantChangementLibelleCiel". Its default points at a document
        /// in a different folder from most settings, which a caller filling {0} and {1} does not
        /// need to know about.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/Documentations/GC/Aide%20contextuelle/{0}/{1}/DRM_DEMAT_PDF/" +
            "Chgment_libelles_CIEL.pdf")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string AssistantChangementLibelleCiel {
            get {
                return ((string)(this["AssistantChangementLibelleCiel"]));
            }
            set {
                this["AssistantChangementLibelleCiel"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "AssistantChangementLibelleCiel" entry.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo AssistantChangementLibelleCielProperty {
            get {
                if ((this._assistantChangementLibelleCielProperty == null)) {
                    this._assistantChangementLibelleCielProperty = new ParameterPropertyInfo(this.Properties["AssistantChangementLibelleCiel"]);
                }
                return this._assistantChangementLibelleCielProperty;
            }
        }
        /// <summary>
        /// Setting under the key "RapportErreurDRMVinMousseuxSansTaxeFmt". Its value is handled
        /// like every other string here: stored and returned without formatting.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/En%20savoir%20plus/" +
            "Saisie_Acquittés.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string RapportErreurDRMVinMousseuxSansTaxeFmt {
            get {
                return ((string)(this["RapportErreurDRMVinMousseuxSansTaxeFmt"]));
            }
            set {
                this["RapportErreurDRMVinMousseuxSansTaxeFmt"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "RapportErreurDRMVinMousseuxSansTaxeFmt" entry.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo RapportErreurDRMVinMousseuxSansTaxeFmtProperty {
            get {
                if ((this._rapportErreurDRMVinMousseuxSansTaxeFmtProperty == null)) {
                    this._rapportErreurDRMVinMousseuxSansTaxeFmtProperty = new ParameterPropertyInfo(this.Properties["RapportErreurDRMVinMousseuxSansTaxeFmt"]);
                }
                return this._rapportErreurDRMVinMousseuxSansTaxeFmtProperty;
            }
        }
        /// <summary>
        /// Setting under the key "MouvementNegatifInterdit". It is read and written through the
        /// inherited indexer like the rest.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/En%20savoir%20plus/" +
            "mvts_negatifs_en_DRM.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string MouvementNegatifInterdit {
            get {
                return ((string)(this["MouvementNegatifInterdit"]));
            }
            set {
                this["MouvementNegatifInterdit"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "MouvementNegatifInterdit" entry, created lazily.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo MouvementNegatifInterditProperty {
            get {
                if ((this._mouvementNegatifInterditProperty == null)) {
                    this._mouvementNegatifInterditProperty = new ParameterPropertyInfo(this.Properties["MouvementNegatifInterdit"]);
                }
                return this._mouvementNegatifInterditProperty;
            }
        }
        /// <summary>
        /// Setting under the key "MouvementNonRepris". Its default is an address template with {0}
        /// and {1}.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/En%20savoir%20plus/" +
            "mouvement_non_repris.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string MouvementNonRepris {
            get {
                return ((string)(this["MouvementNonRepris"]));
            }
            set {
                this["MouvementNonRepris"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "MouvementNonRepris" entry.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo MouvementNonReprisProperty {
            get {
                if ((this._mouvementNonReprisProperty == null)) {
                    this._mouvementNonReprisProperty = new ParameterPropertyInfo(this.Properties["MouvementNonRepris"]);
                }
                return this._mouvementNonReprisProperty;
            }
        }
        /// <summary>
        /// Setting under the key "CodeInterproIntersud". It pairs with CodeInterproBourgogne only
        /// by naming; the two are stored independently.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/En%20savoir%20plus/" +
            "Code_Interpro_Intersud.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string CodeInterproIntersud {
            get {
                return ((string)(this["CodeInterproIntersud"]));
            }
            set {
                this["CodeInterproIntersud"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "CodeInterproIntersud" entry.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo CodeInterproIntersudProperty {
            get {
                if ((this._codeInterproIntersudProperty == null)) {
                    this._codeInterproIntersudProperty = new ParameterPropertyInfo(this.Properties["CodeInterproIntersud"]);
                }
                return this._codeInterproIntersudProperty;
            }
        }
        /// <summary>
        /// Setting under the key "CodeInterproBourgogne". Its default template differs from
        /// CodeInterproIntersud's only in the final page name.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/En%20savoir%20plus/" +
            "Code_Interpro_Bourgogne.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string CodeInterproBourgogne {
            get {
                return ((string)(this["CodeInterproBourgogne"]));
            }
            set {
                this["CodeInterproBourgogne"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "CodeInterproBourgogne" entry.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo CodeInterproBourgogneProperty {
            get {
                if ((this._codeInterproBourgogneProperty == null)) {
                    this._codeInterproBourgogneProperty = new ParameterPropertyInfo(this.Properties["CodeInterproBourgogne"]);
                }
                return this._codeInterproBourgogneProperty;
            }
        }
        /// <summary>
        /// Setting under the key "Purge". Despite the name it only holds a string, and reading or
        /// writing it triggers nothing else in this class.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/En%20savoir%20plus/" +
            "Purge.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string Purge {
            get {
                return ((string)(this["Purge"]));
            }
            set {
                this["Purge"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "Purge" entry, created on first read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo PurgeProperty {
            get {
                if ((this._purgeProperty == null)) {
                    this._purgeProperty = new ParameterPropertyInfo(this.Properties["Purge"]);
                }
                return this._purgeProperty;
            }
        }
        /// <summary>
        /// Setting under the key "ParametrageMail". Its default points at a document in another
        /// folder, still with the {0} and {1} placeholders.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/Docs/" +
            "Documentation_envoi_de_mail.pdf")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string ParametrageMail {
            get {
                return ((string)(this["ParametrageMail"]));
            }
            set {
                this["ParametrageMail"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "ParametrageMail" entry.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo ParametrageMailProperty {
            get {
                if ((this._parametrageMailProperty == null)) {
                    this._parametrageMailProperty = new ParameterPropertyInfo(this.Properties["ParametrageMail"]);
                }
                return this._parametrageMailProperty;
            }
        }
        /// <summary>
        /// Setting under the key "ExportTVAUE". It is the last of the section's nineteen string
        /// settings.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/En%20savoir%20plus/" +
            "TVA_Application_Pays_UE.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string ExportTVAUE {
            get {
                return ((string)(this["ExportTVAUE"]));
            }
            set {
                this["ExportTVAUE"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "ExportTVAUE" entry, following the same build-once pattern as
        /// every other accessor here.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo ExportTVAUEProperty {
            get {
                if ((this._exportTVAUEProperty == null)) {
                    this._exportTVAUEProperty = new ParameterPropertyInfo(this.Properties["ExportTVAUE"]);
                }
                return this._exportTVAUEProperty;
            }
        }
    }
}
