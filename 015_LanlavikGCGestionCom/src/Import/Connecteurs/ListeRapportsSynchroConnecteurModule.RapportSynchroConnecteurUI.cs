/*
 * Shows a read-only grid of connector synchronisation reports and routes the grid's toolbar
 * commands. InitialiserModule wraps each incoming report in a RapportSynchroConnecteurUI with a
 * fresh id, keeps the wrappers in a private list and asks the manager to load. The load handler
 * then copies that list into CurrentEntities. The Ok, Excel export, print and clipboard actions
 * are forwarded to the RapportSynchronisation host, and each does nothing while it is null, so the
 * host must be assigned before these actions have any effect. The full-report command instead
 * builds one report from every wrapped entry and shows it in a dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.ApplicationDefinition;
using Lanlavik.Data;
using Lanlavik.Data.ValidationResults;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur;
using Lanlavik.GC.Import.Connecteurs;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.InputBox;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs {
	using Lanlavik.Windows.Data.Internal;


	/// <summary>
	/// Opened read-only, so the rows only display reports and this module saves no edits.
	/// </summary>
	public class ListeRapportsSynchroConnecteurModule : UIListModule<RapportSynchroConnecteurUI, RapportSynchroConnecteurUIView> {
		/// <summary>
		/// Host window that receives the Ok, export, print and copy actions; it stays null until a
		/// caller assigns it.
		/// </summary>
		public IRapportSynchronisation RapportSynchronisation { get; set; }

		/// <summary>
		/// Backing list for the grid; it is filled by InitialiserModule and copied into
		/// CurrentEntities on each load.
		/// </summary>
		private List<RapportSynchroConnecteurUI> _listeRapportSynchroConnecteurUI = new List<RapportSynchroConnecteurUI>();


		public ListeRapportsSynchroConnecteurModule() : base(UIModuleBaseOptions.ReadOnly) {
			// Hooks loading so that any reload refills the grid from the wrapper list rather than
			// from a data source.
			Manager.LoadExecuted += Manager_LoadExecuted;
		}

		private void Manager_LoadExecuted(object sender, ExecutedEventArgs e) {
			if(ListeRapportSynchroConnecteurUI != null) {
				CurrentEntities.LoadFrom(ListeRapportSynchroConnecteurUI);
			}
		}

		public void InitialiserModule(List<RapportSynchroConnecteur> listeRapportSynchroConnecteur) {
			// Clearing first means each call replaces the previous reports; otherwise a second
			// call would add to them.
			ListeRapportSynchroConnecteurUI.Clear();
			foreach(var rapportSynchronisationConnecteur in listeRapportSynchroConnecteur) {
				// Each call creates new ids, so the same report passed twice gets a different Id
				// each time; two reports give two wrappers with two new Guids.
				ListeRapportSynchroConnecteurUI.Add(new RapportSynchroConnecteurUI {
				Id = Guid.NewGuid(), RapportSynchroConnecteur = rapportSynchronisationConnecteur
			});
			}
			// Runs the manager's default load, which is meant to reach Manager_LoadExecuted and
			// fill CurrentEntities from the list built above.
			Manager.LoadExecutedDefault(this);
		}

		public List<RapportSynchroConnecteurUI> ListeRapportSynchroConnecteurUI => _listeRapportSynchroConnecteurUI;


		public ViewCommand OkCommand {
			get { return GetValue(OkCommandProperty); }
		}

		/// <summary>Permet de valider la fenêtre.</summary>
		private static void OkCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ListeRapportsSynchroConnecteurModule> e) {
			// Closing is left to the host; with no host set, the button does nothing.
			e.EntityView.ValiderFenetre();
		}

		public void ValiderFenetre() {
			if(RapportSynchronisation != null)
				RapportSynchronisation.ValiderFenetre();
		}

		public static readonly ViewCommandProperty<ListeRapportsSynchroConnecteurModule> OkCommandProperty = new ViewCommandProperty<ListeRapportsSynchroConnecteurModule>("OkCommand",
			OkCommandProperty_Execute);

		public ViewCommand OuvrirFichierRapportCommand {
			get { return GetValue(OuvrirFichierRapportCommandProperty); }
		}

		/// <summary>Permet d'afficher le rapport de synchronisation complet.</summary>
		private static void OuvrirFichierRapportCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ListeRapportsSynchroConnecteurModule> e) {
			var inputBoxService = new InputBoxService();
			// The text shown comes from CreerRapportSynchronisation over every wrapped report, not
			// only the selected ones, and the dialog offers only an Ok button.
			inputBoxService.ShowInputBox(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.RapportSynchroConnecteur.RapportSynchroSiteExterne"),
				string.Empty, ConnecteurUIRules.CreerRapportSynchronisation(e.EntityView.ListeRapportSynchroConnecteurUI.Select(x => x.RapportSynchroConnecteur)), inputButton: DialogHostButton.Ok);
		}

		public static readonly ViewCommandProperty<ListeRapportsSynchroConnecteurModule> OuvrirFichierRapportCommandProperty = new
			ViewCommandProperty<ListeRapportsSynchroConnecteurModule>("OuvrirFichierRapportCommand", OuvrirFichierRapportCommandProperty_Execute);

		public ViewCommand ExportExcelCommand {
			get { return GetValue(ExportExcelCommandProperty); }
		}

		/// <summary>Pouvoir lancer la commande</summary>
		private static void ExportExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ListeRapportsSynchroConnecteurModule> e) {
			// Read again on entity property changes (the trigger set on
			// ExportExcelCommandProperty), so the button follows the host's own state.
			e.CanExecute = e.EntityView.ExporterContenuGrilleDansExcelCanExecute;
		}

		/// <summary>Exporter tout le contenu dans Excel</summary>
		private static void ExportExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ListeRapportsSynchroConnecteurModule> e) {
			e.EntityView.ExporterContenuGrilleDansExcel();
		}

		/// <summary>
		/// Permet d'exporter le contenu de la grille des rapport dans le fichier excel
		/// </summary>
		public static readonly ViewCommandProperty<ListeRapportsSynchroConnecteurModule> ExportExcelCommandProperty =
			new ViewCommandProperty<ListeRapportsSynchroConnecteurModule>("ExportExcelCommand", ExportExcelCommandProperty_Execute,
				ExportExcelCommandProperty_CanExecute, (CanExecuteTrigger.EntityPropertyChanged));

		public ViewCommand ImprimerCommand {
			get { return GetValue(ImprimerCommandProperty); }
		}

		/// <summary>Imprimer la liste des rapports</summary>
		private static void ImprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ListeRapportsSynchroConnecteurModule> e) {
			e.EntityView.ImprimerGrille();
		}

		public static readonly ViewCommandProperty<ListeRapportsSynchroConnecteurModule> ImprimerCommandProperty = new ViewCommandProperty<ListeRapportsSynchroConnecteurModule>("ImprimerCommand", ImprimerCommandProperty_Execute);

		public ViewCommand ExporterPressePapierCommand {
			get { return GetValue(ExporterPressePapierCommandProperty); }
		}

		/// <summary>Exporter la sélection des rapports dans le presse-papiers</summary>
		private static void ExporterPressePapierCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ListeRapportsSynchroConnecteurModule> e) {
			e.EntityView.CopierSelectionGrilleDansPressePapiers();
		}

		public static readonly ViewCommandProperty<ListeRapportsSynchroConnecteurModule> ExporterPressePapierCommandProperty = new ViewCommandProperty<ListeRapportsSynchroConnecteurModule>("ExporterPressePapierCommand", ExporterPressePapierCommandProperty_Execute);

		/// <summary>
		/// Permet de controler l'affichage de la colonne Nom Fichier dans la grille.
		/// </summary>
		[DependOn("CurrentItems.Count")]
		public Visibility VisibiliteColonneNomFichier {
			get {
				// Scans every loaded row and stops at the first one that has a file name, so one
				// such row is enough to show the column.
				foreach(RapportSynchroConnecteurUI item in CurrentEntities) {
					if(item.RapportSynchroConnecteur != null && !item.RapportSynchroConnecteur.NomFichier.IsNullOrEmpty()) {
						return Visibility.Visible;
					}
				}
				// Hidden rather than Collapsed, so the column keeps its space in the layout when
				// no row has a file name.
				return Visibility.Hidden;
			}
		}

		#region ExporterGrille

		public IRapportSynchronisation ListeRapportSynchronisation { get; set; }

		/// <summary>
		/// Indique si les actions d'exportation du contenu de la grille dans Excel peuvent être effectuées
		/// </summary>
		public bool ExporterContenuGrilleDansExcelCanExecute {
			get {
				// Without a host the export is reported as impossible, which disables the Excel
				// button.
				if(RapportSynchronisation == null)
					return false;
				return RapportSynchronisation.ExporterContenuGrilleDansExcelCanExecute;
			}
		}

		/// <summary>
		/// Exporter le contenu de la grille dans Excel
		/// </summary>
		public void ExporterContenuGrilleDansExcel() {
			if(RapportSynchronisation != null)
				RapportSynchronisation.ExporterContenuGrilleDansExcel();
		}

		/// <summary>
		/// Exporter la sélection dans le presse-papiers
		/// </summary>
		private void CopierSelectionGrilleDansPressePapiers() {
			if(RapportSynchronisation != null)
				RapportSynchronisation.CopierSelectionGrilleDansPressePapiers();
		}

		/// <summary>
		/// Imprimer la liste des résultats
		/// </summary>
		public void ImprimerGrille() {
			// Printing, like exporting and copying, is done by the host's grid; this module holds
			// no grid of its own.
			if(RapportSynchronisation != null)
				RapportSynchronisation.ImprimerGrille();
		}

		#endregion
	}
}
