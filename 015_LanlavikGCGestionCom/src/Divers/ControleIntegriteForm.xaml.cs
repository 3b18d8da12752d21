/*
 * Hosts a ControleIntegriteModule built by the module factory and hands the form back to that
 * module, so the module can close the window and copy the report through this form. A purge
 * parameter arriving through PrepareParamChanged is passed on to the module. Once the form has
 * loaded, the module's cancel command runs if the module reports a launch from purge.
 */
using System;
using System.Windows;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data;


namespace Lanlavik.GC.GestionCom.Divers
{
    public partial class ControleIntegriteForm : Lanlavik.Progiciel.Windows.UIForm, IControleIntegriteModule
    {
        /// <summary>
        /// Description: Module
        /// </summary>
        public ControleIntegriteModule Module
        {
            // A direct cast, so it throws InvalidCastException if InternalModule holds another
            // module type.
            get { return (ControleIntegriteModule)InternalModule; }
            set { InternalModule = value; }
        }

        #region Constructor
        private void InitializeModule()
        {
            Module = UIModuleFactory.CreateModule<ControleIntegriteModule>();
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        public ControleIntegriteForm()
        {
            InitializeComponent();
            // Must run before the next line, which dereferences Module to register this form with
            // it.
            InitializeModule();
            //Affectation de l'interface du module pour pouvoir utiliser ses commandes dans le module
            Module.ControleIntegrite = this;
            this.PrepareParamChanged += new EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(ControleIntegriteForm_PrepareParamChanged);
            Loaded += ControleIntegriteForm_Loaded;
        }

        void ControleIntegriteForm_Loaded(object sender, RoutedEventArgs e)
        {
            if (Module.EstLancerDepuisPurge)
            {
                // Runs on Loaded rather than in the constructor, so the command acts on a form
                // whose content is already loaded.
                Module.AnnulerCommand.Execute(null);
            }
        }
        #endregion
        void ControleIntegriteForm_PrepareParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            if (e.Param is Lanlavik.GC.GestionCom.Utilitaires.PurgeControleIntegriteUI)
            {
                Module.LancerControleIntegriteDepuisPurge((Lanlavik.GC.GestionCom.Utilitaires.PurgeControleIntegriteUI)e.Param);
            }
        }

        #region Methods
        public void FermerFenetre()
        {
            this.Close();
        }

        #endregion

        public void CopierRapportDansPressePapiers()
        {
            // Does nothing when the report text block is absent; otherwise selects all its text
            // before copying it.
            if (xExtendedTextBlock_RapportControle != null)
            {
                this.xExtendedTextBlock_RapportControle.SelectAll();
                Lanlavik.Windows.Data.ClipboardCopyHelper.CopyAll(this.xExtendedTextBlock_RapportControle);
            }
        }
    }
}
