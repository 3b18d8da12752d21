/*
 * Exposes three string settings whose defaults are address templates for help pages, with {0} and
 * {1} left unformatted. Values pass through the inherited string indexer under keys equal to the
 * property names. Each setting also has an accessor that wraps its entry from the inherited
 * Properties collection in a ParameterPropertyInfo, builds it on first read and keeps it in a
 * private field.
 */
namespace Lanlavik.GC.Common {
    using System;
    using Lanlavik.Configuration;
    using PropertyAttributes = Lanlavik.Configuration;
    
    
    /// <summary>
    /// These attributes give this section its own settings group name and name the provider type,
    /// so its keys are kept apart from other sections' groups.
    /// </summary>
    [global::System.Configuration.SettingsGroupNameAttribute("Default.QuestionsReponses")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::Lanlavik.Progiciel.Configuration.ApplicationIHMProvider))]
    public class QuestionsReponsesSection : ParameterSectionBase {
        
        /// <summary>
        /// Cache for InventaireFinCpgProperty, null until its first read.
        /// </summary>
        private ParameterPropertyInfo _inventaireFinCpgProperty;
        
        /// <summary>
        /// Cache for TitreMouvementProperty, null until its first read.
        /// </summary>
        private ParameterPropertyInfo _titreMouvementProperty;
        
        /// <summary>
        /// Cache for OptionCommunicationProperty, null until its first read.
        /// </summary>
        private ParameterPropertyInfo _optionCommunicationProperty;
        /// <summary>
        /// Builds an unowned section; all three caches start out null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public QuestionsReponsesSection() {
        }
        
        /// <summary>
        /// Passes owner straight to the base constructor and keeps no copy of it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public QuestionsReponsesSection(ParameterSectionBase owner) : 
                base(owner) {
        }
        /// <summary>
        /// Stored under the key "InventaireFinCpg". That literal must match the setter's and the
        /// Properties lookup, or reads and writes would use different keys.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/Questions_R%E9pons" +
            "es/QR_Compta%20mat.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string InventaireFinCpg {
            get {
                // A null value comes back as null, but a non-string value makes the cast throw.
                return ((string)(this["InventaireFinCpg"]));
            }
            set {
                this["InventaireFinCpg"] = value;
            }
        }
        
        /// <summary>
        /// Returns the same wrapper on every read after the first.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo InventaireFinCpgProperty {
            get {
                if ((this._inventaireFinCpgProperty == null)) {
                    this._inventaireFinCpgProperty = new ParameterPropertyInfo(this.Properties["InventaireFinCpg"]);
                }
                return this._inventaireFinCpgProperty;
            }
        }
        /// <summary>
        /// Stored under the key "TitreMouvement". Its default is returned raw, with its
        /// placeholders unfilled.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/Questions_R%E9pons" +
            "es/QR_Expeditions.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string TitreMouvement {
            get {
                return ((string)(this["TitreMouvement"]));
            }
            set {
                this["TitreMouvement"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "TitreMouvement" entry.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo TitreMouvementProperty {
            get {
                if ((this._titreMouvementProperty == null)) {
                    this._titreMouvementProperty = new ParameterPropertyInfo(this.Properties["TitreMouvement"]);
                }
                return this._titreMouvementProperty;
            }
        }
        /// <summary>
        /// Stored under the key "OptionCommunication", and read and written the same way as the
        /// other two settings.
        /// </summary>
        [PropertyAttributes::SettingValueAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docs.example/documentations/gc/Aide%20contextuelle/{0}/{1}/Questions_Réponse" +
            "s/FAQ_Option_Communication.htm")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public string OptionCommunication {
            get {
                return ((string)(this["OptionCommunication"]));
            }
            set {
                this["OptionCommunication"] = value;
            }
        }
        
        /// <summary>
        /// Cached description of the "OptionCommunication" entry, built once per instance.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "16.0.1.0")]
        public ParameterPropertyInfo OptionCommunicationProperty {
            get {
                if ((this._optionCommunicationProperty == null)) {
                    this._optionCommunicationProperty = new ParameterPropertyInfo(this.Properties["OptionCommunication"]);
                }
                return this._optionCommunicationProperty;
            }
        }
    }
}
