using System;
using System.Diagnostics;
using System.Windows.Navigation;
using Lanlavik.GC.Common;
using Lanlavik.GC.UIEntities.DRMDemat;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public partial class AccesDRMDematForm : UIForm
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public AccesDRMDematForm()
        {
            this.InitializeComponent();
            this.InitializeModule();
            // The module is refreshed only through ParamChanged, so the form shows nothing until a
            // parameter is passed in.
            this.ParamChanged += new System.EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(AccesDRMDematForm_ParamChanged);
        }
        #endregion

        /// <summary>
        /// Instancie le module.
        /// </summary>
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<AccesDRMDematModule>();
        }

        /// <summary>
        /// Le module associé à la vue
        /// </summary>
        public AccesDRMDematModule Module
        {
            get { return (AccesDRMDematModule)this.InternalModule; }
        }

        /// <summary>
        /// Événement déclenché lorsque le param change. Afin de rafraichir les actions
        /// </summary>
        /// <param name="sender">Source de l'évènement</param>
        /// <param name="e">Informations sur l'évènement</param>
        void AccesDRMDematForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            AccesDRMDematUI ui = null;
            // Any parameter of another type clears the module instead of keeping the previous
            // entity.
            if (e.Param is AccesDRMDematUI)
            {
                ui = (AccesDRMDematUI)e.Param;
            }
            this.Module.InitialiserModule(ui);
        }
       
        /// <summary>
        /// Méthode permettant de consulter un lien web depuis le hyperlink
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RequestNavigateEventArgs</param>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The URL is normalised before being handed to the shell, which opens it in the
            // default browser.
            Process.Start(e.Uri.ToString().RetournerUrlValide());
        }
    }
}
