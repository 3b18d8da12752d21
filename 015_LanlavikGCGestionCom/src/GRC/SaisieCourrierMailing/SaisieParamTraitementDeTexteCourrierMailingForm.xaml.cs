/*
 * Dialog for choosing the word processor used for mailing letters. The constructor creates its
 * module, and a ParamTypeTraitementDeTexteUI parameter is handed to the module's
 * InitialiserSelectionTraitementDeTexte. FermerFenetre, given true or false, sets the dialog
 * result and closes the window.
 */
namespace Lanlavik.GC.GestionCom.GRC.SaisieCourrierMailing
{
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Input;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Lanlavik;
    using IPEntities = Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.Windows;

    /// <summary>
    ///   Classe du formulaire SaisieParamTraitementDeTexteCourrierMailingForm
    /// </summary>
    public partial class SaisieParamTraitementDeTexteCourrierMailingForm : Lanlavik.Progiciel.Windows.UIForm
    {
        #region Variables privées & publiques

        /// <summary>
        /// module
        /// </summary>
        public SaisieParamTraitementDeTexteCourrierMailingModule Module
        {
            // Returns null if InternalModule holds something other than this module type.
            get { return this.InternalModule as SaisieParamTraitementDeTexteCourrierMailingModule; }
            set { this.InternalModule = value; }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// instancie le module
        /// </summary>
        private void IntializeModule()
        {
            // The module is created through UIModuleFactory and stored in InternalModule, which
            // the Module property casts back on every read.
            Module = UIModuleFactory.CreateModule<SaisieParamTraitementDeTexteCourrierMailingModule>();
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieParamTraitementDeTexteCourrierMailingForm()
        {
            InitializeComponent();
            // The module must exist before the parameter handler can run, since that handler calls
            // into it.
            IntializeModule();
            PrepareParamChanged += new EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(SaisieParamTraitementDeTexteCourrierMailingForm_PrepareParamChanged);
        }

        /// <summary>
        /// Prepare Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SaisieParamTraitementDeTexteCourrierMailingForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A null parameter, or one of any other type, is ignored, leaving the module's
            // selection untouched.
            if (e.Param != null && e.Param is ParamTypeTraitementDeTexteUI)
            {
                // The as cast cannot yield null here, because the type test above has already
                // passed.
                Module.InitialiserSelectionTraitementDeTexte(e.Param as ParamTypeTraitementDeTexteUI);
            }
        }
        #endregion

        /// <summary>
        /// Fermer la fenêtre modale 
        /// </summary>
        public void FermerFenetre(bool valide)
        {
            // Records Ok or Cancel from valide before closing, the same way the copy dialog
            // does.
            if (valide)
            {
                this.DialogResult = Lanlavik.Windows.DialogResult.Ok;
            }
            else
            {
                this.DialogResult = Lanlavik.Windows.DialogResult.Cancel;
            }

            this.Close();
        }
    }
}
