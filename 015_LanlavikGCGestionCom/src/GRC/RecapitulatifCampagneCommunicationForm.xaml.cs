/*
 * Hosts a read-only summary of a communication campaign. The constructor builds the window,
 * creates its RecapitulatifCampagneCommunicationModule, then listens for PrepareParamChanged. When
 * the parameter passed to the window is a CampagneCommunicationUI, it goes to the module's
 * Initialiser, which replaces the module's campaign.
 */
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// UIForm RecapitulatifCampagneCommunicationForm
    /// </summary>
    public partial class RecapitulatifCampagneCommunicationForm : UIForm
    {
        #region Initialisation UIModule

        /// <summary>
        /// Initialisation UIModule
        /// </summary>
        private void InitializeModule()
        {
            Module = new RecapitulatifCampagneCommunicationModule();
        }

        /// <summary>
        /// Affectation UIModule
        /// </summary>
        public RecapitulatifCampagneCommunicationModule Module
        {
            get { return (RecapitulatifCampagneCommunicationModule)InternalModule; }
            set { InternalModule = value; }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur vide
        /// </summary>
        public RecapitulatifCampagneCommunicationForm()
        {
            this.InitializeComponent();
            // The module is created before the handler is attached, so Module is set by the time a
            // parameter arrives.
            this.InitializeModule();
            this.PrepareParamChanged += RecapitulatifCampagneCommunicationForm_PrepareParamChanged;
        }

        #endregion

        #region Evènements

        /// <summary>
        /// Méthode qui initialise le module de la fenêtre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RecapitulatifCampagneCommunicationForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Parameters of any other type are ignored, and the module keeps the empty
            // CampagneCommunicationUI it was created with.
            if (e.Param is CampagneCommunicationUI && e.Param != null)
            {
                this.Module.Initialiser((CampagneCommunicationUI)e.Param);
            }
        }

        #endregion

    }
}
