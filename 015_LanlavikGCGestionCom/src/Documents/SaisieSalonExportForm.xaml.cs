using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Console de saisie filtre pour les salons
    /// </summary>
    public partial class SaisieSalonExportForm : Lanlavik.Progiciel.Windows.UIForm
    {
        #region Constructeur

        /// <summary>
        /// Constructeur UI
        /// </summary>
        public SaisieSalonExportForm()
        {
            // The module must exist before ParamChanged can fire, because the handler calls
            // InitialiserSaisie on it.
            InitializeComponent();
            this.InitializeModule();
            this.ParamChanged += new EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(SaisieSalonExportForm_ParamChanged); 
        }

        /// <summary>
        /// Entry is started only once a parameter arrives; a parameter of any other type leaves the
        /// form without an entity.
        /// </summary>
        void SaisieSalonExportForm_ParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            //MethodePourTestOuvertureFenetres est propre aux cas de test qui vérifient l'ouverture de l'UI
            if (this.EstTestOuvertureFenetreActif)
            {
                // In the window-opening test no parameter is injected, so an empty SalonExportUI
                // is used instead.
                this.Module.InitialiserSaisie(new SalonExportUI());
            }
            else if (e.Param is SalonExportUI)
            {
                // The caller's object is the one the module writes the chosen country back into.
                this.Module.InitialiserSaisie(e.Param as SalonExportUI);
            }
        }

        #endregion

        #region Module

        /// <summary>
        /// Obtient le module.
        /// </summary>
        /// <value>The module.</value>
        new public SaisieSalonExportModule Module
        {
            get { return (SaisieSalonExportModule)base.InternalModule; }
        }

        /// <summary>
        /// Initialiser le module.
        /// </summary>
        private void InitializeModule()
        {
            base.InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<SaisieSalonExportModule>();
        }
        #endregion

        /// <summary>
        /// Méthode pour tester l'ouverture des fenêtres sans injecter de paramètre
        /// </summary>
        private bool EstTestOuvertureFenetreActif { get; set; }

        /// <summary>
        /// Called before the window is opened in the opening test, so the ParamChanged handler uses
        /// an empty parameter.
        /// </summary>
        [Lanlavik.ComponentModel.UIFormProxyOpenerInitializeMethod]
        public void MethodePourTestOuvertureFenetres()
        {
            EstTestOuvertureFenetreActif = true;
        }
    }
}
