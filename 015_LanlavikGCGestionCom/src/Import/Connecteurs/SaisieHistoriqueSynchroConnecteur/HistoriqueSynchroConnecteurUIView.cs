using System; // Sytem
using Lanlavik.Windows.Data; // EntityViewBase
using Lanlavik.Windows.Data.PropertyDescription; // EntityValueProperty
using Lanlavik.Gc.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur;
using Lanlavik.Gc.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.Properties;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur
{
    /// <summary>
    /// HistoriqueSynchroConnecteurUI View on Business Object "HistoriqueSynchroConnecteurUI"
    /// </summary>
    public class HistoriqueSynchroConnecteurUIView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.HistoriqueSynchroConnecteurUI>
    {

        #region Entities
        /// <summary>
        /// Identifier for the View on property HistoriqueSynchroConnecteurUIViewInstance
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<HistoriqueSynchroConnecteurUI, HistoriqueSynchroConnecteurUIView> HistoriqueSynchroConnecteurUIViewInstance = new EntityInstanceProperty<HistoriqueSynchroConnecteurUI, HistoriqueSynchroConnecteurUIView>();
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a property value CodeConnecteur
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeConnecteur
        {
            get
            {
                return base.GetValue<string>(CodeConnecteurProperty);
            }
            set
            {
                base.SetValue<string>(CodeConnecteurProperty, value);
            }
        }

        /// <summary>
        /// Identifier for the View on property CodeConnecteur
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueSynchroConnecteurUI, HistoriqueSynchroConnecteurUIView, string> CodeConnecteurProperty = new EntityValueProperty<HistoriqueSynchroConnecteurUI, HistoriqueSynchroConnecteurUIView, string>("CodeConnecteur");

        /// <summary>
        /// Gets or sets a property value ConnecteurId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ConnecteurId
        {
            get
            {
                return base.GetValue<System.Guid>(ConnecteurIdProperty);
            }
            set
            {
                base.SetValue<System.Guid>(ConnecteurIdProperty, value);
            }
        }

        /// <summary>
        /// Identifier for the View on property ConnecteurId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueSynchroConnecteurUI, HistoriqueSynchroConnecteurUIView, System.Guid> ConnecteurIdProperty = new EntityValueProperty<HistoriqueSynchroConnecteurUI, HistoriqueSynchroConnecteurUIView, System.Guid>("ConnecteurId");

        /// <summary>
        /// Gets or sets a property value Id
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return base.GetValue<System.Guid>(IdProperty);
            }
            set
            {
                base.SetValue<System.Guid>(IdProperty, value);
            }
        }

        /// <summary>
        /// Identifier for the View on property Id
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueSynchroConnecteurUI, HistoriqueSynchroConnecteurUIView, System.Guid> IdProperty = new EntityValueProperty<HistoriqueSynchroConnecteurUI, HistoriqueSynchroConnecteurUIView, System.Guid>("Id");

        /// <summary>
        /// Gets a list view on the property ListeHistoriqueErreurConnecteur
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<HistoriqueErreurConnecteurView> ListeHistoriqueErreurConnecteur
        {
            get
            {
                return base.GetValue< Lanlavik.Windows.Data.ListView<HistoriqueErreurConnecteurView>>(ListeHistoriqueErreurConnecteurProperty);
            }
        }

        /// <summary>
        /// Identifier for the View on property ListeHistoriqueErreurConnecteur
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<HistoriqueSynchroConnecteurUI, HistoriqueSynchroConnecteurUIView, HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView> ListeHistoriqueErreurConnecteurProperty = new EntityListProperty<HistoriqueSynchroConnecteurUI, HistoriqueSynchroConnecteurUIView, HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView>("ListeHistoriqueErreurConnecteur");

        /// <summary>
        /// Gets a list view on the property ListeHistoriqueReceptionConnecteur
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<HistoriqueReceptionConnecteurView> ListeHistoriqueReceptionConnecteur
        {
            get
            {
                return base.GetValue< Lanlavik.Windows.Data.ListView<HistoriqueReceptionConnecteurView>>(ListeHistoriqueReceptionConnecteurProperty);
            }
        }

        /// <summary>
        /// Identifier for the View on property ListeHistoriqueReceptionConnecteur
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<HistoriqueSynchroConnecteurUI, HistoriqueSynchroConnecteurUIView, HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView> ListeHistoriqueReceptionConnecteurProperty = new EntityListProperty<HistoriqueSynchroConnecteurUI, HistoriqueSynchroConnecteurUIView, HistoriqueReceptionConnecteur, HistoriqueReceptionConnecteurView>("ListeHistoriqueReceptionConnecteur");

        /// <summary>
        /// Gets the view on the property Filtres.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public FiltreHistoriqueSynchroConnecteurView Filtres
        {
            get
            {
                return base.GetValue<FiltreHistoriqueSynchroConnecteurView>(FiltresProperty);
            }
        }

        /// <summary>
        /// Identifier for the View on the property Filtres
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<HistoriqueSynchroConnecteurUI, HistoriqueSynchroConnecteurUIView, FiltreHistoriqueSynchroConnecteur, FiltreHistoriqueSynchroConnecteurView> FiltresProperty = new EntityReferenceProperty<HistoriqueSynchroConnecteurUI, HistoriqueSynchroConnecteurUIView, FiltreHistoriqueSynchroConnecteur, FiltreHistoriqueSynchroConnecteurView>("Filtres");

        /// <summary>
        /// Gets a list view on the property ListeHistoriqueEnvoiConnecteur
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<HistoriqueEnvoiConnecteurView> ListeHistoriqueEnvoiConnecteur
        {
            get
            {
                return base.GetValue< Lanlavik.Windows.Data.ListView<HistoriqueEnvoiConnecteurView>>(ListeHistoriqueEnvoiConnecteurProperty);
            }
        }

        /// <summary>
        /// Identifier for the View on property ListeHistoriqueEnvoiConnecteur
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<HistoriqueSynchroConnecteurUI, HistoriqueSynchroConnecteurUIView, HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView> ListeHistoriqueEnvoiConnecteurProperty = new EntityListProperty<HistoriqueSynchroConnecteurUI, HistoriqueSynchroConnecteurUIView, HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView>("ListeHistoriqueEnvoiConnecteur");
        #endregion

        #region Constructor
        /// <summary>
        /// HistoriqueSynchroConnecteurUIView constructor.
        /// </summary>
        public HistoriqueSynchroConnecteurUIView()
        {
        }

        #endregion

    }
}
