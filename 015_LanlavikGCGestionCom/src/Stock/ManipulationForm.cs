using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;

using Lanlavik.Data;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Stock.SaisieRecolte;

using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    using Manipulation = Lanlavik.GC.ComptaMat.Parametre.Manipulation;
	/// <summary>
    /// Formulaire permettant de gérer la liste des manipulations
	/// </summary>
    public partial class ManipulationForm : UIForm
	{
        /// <summary>
        /// Liste pour test d'ouverture des fenêtres
        /// </summary>
        List<ManipulationView> ParamPourTestOuvertureFenetre;
        /// <summary>
        /// Indique si on est en test d'ouverture de fenêtre
        /// </summary>
        bool EstTestOuvertureFenetreActif;

        /// <summary>
        /// Initialise la property <see cref="Module"/>
        /// </summary>
        private void InitializeModule()
        {
            // Module is set last in the constructor, after the ParamChanged and DialogButtonClick
            // handlers are attached, so those handlers must not run before construction ends or
            // Module is null.
            this.Module = new ManipulationModule();
        }

        /// <summary>
        /// Obtient ou définit module
        /// </summary>
        public new ManipulationModule Module
        {
            // The cast throws if InternalModule holds a module of another type; only
            // ManipulationModule is ever assigned here.
            get { return (ManipulationModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }

         /// <summary>
        /// Donne un paramètre par defaut pour ce controle usercontrol, utile pour les test d'ouverture de fenêtre
        /// </summary>
        [UIFormProxyOpenerInitializeMethod]
        public void MethodePourTestOuvertureFenetres()
        {
            // The list is built even when the service fails or returns nothing, so the
            // window-opening check gets an empty list rather than null.
            this.ParamPourTestOuvertureFenetre = new List<ManipulationView>();

            BusinessResult<IEnumerable<Manipulation>> lRetEntities = this.Module.InstanceFor<ManipulationUIService>(ManipulationUIService.DefaultDescription).DonnerListe();
            if (lRetEntities.IsSuccess && lRetEntities.Value != null && lRetEntities.Value.Any())
            {
                foreach (Manipulation lManipulation in lRetEntities.Value)
                {
                    ManipulationView lView = new ManipulationView();
                    // Only the Id is copied into each view; IsSelected keeps its default, so no
                    // operation starts checked in this mode.
                    lView.Entity.Id = lManipulation.Id;
                    ParamPourTestOuvertureFenetre.Add(lView);
                }
            }
            // The flag stays set until the next ParamChanged, which then uses this list in place
            // of a null parameter.
            this.EstTestOuvertureFenetreActif = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManipulationForm"/> class.
        /// </summary>
        public ManipulationForm()
		{
			// Handlers are attached before InitializeComponent so no event raised during
			// initialisation is missed.
			this.ParamChanged += new System.EventHandler<ParamChangeEventArgs>(ManipulationForm_ParamChanged);
            this.DialogButtonClick += new Lanlavik.Windows.Host.DialogHostButtonClickEventHandler(ManipulationForm_DialogButtonClick);
			this.InitializeComponent();
			
			// Insert code required on object creation below this point.
            this.InitializeModule();
		}

        /// <summary>
        /// Met à jour la liste des entites selectionnés dans le module principale
        /// </summary>
        /// <param name="sender">l'expediteur.</param>
        /// <param name="e">Les parametres de l'evenement.</param>
        private void ManipulationForm_DialogButtonClick(object sender, Lanlavik.Windows.Host.DialogHostButtonClickEventArgs e)
        {
            if (e.DialogResult == Windows.DialogResult.OK)
            {
                // The caller's list is emptied and refilled rather than replaced, so whoever
                // passed it in sees the confirmed items through the same reference.
                this.Module.ManipulationParam.Clear();
                foreach (ManipulationView lManipulationView in this.Module.CurrentItems)
                {
                    this.Module.ManipulationParam.Add(lManipulationView);
                }
            }
        }
        /// <summary>
        /// Méthode appellée lorsque les paramètre changes
        /// </summary>
        /// <param name="sender">l'expediteur</param>
        /// <param name="e">Les parametres de l'evenement.</param>
        private void ManipulationForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A null parameter is replaced by the test list only once: the flag is cleared below,
            // so a later null is cast through and reaches the load handler as null.
            if (e.Param == null && ParamPourTestOuvertureFenetre != null && EstTestOuvertureFenetreActif)
            {
                Module.ManipulationParam = this.ParamPourTestOuvertureFenetre;
            }
            else
            {
                Module.ManipulationParam = (List<ManipulationView>)e.Param;
            }
            // Loading must follow the assignment of ManipulationParam, since the module's
            // LoadExecuted handler reads it.
            this.Module.Manager.LoadExecutedDefault(Module);
            EstTestOuvertureFenetreActif = false;
            
        }
    }
}
