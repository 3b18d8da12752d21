using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale;
using Lanlavik.Windows.Data;
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Classe ouvallt la saisie d'action commerciale
    /// </summary>
    public partial class SaisieActionCommercialeForm : UIFormGC
    {
        #region Constructeurs

        /// <summary>
        /// Construire un nouvel objet de type SaisieActionCommercialeForm:
        /// initialisation du composant, du module Ui puis association au code de l'UIform
        /// </summary>
		public SaisieActionCommercialeForm()
		{
			// The module must exist before the parameter handlers are attached, because both call
			// Module.
			this.InitializeComponent();
			this.InitializeModule();

            ParamChanged += new System.EventHandler<ParamChangeEventArgs>(SaisieActionCommercialeForm_ParamChanged);

            // PrepareParamChanged guarantees a non-null ActionCommercialeUI and ActionCommerciale
            // before the module reads the navigator flag.
            PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieActionCommercialeForm_PrepareParamChanged);
		}

        /// <summary>
        /// Permet de modifier l'affichage de NavigateurGenéral quand l'on provient des paramètres comptables
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaisieActionCommercialeForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            ActionCommercialeUI actionComAcomptes = e.Param as ActionCommercialeUI;
            if (actionComAcomptes != null)
            {
                // When the form is opened with NePasAfficherNavigateur set, the navigator and the
                // master part of the main display control are both collapsed.
                Module.Visibilite(actionComAcomptes.NePasAfficherNavigateur);
                if (actionComAcomptes.NePasAfficherNavigateur)
                {
                    xDDCPrincipal.MasterVisibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    xDDCPrincipal.MasterVisibility = System.Windows.Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Permet d'afficher la page.
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaisieActionCommercialeForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            ActionCommercialeUI actionCom = e.Param as ActionCommercialeUI;
            if (actionCom == null)
            {
                actionCom = new ActionCommercialeUI();
            }
            if(actionCom.ActionCommerciale == null)
            {
                actionCom.ActionCommerciale = new ActionCommerciale();
            }

            Module.SaisieActionCom(actionCom);
        }

        #endregion Constructeurs

        #region UIModule

        /// <summary>
        /// Initialisation du UiModule
        /// </summary>
		private void InitializeModule()
		{
			this.Module = new SaisieActionCommercialeModule();
		}

        /// <summary>
        /// permet d'ouvrir un type de module.
        /// </summary>
		public SaisieActionCommercialeModule Module
		{
			get { return (SaisieActionCommercialeModule)this.InternalModule; }
			set { this.InternalModule = value; }
		}

        /// <summary>
        /// Méthode permettant d'ouvrir la fenêtre en tant que modal.
        /// </summary>
        /// <returns></returns>
        public ActionCommerciale ShowModal()
        {
            // If the dialog is not confirmed, an empty new ActionCommerciale is returned rather
            // than null.
            ActionCommerciale retour = new ActionCommerciale();
            ActionCommercialeUI actionCommercialeUI = new ActionCommercialeUI();
            // The modal form is always opened without navigator, showing a single new action.
            actionCommercialeUI.NePasAfficherNavigateur = true;
            actionCommercialeUI.ActionCommerciale = new ActionCommerciale();
            DialogResult resultat = ShowDialog(actionCommercialeUI);
            if (resultat == DialogResult.Ok)
            {
                retour = this.Module.CurrentItem.ActionCommerciale.Entity;
            }

            return retour;
        }

        #endregion UIModule
    }
}
