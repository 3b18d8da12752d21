using System; // Sytem
using System.Windows; // DependencyProperty
using Lanlavik.Windows.Data; // EntityViewBase
using Lanlavik.Windows.Data.PropertyDescription; // EntityValueProperty
using Lanlavik.Gc.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur;
using Lanlavik.Gc.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.Properties;
namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur {
    /// <summary>
    /// HistoriqueReceptionConnecteur View on Business Object "HistoriqueReceptionConnecteur"
    /// </summary>
    public class HistoriqueReceptionConnecteurView :  Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueReceptionConnecteur>
{
        #region Entities
        /// <summary>
        /// Identifier for the View on property HistoriqueReceptionConnecteurViewInstance
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView> HistoriqueReceptionConnecteurViewInstance = new EntityInstanceProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView>();
        #endregion

        #region Properties
        /// <summary>
        /// Gets the full name of the tiers (name then first name)
        /// </summary>
        public string NomComplet {
            get {
                return NomTiers + " " + PrenomTiers;
            }
        }

        /// <summary>
        /// Gets the translated label of TypeDonneeSynchroConnecteur
        /// </summary>
        public string TypeDonneeSynchroConnecteurTraduit {
            get {
                return Lanlavik.Data.EnumHelper.GetResourceString<TypeDonneesSynchroConnecteurEnum>(TypeDonneeSynchroConnecteur);
            }
        }

        /// <summary>
        /// Gets or sets a property value CodeConnecteur
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeConnecteur {
            get {
                return base.GetValue<string>(CodeConnecteurProperty);
            }
            set {
                base.SetValue<string>(CodeConnecteurProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property CodeConnecteur
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, string> CodeConnecteurProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, string>("CodeConnecteur");
        
        /// <summary>
        /// Gets or sets a property value CodeTiers
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeTiers {
            get {
                return base.GetValue<string>(CodeTiersProperty);
            }
            set {
                base.SetValue<string>(CodeTiersProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property CodeTiers
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, string> CodeTiersProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, string>("CodeTiers");
        
        /// <summary>
        /// Gets or sets a property value CodeTiersExterne
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeTiersExterne {
            get {
                return base.GetValue<string>(CodeTiersExterneProperty);
            }
            set {
                base.SetValue<string>(CodeTiersExterneProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property CodeTiersExterne
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, string> CodeTiersExterneProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, string>("CodeTiersExterne");
        
        /// <summary>
        /// Gets or sets a property value ConnecteurId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ConnecteurId {
            get {
                return base.GetValue<System.Guid>(ConnecteurIdProperty);
            }
            set {
                base.SetValue<System.Guid>(ConnecteurIdProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property ConnecteurId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, System.Guid> ConnecteurIdProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, System.Guid>("ConnecteurId");
        
        /// <summary>
        /// Gets or sets a property value DocumentId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> DocumentId {
            get {
                return base.GetValue<System.Nullable<System.Guid>>(DocumentIdProperty);
            }
            set {
                base.SetValue<System.Nullable<System.Guid>>(DocumentIdProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property DocumentId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, System.Nullable<System.Guid>> DocumentIdProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, System.Nullable<System.Guid>>("DocumentId");
        
        /// <summary>
        /// Gets or sets a property value DtAchat
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtAchat {
            get {
                return base.GetValue<System.Nullable<System.DateTime>>(DtAchatProperty);
            }
            set {
                base.SetValue<System.Nullable<System.DateTime>>(DtAchatProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property DtAchat
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, System.Nullable<System.DateTime>> DtAchatProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, System.Nullable<System.DateTime>>("DtAchat");
        
        /// <summary>
        /// Gets or sets a property value DtIntegration
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtIntegration {
            get {
                return base.GetValue<System.Nullable<System.DateTime>>(DtIntegrationProperty);
            }
            set {
                base.SetValue<System.Nullable<System.DateTime>>(DtIntegrationProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property DtIntegration
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, System.Nullable<System.DateTime>> DtIntegrationProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, System.Nullable<System.DateTime>>("DtIntegration");
        
        /// <summary>
        /// Gets or sets a property value EtatDocumentExterneId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> EtatDocumentExterneId {
            get {
                return base.GetValue<System.Nullable<System.Guid>>(EtatDocumentExterneIdProperty);
            }
            set {
                base.SetValue<System.Nullable<System.Guid>>(EtatDocumentExterneIdProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property EtatDocumentExterneId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, System.Nullable<System.Guid>> EtatDocumentExterneIdProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, System.Nullable<System.Guid>>("EtatDocumentExterneId");
        
        /// <summary>
        /// Gets or sets a property value Id
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id {
            get {
                return base.GetValue<System.Guid>(IdProperty);
            }
            set {
                base.SetValue<System.Guid>(IdProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property Id
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, System.Guid> IdProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, System.Guid>("Id");
        
        /// <summary>
        /// Gets or sets a property value MontantTTC
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> MontantTTC {
            get {
                return base.GetValue<System.Nullable<double>>(MontantTTCProperty);
            }
            set {
                base.SetValue<System.Nullable<double>>(MontantTTCProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property MontantTTC
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, System.Nullable<double>> MontantTTCProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, System.Nullable<double>>("MontantTTC");
        
        /// <summary>
        /// Gets or sets a property value NomTiers
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomTiers {
            get {
                return base.GetValue<string>(NomTiersProperty);
            }
            set {
                base.SetValue<string>(NomTiersProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property NomTiers
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, string> NomTiersProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, string>("NomTiers");
        
        /// <summary>
        /// Gets or sets a property value NrDocument
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrDocument {
            get {
                return base.GetValue<string>(NrDocumentProperty);
            }
            set {
                base.SetValue<string>(NrDocumentProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property NrDocument
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, string> NrDocumentProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, string>("NrDocument");
        
        /// <summary>
        /// Gets or sets a property value NrDocumentExterne
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrDocumentExterne {
            get {
                return base.GetValue<string>(NrDocumentExterneProperty);
            }
            set {
                base.SetValue<string>(NrDocumentExterneProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property NrDocumentExterne
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, string> NrDocumentExterneProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, string>("NrDocumentExterne");
        
        /// <summary>
        /// Gets or sets a property value NrReglement
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrReglement {
            get {
                return base.GetValue<string>(NrReglementProperty);
            }
            set {
                base.SetValue<string>(NrReglementProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property NrReglement
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, string> NrReglementProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, string>("NrReglement");
        
        /// <summary>
        /// Gets or sets a property value PrenomTiers
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string PrenomTiers {
            get {
                return base.GetValue<string>(PrenomTiersProperty);
            }
            set {
                base.SetValue<string>(PrenomTiersProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property PrenomTiers
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, string> PrenomTiersProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, string>("PrenomTiers");
        
        /// <summary>
        /// Gets or sets a property value TiersId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> TiersId {
            get {
                return base.GetValue<System.Nullable<System.Guid>>(TiersIdProperty);
            }
            set {
                base.SetValue<System.Nullable<System.Guid>>(TiersIdProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property TiersId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, System.Nullable<System.Guid>> TiersIdProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, System.Nullable<System.Guid>>("TiersId");
        
        /// <summary>
        /// Gets or sets a property value TypeDocumentGenere
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.Common.CommonCst.TypeDocumentEnum TypeDocumentGenere {
            get {
                return base.GetValue<Lanlavik.GC.Common.CommonCst.TypeDocumentEnum>(TypeDocumentGenereProperty);
            }
            set {
                base.SetValue<Lanlavik.GC.Common.CommonCst.TypeDocumentEnum>(TypeDocumentGenereProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property TypeDocumentGenere
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, Lanlavik.GC.Common.CommonCst.TypeDocumentEnum> TypeDocumentGenereProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, Lanlavik.GC.Common.CommonCst.TypeDocumentEnum>("TypeDocumentGenere");
        
        /// <summary>
        /// Gets or sets a property value TypeDonneeSynchroConnecteur
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeDonneesSynchroConnecteurEnum TypeDonneeSynchroConnecteur {
            get {
                return base.GetValue<TypeDonneesSynchroConnecteurEnum>(TypeDonneeSynchroConnecteurProperty);
            }
            set {
                base.SetValue<TypeDonneesSynchroConnecteurEnum>(TypeDonneeSynchroConnecteurProperty, value);
            }
        }
        
        /// <summary>
        /// Identifier for the View on property TypeDonneeSynchroConnecteur
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, TypeDonneesSynchroConnecteurEnum> TypeDonneeSynchroConnecteurProperty = new EntityValueProperty<HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView, TypeDonneesSynchroConnecteurEnum>("TypeDonneeSynchroConnecteur");
        #endregion

        #region Constructor
        /// <summary>
        /// HistoriqueReceptionConnecteurView constructor.
        /// </summary>
        public  HistoriqueReceptionConnecteurView()
    {
        }

    #endregion
    }
}
