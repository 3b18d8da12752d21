/*
 * Runs an integrity check over stored records and turns the result into a text report and a
 * journal entry. When a new screen entity is created, the filter gets default values: a start date
 * taken from earlier treatment reports, today as the end date, and the entry company.
 * LancerControleIntegrite validates the filter and loads one serialized ControleIntegriteGlobal
 * from the streaming service. It then runs each domain check in a fixed order, advancing an
 * incremental wait dialog after each one. It sums the error counts, builds RapportControle and
 * saves it as a treatment report. The purge entry point sets the company and a flag before taking
 * the same path, and the view commands launch the check, close the window or copy the report.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Contracts.ServiceModel;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Divers.Integrite;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Divers.Integrite;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Utilitaires;
using Lanlavik.GC.Rules.Common.CompsMetier;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Treatment;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Windows;


namespace Lanlavik.GC.GestionCom.Divers
{
	/// <summary>
	/// Module de contrôle d'intégrité des enregistrements
	/// </summary>
	public class ControleIntegriteModule : UICustomModule<ControleIntegriteUI>
	{
		/// <summary>
		/// Set to true by LancerControleIntegriteDepuisPurge just before it starts a check.
		/// </summary>
		internal bool EstLancerDepuisPurge = false;

		/// <summary>
		/// Kept for the module's lifetime; each run overwrites its filter with the current edited
		/// filter before calling the loading service.
		/// </summary>
		private ControleIntegriteChargerParameters _parametresDeChargement = new ControleIntegriteChargerParameters();
		/// <summary>
		/// Constructeur
		/// </summary>
		public ControleIntegriteModule()
			: base(UIModuleBaseOptions.NotNotifyEditing)
		{ 
			// Hooks the static instance property's default-values event, so every new
			// ControleIntegriteUI gets its filter through
			// ControleIntegriteUIViewInstance_SetDefaultValues.
			ControleIntegriteUIViewInstance.SetDefaultValues += ControleIntegriteUIViewInstance_SetDefaultValues; 
		}

		#region Initialisation des propriétés

		/// <summary>
		/// Creates a fresh filter for the new entity. The start date comes from the treatment
		/// report history and can require a service call here. The end date is today, and the
		/// company is the one the application was entered with.
		/// </summary>
		private void ControleIntegriteUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ControleIntegriteUI, ControleIntegriteModule> e)
		{
			e.NewEntity.ControleIntegriteFiltre = new ControleIntegriteFiltre();
			e.NewEntity.ControleIntegriteFiltre.DtDebut = RecupererDateDebutControleIntegrite();
			e.NewEntity.ControleIntegriteFiltre.DtFin = DateTime.Today;
			e.NewEntity.ControleIntegriteFiltre.SocieteId = UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId;
		}

		#endregion

		#region Méthodes

		/// <summary>
		/// Overrides the filter's company with the purge screen's company, so validation, loading
		/// and the report header all use it. The purge UI is passed on so the journal title can
		/// reflect the before-purge or after-purge flags.
		/// </summary>
		internal void LancerControleIntegriteDepuisPurge(PurgeControleIntegriteUI purgeControleIntegriteUI)
		{
			this.ControleIntegriteFiltre.Entity.SocieteId = purgeControleIntegriteUI.SocieteId;
			EstLancerDepuisPurge = true;
			LancerControleIntegrite(purgeControleIntegriteUI);
		}

		/// <summary>
		/// Lancer le contrôle d'intégrité
		/// </summary>
		public void LancerControleIntegrite(PurgeControleIntegriteUI purgeControleIntegriteUI = null)
		{
			// If validation fails nothing else runs: no wait status, no service call and no
			// journal entry.
			if (ControleIntegriteFiltre.Validate())
			{
				Wait.ShowWaitStatus();
				// Captured before the service call, so the journal entry's StartDate covers
				// loading as well as checking.
				var dateDebut = DateTime.Now;

				var br = new BusinessResult();
				ControleIntegriteChargerStreamResponse reponse = null;
				ControleIntegriteGlobal controleIntegriteGlobal = null;
				int nombreEnregModifie = 0;

				// Sends the filter's pending edited values (UpdatingEntity), with the end date
				// passed through RetraiterDateMax before the request.
				_parametresDeChargement.ControleIntegriteFiltre = ControleIntegriteFiltre.UpdatingEntity;
				_parametresDeChargement.ControleIntegriteFiltre.DtFin = DateTimeHelper.RetraiterDateMax(_parametresDeChargement.ControleIntegriteFiltre.DtFin);

				reponse = ServiceProviderHelper<IControleIntegriteStreamingService>.Instance.ChargerControleIntegriteAvecFiltre(_parametresDeChargement);
				br.Merge(reponse.Br);
				// A failed load returns here, so no report text is built and nothing is written to
				// the journal.
				if (!CheckBusinessResult(br))
					return;

				DataContractSerializer serializer = new DataContractSerializer(typeof(ControleIntegriteGlobal));
				// The response body is a DataContract-serialized ControleIntegriteGlobal that
				// carries one list per checked domain.
				controleIntegriteGlobal = (ControleIntegriteGlobal)serializer.ReadObject(reponse.Stream);

				// Two resource strings separated by "\n\n\r", used both as the dialog caption and
				// as its message.
				string waitMsg = ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteForm.ArticleLoi") + "\n\n\r" + ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteForm.ControleEnCours");

				// The dialog's total is NombreDomainesAControler. The try block below calls
				// ProgressOne 13 times, once after each domain, so adding or removing a domain
				// changes how far the bar reaches relative to that total.
				Wait.DefaultWaitService.Start(WaitDialogMode.Incremental, WaitOptions.None, GestionComCst.ControleIntegrite.NombreDomainesAControler, waitMsg, waitMsg);
				// The finally block stops the wait dialog even if a check or service call throws.
				try
				{
					List<RapportControleIntegrite> listeRapportsSpecifiques = new List<RapportControleIntegrite>();

					// Starts at zero errors and goes first in the list.
					// ControlerNombreEnregistrementsEmpreintesDocuments fills it, but only if the
					// fingerprint count call succeeds.
					RapportControleIntegrite rapportControleIntegritePourTpvMvtEnt = new RapportControleIntegrite() { TypeControleIntegrite = TypeControleIntegriteEnum.TpvMvtEnt, NombreErreurs = 0 };
					listeRapportsSpecifiques.Add(rapportControleIntegritePourTpvMvtEnt);

					ControlerNombreEnregistrementsEmpreintesDocuments(rapportControleIntegritePourTpvMvtEnt);

					// Contrôle des documents et des numérisations
					///////// Document ////////////////
					if (!controleIntegriteGlobal.ListeControleIntegriteDocument.IsNullOrEmpty())
					{
						// Document entries are enriched from the interop service before they are
						// checked. A failed result is reported through CheckBusinessResult, but
						// the checks still continue.
						var br2 = DocumentInteropService.ChargerListeControleIntegriteDocumentInterop(controleIntegriteGlobal.ListeControleIntegriteDocument);
						CheckBusinessResult(br2);
					}

					// AddRange because the document check can return several reports.
					listeRapportsSpecifiques.AddRange(ControleIntegriteRules.ControlerIntegriteDocuments(controleIntegriteGlobal.ListeControleIntegriteDocument));

					Wait.DefaultWaitService.ProgressOne();

					///////// Document Supprimé ////////////////
					listeRapportsSpecifiques.Add(ControleIntegriteRules.ControlerIntegriteDocumentsSupprimes(controleIntegriteGlobal.ListeControleIntegriteDocumentSupprime));

					Wait.DefaultWaitService.ProgressOne();

					// Contrôle des rapports de traitements
					///////// Rapport de traitement ////////////////
					listeRapportsSpecifiques.Add(ControleIntegriteRules.ControlerIntegriterRapportsDeTraitements(controleIntegriteGlobal.ListeControleIntegriteRapportDeTraitement, _parametresDeChargement.ControleIntegriteFiltre.SocieteId));

					Wait.DefaultWaitService.ProgressOne();

					// Contrôle des règlements
					///////// Règlement ////////////////
					if (!controleIntegriteGlobal.ListeControleIntegriteReglement.IsNullOrEmpty())
					{
						// Loads the secured interop payments for exactly the payment ids in the
						// list. CompleterEntiteControleIntegriteReglement then fills the existing
						// entries in place, so the check on the next lines sees the merged data.
						var listeReglementsInterop = ReglementInteropServiceProxy.Instance.DonnerListeReglementsSecuriser(controleIntegriteGlobal.ListeControleIntegriteReglement.Select(x => x.ReglementId).ToList());
						ControleIntegriteRules.CompleterEntiteControleIntegriteReglement(controleIntegriteGlobal.ListeControleIntegriteReglement, listeReglementsInterop);
					}
					listeRapportsSpecifiques.Add(ControleIntegriteRules.ControlerIntegriteReglementsTPV(controleIntegriteGlobal.ListeControleIntegriteReglement));

					Wait.DefaultWaitService.ProgressOne();

					// Contrôle des mouvements d'espèces
					///////// MvtEspece ////////////////
					listeRapportsSpecifiques.Add(ControleIntegriteRules.ControlerIntegriteTPVMouvementsEspece(controleIntegriteGlobal.ListeControleIntegriteTPVMvtEspece));

					Wait.DefaultWaitService.ProgressOne();

					// Contrôle des remboursement de TPV
					///////// TPV Remboursement ////////////////
					listeRapportsSpecifiques.Add(ControleIntegriteRules.ControlerIntegriteTPVRemboursement(controleIntegriteGlobal.ListeControleIntegriteTPVRemboursement));

					Wait.DefaultWaitService.ProgressOne();

					// Contrôle des fusions clients
					///////// Fusion Client ////////////////
					listeRapportsSpecifiques.Add(ControleIntegriteRules.ControlerIntegriteFusionClient(controleIntegriteGlobal.ListeControleIntegriteJournalisationFusionClient));

					Wait.DefaultWaitService.ProgressOne();

					// Contrôle des historique d'opérations
					///////// Historique Opération ////////////////
					listeRapportsSpecifiques.Add(ControleIntegriteRules.ControlerIntegriteHistoriqueOperationDocument(controleIntegriteGlobal.ListeControleIntegriteHistoriqueOperationDocument));

					Wait.DefaultWaitService.ProgressOne();

					///////// Historique Opération Détail ////////////////
					listeRapportsSpecifiques.Add(ControleIntegriteRules.ControlerIntegriteHistoriqueOperationDocDetail(controleIntegriteGlobal.ListeControleIntegriteHistoriqueOperationDocDetail));

					Wait.DefaultWaitService.ProgressOne();

					///////// Historique Opération Document Propriété ////////////////
					listeRapportsSpecifiques.Add(ControleIntegriteRules.ControlerIntegriteHistoriqueOperationSurProprieteDocument(controleIntegriteGlobal.ListeControleIntegriteHistoriqueOperationSurPropriDocument));

					Wait.DefaultWaitService.ProgressOne();

					///////// Historique Opération Document Détail Propriété ////////////////
					listeRapportsSpecifiques.Add(ControleIntegriteRules.ControlerIntegriteHistoriqueOperationSurProprieteDocDetail(controleIntegriteGlobal.ListeControleIntegriteHistoriqueOperationSurPropriDocDetail));

					Wait.DefaultWaitService.ProgressOne();

					if (!controleIntegriteGlobal.ListeControleIntegriteSyncEn.IsNullOrEmpty())
					{
						// Sync header entries are completed from interop data in place, and only
						// when there are entries to complete.
						CompleterListeCtrlIntegriteSyncEnAvecListeCtrlIntegriteSyncEnInterop(controleIntegriteGlobal.ListeControleIntegriteSyncEn);
					}
					listeRapportsSpecifiques.Add(ControleIntegriteRules.ControlerIntegriteSyncEn(controleIntegriteGlobal.ListeControleIntegriteSyncEn));

					Wait.DefaultWaitService.ProgressOne();

					if (!controleIntegriteGlobal.ListeControleIntegriteSyncLi.IsNullOrEmpty())
					{
						// Same in-place completion for the sync line entries.
						CompleterListeCtrlIntegriteSyncLiAvecListeCtrlIntegriteSyncLiInterop(controleIntegriteGlobal.ListeControleIntegriteSyncLi);
					}
					listeRapportsSpecifiques.Add(ControleIntegriteRules.ControlerIntegriteSyncLi(controleIntegriteGlobal.ListeControleIntegriteSyncLi));

					Wait.DefaultWaitService.ProgressOne();
					// Calcul nombre d'enregistrement modifié pour le rapport
					foreach (var rapport in listeRapportsSpecifiques)
						nombreEnregModifie += rapport.NombreErreurs;

					// br is replaced through the out parameter. The header is written only when
					// this call succeeds and returns a company.
					var entrepriseFacturante = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(this.ControleIntegriteFiltre.SocieteId, out br);
					if (CheckBusinessResult(br) && entrepriseFacturante != null)
					{
						// Assigning rather than appending replaces any text left from a previous
						// run. The header receives the filter dates, the company's legal name, the
						// user login and the total error count.
						RapportControle = ControleIntegriteRules.CreerEnteteRapportControleIntegrite(this.ControleIntegriteFiltre.DtDebut.Value, this.ControleIntegriteFiltre.DtFin.Value, entrepriseFacturante.Dossier.Entreprise.Description.Denomination, ClientContext.Current.AuthenticatedUser.Login, nombreEnregModifie);
						RapportControle += Environment.NewLine;
					}					

					// Appends the per-domain report text built from all collected reports, in the
					// order they were added.
					RapportControle += ControleIntegriteRules.CreerRapportControleIntegrite(listeRapportsSpecifiques);
				}
				finally
				{
					Wait.DefaultWaitService.Stop();
				}

				// on va créer le TreatmentReport
				var journalContext = JournalUIRules.DonnerContexteJournal(UIContextBase<InfosDossierUIContext>.DefaultContext, ClientContext.Current);


				// on va créer un evènement dans le journal
				TreatmentReport treatmentReport = JournalRules.CreerEvenementJournal(journalContext, RapportControle, CommonCst.GCTreatmentTypeEnum.Ctrol, true);

				treatmentReport.StartDate = dateDebut;
				treatmentReport.EndDate = DateTime.Now;

				// The title depends on the error count and on the purge flags. For a run from the
				// screen's own command purgeControleIntegriteUI is null, so both flags are false.
				treatmentReport.Title = ControleIntegriteRules.DonnerTitreRapportTraitement(nombreEnregModifie, purgeControleIntegriteUI?.EstAvantPurge ?? false, purgeControleIntegriteUI?.EstApresPurge ?? false);

				// sauvegarde l'evènement dans le journal
				CheckBusinessResult(ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(treatmentReport, journalContext, true));

			}
		}
		
		/// <summary>
		/// Loads the secured interop counterparts for the given sync header entries, then merges
		/// them into the same list objects.
		/// </summary>
		private static void CompleterListeCtrlIntegriteSyncEnAvecListeCtrlIntegriteSyncEnInterop(List<ControleIntegriteSyncEn> listeControleIntegriteSyncEn)
		{
			var listeCtrlIntegriteSyncEnInterop = SynchroSaisieDecentraliseeInteropServiceProxy.Instance.ChargerListeSyncEnSecuriser(listeControleIntegriteSyncEn);
			ControleIntegriteRules.FusionControleIntegriteSyncEnEtControleIntegriteSyncEnInterop(listeControleIntegriteSyncEn, listeCtrlIntegriteSyncEnInterop);
		}

		/// <summary>
		/// Same pattern as the header variant, for sync line entries.
		/// </summary>
		private static void CompleterListeCtrlIntegriteSyncLiAvecListeCtrlIntegriteSyncLiInterop(List<ControleIntegriteSyncLi> listeControleIntegriteSyncLi)
		{
			var listeCtrlIntegriteSyncLiInterop = SynchroSaisieDecentraliseeInteropServiceProxy.Instance.ChargerListeSyncLiSecuriser(listeControleIntegriteSyncLi);
			ControleIntegriteRules.FusionControleIntegriteSyncLiEtControleIntegriteSyncLiInterop(listeControleIntegriteSyncLi, listeCtrlIntegriteSyncLiInterop);
		}

		/// <summary>
		/// Compares the number of documents known to the interop service with the number of stored
		/// document fingerprints. The outcome is recorded into the given report under the documents
		/// label.
		/// </summary>
		private void ControlerNombreEnregistrementsEmpreintesDocuments(RapportControleIntegrite rapportGlobal)
		{
			int nombreDocumentsInterop = DocumentInteropServiceProxy.Instance.DonnerNombreDocumentsSecuriser();
			var empreintesBr = ServiceProviderHelper<IControleIntegriteService>.Instance.ChargerNombreEmpreintesDocuments();
			if (CheckBusinessResult(empreintesBr))
			{
				// Runs only when the fingerprint count was loaded successfully; otherwise the
				// report keeps its zero error count.
				ControleIntegriteRules.ControlerNombreEnregistrementsEmpreintes(rapportGlobal, nombreDocumentsInterop, empreintesBr.Value, ApplicationResources.Instance.GetString("GestionCom.Divers.ControleIntegriteRapport.Documents"));
			}
		}

		/// <summary>
		/// Derives the default start date from earlier treatment reports in the current client
		/// domain. If none matches, default(DateTime) is handed to the rules method.
		/// </summary>
		private DateTime RecupererDateDebutControleIntegrite()
		{
			DateTime valeurFonctionnelle = new DateTime();

			var treatmentReportParameters = new TreatmentReportParameters();
			treatmentReportParameters.TreatmentReportFilter = new TreatmentReportFilter();
			treatmentReportParameters.TreatmentReportFilter.DomainId = ClientContext.Current.DomainId;
			// Restricts the query to treatment reports whose Domain property equals this fixed
			// value.
			treatmentReportParameters.TreatmentReportFilter.FiltersValues.Add(TreatmentReportProperty.Domain, 3001);

			StreamResponse reponseTraitements = ServiceProviderHelper<ITreatmentReportService>.Instance.LoadByQuery(treatmentReportParameters);
			if (CheckBusinessResult(reponseTraitements.Br))
			{
				DataContractSerializer serializer = new DataContractSerializer(typeof(TreatmentReportResponse));
				var traitements = (TreatmentReportResponse)serializer.ReadObject(reponseTraitements.Stream);

				if (!traitements.TreatmentReports.IsNullOrEmpty())
				{
					// Orders by StartDate ascending and takes the first report whose comment text
					// contains the first marker, which is the earliest matching report. Comment is
					// converted with new string(...) before searching.
					TreatmentReport dernierTraitementControleIntegrite = traitements.TreatmentReports.OrderBy(x => x.StartDate).FirstOrDefault(x => new string(x.Comment).Contains("13.60"));
					// Only when no report carries the first marker is the same search repeated
					// with the second marker.
					if (dernierTraitementControleIntegrite == null)
						dernierTraitementControleIntegrite = traitements.TreatmentReports.OrderBy(x => x.StartDate).FirstOrDefault(x => new string(x.Comment).Contains("13.59"));

					if (dernierTraitementControleIntegrite != null)
					{
						// A matching report without an EndDate leaves the value at
						// default(DateTime), the same as when no report matches.
						if (dernierTraitementControleIntegrite.EndDate.HasValue)
							valeurFonctionnelle = dernierTraitementControleIntegrite.EndDate.Value;
					}
				}
			}

			// The found end date, or default(DateTime) when none was found, is turned into the
			// start date by the rules method.
			return ControleIntegriteRules.RecupererDateDebutControleIntegrite(valeurFonctionnelle);
		}

		#endregion

		#region Propriétés

		/// <summary>
		/// Module de contrôle d'intégrité
		/// </summary>
		public IControleIntegriteModule ControleIntegrite
		{
			// Assigned from outside this class; CopierRapportDansPressePapiers delegates to it
			// when it is set.
			get;
			set;
		}


		/// <summary>
		/// Filtre de contrôle d'intégrité
		/// </summary>
		public ControleIntegriteFiltreView ControleIntegriteFiltre
		{
			// Wraps the UI entity's ControleIntegriteFiltre reference as a validatable view.
			// LancerControleIntegrite validates through it and reads its pending values.
			get { return GetValue(ControleIntegriteFiltreProperty); }
		}
		/// <summary>
		/// Filtre de contrôle d'intégrité
		/// </summary>
		public static readonly EntityReferenceProperty<ControleIntegriteUI, ControleIntegriteModule, ControleIntegriteFiltre, ControleIntegriteFiltreView> ControleIntegriteFiltreProperty = new EntityReferenceProperty<ControleIntegriteUI, ControleIntegriteModule, ControleIntegriteFiltre, ControleIntegriteFiltreView>("ControleIntegriteFiltre");

		/// <summary>
		/// ControleIntegriteUIViewInstance
		/// </summary>
		public static readonly EntityInstanceProperty<ControleIntegriteUI, ControleIntegriteModule> ControleIntegriteUIViewInstance = new EntityInstanceProperty<ControleIntegriteUI, ControleIntegriteModule>();


		/// <summary>
		/// Rapport d'erreur lors du contrôle d'intégrité
		/// </summary>
		public string RapportControle
		{
			// Holds the last generated report text. The copy command declares DependOn on this
			// property, so a change to it refreshes the copy command.
			get { return GetValue(RapportControleProperty); }
			set { SetValue(RapportControleProperty, value); }
		}

		/// <summary>
		/// Propriété RapportControle.
		/// </summary>
		public static readonly ViewValueProperty<ControleIntegriteModule, string> RapportControleProperty = new ViewValueProperty<ControleIntegriteModule, string>("RapportControle");



		/// <summary>
		/// Commande pour le lancement du contrôle d'intégrité
		/// </summary>
		public ViewCommand LancerControleCommand
		{
			// Runs the check with no purge UI, so the journal title uses false for both purge
			// flags.
			get { return GetValue(LancerControleCommandProperty); }
		}

		/// <summary>
		/// Propriété de la commande.
		/// </summary>
		public static readonly ViewCommandProperty<ControleIntegriteModule> LancerControleCommandProperty = new ViewCommandProperty<ControleIntegriteModule>("LancerControleCommand", LancerControleCommandProperty_Execute);

		private static void LancerControleCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ControleIntegriteModule> e)
		{
			e.EntityView.LancerControleIntegrite();
		}

		/// <summary>
		/// Commande Annuler
		/// </summary>
		public ViewCommand AnnulerCommand
		{
			get { return GetValue(AnnulerCommandProperty); }
		}

		/// <summary>
		/// Propriété de la commande.
		/// </summary>
		public static readonly ViewCommandProperty<ControleIntegriteModule> AnnulerCommandProperty = new ViewCommandProperty<ControleIntegriteModule>("AnnulerCommand", AnnulerCommandProperty_Execute);

		private static void AnnulerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ControleIntegriteModule> e)
		{
			// Closes the window through the form proxy without touching the report or the journal.
			UIFormProxy<ControleIntegriteFormProxy>.Instance.FermerFenetre();
		}



		/// <summary>
		/// Commande Copier le rapport d'erreurs dans le presse papiers
		/// </summary>
		[DependOn("RapportControle")]
		public ViewCommand CopierRapportPressePapierCommand
		{
			get { return GetValue(CopierRapportPressePapierCommandProperty); }
		}

		/// <summary>
		/// Propriété de la commande.
		/// </summary>
		public static readonly ViewCommandProperty<ControleIntegriteModule> CopierRapportPressePapierCommandProperty = new ViewCommandProperty<ControleIntegriteModule>("CopierRapportPressePapierCommand", CopierRapportPressePapierCommandProperty_Execute, CopierRapportPressePapierCommandProperty_CanExecute);

		/// <summary>
		/// Lorsque la commande peut etre exécutée
		/// </summary>
		private static void CopierRapportPressePapierCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ControleIntegriteModule> e)
		{
			// The copy command is enabled only when the report holds non-whitespace text.
			if (!e.EntityView.RapportControle.IsNullOrEmptyWithTrim())
				e.CanExecute = true;
			else
				e.CanExecute = false;
		}

		/// <summary>
		/// Lors de l'execution de la commande
		/// </summary>
		private static void CopierRapportPressePapierCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ControleIntegriteModule> e)
		{
			e.EntityView.CopierRapportDansPressePapiers();
		}

		/// <summary>
		/// Méthode permettant de copier le rapport d'erreurs générale dans le presse papiers
		/// </summary>
		public void CopierRapportDansPressePapiers()
		{
			// Does nothing when no ControleIntegrite module has been assigned.
			if (ControleIntegrite != null)
				this.ControleIntegrite.CopierRapportDansPressePapiers();
		}



		/// <summary>
		/// Va dire au contrôle lookup d'entreprise s'il doit apparaitre ou non.
		/// </summary>
		public static Visibility LookupEntrepriseVisibility
		{
			get
			{
				// With a single company the company lookup is hidden; Visibility.Hidden still
				// reserves its layout space.
				if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedePlusieursSocietes == false)
					return Visibility.Hidden;

				// Otherwise the company lookup is shown.
				return Visibility.Visible;
			}
		}
		
		#endregion
	}
}
