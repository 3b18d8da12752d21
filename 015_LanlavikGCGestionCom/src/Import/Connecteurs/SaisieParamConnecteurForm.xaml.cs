namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    using System.Windows;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Host;
    using Common = Lanlavik.GC.Common;



    /// <summary>
    /// Interraction logique pour l'?cran de presentation du choix de connecteur
    /// </summary>
    public partial class SaisieParamConnecteurForm : Common.UIFormGC
    {
        #region Propri?tes

        /// <summary>
        /// Obtient le module de l'ecran
        /// </summary>
        public SaisieParamConnecteurModule Module
        {
            get
            {
                // Throws InvalidCastException if InternalModule was replaced by a module of
                // another type.
                return (SaisieParamConnecteurModule)this.InternalModule;
            }
        }
        #endregion


        #region Initialisation et chargement de la vue
        /// <summary>
        /// Constructeur de l'?cran de choix de connecteur
        /// </summary>
        public SaisieParamConnecteurForm()
        {
            this.InitializeComponent();

            // The module must exist before the handlers below run, since PrepareParamChanged
            // forwards the connector details to it.
            this.InitializeModule();

            // --- Liaison des evenements
            this.PrepareParamChanged += new System.EventHandler<ParamChangeEventArgs>(this.SaisieParamConnecteurForm_PrepareParamChanged);
            this.Loaded += new RoutedEventHandler(SaisieParamConnecteurForm_Loaded);

        }

        private void SaisieParamConnecteurForm_Loaded(object sender, RoutedEventArgs e)
        {
            // si la fenetre est affichee dans un pop-up, on l'agrandit et on active le defilement
            if (UIManager.Instance.IsDialogShowing(this))
            {
                // Only applied when hosted as a dialog: the form is enlarged to 1250 by 600 and
                // made scrollable so the step content fits; otherwise the host's sizing is kept.
                this.Height = 600;
                this.Width = 1250;
                this.IsScrollable = true;
            }
        }

        private void SaisieParamConnecteurForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // The type test alone already rejects null, so the null check adds nothing; any other
            // parameter type is ignored and the module is left uninitialised.
            if (e.Param != null && e.Param is InfoFenetreConnecteur)
            {
                InfoFenetreConnecteur m_InfoConnexion = e.Param as InfoFenetreConnecteur;

                this.Module.InitialiserConnecteur(m_InfoConnexion);
            }
        }

        public void FermerFenetre()
        {            
            this.Close();
        }


        /// <summary>
        /// Initialise le module associ? ? la vue
        /// </summary>
        private void InitializeModule()
        {
            this.InternalModule = (MIBEVIOModule)UIModuleFactory.CreateModule<SaisieParamConnecteurModule>();
            
        }
        #endregion 
    }
}
