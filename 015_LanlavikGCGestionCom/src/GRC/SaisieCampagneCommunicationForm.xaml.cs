/*
 * Hosts the entry window for a communication campaign. The constructor builds the window, gets its
 * SaisieCampagneCommunicationModule from UIModuleFactory, limits saved window state to size, and
 * wires Loaded and PrepareParamChanged. A parameter of type InfosFenetreCampagneCommunication is
 * passed to the module's InitialiserCampagneCommunication. Once the window is loaded, focus goes
 * to the campaign name text box.
 */
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// UIForm SaisieCampagneCommunicationForm
    /// </summary>
    public partial class SaisieCampagneCommunicationForm : UIFormGC
    {

        #region Initialisation UIModule

        /// <summary>
        /// Affectation UIModule
        /// </summary>
        public new SaisieCampagneCommunicationModule Module
        {
            // The new modifier hides the base Module; the getter casts InternalModule, so it only
            // works while InternalModule holds this module type.
            get { return (SaisieCampagneCommunicationModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Initialisation UIModule
        /// </summary>
        private void InitializeModule()
        {
            Module = UIModuleFactory.CreateModule<SaisieCampagneCommunicationModule>();
        }

        #endregion
        #region Constructeurs

        /// <summary>
        /// Constructeur vide
        /// </summary>
        public SaisieCampagneCommunicationForm()
        {
            this.InitializeComponent();

            // InitializeModule runs before the PrepareParamChanged handler is attached, so Module
            // exists when the handler calls it.
            this.InitializeModule();

            this.FormatStateSaveMode = FormatStateSaveMode.SizeOnly;
            this.Loaded += SaisieCampagneCommunicationForm_Loaded;
            this.PrepareParamChanged += SaisieCampagneCommunicationForm_PrepareParamChanged;
        }

        #endregion

        #region Méthodes UI

        void SaisieCampagneCommunicationForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A null parameter or one of any other type is ignored here.
            if (e.Param != null && e.Param is InfosFenetreCampagneCommunication)
            {
                InfosFenetreCampagneCommunication infos = e.Param as InfosFenetreCampagneCommunication;

                Module.InitialiserCampagneCommunication(infos);
            }
        }

        /// <summary>
        /// Evènement déclenché sur le loaded du form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaisieCampagneCommunicationForm_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DonnerFocusSurNomCampagne();
        }

        /// <summary>
        /// Méthode qui donne le focus sur le champ NomCampagne
        /// </summary>
        public void DonnerFocusSurNomCampagne()
        {
            // The text box is found by the name string x_iExtendedTextBox_NomCampagne inside
            // x_StackPanel_NomCampagne, so renaming it in the markup must be mirrored here. The
            // method is public so other code can move focus back to it.
            GCUIFocusManager.DonnerFocusSurIInputElementAPartirDeSonNom(this.x_StackPanel_NomCampagne, "x_iExtendedTextBox_NomCampagne");
        }

        /// <summary>
        /// Méthode de fermeture du form
        /// </summary>
        public void FermerFenetre()
        {
            // Public so code outside the form can close the window.
            this.Close();
        }

        #endregion
    }
}
