/*
 * Binds the Connecteur entity to the settings screen through static descriptors, one per field,
 * each built with the field name as a string. Every property below reads and writes through
 * GetValue or SetValue with its descriptor, so the descriptor is the shared key between this view,
 * its change events and DefineProperties. The static constructor in the hand-written half of this
 * partial class calls DefineProperties to set length limits, then attaches Changed handlers to the
 * AdresseSiteWeb, Cle and TypeConnecteur descriptors. The five reference fields come back as child
 * views with getters only, and their own fields are edited on those children.
 */
namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur
{
    #pragma warning disable 1591
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public partial class ConnecteurView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur>
    {
        /// <summary>
        /// <para>ConnecteurView instance property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView> ConnecteurViewInstance = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView>();
        
        /// <summary>
        /// <para>Id dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.Guid> IdProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.Guid>("Id");
        
        /// <summary>
        /// <para>AdresseSiteWeb dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.String> AdresseSiteWebProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.String>("AdresseSiteWeb");
        
        /// <summary>
        /// <para>Cle dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.String> CleProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.String>("Cle");
        
        /// <summary>
        /// <para>CheminExport dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.String> CheminExportProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.String>("CheminExport");
        
        /// <summary>
        /// <para>CheminImport dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.String> CheminImportProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.String>("CheminImport");
        
        /// <summary>
        /// <para>Code dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.String> CodeProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.String>("Code");
        
        /// <summary>
        /// <para>CodeLangueExterne dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.String> CodeLangueExterneProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.String>("CodeLangueExterne");
        
        /// <summary>
        /// <para>EstVisible dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.Nullable<global::System.Boolean>> EstVisibleProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.Nullable<global::System.Boolean>>("EstVisible");
        
        /// <summary>
        /// <para>EtatSynchro dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.EtatSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatSynchroConnecteurView> EtatSynchroProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.EtatSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatSynchroConnecteurView>("EtatSynchro");
        
        /// <summary>
        /// <para>ModeCommunication dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.ModeCommunicationConnecteurEnum> ModeCommunicationProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.ModeCommunicationConnecteurEnum>("ModeCommunication");
        
        /// <summary>
        /// <para>MAJConnecteur dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeMiseAJourConnecteurEnum> MAJConnecteurProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeMiseAJourConnecteurEnum>("MAJConnecteur");
        
        /// <summary>
        /// <para>ParamEnvoiArticles dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamEnvoiArticlesConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamEnvoiArticlesConnecteurView> ParamEnvoiArticlesProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamEnvoiArticlesConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamEnvoiArticlesConnecteurView>("ParamEnvoiArticles");
        
        /// <summary>
        /// <para>ParamEnvoiClients dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamEnvoiClientsConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamEnvoiClientsConnecteurView> ParamEnvoiClientsProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamEnvoiClientsConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamEnvoiClientsConnecteurView>("ParamEnvoiClients");
        
        /// <summary>
        /// <para>ParamReceptionDocuments dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamReceptionDocumentsConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamReceptionDocumentsConnecteurView> ParamReceptionDocumentsProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamReceptionDocumentsConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamReceptionDocumentsConnecteurView>("ParamReceptionDocuments");
        
        /// <summary>
        /// <para>ParamReceptionTiers dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamReceptionTiersConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamReceptionTiersConnecteurView> ParamReceptionTiersProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamReceptionTiersConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamReceptionTiersConnecteurView>("ParamReceptionTiers");
        
        /// <summary>
        /// <para>TypeConnecteur dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.Nullable<global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeConnecteurEnum>> TypeConnecteurProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.Nullable<global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeConnecteurEnum>>("TypeConnecteur");
        
        /// <summary>
        /// <para>TypeVersionPrestashop dependency property.</para>
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.Nullable<global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeVersionPrestashopEnum>> TypeVersionPrestashopProperty = 
            new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurView, global::System.Nullable<global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeVersionPrestashopEnum>>("TypeVersionPrestashop");
        
        /// <summary>
        /// Sets maximum string lengths on five descriptors. It is called from the static
        /// constructor before any Changed handler is attached. In C#, static field initializers run
        /// before a static constructor body, so every descriptor used here already exists when it
        /// runs. CodeLangueExterne is the one string field that gets no limit from this method.
        /// </summary>
        private static void DefineProperties()
        {
            // Code has its own size constant, separate from the one shared by the web address and
            // the two paths.
            CodeProperty.MaxLength = global::Lanlavik.GC.Common.CommonCst.TailleDonnees.CodeConnecteurTaille;
            
            // AdresseSiteWeb shares this constant with CheminExport and CheminImport, so changing
            // the constant moves all three limits at once.
            AdresseSiteWebProperty.MaxLength = global::Lanlavik.GC.Common.CommonCst.TailleDonnees.LibelleDiversModeCommunicationConecteurTaille;
            
            // Cle uses a key-specific constant rather than the shared one.
            // TypeConnecteurProperty_Changed sets Cle to null when the derived mode is Csv.
            CleProperty.MaxLength = global::Lanlavik.GC.Common.CommonCst.TailleDonnees.LibelleClePrestashopTaille;
            
            // In Csv mode the default written here is ProgramPath combined with the root export
            // folder name, so a longer install path gives a longer value under this same limit.
            CheminExportProperty.MaxLength = global::Lanlavik.GC.Common.CommonCst.TailleDonnees.LibelleDiversModeCommunicationConecteurTaille;
            
            // CheminImport gets the same constant and the same default path as CheminExport.
            CheminImportProperty.MaxLength = global::Lanlavik.GC.Common.CommonCst.TailleDonnees.LibelleDiversModeCommunicationConecteurTaille;
        }
        
        /// <summary>
        /// <para>Gets or sets the Id.</para>
        /// </summary>
        /// <value>
        /// <para>The value of Id.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid Id
        {
            // Id is a Guid. No Changed handler in this document is attached to IdProperty.
            get
            {
                return this.GetValue(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the AdresseSiteWeb.</para>
        /// </summary>
        /// <value>
        /// <para>The value of AdresseSiteWeb.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String AdresseSiteWeb
        {
            // TypeConnecteurProperty_Changed writes this field. If the type is ERPStandard and the
            // derived mode is WebService, it stores the authorization link from the API helper. If
            // the mode is Csv, it sets the field to null. AdresseSiteWebRightType passes true to
            // ReadOnlyToRightType for ERPStandard.
            get
            {
                return this.GetValue(AdresseSiteWebProperty);
            }
            set
            {
                // The static constructor attaches AdresseSiteWebProperty_Changed to this
                // descriptor. That handler calls BeginEdit on the view and then sets
                // CodeLangueExterne to string.Empty, so a change of address also wipes the
                // external language code.
                this.SetValue(AdresseSiteWebProperty, value);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the Cle.</para>
        /// </summary>
        /// <value>
        /// <para>The value of Cle.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String Cle
        {
            // The label shown for this field comes from LibelleCle. LibelleCle returns the
            // authorization-code resource for ERPStandard and the key resource for every other
            // type, null included.
            get
            {
                return this.GetValue(CleProperty);
            }
            set
            {
                // CleProperty_Changed, attached in the static constructor, empties
                // CodeLangueExterne through the same ViderCodeLangueExterne path as the address.
                // Example: in Csv mode, TypeConnecteurProperty_Changed sets both AdresseSiteWeb
                // and Cle to null, and each of those writes is bound to a handler that empties the
                // language code.
                this.SetValue(CleProperty, value);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the CheminExport.</para>
        /// </summary>
        /// <value>
        /// <para>The value of CheminExport.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String CheminExport
        {
            // TypeConnecteurProperty_Changed overwrites this path whenever TypeConnecteur gets a
            // value and the derived mode is Csv or WebService. WebService sets it to null and Csv
            // sets it to the default folder, so a path typed by the user does not survive a type
            // change into either mode.
            get
            {
                return this.GetValue(CheminExportProperty);
            }
            set
            {
                this.SetValue(CheminExportProperty, value);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the CheminImport.</para>
        /// </summary>
        /// <value>
        /// <para>The value of CheminImport.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String CheminImport
        {
            // That handler always sets this field together with CheminExport, either both to null
            // or both to the same combined path.
            get
            {
                return this.GetValue(CheminImportProperty);
            }
            set
            {
                this.SetValue(CheminImportProperty, value);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the Code.</para>
        /// </summary>
        /// <value>
        /// <para>The value of Code.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String Code
        {
            // Code carries the MaxLength taken from CodeConnecteurTaille in DefineProperties. No
            // Changed handler in this document is attached to it.
            get
            {
                return this.GetValue(CodeProperty);
            }
            set
            {
                this.SetValue(CodeProperty, value);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the CodeLangueExterne.</para>
        /// </summary>
        /// <value>
        /// <para>The value of CodeLangueExterne.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String CodeLangueExterne
        {
            // ViderCodeLangueExterne clears this field to string.Empty rather than null, so code
            // reading it after a change of key or address sees an empty string. Either
            // AdresseSiteWeb or Cle changing triggers that clear, and the view enters BeginEdit
            // before the write.
            get
            {
                return this.GetValue(CodeLangueExterneProperty);
            }
            set
            {
                this.SetValue(CodeLangueExterneProperty, value);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the EstVisible.</para>
        /// </summary>
        /// <value>
        /// <para>The value of EstVisible.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Boolean> EstVisible
        {
            // This is a nullable Boolean, so null is a third state separate from false. Any test
            // on it has to deal with all three states.
            get
            {
                return this.GetValue(EstVisibleProperty);
            }
            set
            {
                this.SetValue(EstVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the EtatSynchro.</para>
        /// </summary>
        /// <value>
        /// <para>The value of EtatSynchro.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatSynchroConnecteurView EtatSynchro
        {
            // Getter only: the linked EtatSynchroConnecteur is exposed as an
            // EtatSynchroConnecteurView through its reference descriptor, and the reference itself
            // cannot be replaced through this view.
            get
            {
                return this.GetValue(EtatSynchroProperty);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the ModeCommunication.</para>
        /// </summary>
        /// <value>
        /// <para>The value of ModeCommunication.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Import.Connecteurs.ModeCommunicationConnecteurEnum ModeCommunication
        {
            // The mode is not nullable. TypeConnecteurProperty_Changed overwrites it with
            // ConnecteurRules.DefinirModeCommunication each time TypeConnecteur gets a value, so a
            // manual choice lasts only until the type changes again. VisibiliteCsv returns Visible
            // only for Csv; WebService and any other value give Collapsed.
            get
            {
                return this.GetValue(ModeCommunicationProperty);
            }
            set
            {
                // ModeCommunicationCsvRightType and ModeCommunicationWebserviceRightType list this
                // property in DependOn. Each one passes false to ReadOnlyToRightType only when
                // TypeConnecteur has a value and this mode equals its own enum member. Example:
                // with a type set and Csv chosen, the Csv right type gets false and the WebService
                // right type gets true.
                this.SetValue(ModeCommunicationProperty, value);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the MAJConnecteur.</para>
        /// </summary>
        /// <value>
        /// <para>The value of MAJConnecteur.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeMiseAJourConnecteurEnum MAJConnecteur
        {
            // This is a plain TypeMiseAJourConnecteurEnum value. It has no length limit and no
            // Changed handler in this document.
            get
            {
                return this.GetValue(MAJConnecteurProperty);
            }
            set
            {
                this.SetValue(MAJConnecteurProperty, value);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the ParamEnvoiArticles.</para>
        /// </summary>
        /// <value>
        /// <para>The value of ParamEnvoiArticles.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamEnvoiArticlesConnecteurView ParamEnvoiArticles
        {
            // Several computed RightTypes read this child view and name its paths in DependOn,
            // such as ParamEnvoiArticles.SelectionArticles and the EstSelectionnee of any
            // correspondence item, so edits on the child recompute them. Example: when
            // SelectionArticles is AucunArticle, LookupDepotRightType returns Masked before it
            // examines any correspondence.
            get
            {
                return this.GetValue(ParamEnvoiArticlesProperty);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the ParamEnvoiClients.</para>
        /// </summary>
        /// <value>
        /// <para>The value of ParamEnvoiClients.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamEnvoiClientsConnecteurView ParamEnvoiClients
        {
            // ContactsRightType and FiltreClientRightType read SelectionClient here and skip the
            // check when it is null. Example: when their TypeConnecteur test passes and
            // SelectionClient is ToutClientsSaufSelection, FiltreClientRightType passes false to
            // ReadOnlyToRightType; any other non-null selection passes true.
            get
            {
                return this.GetValue(ParamEnvoiClientsProperty);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the ParamReceptionDocuments.</para>
        /// </summary>
        /// <value>
        /// <para>The value of ParamReceptionDocuments.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamReceptionDocumentsConnecteurView ParamReceptionDocuments
        {
            // TypeConnecteurProperty_Changed wraps its write of TypeDocumentGenere on this child
            // between BeginEdit and EndEdit. EstMultiDepot filters the visible company depots by
            // this child's UpdatingEntity.EntrepriseAffecteeId and needs more than one match.
            // MultiDepotRightType is recomputed when that id changes.
            get
            {
                return this.GetValue(ParamReceptionDocumentsProperty);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the ParamReceptionTiers.</para>
        /// </summary>
        /// <value>
        /// <para>The value of ParamReceptionTiers.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamReceptionTiersConnecteurView ParamReceptionTiers
        {
            // This is the child view over ParamReceptionTiersConnecteur. Like the other reference
            // fields, it cannot be replaced through this view.
            get
            {
                return this.GetValue(ParamReceptionTiersProperty);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the TypeConnecteur.</para>
        /// </summary>
        /// <value>
        /// <para>The value of TypeConnecteur.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeConnecteurEnum> TypeConnecteur
        {
            // Null means no type is chosen. TypeConnecteurProperty_Changed returns at once for
            // null, leaving the mode, document type, paths and key as they were. While it is null,
            // ModeCommunicationCsvRightType and ModeCommunicationWebserviceRightType both pass
            // true to ReadOnlyToRightType.
            get
            {
                return this.GetValue(TypeConnecteurProperty);
            }
            set
            {
                // A non-null value starts a fixed sequence in TypeConnecteurProperty_Changed. It
                // derives ModeCommunication, sets TypeDocumentGenere on ParamReceptionDocuments
                // from the two module flags, and then clears or fills the paths and keys according
                // to the new mode. Example: if the rules give WebService for ERPStandard, both
                // paths become null and AdresseSiteWeb receives the authorization link.
                this.SetValue(TypeConnecteurProperty, value);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets the TypeVersionPrestashop.</para>
        /// </summary>
        /// <value>
        /// <para>The value of TypeVersionPrestashop.</para>
        /// </value>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeVersionPrestashopEnum> TypeVersionPrestashop
        {
            // This nullable enum has no length limit, Changed handler or dependent property in
            // this document. Null is distinct from every enum member.
            get
            {
                return this.GetValue(TypeVersionPrestashopProperty);
            }
            set
            {
                this.SetValue(TypeVersionPrestashopProperty, value);
            }
        }
    }
}
