using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.CFGIP.Common.Modules;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Implants;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup.Internal;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Initializers;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
	#region SaisieCorrespondanceTiersConnecteurModule

	/// <summary>
	/// SaisieCorrespondanceTiersConnecteur Module.
	/// </summary>
	public class SaisieCorrespondanceTiersConnecteurModule : CFGIPListAvecFiltreModule<CorrespondanceTiersConnecteurUI, SaisieCorrespondanceTiersConnecteur.CorrespondanceTiersConnecteurUIView, FiltreCorrespondanceTiersConnecteur, SaisieCorrespondanceTiersConnecteur.FiltreCorrespondanceTiersConnecteurView>
	{
		#region Constructeur / Destructeur

		/// <summary>
		/// Hooks the initialization of the connector lookup bound to the filter's ConnecteurId, so
		/// its parameters are set before the lookup runs.
		/// </summary>
		public SaisieCorrespondanceTiersConnecteurModule()
			: base()
		{
			// evenement
			ConnecteurLookupModule.LookupEvents[SaisieCorrespondanceTiersConnecteur.FiltreCorrespondanceTiersConnecteurView.ConnecteurIdProperty].Initialize += new EventHandler<Windows.Lookups.InitializeLookupModuleEventArgs<ConnecteurParams>>(SaisieCorrespondanceTiersConnecteurModule_Initialize);
		}

		private void SaisieCorrespondanceTiersConnecteurModule_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ConnecteurParams> e)
		{
			// Restricts the connector lookup used by the filter to CSV connectors, so only
			// CSV-type connectors can be chosen in this dialog.
			e.Params.EstTypeConnecteurCSV = true;
		}
		#endregion

		#region Methodes protegees
		/// <summary>
		/// Permet de creer l'entite filtre pour l'ecran courant.
		/// </summary>
		/// <returns></returns>
		protected override FiltreCorrespondanceTiersConnecteur CreerFiltreEntity()
		{
			// The filter starts with no connector chosen; the list is only loaded when the filter
			// is applied.
			return new FiltreCorrespondanceTiersConnecteur();
		}
		#endregion

		#region Gestion Commandes
		#region Commande de l'ecran

		/// <summary>
		/// Commande de l'ecran
		/// </summary>
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ListOfEntities<CorrespondanceTiersConnecteurUI>>.ViewCommandProperty<SaisieCorrespondanceTiersConnecteurModule> AppliquerCommandProperty =
			new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ListOfEntities<CorrespondanceTiersConnecteurUI>>.ViewCommandProperty<SaisieCorrespondanceTiersConnecteurModule>(
				"AppliquerCommand",
				AppliquerCommandProperty_Execute,
				AppliquerCommandProperty_CanExecute,
				CanExecuteTrigger.OnEntityChange);
		#endregion

		#region AppliquerCommand

		/// <summary>
		/// propriete associee a la commande 'AppliquerCommand'
		/// </summary>
		public ViewCommand AppliquerCommand
		{
			get
			{
				return base.GetValue<ViewCommand>(AppliquerCommandProperty);
			}
		}
		/// <summary>
		/// Gestionnaire de l'événement CanExecute de la commande AppliquerCommand
		/// </summary>
		/// <param name="sender">L'objet emetteur de l'evenement</param>
		/// <param name="e">Les parametres associes a l'evenement.</param>
		private static void AppliquerCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieCorrespondanceTiersConnecteurModule> e)
		{
			// On n'autorise le filtrage que si le Filtre est en cours de modification
			e.CanExecute = e.EntityView.Filtres.IsEditing;
		}

		/// <summary>
		/// Gestionnaire de l'événement Execute de la commande AppliquerCommand
		/// </summary>
		private static void AppliquerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCorrespondanceTiersConnecteurModule> e)
		{
			// The wait status is switched off in finally, so the cursor is restored even if
			// loading throws.
			Wait.EnableWaitStatus();
			try
			{
				e.EntityView.ChargerListeCorrespondanceTiersConnecteur();
			}
			finally
			{
				Wait.DisableWaitStatus();
			}
		}

		/// <summary>
		/// Charge la liste des correspondances de tiers du connecteur filtré
		/// </summary>
		private void ChargerListeCorrespondanceTiersConnecteur()
		{
			// Réinitialisation
			Entity.CurrentItems.Clear();

			// On charger les Correspondances du Connecteur pour récupérer la liste des TiersId
			var correspondanceResult = ServiceProviderHelper<IConnecteurService>.Instance.ChargerCorrespondancesTiersConnecteur(Filtres.ConnecteurId, null);
			// Any failed load stops here and leaves the grid empty, because CurrentItems was
			// already cleared above. A partial list is never shown.
			if (!CheckBusinessResult(correspondanceResult))
			{
				return;
			}

			// On charge la liste des Clients à partir du TiersId
			List<Guid> tiersIdList = correspondanceResult.Value.Select(x => x.TiersId).ToList();

			// Récupère infos tiers pour client
			var listeClientListeResult = this.InstanceFor<ClientListeUIService>(ClientListeUIService.DefaultDescription).ChargerListe(tiersIdList, InfosAChargerClientFournisseurListeEnum.CLIENT);
			// Customer details for the mapped TiersId; a failure stops the load before any row is
			// added.
			if (!CheckBusinessResult(listeClientListeResult))
			{
				return;
			}

			// Récupère info tiers pour fournisseur
			var listeFournisseurListeResult = this.InstanceFor<FournisseurListeUIService>(FournisseurListeUIService.DefaultDescription).ChargerListe(tiersIdList, InfosAChargerClientFournisseurListeEnum.CLIENT);
			// Supplier details for the same TiersId list; a failure stops the load before any row
			// is added.
			if (!CheckBusinessResult(listeFournisseurListeResult))
			{
				return;
			}

			// On créé une correspondance à partir d'un tiers et de sa correspondance chez le tier
			var listeCorrespondance = ConnecteurUIRules.TransformerCorrespondanceTiersConnecteur(correspondanceResult.Value, listeClientListeResult.Value, listeFournisseurListeResult.Value);

			// The mappings are built from the three loads together, so every row pairs an external
			// code with the matching customer or supplier details.
			CurrentEntities.AddRange(listeCorrespondance);
			// Refresh is needed so the grid shows the entities just added to CurrentEntities.
			CurrentItems.Refresh();
		}

		/// <summary>
		/// Supprime toutes les correspondances de tiers connecteur liés à la selection de l'utilisateur
		/// </summary>
		public void SupprimerCorrespondanceTiersConnecteurSelectionne()
		{
			//Vérifie qu'au moins une ligne est sélectionnée
			if (!CurrentItems.SelectedItems.Any())
			{
				// With nothing selected, the user is told so and no service call is made.
				DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieCorrespondanceTiersConnecteurForm.MessageAucuneSuppression"), MessageBoxButton.OK);
				return;
			}

			//Confirme le choix de l'utilisateur
			MessageBoxResult reponse = DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieCorrespondanceTiersConnecteurForm.MessageConfirmationSuppression"), MessageBoxButton.OKCancel);
			// Anything other than OK, including closing the message box, cancels the deletion with
			// no service call.
			if (reponse != MessageBoxResult.OK)
			{
				//On quitte si l'utilisateur a choisi non
				return;
			}

			// Only the TiersId of each selected row is sent, scoped to the connector currently set
			// in the filter. So the filter must still name the connector the list was loaded for,
			// or the delete targets another connector's mappings.
			var result = ServiceProviderHelper<IConnecteurService>.Instance.SupprimerCorrespondancesTiersConnecteur(Filtres.ConnecteurId, CurrentItems.SelectedItems.Select(x => x.Correspondance.TiersId));
			// The result is only checked for errors. The grid is not reloaded here, so deleted
			// rows stay visible until the next filter.
			CheckBusinessResult(result);
		}
		#endregion
		#endregion
	}
	#endregion
}
