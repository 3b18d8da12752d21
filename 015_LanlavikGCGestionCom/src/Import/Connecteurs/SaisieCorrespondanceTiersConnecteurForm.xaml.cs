/*
 * Code-behind for a dialog that shows tiers correspondences for a connector and lets the user
 * delete the selected ones. The constructor builds the view, creates the typed module, subscribes
 * to the dialog's button clicks and registers two buttons: a delete button mapped to
 * DialogHostFlags.OK and a close button mapped to Cancel. Clicks reach the handler, which acts
 * only on OK. It passes that click to the module, which checks the selection, asks for
 * confirmation and calls the connector service.
 */
using System;
using System.Text;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.Security;
using Lanlavik.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Things;
using Lanlavik.Windows.Lookups.Internal;
using System.Windows.Media;
using Lanlavik.Parametrages;
using Lanlavik.Windows.Lookups.Initializers;
using Lanlavik.ServiceModel;

using Lanlavik.CFGIP.Common.Modules;

using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup;
using Lanlavik.Things.Schema;
using Lanlavik.Parametrages.Schema;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.Windows.Host;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.CV;
using Lanlavik.GC.CV.Internal;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
	#region SaisieCorrespondanceTiersConnecteurForm

	/// <summary>
	/// Form.
	/// </summary>
	public partial class SaisieCorrespondanceTiersConnecteurForm 
	{
		/// <summary>
		/// Initialisation du module du UIForm
		/// </summary>
		void InitializeModule()
		{
			// The module comes from the factory, not from a direct constructor call, and is stored
			// in InternalModule. The Module property below reads it back, so the object created
			// here must be a SaisieCorrespondanceTiersConnecteurModule.
			InternalModule = UIModuleFactory.CreateModule<SaisieCorrespondanceTiersConnecteurModule>();
		}

		/// <summary>
		/// Accesseur typé sur le Module.
		/// </summary>
		public SaisieCorrespondanceTiersConnecteurModule Module
		{
			get
			{
				// This is a reference cast, so it returns null until InitializeModule has run and
				// throws InvalidCastException if InternalModule holds another module type.
				return (SaisieCorrespondanceTiersConnecteurModule)InternalModule;
			}
		}

		/// <summary>
		/// Constructeur
		/// </summary>
		public SaisieCorrespondanceTiersConnecteurForm()
		{
			// The view is built first, and the module and the button list are set up after it.
			InitializeComponent();
			// This must run before any button click, because the OK handler calls
			// Module.SupprimerCorrespondanceTiersConnecteurSelectionne and would otherwise see a
			// null module.
			InitializeModule();

			// Se mettre a l'écoute du clic sur les boutons de la barre.
			DialogButtonClick += new Lanlavik.Windows.Host.DialogHostButtonClickEventHandler(SaisieCorrespondanceTiersConnecteurForm_DialogButtonClick);

			///////////////////////////
			///    BOUTON SPECIFIQUE
			///////////////////////////
			SpecificButtonDescriptions.Add(
				new Lanlavik.Windows.Host.DialogButtonDescription()
				{
					Content = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieCorrespondanceTiersConnecteurForm.BoutonSupprimerCorrespondance"),
					Button = Lanlavik.Windows.Host.DialogHostFlags.OK, // Gauche
					Icon = Lanlavik.Progiciel.Windows.Application.Current.Resources["IconeSuppressionElements"] as ImageSource,
					IsDefault = true,
					WindowDialogResult = true
				});

			///////////////////////////
			///   BOUTON FERMETURE
			///////////////////////////
			SpecificButtonDescriptions.Add(
				new Lanlavik.Windows.Host.DialogButtonDescription()
				{
					Content = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieCorrespondanceTiersConnecteurForm.BoutonFermer"),
					Button = Lanlavik.Windows.Host.DialogHostFlags.Cancel,	// Droite
					Icon = Lanlavik.Progiciel.Windows.Application.Current.Resources["IconeAnnuler"] as ImageSource,
					IsCancel = true,
					WindowDialogResult = true
				});
		}

		/// <summary>
		/// Executee sur le clic de n'importe quel bouton de la barre de droite
		/// </summary>
		private void SaisieCorrespondanceTiersConnecteurForm_DialogButtonClick(object sender, Windows.Host.DialogHostButtonClickEventArgs e)
		{
			///////////////////////////
			///    BOUTON SUPPRIMER
			///////////////////////////
			if (e.Action == Lanlavik.Windows.Host.DialogHostFlags.OK)
			{
				// Clic sur le bouton de suppression (button = DialogHostFlags.OK => Suppression)
				Module.SupprimerCorrespondanceTiersConnecteurSelectionne();
			}
		}
	}
	#endregion
}
