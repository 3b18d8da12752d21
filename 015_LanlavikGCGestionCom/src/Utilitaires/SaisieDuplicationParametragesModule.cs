/*
 * Runs a step-by-step WPF wizard that copies setup data, third parties, clients, suppliers and
 * article settings from the domain the session is open on (the source) into a target domain the
 * user picks. The constructor captures the source database, data set and domain from
 * ClientContext.Current. Every write to the target switches that shared context to the selected
 * values inside try/finally and restores the source values afterwards. DupliquerParametrage runs
 * the steps in a fixed order because earlier steps fill id-correspondence dictionaries that later
 * steps use to rewrite foreign keys on the loaded entities before saving them. Each step adds
 * MessageRapportErreurUI entries that end up in a report file.
 */
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Utilitaires.SaisieDuplicationParametrages;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Progiciel.Windows.Startup;
using Lanlavik.Progiciel.Windows.Startup.UI.Authentication;
using Lanlavik.ServiceModel;
using static Lanlavik.Wait;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using CommonCst = Lanlavik.GC.Common.CommonCst;

namespace Lanlavik.GC.GestionCom.Utilitaires
{
	using RepresentantFiscal = Lanlavik.GC.GestionCom.Tiers.RepresentantFiscal;
	public partial class SaisieDuplicationParametragesModule : UIItemModule<DuplicationParametragesUI, DuplicationParametragesUIView>
	{
		/// <summary>
		/// Source database name, read from ClientContext.Current in the constructor. Every finally
		/// block writes it back so that later calls read from the source again.
		/// </summary>
		private string _baseSource = string.Empty;

		public string BaseSource
		{
			get
			{
				return this._baseSource;
			}
			set
			{
				this._baseSource = value;
			}
		}

		/// <summary>
		/// Source data set label, captured and restored together with _baseSource.
		/// </summary>
		private string _dataSetLabelSource = string.Empty;

		public string DataSetLabelSource
		{
			get
			{
				return this._dataSetLabelSource;
			}
			set
			{
				this._dataSetLabelSource = value;
			}
		}

		/// <summary>
		/// Source domain id, captured and restored together with _baseSource.
		/// </summary>
		private int _domaineIdSource;

		public int DomaineIdSource
		{
			get
			{
				return this._domaineIdSource;
			}
			set
			{
				this._domaineIdSource = value;
			}
		}

		/// <summary>
		/// Target database name, set by DonnerValeurDomaineSelectionne from the chosen
		/// DomaineCible. It is empty until a target domain has been resolved.
		/// </summary>
		private string _baseSelectionne = string.Empty;

		public string BaseSelectionne
		{
			get
			{
				return this._baseSelectionne;
			}
			set
			{
				this._baseSelectionne = value;
			}
		}

		/// <summary>
		/// Target data set label. SynchronisationArticleDelphi and SynchronisationTiersDelphi also
		/// read it as a file path to build folder and base names.
		/// </summary>
		private string _dataSetLabelSelectionne = string.Empty;

		public string DataSetLabelSelectionne
		{
			get
			{
				return this._dataSetLabelSelectionne;
			}
			set
			{
				this._dataSetLabelSelectionne = value;
			}
		}

		/// <summary>
		/// Target domain id. It is written into ClientContext.Current during target calls and
		/// passed directly to the interop synchronisation objects.
		/// </summary>
		private int _domaineIdSelectionne;

		public int DomaineIdSelectionne
		{
			get
			{
				return this._domaineIdSelectionne;
			}
			set
			{
				this._domaineIdSelectionne = value;
			}
		}

		/// <summary>
		/// Cached domains provider, resolved on first use by the DomainsProvider getter.
		/// </summary>
		private IDomainsProvider _domainsProvider;

		private IDomainsProvider DomainsProvider
		{
			get
			{
				if (this._domainsProvider == null)
				{
					// Lazy resolution means the provider is only requested the first time a target
					// domain has to be resolved, and the same instance is reused afterwards.
					this._domainsProvider = base.InstanceFor(IProvidersHelper.IDomainsProviderDescription);
				}
				return this._domainsProvider;
			}
		}

		/// <summary>
		/// Maps a source title id to its id in the target. DupliquerTitres assigns it from the
		/// duplication service's result. Until then it is null, and every lookup checks for null
		/// first. When a title is not mapped, the id is kept as it is, except on FamilleTiers,
		/// where an unmapped title is set to null.
		/// </summary>
		private Dictionary<Guid, Guid> DictionnaireCorrespondanceTitres
		{
			get;
			set;
		}

		/// <summary>
		/// Maps source phone-type ids to target ids. It is applied to the phones of every tiers and
		/// of client/supplier delivery addresses. When it is null or has no entry, the phone keeps
		/// its source type id.
		/// </summary>
		private Dictionary<Guid, Guid> DictionnaireCorrespondanceTypeTel
		{
			get;
			set;
		}

		/// <summary>
		/// Maps collaborator function ids. In DonnerCorrespondanceCollaborateur, a function with no
		/// mapping, or no dictionary at all, is cleared to null instead of being kept.
		/// </summary>
		private Dictionary<Guid, Guid> DictionnaireCorrespondanceFonctionsColaborateurs
		{
			get;
			set;
		}

		/// <summary>
		/// Maps source third-party family ids to target ids. It is used to rewrite the default
		/// client and supplier families of ParamGenTiers and the FamilleTiersId of each client and
		/// supplier. Ids without an entry are left unchanged.
		/// </summary>
		private Dictionary<Guid, Guid> DictionnaireCorrespondanceFamilleTiers
		{
			get;
			set;
		}

		/// <summary>
		/// Maps commercial profile ids for the InformationsGRC of clients and suppliers. An
		/// unmapped profile keeps its source id.
		/// </summary>
		private Dictionary<Guid, Guid> DictionnaireCorrespondanceProfilsCommerciaux
		{
			get;
			set;
		}

		/// <summary>
		/// Family ids handled by CompleterFamilleParDefaut. The list instance is never replaced;
		/// only its contents change. When it is empty, that step does nothing and adds no report
		/// line.
		/// </summary>
		private readonly List<Guid> _listeFamilleTiersIcomplete = new List<Guid>();

		private List<Guid> ListeFamilleTiersIcomplete
		{
			get
			{
				return this._listeFamilleTiersIcomplete;
			}
		}

		/// <summary>
		/// Step names, built once per module instance when the field initialiser runs.
		/// </summary>
		public Dictionary<int, string> NomsEtapesCreation { get; } = DuplicationParametragesRules.DonnerNomsEtapesDuplicationParametrage();

		/// <summary>
		/// NotNotifyEditing is the only option passed to the base module.
		/// </summary>
		public SaisieDuplicationParametragesModule() : base(new UIModuleOption[]
		{
			UIModuleBaseOptions.NotNotifyEditing
		})
		{
			// The source context must be captured before anything switches ClientContext.Current,
			// because every later restore copies these three values back.
			this.BaseSource = ClientContext.Current.DataBaseName;
			this.DataSetLabelSource = ClientContext.Current.DataSetLabel;
			this.DomaineIdSource = ClientContext.Current.DomainId;
			// The Changing guard is attached before the first step is assigned, so the assignment
			// on the next lines already goes through EtapeFilArianeProperty_Changing.
			EtapeFilArianeProperty.Changing += this.EtapeFilArianeProperty_Changing;
			// Manager.Add runs before EtapeFilAriane is set, so that the Changing guard, which may
			// call CurrentItem.Validate, runs once the item exists.
			base.Manager.Add();
			this.EtapeFilAriane = EtapeFilArianeEnum.ModuleSaisie;
			// Choosing a target domain recomputes which optional checkboxes are shown and ticked,
			// through DomaineCibleProperty_Changed and DonnerVisibilites.
			DuplicationParametragesUIView.DomaineCibleProperty.Changed += this.DomaineCibleProperty_Changed;
		}

		/// <summary>
		/// Only a non-null target triggers DonnerVisibilites. When AnnulerCommand clears
		/// DomaineCible to null, the visibilities and flags set for the previous target stay as
		/// they were.
		/// </summary>
		private void DomaineCibleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, EntityKey> e)
		{
			if (e.CurrentValue != null)
			{
				this.DonnerVisibilites();
			}
		}

		/// <summary>
		/// Registers the current wizard step as a view property named "EtapeFilAriane". The
		/// DependOn attributes below use that name to refresh the button visibilities.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<DuplicationParametragesUI>>.ViewValueProperty<SaisieDuplicationParametragesModule, EtapeFilArianeEnum> EtapeFilArianeProperty = new ViewBase<ItemOfEntity<DuplicationParametragesUI>>.ViewValueProperty<SaisieDuplicationParametragesModule, EtapeFilArianeEnum>("EtapeFilAriane");

		public EtapeFilArianeEnum EtapeFilAriane
		{
			get
			{
				return base.GetValue(EtapeFilArianeProperty);
			}
			set
			{
				base.SetValue(EtapeFilArianeProperty, value);
			}
		}

		/// <summary>
		/// The Previous button is hidden on the first step, ModuleSaisie, and on any value not
		/// listed, such as Aucun. It is visible on the three later steps.
		/// </summary>
		[DependOn("EtapeFilAriane")]
		public Visibility VisibiliteBoutonPrecedent
		{
			get
			{
				switch (this.EtapeFilAriane)
				{
				case EtapeFilArianeEnum.ModuleSaisie:
					return Visibility.Hidden;
				case EtapeFilArianeEnum.ModuleExport:
					return Visibility.Visible;
				case EtapeFilArianeEnum.ModuleSupport:
					return Visibility.Visible;
				case EtapeFilArianeEnum.ModuleFin:
					return Visibility.Visible;
				}
				return Visibility.Hidden;
			}
		}

		/// <summary>
		/// The Next button is visible on every step except the final one, ModuleFin, and any value
		/// not listed.
		/// </summary>
		[DependOn("EtapeFilAriane")]
		public Visibility VisibiliteBoutonSuivant
		{
			get
			{
				switch (this.EtapeFilAriane)
				{
				case EtapeFilArianeEnum.ModuleSaisie:
					return Visibility.Visible;
				case EtapeFilArianeEnum.ModuleExport:
					return Visibility.Visible;
				case EtapeFilArianeEnum.ModuleSupport:
					return Visibility.Visible;
				case EtapeFilArianeEnum.ModuleFin:
					return Visibility.Hidden;
				}
				return Visibility.Hidden;
			}
		}

		/// <summary>
		/// Starts the whole copy by calling DupliquerParametrage. The handler does not look at the
		/// current step; the only checks are the ones inside that method.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<DuplicationParametragesUI>>.ViewCommandProperty<SaisieDuplicationParametragesModule> CommencerDuplicationCommandProperty = new ViewBase<ItemOfEntity<DuplicationParametragesUI>>.ViewCommandProperty<SaisieDuplicationParametragesModule>("CommencerDuplicationCommand", delegate(object sender, ViewCommandExecutedEventArgs<SaisieDuplicationParametragesModule> _)
		{
			_.EntityView.DupliquerParametrage();
		}, new IExtendedInputGesture[0]);

		public ViewCommand CommencerDuplicationCommand
		{
			get
			{
				return base.GetValue(CommencerDuplicationCommandProperty);
			}
		}

		/// <summary>
		/// Moves forward one step: ModuleSaisie to ModuleExport, ModuleExport to ModuleSupport,
		/// ModuleSupport to ModuleFin. On ModuleFin or any other value, the switch matches nothing
		/// and the step does not change.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<DuplicationParametragesUI>>.ViewCommandProperty<SaisieDuplicationParametragesModule> AllerSurEtapeSuivanteCommandProperty = new ViewBase<ItemOfEntity<DuplicationParametragesUI>>.ViewCommandProperty<SaisieDuplicationParametragesModule>("AllerSurEtapeSuivanteCommand", delegate(object sender, ViewCommandExecutedEventArgs<SaisieDuplicationParametragesModule> _)
		{
			switch (_.EntityView.EtapeFilAriane)
			{
			case EtapeFilArianeEnum.ModuleSaisie:
				// Leaving the entry step requires the item to validate first. If validation fails,
				// the step stays on ModuleSaisie. The Changing guard then validates again for the
				// actual assignment.
				if (_.EntityView.CurrentItem.Validate(CultureInfo.CurrentCulture))
				{
					_.EntityView.EtapeFilAriane = EtapeFilArianeEnum.ModuleExport;
					return;
				}
				break;
			case EtapeFilArianeEnum.ModuleExport:
				_.EntityView.EtapeFilAriane = EtapeFilArianeEnum.ModuleSupport;
				return;
			case EtapeFilArianeEnum.ModuleSupport:
				_.EntityView.EtapeFilAriane = EtapeFilArianeEnum.ModuleFin;
				return;
			}
		}, new IExtendedInputGesture[0]);

		public ViewCommand AllerSurEtapeSuivanteCommand
		{
			get
			{
				return base.GetValue(AllerSurEtapeSuivanteCommandProperty);
			}
		}

		/// <summary>
		/// Moves back one step. ModuleSaisie and any unlisted value stay where they are. Going back
		/// still passes through the Changing guard, which cancels the change if CurrentItem fails
		/// validation.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<DuplicationParametragesUI>>.ViewCommandProperty<SaisieDuplicationParametragesModule> AllerSurEtapePrecedenteCommandProperty = new ViewBase<ItemOfEntity<DuplicationParametragesUI>>.ViewCommandProperty<SaisieDuplicationParametragesModule>("AllerSurEtapePrecedenteCommand", delegate(object sender, ViewCommandExecutedEventArgs<SaisieDuplicationParametragesModule> _)
		{
			switch (_.EntityView.EtapeFilAriane)
			{
			case EtapeFilArianeEnum.ModuleExport:
				_.EntityView.EtapeFilAriane = EtapeFilArianeEnum.ModuleSaisie;
				return;
			case EtapeFilArianeEnum.ModuleSupport:
				_.EntityView.EtapeFilAriane = EtapeFilArianeEnum.ModuleExport;
				return;
			case EtapeFilArianeEnum.ModuleFin:
				_.EntityView.EtapeFilAriane = EtapeFilArianeEnum.ModuleSupport;
				return;
			}
		}, new IExtendedInputGesture[0]);

		public ViewCommand AllerSurEtapePrecedenteCommand
		{
			get
			{
				return base.GetValue(AllerSurEtapePrecedenteCommandProperty);
			}
		}

		/// <summary>
		/// Returns to the entry step, clears the target domain and turns off the five main copy
		/// flags. All other Recuperation* flags keep their values. The step assignment goes through
		/// the Changing guard; if the guard refuses it, the field resets below still run.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<DuplicationParametragesUI>>.ViewCommandProperty<SaisieDuplicationParametragesModule> AnnulerCommandProperty = new ViewBase<ItemOfEntity<DuplicationParametragesUI>>.ViewCommandProperty<SaisieDuplicationParametragesModule>("AnnulerCommand", delegate(object sender, ViewCommandExecutedEventArgs<SaisieDuplicationParametragesModule> _)
		{
			_.EntityView.EtapeFilAriane = EtapeFilArianeEnum.ModuleSaisie;
			_.EntityView.CurrentItem.DomaineCible = null;
			_.EntityView.CurrentItem.RecuperationTiers = new bool?(false);
			_.EntityView.CurrentItem.RecuperationArticleGeneral = new bool?(false);
			_.EntityView.CurrentItem.RecuperationClients = new bool?(false);
			_.EntityView.CurrentItem.RecuperationFournisseurs = new bool?(false);
			_.EntityView.CurrentItem.RecuperationArticle = new bool?(false);
		}, new IExtendedInputGesture[0]);

		public ViewCommand AnnulerCommand
		{
			get
			{
				return base.GetValue(AnnulerCommandProperty);
			}
		}

		/// <summary>
		/// View property for the Previous button visibility. Its registered name matches the
		/// computed VisibiliteBoutonPrecedent property above.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<DuplicationParametragesUI>>.ViewValueProperty<SaisieDuplicationParametragesModule, Visibility> VisibiliteBoutonPrecedentProperty = new ViewBase<ItemOfEntity<DuplicationParametragesUI>>.ViewValueProperty<SaisieDuplicationParametragesModule, Visibility>("VisibiliteBoutonPrecedent");

		/// <summary>
		/// View property for the Next button visibility, registered under the name of
		/// VisibiliteBoutonSuivant.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<DuplicationParametragesUI>>.ViewValueProperty<SaisieDuplicationParametragesModule, Visibility> VisibiliteBoutonSuivantProperty = new ViewBase<ItemOfEntity<DuplicationParametragesUI>>.ViewValueProperty<SaisieDuplicationParametragesModule, Visibility>("VisibiliteBoutonSuivant");

		/// <summary>
		/// Runs one duplication service call against the target. It sets the three ClientContext
		/// values to the selected domain, materialises the list, merges the service result, and
		/// restores the source values in finally. Because of that finally block, an exception from
		/// the service still leaves the session pointed at the source.
		/// </summary>
		private BusinessResult Dupliquer<T>(IEnumerable<T> liste, SaisieDuplicationParametragesModule.MethodeServiceDuplication<T> methode) where T : class, new()
		{
			BusinessResult businessResult = new BusinessResult();
			try
			{
				ClientContext.Current.DataBaseName = this.BaseSelectionne;
				ClientContext.Current.DataSetLabel = this.DataSetLabelSelectionne;
				ClientContext.Current.DomainId = this.DomaineIdSelectionne;
				businessResult.Merge(methode(liste.ToList<T>()));
			}
			finally
			{
				ClientContext.Current.DataBaseName = this.BaseSource;
				ClientContext.Current.DataSetLabel = this.DataSetLabelSource;
				ClientContext.Current.DomainId = this.DomaineIdSource;
			}
			return businessResult;
		}

		/// <summary>
		/// Same switch and restore as Dupliquer, but the service's BusinessResult is returned as
		/// is, so its source-to-target id dictionary reaches the caller. Any exception propagates
		/// after the source context has been restored.
		/// </summary>
		private BusinessResult<Dictionary<Guid, Guid>> DupliquerAvecRetourCorrespondances<T>(IEnumerable<T> liste, SaisieDuplicationParametragesModule.MethodeServiceDuplicationAvecRetour<T> methode) where T : class, new()
		{
			try
			{
				ClientContext.Current.DataBaseName = this.BaseSelectionne;
				ClientContext.Current.DataSetLabel = this.DataSetLabelSelectionne;
				ClientContext.Current.DomainId = this.DomaineIdSelectionne;
				return methode(liste.ToList<T>());
			}
			finally
			{
				ClientContext.Current.DataBaseName = this.BaseSource;
				ClientContext.Current.DataSetLabel = this.DataSetLabelSource;
				ClientContext.Current.DomainId = this.DomaineIdSource;
			}
		}

		/// <summary>
		/// Runs the whole copy. It rejects a run with nothing ticked, resolves the target domain,
		/// and checks that the target is empty where required. Then it runs each step in order
		/// under a wait dialog with one progress tick per step. Finally it lists centralising
		/// accounts and writes the report. Steps that fill correspondence dictionaries run before
		/// the steps that read them: titles before families, depots and persons; families and
		/// profiles before clients and suppliers.
		/// </summary>
		private void DupliquerParametrage()
		{
			BusinessResult businessResult = new BusinessResult();
			// When no box is ticked, a single business error is shown and nothing is loaded or
			// written.
			if (this.VerifierAucuneCaseCochee())
			{
				businessResult.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.AucuneCaseCochee, BusinessErrorResGestionCom.DuplicationParametrage.AucuneCaseCochee, new object[0]);
				base.CheckBusinessResult(businessResult);
				return;
			}
			List<MessageRapportErreurUI> list = new List<MessageRapportErreurUI>();
			// The target must be resolved here, because ControlerDossierCibleVide and every later
			// switch read the *Selectionne values.
			this.DonnerValeurDomaineSelectionne();
			businessResult.Merge(this.ControlerDossierCibleVide());
			// A failed target-emptiness check stops the run before the wait dialog opens, so no
			// step has written anything yet.
			if (!businessResult.IsSuccess)
			{
				base.CheckBusinessResult(businessResult);
				return;
			}
			try
			{
				string text = ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationEnCours");
				// The dialog total comes from NombreParametragesTotal and is advanced once after
				// each step below. Adding or removing a step therefore means keeping that constant
				// in line with the number of ProgressOne calls.
				DefaultWaitService.Start(WaitDialogMode.Default, WaitOptions.None, GestionComCst.DuplicationParametrage.NombreParametragesTotal, text, text);
				// Titles go first, because DupliquerTitres fills DictionnaireCorrespondanceTitres,
				// which later steps use to rewrite TitreId on families, depots, persons, companies
				// and delivery addresses.
				businessResult.Merge(this.DupliquerTitres(list));
				DefaultWaitService.ProgressOne();
				businessResult.Merge(this.DupliquerZonesLibresTiers(list));
				DefaultWaitService.ProgressOne();
				businessResult.Merge(this.DupliquerTypeTelephone(list));
				DefaultWaitService.ProgressOne();
				businessResult.Merge(this.DupliquerFoiresEtSalons(list));
				DefaultWaitService.ProgressOne();
				businessResult.Merge(this.DupliquerFonctionsCollaborateur(list));
				DefaultWaitService.ProgressOne();
				businessResult.Merge(this.DupliquerFamillesIncomplètes(list));
				DefaultWaitService.ProgressOne();
				businessResult.Merge(this.DupliquerProfilsCommerciaux(list));
				DefaultWaitService.ProgressOne();
				// ParamGenTiers runs after the family step so that its default client and supplier
				// family ids can be rewritten through DictionnaireCorrespondanceFamilleTiers.
				businessResult.Merge(this.DupliquerParametrageTiers(list));
				DefaultWaitService.ProgressOne();
				businessResult.Merge(this.DupliquerVendeurs(list));
				DefaultWaitService.ProgressOne();
				businessResult.Merge(this.DupliquerRepresentants(list));
				DefaultWaitService.ProgressOne();
				businessResult.Merge(this.DupliquerTransporteurs(list));
				DefaultWaitService.ProgressOne();
				// CompleterFamilleParDefaut runs after vendors, representatives and carriers have
				// been copied. It saves again the families listed in ListeFamilleTiersIcomplete.
				businessResult.Merge(this.CompleterFamilleParDefaut(list));
				DefaultWaitService.ProgressOne();
				businessResult.Merge(this.DupliquerRepresentantsFiscaux(list));
				DefaultWaitService.ProgressOne();
				businessResult.Merge(this.DupliquerCollaborateurs(list));
				DefaultWaitService.ProgressOne();
				businessResult.Merge(this.DupliquerBureauxDouanes(list));
				DefaultWaitService.ProgressOne();
				businessResult.Merge(this.DupliquerDepots(list));
				DefaultWaitService.ProgressOne();
				// Clients are handled in two passes: DupliquerClientsIncomplets, then
				// CompleterClients, before suppliers.
				businessResult.Merge(this.DupliquerClientsIncomplets(list));
				DefaultWaitService.ProgressOne();
				businessResult.Merge(this.CompleterClients(list));
				DefaultWaitService.ProgressOne();
				businessResult.Merge(this.DupliquerFournisseurs(list));
				DefaultWaitService.ProgressOne();
				List<Guid> listeClientsIdsSauves;
				List<Guid> listeFournisseursIdsSauves;
				// Once clients and suppliers are saved, the id lists to synchronise are read back
				// from the target. Starting indexes 0 and 0 mark the first batch, the only one
				// that also carries annex data.
				businessResult.Merge(this.RecupererListesClientsFournisseursASynchroniser(out listeClientsIdsSauves, out listeFournisseursIdsSauves));
				this.SynchronisationTiersDelphi(0, 0, listeClientsIdsSauves, listeFournisseursIdsSauves);
				DefaultWaitService.ProgressOne();
				list.AddRange(this.SynchronisationArticleDelphi());
				DefaultWaitService.ProgressOne();
			}
			finally
			{
				// The dialog is stopped in finally. An exception from any step therefore closes
				// it, and the report below is not written.
				DefaultWaitService.Stop();
			}
			// The account listing runs after the dialog is closed and under the source context,
			// since every step has already restored it.
			businessResult.Merge(this.DonnerListeComptesCentralisateurs(list));
			// With no message at all, the report still gets one Ok line saying processing is
			// finished, so the file is never empty.
			if (list.Count == 0)
			{
				list.Add(new MessageRapportErreurUI
				{
					StatutImport = StatutImportEnum.Ok,
					Libelle = ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisieDuplicationParametrages.TraitementTermine")
				});
			}
			// Step results reach the user through these report files; the merged businessResult is
			// not shown at this point.
			RapportImportUIRules.CreerFichiersRapportImport(list, CommonCst.DossierDuplication.NomDossierDupli, CommonCst.NomRapportDuplication.NomRapportDupli, false);
		}

		/// <summary>
		/// Under the target context, loads the client and supplier ids present in the target
		/// database. TrierListeIdTiersSauvegardes then combines each with the ids gathered on
		/// CurrentItem during duplication. The out lists are assigned inside the try block, and the
		/// source context is restored in finally.
		/// </summary>
		private BusinessResult RecupererListesClientsFournisseursASynchroniser(out List<Guid> listeClientsIdsSauves, out List<Guid> listeFournisseursIdsSauves)
		{
			BusinessResult businessResult = new BusinessResult();
			try
			{
				ClientContext.Current.DataBaseName = this.BaseSelectionne;
				ClientContext.Current.DataSetLabel = this.DataSetLabelSelectionne;
				ClientContext.Current.DomainId = this.DomaineIdSelectionne;
				BusinessResult<List<Guid>> businessResult2 = ServiceProviderHelper<IClientService>.Instance.ChargerListeClientIdPourDuplication();
				businessResult.Merge(businessResult2);
				BusinessResult<List<Guid>> businessResult3 = ServiceProviderHelper<IFournisseurService>.Instance.ChargerListeFournisseurIdPourDuplication();
				businessResult.Merge(businessResult3);
				listeClientsIdsSauves = DuplicationParametragesRules.TrierListeIdTiersSauvegardes(base.CurrentItem.ListeClients.ToList<Guid>(), businessResult2.Value);
				listeFournisseursIdsSauves = DuplicationParametragesRules.TrierListeIdTiersSauvegardes(base.CurrentItem.ListeFournisseurs.ToList<Guid>(), businessResult3.Value);
			}
			finally
			{
				ClientContext.Current.DataBaseName = this.BaseSource;
				ClientContext.Current.DataSetLabel = this.DataSetLabelSource;
				ClientContext.Current.DomainId = this.DomaineIdSource;
			}
			return businessResult;
		}

		/// <summary>
		/// Builds the article synchronisation request from the article flags, treating a null flag
		/// as false. It sends the request, then turns the returned text into one report message per
		/// key found by MettreEnFormeErreur. The call itself is not wrapped in a context switch;
		/// the target domain is passed through DomaineId.
		/// </summary>
		private List<MessageRapportErreurUI> SynchronisationArticleDelphi()
		{
			List<MessageRapportErreurUI> list = new List<MessageRapportErreurUI>();
			SynchronisationProduitInterop synchronisationProduitInterop = new SynchronisationProduitInterop();
			synchronisationProduitInterop.RecupArticles = (base.CurrentItem.RecuperationArticle.HasValue ? base.CurrentItem.RecuperationArticle.Value : false);
			synchronisationProduitInterop.RecupTotaux = (base.CurrentItem.RecuperationArticlesTotalisation.HasValue ? base.CurrentItem.RecuperationArticlesTotalisation.Value : false);
			synchronisationProduitInterop.RecupCapsules = (base.CurrentItem.RecuperationCapsules.HasValue ? base.CurrentItem.RecuperationCapsules.Value : false);
			synchronisationProduitInterop.RecupCommentaires = (base.CurrentItem.RecuperationCommentairesPiedLigne.HasValue ? base.CurrentItem.RecuperationCommentairesPiedLigne.Value : false);
			synchronisationProduitInterop.RecupConditionnements = (base.CurrentItem.RecuperationConditionnements.HasValue ? base.CurrentItem.RecuperationConditionnements.Value : false);
			synchronisationProduitInterop.RecupCuvees = (base.CurrentItem.RecuperationCuvees.HasValue ? base.CurrentItem.RecuperationCuvees.Value : false);
			synchronisationProduitInterop.RecupEmballages = (base.CurrentItem.RecuperationEmballages.HasValue ? base.CurrentItem.RecuperationEmballages.Value : false);
			synchronisationProduitInterop.RecupMatieresSeches = (base.CurrentItem.RecuperationMatSeches.HasValue ? base.CurrentItem.RecuperationMatSeches.Value : false);
			synchronisationProduitInterop.RecupMillesimes = (base.CurrentItem.RecuperationMillesimes.HasValue ? base.CurrentItem.RecuperationMillesimes.Value : false);
			synchronisationProduitInterop.RecupNomenclaturesUE = (base.CurrentItem.RecuperationNomenclaturesUE.HasValue ? base.CurrentItem.RecuperationNomenclaturesUE.Value : false);
			synchronisationProduitInterop.RecupPalettes = (base.CurrentItem.RecuperationPalettes.HasValue ? base.CurrentItem.RecuperationPalettes.Value : false);
			synchronisationProduitInterop.RecupPalettesStantdard = (base.CurrentItem.RecuperationPaletteStandard.HasValue ? base.CurrentItem.RecuperationPaletteStandard.Value : false);
			synchronisationProduitInterop.RecupProduitOenos = (base.CurrentItem.RecuperationProduitsOeno.HasValue ? base.CurrentItem.RecuperationProduitsOeno.Value : false);
			synchronisationProduitInterop.RecupStructurationCode = (base.CurrentItem.RecuperationStructurationCode.HasValue ? base.CurrentItem.RecuperationStructurationCode.Value : false);
			synchronisationProduitInterop.RecupUnitesVente = (base.CurrentItem.RecuperationUnitesVentes.HasValue ? base.CurrentItem.RecuperationUnitesVentes.Value : false);
			synchronisationProduitInterop.RecupZonesLibres = (base.CurrentItem.RecuperationZonesLibresArticles.HasValue ? base.CurrentItem.RecuperationZonesLibresArticles.Value : false);
			synchronisationProduitInterop.RecupFamilles = (base.CurrentItem.RecuperationFamilles.HasValue ? base.CurrentItem.RecuperationFamilles.Value : false);
			// DataSetLabelSelectionne is read as a file path. For a label "C:\Data\DOS1",
			// CheminDonnees becomes "C:\Data\BDOS1W": the directory, then "B", the file name and
			// "W".
			FileInfo fileInfo = new FileInfo(this.DataSetLabelSelectionne);
			synchronisationProduitInterop.CheminDonnees = fileInfo.DirectoryName + "\\B" + fileInfo.Name + "W";
			synchronisationProduitInterop.DomaineId = this.DomaineIdSelectionne;
			foreach (KeyValuePair<string, List<string>> keyValuePair in SaisieDuplicationParametragesModule.MettreEnFormeErreur(ArticleInteropServiceProxy.Instance.SauverDonneesProduit(synchronisationProduitInterop)))
			{
				MessageRapportErreurUI messageRapportErreurUI = new MessageRapportErreurUI();
				// The report label is the resource named after the prefix plus the parsed key, so
				// each key returned by the service needs a matching resource entry.
				messageRapportErreurUI.Libelle = ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisieDuplicationParametrages." + keyValuePair.Key);
				messageRapportErreurUI.ErreursFichier.AddRange(keyValuePair.Value);
				list.Add(messageRapportErreurUI);
			}
			return list;
		}

		/// <summary>
		/// Turns the service's text into a key-to-values map. Lines are split on '\n', and blank
		/// lines and lines without ':' are skipped. The key is the text before the first colon with
		/// spaces removed. The value is the rest with every colon, space and '\r' removed, followed
		/// by the DejaPresent text. For example, "Familles : A12\r" gives key "Familles" and value
		/// "A12" plus that suffix.
		/// </summary>
		private static Dictionary<string, List<string>> MettreEnFormeErreur(string erreur)
		{
			Dictionary<string, List<string>> dictionnaire = new Dictionary<string, List<string>>();
			foreach (string ligne in erreur.Split(new char[] { '\n' }))
			{
				if (!string.IsNullOrWhiteSpace(ligne))
				{
					int indexSeparateur = ligne.IndexOf(':');
					if (indexSeparateur != -1)
					{
						string cle = ligne.Substring(0, indexSeparateur).Replace(" ", "");
						// Every space in the remainder is removed, not only the outer ones, so "A
						// 12" is reported as "A12".
						string valeur = ligne.Substring(indexSeparateur, ligne.Length - indexSeparateur).Replace(":", "").Replace(" ", "").Replace("\r", "") + " " + ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisieDuplicationParametrages.DejaPresent");
						List<string> liste;
						// Repeated keys gather their values in one list, in the order the lines
						// appear.
						if (dictionnaire.TryGetValue(cle, out liste))
						{
							liste.Add(valeur);
						}
						else
						{
							liste = new List<string>();
							liste.Add(valeur);
							dictionnaire.Add(cle, liste);
						}
					}
				}
			}
			return dictionnaire;
		}

		/// <summary>
		/// Sends clients and suppliers to SynchroniserParadoxTiers in batches, calling itself again
		/// until both lists are exhausted. Annex data flags and annex id lists are sent only on the
		/// first call, when both indexes are 0. The recursive call happens inside the using block,
		/// and each call then checks only its own businessResult. That result is non-empty only on
		/// the first call, so the annex check result is shown after every batch has been sent.
		/// </summary>
		private void SynchronisationTiersDelphi(int indexClient, int indexFournisseur, List<Guid> listeClientsIds, List<Guid> listeFournisseursIds)
		{
			// The batch break test is i > 2000 + start, so a batch holds up to 2002 ids. With 5000
			// clients starting at 0, the first batch takes indexes 0 to 2001, and the next call
			// starts at 2002.
			int num = 2000;
			SynchronisationTiersInterop synchronisationTiersInterop = new SynchronisationTiersInterop();
			synchronisationTiersInterop.RecupFamillesTiers = (base.CurrentItem.RecuperationFamillesTiers.HasValue ? base.CurrentItem.RecuperationFamillesTiers.Value : false);
			synchronisationTiersInterop.RecupSituationTVA = (base.CurrentItem.RecuperationSituationsTVA.HasValue ? base.CurrentItem.RecuperationSituationsTVA.Value : false);
			synchronisationTiersInterop.RecupCategorieTarifaire = (base.CurrentItem.RecuperationCategoriesTarifaires.HasValue ? base.CurrentItem.RecuperationCategoriesTarifaires.Value : false);
			synchronisationTiersInterop.RecupDelaisReglement = (base.CurrentItem.RecuperationDelaisReglements.HasValue ? base.CurrentItem.RecuperationDelaisReglements.Value : false);
			synchronisationTiersInterop.RecupModesReglement = (base.CurrentItem.RecuperationModesReglements.HasValue ? base.CurrentItem.RecuperationModesReglements.Value : false);
			synchronisationTiersInterop.RecupFormesImpression = (base.CurrentItem.RecuperationFormesImpression.HasValue ? base.CurrentItem.RecuperationFormesImpression.Value : false);
			synchronisationTiersInterop.RecupFoiresSalons = (base.CurrentItem.RecuperationFoiresSalons.HasValue ? base.CurrentItem.RecuperationFoiresSalons.Value : false);
			// Any call after the first clears every annex flag, so families, VAT situations,
			// tariff categories, payment terms and modes, print forms and fairs are sent once.
			if (indexClient != 0 || indexFournisseur != 0)
			{
				synchronisationTiersInterop.RecupFamillesTiers = false;
				synchronisationTiersInterop.RecupSituationTVA = false;
				synchronisationTiersInterop.RecupCategorieTarifaire = false;
				synchronisationTiersInterop.RecupDelaisReglement = false;
				synchronisationTiersInterop.RecupModesReglement = false;
				synchronisationTiersInterop.RecupFormesImpression = false;
				synchronisationTiersInterop.RecupFoiresSalons = false;
			}
			using (new TiersInteropService())
			{
				BusinessResult businessResult = new BusinessResult();
				// The annex ids are gathered only on the first call and read from the source,
				// since no context switch happens here.
				if (indexClient == 0 && indexFournisseur == 0)
				{
					businessResult.Merge(this.ControlerDonneesTiersAnnexesASynchroniserParadox(synchronisationTiersInterop));
				}
				for (int i = indexClient; i < listeClientsIds.Count; i++)
				{
					synchronisationTiersInterop.ClientsId.Items.Add(new GuidNullableContainer
					{
						GuidString = listeClientsIds[i].ToString()
					});
					if (i > num + indexClient)
					{
						// The next call starts after the last id added. If the break lands exactly
						// on the last id, the index equals Count, and the recursion test below
						// stops.
						indexClient = i + 1;
						break;
					}
					if (i == listeClientsIds.Count - 1)
					{
						// Count + 1 marks the list as finished: it is past the end, so both the
						// loop and the recursion test skip it. An empty list leaves its index
						// unchanged and adds nothing.
						indexClient = listeClientsIds.Count + 1;
					}
				}
				for (int j = indexFournisseur; j < listeFournisseursIds.Count; j++)
				{
					synchronisationTiersInterop.FournisseursId.Items.Add(new GuidNullableContainer
					{
						GuidString = listeFournisseursIds[j].ToString()
					});
					if (j > num + indexFournisseur)
					{
						indexFournisseur = j + 1;
						break;
					}
					if (j == listeFournisseursIds.Count - 1)
					{
						indexFournisseur = listeFournisseursIds.Count + 1;
					}
				}
				FileInfo fileInfo = new FileInfo(this.DataSetLabelSelectionne);
				// NomBase rebuilds the full path of the target data set, and CheminDonnees uses
				// the same "B" + name + "W" pattern as the article synchronisation.
				synchronisationTiersInterop.NomBase = fileInfo.DirectoryName + "\\" + fileInfo.Name;
				synchronisationTiersInterop.CheminDonnees = fileInfo.DirectoryName + "\\B" + fileInfo.Name + "W";
				synchronisationTiersInterop.DomaineId = this.DomaineIdSelectionne;
				TiersInteropServiceProxy.Instance.SynchroniserParadoxTiers(synchronisationTiersInterop);
				// Another round is needed only when one of the indexes points inside its list,
				// meaning a batch stopped early.
				if ((indexClient > 0 && indexClient < listeClientsIds.Count) || (indexFournisseur > 0 && indexFournisseur < listeFournisseursIds.Count))
				{
					this.SynchronisationTiersDelphi(indexClient, indexFournisseur, listeClientsIds, listeFournisseursIds);
				}
				base.CheckBusinessResult(businessResult);
			}
		}

		/// <summary>
		/// For each of eight kinds of annex data (vendors, representatives, carriers, fiscal
		/// representatives, collaborators, customs offices, depots and third-party families), it
		/// loads every entity and passes its ids, together with the ids held on CurrentItem, to
		/// RecupererDonneesIdsASynchroniserParadox, which fills the matching container on the
		/// request. A failed load only skips its own kind; the error is merged and the other kinds
		/// still run.
		/// </summary>
		private BusinessResult ControlerDonneesTiersAnnexesASynchroniserParadox(SynchronisationTiersInterop synchronisationTiersInterop)
		{
			BusinessResult businessResult = new BusinessResult();
			BusinessResult<IEnumerable<Vendeur>> businessResult2 = ServiceProviderHelper<IVendeurService>.Instance.ChargerListeVendeurs();
			businessResult.Merge(businessResult2);
			if (businessResult2.IsSuccess)
			{
				DuplicationParametragesRules.RecupererDonneesIdsASynchroniserParadox(synchronisationTiersInterop.VendeursId, from x in businessResult2.Value
				select x.Id, base.CurrentItem.ListeVendeurs);
			}
			BusinessResult<IEnumerable<Representant>> businessResult3 = ServiceProviderHelper<IRepresentantService>.Instance.ChargerRepresentantsSansFiltre();
			businessResult.Merge(businessResult3);
			if (businessResult3.IsSuccess)
			{
				DuplicationParametragesRules.RecupererDonneesIdsASynchroniserParadox(synchronisationTiersInterop.RepresentantsId, from x in businessResult3.Value
				select x.Id, base.CurrentItem.ListeRepresentants);
			}
			BusinessResult<IEnumerable<Transporteur>> businessResult4 = ServiceProviderHelper<ITransporteurService>.Instance.ChargerListeTransporteursSansFiltre();
			businessResult.Merge(businessResult4);
			if (businessResult4.IsSuccess)
			{
				DuplicationParametragesRules.RecupererDonneesIdsASynchroniserParadox(synchronisationTiersInterop.TransporteursId, from x in businessResult4.Value
				select x.Id, base.CurrentItem.ListeTransporteurs);
			}
			BusinessResult<IEnumerable<RepresentantFiscal>> businessResult5 = ServiceProviderHelper<IRepresentantFiscalService>.Instance.ChargerListeRepresentantsFiscaux();
			businessResult.Merge(businessResult5);
			if (businessResult5.IsSuccess)
			{
				DuplicationParametragesRules.RecupererDonneesIdsASynchroniserParadox(synchronisationTiersInterop.ReprFiscsId, from x in businessResult5.Value
				select x.Id, base.CurrentItem.ListeReprFisc);
			}
			BusinessResult<IEnumerable<CollaborateurGC>> businessResult6 = ServiceProviderHelper<ICollaborateurGCService>.Instance.ChargerCollaborateursGC();
			businessResult.Merge(businessResult6);
			if (businessResult6.IsSuccess)
			{
				DuplicationParametragesRules.RecupererDonneesIdsASynchroniserParadox(synchronisationTiersInterop.CollaborateursId, from x in businessResult6.Value
				select x.Id, base.CurrentItem.ListeCollaborateurs);
			}
			BusinessResult<IEnumerable<BureauDouanes>> businessResult7 = ServiceProviderHelper<IBureauDouanesService>.Instance.ChargerBureauxDouanes();
			businessResult.Merge(businessResult7);
			if (businessResult7.IsSuccess)
			{
				DuplicationParametragesRules.RecupererDonneesIdsASynchroniserParadox(synchronisationTiersInterop.BureauxDouanesId, from x in businessResult7.Value
				select x.Id, base.CurrentItem.ListeBureauxDouanes);
			}
			BusinessResult<IEnumerable<Depot>> businessResult8 = ServiceProviderHelper<IDepotService>.Instance.ChargerListeDepotsSansFiltre();
			businessResult.Merge(businessResult8);
			if (businessResult8.IsSuccess)
			{
				DuplicationParametragesRules.RecupererDonneesIdsASynchroniserParadox(synchronisationTiersInterop.DepotsId, from x in businessResult8.Value
				select x.Id, base.CurrentItem.ListeDepots);
			}
			BusinessResult<IEnumerable<FamilleTiers>> businessResult9 = ServiceProviderHelper<IFamilleTiersService>.Instance.ChargerListeFamilleTiers();
			businessResult.Merge(businessResult9);
			if (businessResult9.IsSuccess)
			{
				DuplicationParametragesRules.RecupererDonneesIdsASynchroniserParadox(synchronisationTiersInterop.FamTiersId, from x in businessResult9.Value
				select x.Id, base.CurrentItem.ListeFamilleTiers);
			}
			return businessResult;
		}

		/// <summary>
		/// Lists the centralising accounts of the session company. It resolves the billing company,
		/// then the fiscal year at the work date or the last open one, then accounts of type
		/// Centralisateur across all ranges. If there are any, it adds one report message with
		/// their numbers joined by ", ", for example "401, 411". Any failure returns early without
		/// adding a message.
		/// </summary>
		private BusinessResult DonnerListeComptesCentralisateurs(List<MessageRapportErreurUI> listeMessages)
		{
			BusinessResult businessResult = new BusinessResult();
			BusinessResult businessResult2;
			EntrepriseFacturante entrepriseFacturante = base.InstanceFor(CommonDataProvider.DefaultDescription).EntrepriseFacturanteUIService.DonnerElement(InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId, out businessResult2);
			businessResult.Merge(businessResult2);
			if (!businessResult.IsSuccess)
			{
				return businessResult;
			}
			DateTime dateTravail = InfosDossierUIContext.DefaultContext.DateTravail;
			BusinessResult<ExoComptaSocie> businessResult3 = base.InstanceFor(ExoComptaSocieUIService.DefaultDescription).DonnerExerciceADateOuDernierExerciceOuvert(entrepriseFacturante.Dossier.Code, dateTravail);
			businessResult.Merge(businessResult3);
			if (!businessResult.IsSuccess)
			{
				return businessResult;
			}
			CriteresListeComptes criteres = new CriteresListeComptes
			{
				Societe = entrepriseFacturante,
				Exercice = businessResult3.Value,
				TypeCompte = TypeCompte.Centralisateur,
				IntervalleCompte = IntervalleCompteEnum.Toutes
			};
			BusinessResult<List<Lanlavik.GC.GestionCom.Compta.Compte>> businessResult4 = base.InstanceFor(ComptesBusinessDataProvider.DefaultDescription).LireListeComptes(criteres);
			businessResult.Merge(businessResult4);
			if (!businessResult.IsSuccess)
			{
				return businessResult;
			}
			if (businessResult4.Value != null && businessResult4.Value.Count > 0)
			{
				string text = string.Empty;
				int num = 0;
				foreach (Lanlavik.GC.GestionCom.Compta.Compte compte in businessResult4.Value)
				{
					if (num == 0)
					{
						text += compte.NumeroCompte;
					}
					else
					{
						text = text + ", " + compte.NumeroCompte;
					}
					num++;
				}
				listeMessages.Add(new MessageRapportErreurUI
				{
					Libelle = ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisieDuplicationParametrages.DifferenceListeCompte"),
					ErreursFichier = 
					{
						text
					}
				});
			}
			return businessResult;
		}

		/// <summary>
		/// Copies the general third-party settings when the families flag is ticked. The settings
		/// are loaded from the source, their default client and supplier family ids are rewritten
		/// through the family dictionary (an id without an entry is kept), and they are saved in
		/// the target. Each outcome adds exactly one report line. The flag is read with .Value, so
		/// it must not be null.
		/// </summary>
		private BusinessResult DupliquerParametrageTiers(List<MessageRapportErreurUI> listeMessages)
		{
			BusinessResult businessResult = new BusinessResult();
			if (base.CurrentItem.RecuperationFamillesTiers.Value)
			{
				BusinessResult<ParamGenTiers> businessResult2 = ServiceProviderHelper<IParamGenTiersService>.Instance.ChargerParamGenTiers();
				businessResult.Merge(businessResult2);
				// A failed load reports and returns before any switch to the target.
				if (!businessResult.IsSuccess)
				{
					listeMessages.Add(SaisieDuplicationParametragesModule.DonnerRapport(businessResult, "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationParamTiers", "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationParamTiersErreur"));
					return businessResult;
				}
				if (businessResult2.Value != null)
				{
					if (!businessResult2.Value.FamilleParDefautClientId.IsNullOrEmpty() && this.DictionnaireCorrespondanceFamilleTiers != null && this.DictionnaireCorrespondanceFamilleTiers.Keys.Contains(businessResult2.Value.FamilleParDefautClientId.Value))
					{
						businessResult2.Value.FamilleParDefautClientId = new Guid?(this.DictionnaireCorrespondanceFamilleTiers[businessResult2.Value.FamilleParDefautClientId.Value]);
					}
					if (!businessResult2.Value.FamilleParDefautFournisseurtId.IsNullOrEmpty() && this.DictionnaireCorrespondanceFamilleTiers != null && this.DictionnaireCorrespondanceFamilleTiers.Keys.Contains(businessResult2.Value.FamilleParDefautFournisseurtId.Value))
					{
						businessResult2.Value.FamilleParDefautFournisseurtId = new Guid?(this.DictionnaireCorrespondanceFamilleTiers[businessResult2.Value.FamilleParDefautFournisseurtId.Value]);
					}
				}
				// The target write gets its own switch and restore because it calls the service
				// directly instead of going through Dupliquer.
				try
				{
					ClientContext.Current.DataBaseName = this.BaseSelectionne;
					ClientContext.Current.DataSetLabel = this.DataSetLabelSelectionne;
					ClientContext.Current.DomainId = this.DomaineIdSelectionne;
					businessResult.Merge(ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerParamGenTiers(businessResult2.Value));
				}
				finally
				{
					ClientContext.Current.DataBaseName = this.BaseSource;
					ClientContext.Current.DataSetLabel = this.DataSetLabelSource;
					ClientContext.Current.DomainId = this.DomaineIdSource;
				}
				listeMessages.Add(SaisieDuplicationParametragesModule.DonnerRapport(businessResult, "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationParamTiers", "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationParamTiersErreur"));
			}
			return businessResult;
		}

		/// <summary>
		/// Copies third-party free zones. It loads client zones, then supplier zones, then the list
		/// values, all from the source. The first failed load is reported with that load's own
		/// result, and the method stops. The target call runs when at least one zone or one list
		/// value exists. On success, one report line covers the merged result.
		/// </summary>
		private BusinessResult DupliquerZonesLibresTiers(List<MessageRapportErreurUI> listeMessages)
		{
			List<TiersZoneLibre> list = new List<TiersZoneLibre>();
			BusinessResult businessResult = new BusinessResult();
			if (base.CurrentItem.RecuperationZonesLibresTiers.Value)
			{
				BusinessResult<List<TiersZoneLibre>> businessResult2 = ServiceProviderHelper<IParamGenTiersService>.Instance.ChargerListeTiersZonesLibres(TypeTiersEnum.Client);
				businessResult.Merge(businessResult2);
				if (!businessResult.IsSuccess)
				{
					listeMessages.Add(SaisieDuplicationParametragesModule.DonnerRapport(businessResult2, "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationZLTiers", "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationZLTiersErreur"));
					return businessResult;
				}
				if (!businessResult2.Value.IsNullOrEmpty<TiersZoneLibre>())
				{
					list.AddRange(businessResult2.Value);
				}
				BusinessResult<List<TiersZoneLibre>> businessResult3 = ServiceProviderHelper<IParamGenTiersService>.Instance.ChargerListeTiersZonesLibres(TypeTiersEnum.Fournisseur);
				businessResult.Merge(businessResult3);
				if (!businessResult.IsSuccess)
				{
					listeMessages.Add(SaisieDuplicationParametragesModule.DonnerRapport(businessResult3, "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationZLTiers", "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationZLTiersErreur"));
					return businessResult;
				}
				if (!businessResult3.Value.IsNullOrEmpty<TiersZoneLibre>())
				{
					list.AddRange(businessResult3.Value);
				}
				BusinessResult<List<TiersZoneLibreListeValeur>> businessResult4 = ServiceProviderHelper<IParamGenTiersService>.Instance.ChargerZonesLibresListe();
				businessResult.Merge(businessResult4);
				if (!businessResult.IsSuccess)
				{
					listeMessages.Add(SaisieDuplicationParametragesModule.DonnerRapport(businessResult4, "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationZLTiers", "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationZLTiersErreur"));
					return businessResult;
				}
				if (!list.IsNullOrEmpty<TiersZoneLibre>() || !businessResult4.Value.IsNullOrEmpty<TiersZoneLibreListeValeur>())
				{
					try
					{
						ClientContext.Current.DataBaseName = this.BaseSelectionne;
						ClientContext.Current.DataSetLabel = this.DataSetLabelSelectionne;
						ClientContext.Current.DomainId = this.DomaineIdSelectionne;
						businessResult.Merge(ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerZonesLibresTiers(list, businessResult4.Value));
					}
					finally
					{
						ClientContext.Current.DataBaseName = this.BaseSource;
						ClientContext.Current.DataSetLabel = this.DataSetLabelSource;
						ClientContext.Current.DomainId = this.DomaineIdSource;
					}
				}
				listeMessages.Add(SaisieDuplicationParametragesModule.DonnerRapport(businessResult, "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationZLTiers", "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationZLTiersErreur"));
			}
			return businessResult;
		}

		/// <summary>
		/// Builds one report line. On success the status is Ok and any violations carried by the
		/// result are listed as notes. On failure the status is ImportBloque, the error resource
		/// text comes first, followed by every violation message. The label is the same in both
		/// cases.
		/// </summary>
		private static MessageRapportErreurUI DonnerRapport(BusinessResult br, string libelle, string erreur)
		{
			MessageRapportErreurUI messageRapportErreurUI = new MessageRapportErreurUI();
			if (br.IsSuccess)
			{
				messageRapportErreurUI.StatutImport = StatutImportEnum.Ok;
				messageRapportErreurUI.Libelle = ApplicationResources.Instance.GetString(libelle);
				foreach (Lanlavik.Data.BusinessViolation violation in br.Violations)
				{
					messageRapportErreurUI.ErreursFichier.Add(violation.Message);
				}
			}
			else
			{
				messageRapportErreurUI.StatutImport = StatutImportEnum.ImportBloque;
				messageRapportErreurUI.Libelle = ApplicationResources.Instance.GetString(libelle);
				messageRapportErreurUI.ErreursFichier.Add(ApplicationResources.Instance.GetString(erreur));
				foreach (Lanlavik.Data.BusinessViolation violation in br.Violations)
				{
					messageRapportErreurUI.ErreursFichier.Add(violation.Message);
				}
			}
			return messageRapportErreurUI;
		}

		/// <summary>
		/// Generic load, remap and save. With no ids given, everything is loaded; for ITiersGC
		/// types, the loaded ids are appended to the caller's list. Otherwise only the given ids
		/// are loaded. DonnerCorrepondancesNouveauxId rewrites foreign keys in memory before
		/// Dupliquer writes to the target, so this order must be kept. Nothing happens when
		/// estADupliquer is false.
		/// </summary>
		private BusinessResult DupliquerEntite<T>(bool estADupliquer, IList<Guid> liste, SaisieDuplicationParametragesModule.MethodeServiceChargementListe<T> methodeListe, SaisieDuplicationParametragesModule.MethodeServiceChargementUnitaire<T> methodeUnitaire, SaisieDuplicationParametragesModule.MethodeServiceDuplication<T> methodeDuplication) where T : class, new()
		{
			BusinessResult businessResult = new BusinessResult();
			if (estADupliquer)
			{
				BusinessResult<IEnumerable<T>> businessResult2;
				if (liste.IsNullOrEmpty<Guid>())
				{
					businessResult2 = methodeListe();
					businessResult.Merge(businessResult2);
					if (!businessResult.IsSuccess)
					{
						return businessResult;
					}
					// A throwaway instance of T is created only to test whether T implements
					// ITiersGC; this relies on the new() constraint.
					if (new T() is ITiersGC)
					{
						foreach (T entite in businessResult2.Value)
						{
							ITiersGC tiersGC = entite as ITiersGC;
							liste.Add(tiersGC.Id);
						}
					}
				}
				else
				{
					businessResult2 = methodeUnitaire(liste.ToList<Guid>());
					businessResult.Merge(businessResult2);
					if (!businessResult.IsSuccess)
					{
						return businessResult;
					}
				}
				// A null or empty Value still reaches the remapping, which matches neither type
				// test on null. The following check then skips the target call.
				this.DonnerCorrepondancesNouveauxId<T>(businessResult2.Value);
				if (!businessResult2.Value.IsNullOrEmpty<T>())
				{
					businessResult.Merge(this.Dupliquer<T>(businessResult2.Value, methodeDuplication));
				}
			}
			return businessResult;
		}

		/// <summary>
		/// Same flow as DupliquerEntite, except that loaded ids are never appended to the list.
		/// When there is something to save, the result is replaced by the duplication result, so
		/// the caller receives the service's source-to-target id dictionary instead of the load
		/// result.
		/// </summary>
		private BusinessResult<Dictionary<Guid, Guid>> DupliquerEntiteAvecRetourCorrespondances<T>(bool estADupliquer, IList<Guid> liste, SaisieDuplicationParametragesModule.MethodeServiceChargementListe<T> methodeListe, SaisieDuplicationParametragesModule.MethodeServiceChargementUnitaire<T> methodeUnitaire, SaisieDuplicationParametragesModule.MethodeServiceDuplicationAvecRetour<T> methodeDuplication) where T : class, new()
		{
			BusinessResult<Dictionary<Guid, Guid>> businessResult = new BusinessResult<Dictionary<Guid, Guid>>();
			if (estADupliquer)
			{
				BusinessResult<IEnumerable<T>> businessResult2;
				if (liste.IsNullOrEmpty<Guid>())
				{
					businessResult2 = methodeListe();
					businessResult.Merge(businessResult2);
					if (!businessResult.IsSuccess)
					{
						return businessResult;
					}
				}
				else
				{
					businessResult2 = methodeUnitaire(liste.ToList<Guid>());
					businessResult.Merge(businessResult2);
					if (!businessResult.IsSuccess)
					{
						return businessResult;
					}
				}
				this.DonnerCorrepondancesNouveauxId<T>(businessResult2.Value);
				if (!businessResult2.Value.IsNullOrEmpty<T>())
				{
					businessResult = this.DupliquerAvecRetourCorrespondances<T>(businessResult2.Value, methodeDuplication);
				}
			}
			return businessResult;
		}

		/// <summary>
		/// Copies titles and records the source-to-target title map that later steps depend on.
		/// With no selected ids, every title is loaded from the source; a failed load reports and
		/// stops. The save runs under the target context, and DictionnaireCorrespondanceTitres is
		/// taken from the service's Value.
		/// </summary>
		private BusinessResult DupliquerTitres(List<MessageRapportErreurUI> listeMessages)
		{
			BusinessResult businessResult = new BusinessResult();
			if (base.CurrentItem.RecuperationTitres.Value)
			{
				List<Titre> listeTitres = new List<Titre>();
				if (base.CurrentItem.ListeTitres.IsNullOrEmpty<Guid>())
				{
					// LireListeTitres replaces businessResult through its out parameter, so the
					// local result starts from whatever the service returns.
					listeTitres = ServiceProviderHelper<IParametresTiersService>.Instance.LireListeTitres(out businessResult);
					if (!businessResult.IsSuccess)
					{
						listeMessages.Add(SaisieDuplicationParametragesModule.DonnerRapport(businessResult, "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationTitre", "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationTitreErreur"));
						return businessResult;
					}
				}
				if (!listeTitres.IsNullOrEmpty<Titre>())
				{
					try
					{
						ClientContext.Current.DataBaseName = this.BaseSelectionne;
						ClientContext.Current.DataSetLabel = this.DataSetLabelSelectionne;
						ClientContext.Current.DomainId = this.DomaineIdSelectionne;
						BusinessResult<Dictionary<Guid, Guid>> resultatDuplication = ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerTitres(listeTitres);
						businessResult.Merge(resultatDuplication);
						this.DictionnaireCorrespondanceTitres = resultatDuplication.Value;
					}
					finally
					{
						ClientContext.Current.DataBaseName = this.BaseSource;
						ClientContext.Current.DataSetLabel = this.DataSetLabelSource;
						ClientContext.Current.DomainId = this.DomaineIdSource;
					}
				}
				listeMessages.Add(SaisieDuplicationParametragesModule.DonnerRapport(businessResult, "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationTitre", "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationTitreErreur"));
			}
			return businessResult;
		}

		/// <summary>
		/// Loads the families to copy. With no selection, it loads all of them and records each id
		/// in CurrentItem.ListeFamilleTiers, so later synchronisation sees the full set. Otherwise
		/// it loads only the selected ids. On a failed full load, no id is recorded.
		/// </summary>
		private BusinessResult<IEnumerable<FamilleTiers>> ChargerListeFamilleTiers()
		{
			BusinessResult<IEnumerable<FamilleTiers>> businessResult;
			if (base.CurrentItem.ListeFamilleTiers.IsNullOrEmpty<Guid>())
			{
				businessResult = ServiceProviderHelper<IFamilleTiersService>.Instance.ChargerListeFamilleTiers();
				if (businessResult.IsSuccess)
				{
					foreach (FamilleTiers familleTiers in businessResult.Value)
					{
						base.CurrentItem.ListeFamilleTiers.Add(familleTiers.Id);
					}
				}
			}
			else
			{
				businessResult = ServiceProviderHelper<IFamilleTiersService>.Instance.ChargerListeFamilleTiersParId(base.CurrentItem.ListeFamilleTiers.ToList<Guid>());
			}
			return businessResult;
		}

		/// <summary>
		/// Loads the families in ListeFamilleTiersIcomplete from the source and saves them one by
		/// one in the target. It stops at the first failed save, and one report line gives the
		/// result. The families are saved as loaded; no correspondence remapping is applied here.
		/// </summary>
		private BusinessResult CompleterFamilleParDefaut(List<MessageRapportErreurUI> listeMessages)
		{
			BusinessResult businessResult = new BusinessResult();
			if (!this.ListeFamilleTiersIcomplete.IsNullOrEmpty<Guid>())
			{
				BusinessResult<IEnumerable<FamilleTiers>> businessResult2 = ServiceProviderHelper<IFamilleTiersService>.Instance.ChargerListeFamilleTiersParId(this.ListeFamilleTiersIcomplete);
				businessResult.Merge(businessResult2);
				if (!businessResult.IsSuccess)
				{
					listeMessages.Add(SaisieDuplicationParametragesModule.DonnerRapport(businessResult, "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationParamFamilleDeuxiemeEtape", "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationParamTiersErreur"));
					return businessResult;
				}
				try
				{
					ClientContext.Current.DataBaseName = this.BaseSelectionne;
					ClientContext.Current.DataSetLabel = this.DataSetLabelSelectionne;
					ClientContext.Current.DomainId = this.DomaineIdSelectionne;
					foreach (FamilleTiers familleTiers in businessResult2.Value)
					{
						businessResult.Merge(ServiceProviderHelper<IFamilleTiersService>.Instance.SauverFamilleTiers(familleTiers));
						if (!businessResult.IsSuccess)
						{
							break;
						}
					}
				}
				finally
				{
					ClientContext.Current.DataBaseName = this.BaseSource;
					ClientContext.Current.DataSetLabel = this.DataSetLabelSource;
					ClientContext.Current.DomainId = this.DomaineIdSource;
				}
				listeMessages.Add(SaisieDuplicationParametragesModule.DonnerRapport(businessResult, "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationParamFamilleDeuxiemeEtape", "GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationParamTiersErreur"));
			}
			return businessResult;
		}

		/// <summary>
		/// Copies clients or suppliers in batches of 200 ids under a separate progress dialog. When
		/// no ids are given, they are loaded first. Each batch is loaded from the source, stripped
		/// of fields by ViderProprietesInutilesClientFournisseur, remapped, and saved in the
		/// target. The dialog is stopped in finally, even on an early return. premierPassage
		/// selects the progress text and which client fields are cleared.
		/// </summary>
		private BusinessResult DupliquerClientFournisseurs<T>(bool estADupliquer, IList<Guid> listeId, SaisieDuplicationParametragesModule.MethodeServiceChargementListeClientFournisseur chargementListeId, SaisieDuplicationParametragesModule.MethodeServiceChargementUnitaireClientFournisseur<T> chargementListe, SaisieDuplicationParametragesModule.MethodeServiceDuplication<T> methodeDuplication, bool premierPassage) where T : class, new()
		{
			BusinessResult businessResult = new BusinessResult();
			if (estADupliquer)
			{
				try
				{
					int num = 200;
					if (listeId.IsNullOrEmpty<Guid>())
					{
						BusinessResult<List<Guid>> businessResult2 = chargementListeId();
						businessResult.Merge(businessResult2);
						if (!businessResult.IsSuccess)
						{
							return businessResult;
						}
						if (businessResult2.Value != null)
						{
							listeId = businessResult2.Value;
						}
					}
					string text = SaisieDuplicationParametragesModule.DonnerMessageProgression<T>(premierPassage);
					// The dialog total is the integer quotient plus 2. For 450 ids that gives 450
					// / 200 + 2 = 4, while the loop ticks three times (batches of 200, 200 and
					// 50).
					int num2 = listeId.Count / num;
					DefaultWaitService.Start(WaitDialogMode.Default, WaitOptions.None, num2 + 2, text, text);
					int num3 = 0;
					List<Guid> list = new List<Guid>();
					for (int i = 0; i < listeId.Count; i++)
					{
						list.Add(listeId[i]);
						// num3 counts the ids already in the batch minus one. A batch is flushed
						// when it reaches 200 ids or when the last id has been added, so the final
						// partial batch is never lost.
						if (num3 < num - 1 && i < listeId.Count - 1)
						{
							num3++;
						}
						else
						{
							BusinessResult<List<T>> businessResult3 = chargementListe(list);
							businessResult.Merge(businessResult3);
							// businessResult accumulates across batches. A failed save in one
							// batch therefore makes this check return after the next batch's load.
							if (!businessResult.IsSuccess)
							{
								return businessResult;
							}
							SaisieDuplicationParametragesModule.ViderProprietesInutilesClientFournisseur<T>(premierPassage, businessResult3.Value);
							this.DonnerCorrepondancesNouveauxId<T>(businessResult3.Value);
							businessResult.Merge(this.Dupliquer<T>(businessResult3.Value, methodeDuplication));
							list.Clear();
							num3 = 0;
							DefaultWaitService.ProgressOne();
						}
					}
				}
				finally
				{
					DefaultWaitService.Stop();
				}
			}
			return businessResult;
		}

		/// <summary>
		/// Picks the progress text. ClientSaisie on the first pass gives DuplicationClients,
		/// ClientSaisie on a later pass gives ComplementClients, and any other T, suppliers
		/// included, gives DuplicationFournisseurs.
		/// </summary>
		private static string DonnerMessageProgression<T>(bool premierPassage) where T : class, new()
		{
			string text;
			if (new T() is Lanlavik.GC.GestionCom.Tiers.ClientSaisie && premierPassage)
			{
				text = ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationClients");
			}
			else if (new T() is Lanlavik.GC.GestionCom.Tiers.ClientSaisie && !premierPassage)
			{
				text = ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisieDuplicationParametrages.ComplementClients");
			}
			else
			{
				text = ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisieDuplicationParametrages.DuplicationFournisseurs");
			}
			return text;
		}

		/// <summary>
		/// Clears fields before saving. On the first pass, clients lose their sponsor and
		/// works-council ids, and their bank mandate authorisations are emptied. Suppliers have
		/// their authorisations emptied on every pass. Client batches on a later pass are left
		/// unchanged.
		/// </summary>
		private static void ViderProprietesInutilesClientFournisseur<T>(bool premierPassage, List<T> liste) where T : class, new()
		{
			if (new T() is Lanlavik.GC.GestionCom.Tiers.ClientSaisie && premierPassage)
			{
				foreach (T item in liste)
				{
					Lanlavik.GC.GestionCom.Tiers.ClientSaisie clientSaisie = item as Lanlavik.GC.GestionCom.Tiers.ClientSaisie;
					clientSaisie.ParrainId = null;
					clientSaisie.ComiteEntrepriseId = null;
					SaisieDuplicationParametragesModule.ViderRUM(clientSaisie);
				}
			}
			else if (new T() is Lanlavik.GC.GestionCom.Tiers.FournisseurSaisie)
			{
				foreach (T item in liste)
				{
					SaisieDuplicationParametragesModule.ViderRUM(item as Lanlavik.GC.GestionCom.Tiers.FournisseurSaisie);
				}
			}
		}

		/// <summary>
		/// Empties ListeAutorisations on each bank account. Company accounts take precedence: the
		/// natural-person accounts are only examined when there is no company or it has no bank
		/// accounts.
		/// </summary>
		private static void ViderRUM(Lanlavik.GC.GestionCom.Tiers.IClientFournisseurSaisie clifourn)
		{
			if (clifourn.Entreprise != null && clifourn.Entreprise.ComptesBancaires != null && clifourn.Entreprise.ComptesBancaires.Count > 0)
			{
				foreach (CompteBancaire compteBancaire in clifourn.Entreprise.ComptesBancaires)
				{
					if (compteBancaire.ListeAutorisations != null)
					{
						compteBancaire.ListeAutorisations.Clear();
					}
				}
			}
			else if (clifourn.PersonnePhysique != null && clifourn.PersonnePhysique.ComptesBancaires != null && clifourn.PersonnePhysique.ComptesBancaires.Count > 0)
			{
				foreach (CompteBancaire compteBancaire2 in clifourn.PersonnePhysique.ComptesBancaires)
				{
					if (compteBancaire2.ListeAutorisations != null)
					{
						compteBancaire2.ListeAutorisations.Clear();
					}
				}
			}
		}

		/// <summary>
		/// Rewrites foreign keys on loaded entities before they are saved. The type test relies on
		/// interface covariance: a sequence of a reference type implementing ITiersGC matches
		/// IEnumerable&lt;ITiersGC&gt;. For FamilleTiers, TitreId is mapped or cleared to null when
		/// no mapping exists. Other types pass through unchanged.
		/// </summary>
		private void DonnerCorrepondancesNouveauxId<T>(IEnumerable<T> liste) where T : class, new()
		{
			if (liste is IEnumerable<ITiersGC>)
			{
				foreach (T item in liste)
				{
					this.GererCorrespondanceTiers(item);
				}
				return;
			}
			if (liste is IEnumerable<FamilleTiers>)
			{
				foreach (T item2 in liste)
				{
					FamilleTiers familleTiers = item2 as FamilleTiers;
					if (!familleTiers.TitreId.IsNullOrEmpty() && this.DictionnaireCorrespondanceTitres != null && this.DictionnaireCorrespondanceTitres.Keys.Contains(familleTiers.TitreId.Value))
					{
						familleTiers.TitreId = new Guid?(this.DictionnaireCorrespondanceTitres[familleTiers.TitreId.Value]);
					}
					else
					{
						familleTiers.TitreId = null;
					}
				}
				return;
			}
		}

		/// <summary>
		/// The tests are independent ifs rather than else-if, so an entity matching several types
		/// is handled by each matching branch.
		/// </summary>
		private void GererCorrespondanceTiers<T>(T entite) where T : class
		{
			if (entite is Vendeur)
			{
				this.GererCorrespondanceVendeur(entite as Vendeur);
			}
			if (entite is Representant)
			{
				this.GererCorrespondanceRepresentant(entite as Representant);
			}
			if (entite is Transporteur)
			{
				this.GererCorrespondanceTransporteur(entite as Transporteur);
			}
			if (entite is RepresentantFiscal)
			{
				this.GererCorrespondanceRepresentantFiscal(entite as RepresentantFiscal);
			}
			if (entite is CollaborateurGC)
			{
				this.GererCorrespondanceCollaborateur(entite as CollaborateurGC);
			}
			if (entite is BureauDouanes)
			{
				this.GererCorrespondanceBureauDouanes(entite as BureauDouanes);
			}
			if (entite is Depot)
			{
				this.GererCorrespondanceDepot(entite as Depot);
			}
			if (entite is ClientSaisie)
			{
				this.GererCorrespondanceClient(entite as ClientSaisie);
			}
			if (entite is FournisseurSaisie)
			{
				this.GererCorrespondanceFournisseur(entite as FournisseurSaisie);
			}
		}

		/// <summary>
		/// Maps the company and person titles, the phone and delivery address ids, and the family
		/// and commercial profile ids of a supplier, keeping any id that has no mapping. It records
		/// the supplier in CurrentItem.ListeFournisseurs, without duplicates, for the
		/// synchronisation step.
		/// </summary>
		private void GererCorrespondanceFournisseur(FournisseurSaisie fournisseur)
		{
			if (fournisseur.Entreprise != null)
			{
				this.DonnerCorrespondancesIdEntreprise(fournisseur.Entreprise);
			}
			if (fournisseur.PersonnePhysique != null)
			{
				this.DonnerCorrespondancesIdPersonnePhysique(fournisseur.PersonnePhysique);
			}
			this.DonnerCorrespondancesIdTiersGC(fournisseur);
			if (!base.CurrentItem.ListeFournisseurs.Contains(fournisseur.Id))
			{
				base.CurrentItem.ListeFournisseurs.Add(fournisseur.Id);
			}
			if (!fournisseur.FamilleTiersId.IsNullOrEmpty() && this.DictionnaireCorrespondanceFamilleTiers != null && this.DictionnaireCorrespondanceFamilleTiers.Keys.Contains(fournisseur.FamilleTiersId))
			{
				fournisseur.FamilleTiersId = this.DictionnaireCorrespondanceFamilleTiers[fournisseur.FamilleTiersId];
			}
			if (fournisseur.InformationsGRC != null && fournisseur.InformationsGRC.ProfilCommercialId != null && this.DictionnaireCorrespondanceProfilsCommerciaux != null)
			{
				if (this.DictionnaireCorrespondanceProfilsCommerciaux.Keys.Contains(fournisseur.InformationsGRC.ProfilCommercialId.Value))
				{
					fournisseur.InformationsGRC.ProfilCommercialId = new Guid?(this.DictionnaireCorrespondanceProfilsCommerciaux[fournisseur.InformationsGRC.ProfilCommercialId.Value]);
				}
			}
		}

		/// <summary>
		/// Same remapping as for suppliers, recording the client in CurrentItem.ListeClients. The
		/// family and profile dictionaries must be filled before clients are copied for the ids to
		/// change.
		/// </summary>
		private void GererCorrespondanceClient(ClientSaisie client)
		{
			if (client.Entreprise != null)
			{
				this.DonnerCorrespondancesIdEntreprise(client.Entreprise);
			}
			if (client.PersonnePhysique != null)
			{
				this.DonnerCorrespondancesIdPersonnePhysique(client.PersonnePhysique);
			}
			this.DonnerCorrespondancesIdTiersGC(client);
			if (!base.CurrentItem.ListeClients.Contains(client.Id))
			{
				base.CurrentItem.ListeClients.Add(client.Id);
			}
			if (!client.FamilleTiersId.IsNullOrEmpty() && this.DictionnaireCorrespondanceFamilleTiers != null && this.DictionnaireCorrespondanceFamilleTiers.Keys.Contains(client.FamilleTiersId))
			{
				client.FamilleTiersId = this.DictionnaireCorrespondanceFamilleTiers[client.FamilleTiersId];
			}
			if (client.InformationsGRC != null && client.InformationsGRC.ProfilCommercialId != null && this.DictionnaireCorrespondanceProfilsCommerciaux != null)
			{
				if (this.DictionnaireCorrespondanceProfilsCommerciaux.Keys.Contains(client.InformationsGRC.ProfilCommercialId.Value))
				{
					client.InformationsGRC.ProfilCommercialId = new Guid?(this.DictionnaireCorrespondanceProfilsCommerciaux[client.InformationsGRC.ProfilCommercialId.Value]);
				}
			}
		}

		/// <summary>
		/// Maps the depot title, keeping it if unmapped, then its phone types. It records the depot
		/// id once in ListeDepots, which ControlerDonneesTiersAnnexesASynchroniserParadox later
		/// reads.
		/// </summary>
		private void GererCorrespondanceDepot(Depot depot)
		{
			if (depot.TitreId != null && this.DictionnaireCorrespondanceTitres != null)
			{
				if (this.DictionnaireCorrespondanceTitres.Keys.Contains(depot.TitreId.Value))
				{
					depot.TitreId = new Guid?(this.DictionnaireCorrespondanceTitres[depot.TitreId.Value]);
				}
			}
			this.DonnerCorrespondancesIdTiersGC(depot);
			if (!base.CurrentItem.ListeDepots.Contains(depot.Id))
			{
				base.CurrentItem.ListeDepots.Add(depot.Id);
			}
		}

		/// <summary>
		/// A customs office only has its phone types remapped and its id recorded once in
		/// ListeBureauxDouanes.
		/// </summary>
		private void GererCorrespondanceBureauDouanes(BureauDouanes bureauDouanes)
		{
			this.DonnerCorrespondancesIdTiersGC(bureauDouanes);
			if (!base.CurrentItem.ListeBureauxDouanes.Contains(bureauDouanes.Id))
			{
				base.CurrentItem.ListeBureauxDouanes.Add(bureauDouanes.Id);
			}
		}

		/// <summary>
		/// Remaps the collaborator's function, phones and person title, then records its id once in
		/// ListeCollaborateurs.
		/// </summary>
		private void GererCorrespondanceCollaborateur(CollaborateurGC collaborateur)
		{
			this.DonnerCorrespondanceCollaborateur(collaborateur);
			if (!base.CurrentItem.ListeCollaborateurs.Contains(collaborateur.Id))
			{
				base.CurrentItem.ListeCollaborateurs.Add(collaborateur.Id);
			}
		}

		/// <summary>
		/// Maps the company title and phone types of a fiscal representative, then records its id
		/// once in ListeReprFisc.
		/// </summary>
		private void GererCorrespondanceRepresentantFiscal(RepresentantFiscal representantFiscal)
		{
			if (representantFiscal.Entreprise != null)
			{
				this.DonnerCorrespondancesIdEntreprise(representantFiscal.Entreprise);
			}
			this.DonnerCorrespondancesIdTiersGC(representantFiscal);
			if (!base.CurrentItem.ListeReprFisc.Contains(representantFiscal.Id))
			{
				base.CurrentItem.ListeReprFisc.Add(representantFiscal.Id);
			}
		}

		/// <summary>
		/// Maps the company title and phone types of a carrier, then records its id once in
		/// ListeTransporteurs.
		/// </summary>
		private void GererCorrespondanceTransporteur(Transporteur transporteur)
		{
			if (transporteur.Entreprise != null)
			{
				this.DonnerCorrespondancesIdEntreprise(transporteur.Entreprise);
			}
			this.DonnerCorrespondancesIdTiersGC(transporteur);
			if (!base.CurrentItem.ListeTransporteurs.Contains(transporteur.Id))
			{
				base.CurrentItem.ListeTransporteurs.Add(transporteur.Id);
			}
		}

		/// <summary>
		/// The natural person takes precedence: the company title is only mapped when the
		/// representative has no PersonnePhysique.
		/// </summary>
		private void GererCorrespondanceRepresentant(Representant representant)
		{
			if (representant.PersonnePhysique != null)
			{
				this.DonnerCorrespondancesIdPersonnePhysique(representant.PersonnePhysique);
			}
			else if (representant.Entreprise != null)
			{
				this.DonnerCorrespondancesIdEntreprise(representant.Entreprise);
			}
			this.DonnerCorrespondancesIdTiersGC(representant);
			if (!base.CurrentItem.ListeRepresentants.Contains(representant.Id))
			{
				base.CurrentItem.ListeRepresentants.Add(representant.Id);
			}
		}

		/// <summary>
		/// Vendors only have a natural person to remap, plus their phones. The id is recorded once
		/// in ListeVendeurs.
		/// </summary>
		private void GererCorrespondanceVendeur(Vendeur vendeur)
		{
			if (vendeur.PersonnePhysique != null)
			{
				this.DonnerCorrespondancesIdPersonnePhysique(vendeur.PersonnePhysique);
			}
			this.DonnerCorrespondancesIdTiersGC(vendeur);
			if (!base.CurrentItem.ListeVendeurs.Contains(vendeur.Id))
			{
				base.CurrentItem.ListeVendeurs.Add(vendeur.Id);
			}
		}

		/// <summary>
		/// Unlike titles, a function with no mapping, or no dictionary at all, is cleared to null
		/// rather than kept.
		/// </summary>
		private void DonnerCorrespondanceCollaborateur(CollaborateurGC collaborateur)
		{
			if (collaborateur.FonctionCollaborateurId != null && this.DictionnaireCorrespondanceFonctionsColaborateurs != null && this.DictionnaireCorrespondanceFonctionsColaborateurs.Keys.Contains(collaborateur.FonctionCollaborateurId.Value))
			{
				collaborateur.FonctionCollaborateurId = new Guid?(this.DictionnaireCorrespondanceFonctionsColaborateurs[collaborateur.FonctionCollaborateurId.Value]);
			}
			else
			{
				collaborateur.FonctionCollaborateurId = null;
			}
			this.DonnerCorrespondancesIdTiersGC(collaborateur);
			if (collaborateur.PersonnePhysique != null)
			{
				this.DonnerCorrespondancesIdPersonnePhysique(collaborateur.PersonnePhysique);
			}
		}

		/// <summary>
		/// Replaces the person's title with its target id when the map has one. Otherwise the title
		/// is left unchanged.
		/// </summary>
		private void DonnerCorrespondancesIdPersonnePhysique(Lanlavik.CFGIP.General.Tiers.PersonnePhysique personnePhysique)
		{
			if (personnePhysique.Description != null && personnePhysique.Description.Titre != null && this.DictionnaireCorrespondanceTitres != null)
			{
				if (this.DictionnaireCorrespondanceTitres.Keys.Contains(personnePhysique.Description.Titre.Value))
				{
					personnePhysique.Description.Titre = new Guid?(this.DictionnaireCorrespondanceTitres[personnePhysique.Description.Titre.Value]);
				}
			}
		}

		/// <summary>
		/// Same title replacement as for persons, applied to a company description.
		/// </summary>
		private void DonnerCorrespondancesIdEntreprise(Entreprise entreprise)
		{
			if (entreprise.Description != null && entreprise.Description.Titre != null && this.DictionnaireCorrespondanceTitres != null)
			{
				if (this.DictionnaireCorrespondanceTitres.Keys.Contains(entreprise.Description.Titre.Value))
				{
					entreprise.Description.Titre = new Guid?(this.DictionnaireCorrespondanceTitres[entreprise.Description.Titre.Value]);
				}
			}
		}

		/// <summary>
		/// Remaps phone types on the tiers itself, then, for clients and suppliers only, the phone
		/// types and titles of each delivery address. Ids with no entry keep their source value.
		/// </summary>
		private void DonnerCorrespondancesIdTiersGC(ITiersGC tiers)
		{
			this.DonnerCorrespondancesIdTiersGCPourTelephone(tiers);
			if (tiers is IClientFournisseurSaisie)
			{
				IClientFournisseurSaisie clientFournisseurSaisie = tiers as IClientFournisseurSaisie;
				if (clientFournisseurSaisie.AdressesLivraison != null && clientFournisseurSaisie.AdressesLivraison.Count > 0)
				{
					foreach (AdresseLivraison adresseLivraison in clientFournisseurSaisie.AdressesLivraison)
					{
						foreach (Telephone telephone in adresseLivraison.Telephones)
						{
							if (telephone.TypeTelephoneId != null && this.DictionnaireCorrespondanceTypeTel != null)
							{
								if (this.DictionnaireCorrespondanceTypeTel.Keys.Contains(telephone.TypeTelephoneId.Value))
								{
									telephone.TypeTelephoneId = new Guid?(this.DictionnaireCorrespondanceTypeTel[telephone.TypeTelephoneId.Value]);
								}
							}
						}
						if (adresseLivraison.TitreId != null && this.DictionnaireCorrespondanceTitres != null)
						{
							if (this.DictionnaireCorrespondanceTitres.Keys.Contains(adresseLivraison.TitreId.Value))
							{
								adresseLivraison.TitreId = new Guid?(this.DictionnaireCorrespondanceTitres[adresseLivraison.TitreId.Value]);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Phone types with no mapping keep their source id.
		/// </summary>
		private void DonnerCorrespondancesIdTiersGCPourTelephone(ITiersGC tiers)
		{
			if (!tiers.Telephones.IsNullOrEmpty<Telephone>())
			{
				foreach (Telephone telephone in tiers.Telephones)
				{
					if (telephone.TypeTelephoneId != null && this.DictionnaireCorrespondanceTypeTel != null)
					{
						if (this.DictionnaireCorrespondanceTypeTel.Keys.Contains(telephone.TypeTelephoneId.Value))
						{
							telephone.TypeTelephoneId = new Guid?(this.DictionnaireCorrespondanceTypeTel[telephone.TypeTelephoneId.Value]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Guards every step change. When the current step is Aucun, any change is allowed.
		/// Otherwise, skipping ahead from ModuleSaisie to ModuleSupport or ModuleFin, or from
		/// ModuleExport to ModuleFin, is refused. Any other change, going back included, is allowed
		/// only if CurrentItem validates.
		/// </summary>
		private void EtapeFilArianeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ItemOfEntity<DuplicationParametragesUI>, SaisieDuplicationParametragesModule, EtapeFilArianeEnum> e)
		{
			if (e.CurrentValue != EtapeFilArianeEnum.Aucun)
			{
				if ((e.CurrentValue == EtapeFilArianeEnum.ModuleSaisie && e.ProposedValue == EtapeFilArianeEnum.ModuleSupport) || (e.CurrentValue == EtapeFilArianeEnum.ModuleSaisie && e.ProposedValue == EtapeFilArianeEnum.ModuleFin) || (e.CurrentValue == EtapeFilArianeEnum.ModuleExport && e.ProposedValue == EtapeFilArianeEnum.ModuleFin))
				{
					e.CancelValue = true;
					return;
				}
				if (!e.EntityView.CurrentItem.Validate(CultureInfo.CurrentCulture))
				{
					e.CancelValue = true;
				}
			}
		}

		/// <summary>
		/// Resolves the DomaineCible key into the target database name, data set label and domain
		/// id. Every target switch reads these three values, so this must run after a target is
		/// chosen and before any of those switches.
		/// </summary>
		private void DonnerValeurDomaineSelectionne()
		{
			UIDomainLocation uidomainLocation = base.InstanceFor(DomainsDataProvider.Description).GetDomainFromKey(base.CurrentItem.DomaineCible, ClientContext.Current.ClientId, this.DomainsProvider, base.InstanceFor(ApplicationInfoProvider.Description).ApplicationInfo);
			this.BaseSelectionne = uidomainLocation.DataBaseName;
			this.DataSetLabelSelectionne = uidomainLocation.DataSetLabel;
			this.DomaineIdSelectionne = uidomainLocation.Id;
		}

		/// <summary>
		/// Resolves the target, reads its module codes under the target context, and keeps only the
		/// codes also present in the installed licence. The ten optional flags are reset to false,
		/// then each shared module shows and ticks its own boxes. Visibilities are only ever set to
		/// Visible here. The five main flags are ticked at the end whatever the module result.
		/// </summary>
		private void DonnerVisibilites()
		{
			this.DonnerValeurDomaineSelectionne();
			BusinessResult<List<string>> businessResult;
			try
			{
				ClientContext.Current.DataBaseName = this.BaseSelectionne;
				ClientContext.Current.DataSetLabel = this.DataSetLabelSelectionne;
				ClientContext.Current.DomainId = this.DomaineIdSelectionne;
				businessResult = ServiceProviderHelper<IDuplicationParametragesService>.Instance.RetournerCodesModules(ClientContext.Current.InstalledLicence.ApplicationName);
			}
			finally
			{
				ClientContext.Current.DataBaseName = this.BaseSource;
				ClientContext.Current.DataSetLabel = this.DataSetLabelSource;
				ClientContext.Current.DomainId = this.DomaineIdSource;
			}
			// If reading the module codes fails, the ten optional flags keep their previous
			// values; only the five main flags below are still set.
			if (businessResult != null && base.CheckBusinessResult(businessResult))
			{
				List<string> modules = SaisieDuplicationParametragesModule.ComparerModulesCommun(businessResult.Value);
				base.CurrentItem.RecuperationVendeurs = new bool?(false);
				base.CurrentItem.RecuperationRepresentants = new bool?(false);
				base.CurrentItem.RecuperationReprFiscaux = new bool?(false);
				base.CurrentItem.RecuperationBureauxDouanes = new bool?(false);
				base.CurrentItem.RecuperationPalettes = new bool?(false);
				base.CurrentItem.RecuperationDepots = new bool?(false);
				base.CurrentItem.RecuperationCollaborateurs = new bool?(false);
				base.CurrentItem.RecuperationPaletteStandard = new bool?(false);
				base.CurrentItem.RecuperationProduitsOeno = new bool?(false);
				base.CurrentItem.RecuperationMatSeches = new bool?(false);
				foreach (string item in modules)
				{
					if (string.Equals(item, CommonCst.Protection2013.ModulesNonLibres.TerminalPointDeVente, StringComparison.OrdinalIgnoreCase))
					{
						base.CurrentItem.VisibiliteVendeur = Visibility.Visible;
						base.CurrentItem.RecuperationVendeurs = new bool?(true);
					}
					else if (string.Equals(item, CommonCst.Protection2013.ModulesNonLibres.Representants, StringComparison.OrdinalIgnoreCase))
					{
						base.CurrentItem.VisibiliteRepresentant = Visibility.Visible;
						base.CurrentItem.RecuperationRepresentants = new bool?(true);
					}
					else if (string.Equals(item, CommonCst.Protection2013.ModulesNonLibres.Expeditions, StringComparison.OrdinalIgnoreCase))
					{
						base.CurrentItem.VisibiliteRepresentantFiscal = Visibility.Visible;
						base.CurrentItem.RecuperationReprFiscaux = new bool?(true);
						base.CurrentItem.VisibiliteBureauDouanes = Visibility.Visible;
						base.CurrentItem.RecuperationBureauxDouanes = new bool?(true);
						base.CurrentItem.VisibilitePalettes = Visibility.Visible;
						base.CurrentItem.RecuperationPalettes = new bool?(true);
					}
					else if (string.Equals(item, CommonCst.Protection2013.ModulesNonLibres.Stocks, StringComparison.OrdinalIgnoreCase))
					{
						base.CurrentItem.VisibiliteDepot = Visibility.Visible;
						base.CurrentItem.RecuperationDepots = new bool?(true);
					}
					else if (string.Equals(item, CommonCst.Protection2013.ModulesNonLibres.TravauxPlanning, StringComparison.OrdinalIgnoreCase) || string.Equals(item, CommonCst.Protection2013.ModulesNonLibres.GestionDeLaRelationClient, StringComparison.OrdinalIgnoreCase) || string.Equals(item, CommonCst.Protection2013.ModulesNonLibres.GestionDesDroits, StringComparison.OrdinalIgnoreCase))
					{
						base.CurrentItem.VisibiliteCollaborateur = Visibility.Visible;
						base.CurrentItem.RecuperationCollaborateurs = new bool?(true);
					}
					else if (string.Equals(item, CommonCst.Protection2013.ModulesNonLibres.CodeBarreEtEtiquettesSscc, StringComparison.OrdinalIgnoreCase))
					{
						base.CurrentItem.VisibilitePaletteStandard = Visibility.Visible;
						base.CurrentItem.RecuperationPaletteStandard = new bool?(true);
					}
					else if (string.Equals(item, CommonCst.Protection2013.ModulesNonLibres.Cuverie, StringComparison.OrdinalIgnoreCase))
					{
						base.CurrentItem.VisibiliteProduitOeno = Visibility.Visible;
						base.CurrentItem.RecuperationProduitsOeno = new bool?(true);
						base.CurrentItem.VisibiliteMatSeches = Visibility.Visible;
						base.CurrentItem.RecuperationMatSeches = new bool?(true);
					}
				}
			}
			base.CurrentItem.RecuperationTiers = new bool?(true);
			base.CurrentItem.RecuperationArticleGeneral = new bool?(true);
			base.CurrentItem.RecuperationClients = new bool?(true);
			base.CurrentItem.RecuperationFournisseurs = new bool?(true);
			base.CurrentItem.RecuperationArticle = new bool?(true);
		}

		/// <summary>
		/// Intersects the licence's installed modules with the target's codes, keeping licence
		/// order. List.Contains compares exactly, so a code differing only in case is dropped
		/// before DonnerVisibilites' case-insensitive comparisons.
		/// </summary>
		private static List<string> ComparerModulesCommun(List<string> listeModulesDossierDestination)
		{
			List<string> list = new List<string>();
			foreach (Module module in ClientContext.Current.InstalledLicence.Modules)
			{
				if (listeModulesDossierDestination.Contains(module.Code))
				{
					list.Add(module.Code);
				}
			}
			return list;
		}

		/// <summary>
		/// Asks the target, under the target context, whether it is empty enough for the requested
		/// copy. The check runs only when articles or clients are ticked, and both flags are passed
		/// so the service knows which checks apply.
		/// </summary>
		private BusinessResult ControlerDossierCibleVide()
		{
			BusinessResult businessResult = new BusinessResult();
			if (base.CurrentItem.RecuperationArticle.Value || base.CurrentItem.RecuperationClients.Value)
			{
				try
				{
					ClientContext.Current.DataBaseName = this.BaseSelectionne;
					ClientContext.Current.DataSetLabel = this.DataSetLabelSelectionne;
					ClientContext.Current.DomainId = this.DomaineIdSelectionne;
					businessResult.Merge(ServiceProviderHelper<IDuplicationParametragesService>.Instance.ControlerDossierCibleVide(base.CurrentItem.RecuperationArticle.Value, base.CurrentItem.RecuperationClients.Value));
				}
				finally
				{
					ClientContext.Current.DataBaseName = this.BaseSource;
					ClientContext.Current.DataSetLabel = this.DataSetLabelSource;
					ClientContext.Current.DomainId = this.DomaineIdSource;
				}
			}
			return businessResult;
		}

		/// <summary>
		/// True when every copy flag is false. Each flag is read with .Value, so none of them may
		/// be null when this runs.
		/// </summary>
		private bool VerifierAucuneCaseCochee()
		{
			return !base.CurrentItem.RecuperationArticle.Value && !base.CurrentItem.RecuperationArticlesTotalisation.Value && !base.CurrentItem.RecuperationBureauxDouanes.Value && !base.CurrentItem.RecuperationCapsules.Value && !base.CurrentItem.RecuperationCategoriesTarifaires.Value && !base.CurrentItem.RecuperationClients.Value && !base.CurrentItem.RecuperationCollaborateurs.Value && !base.CurrentItem.RecuperationCommentairesPiedLigne.Value && !base.CurrentItem.RecuperationConditionnements.Value && !base.CurrentItem.RecuperationCuvees.Value && !base.CurrentItem.RecuperationDelaisReglements.Value && !base.CurrentItem.RecuperationDepots.Value && !base.CurrentItem.RecuperationEmballages.Value && !base.CurrentItem.RecuperationFamilles.Value && !base.CurrentItem.RecuperationFamillesTiers.Value && !base.CurrentItem.RecuperationFoiresSalons.Value && !base.CurrentItem.RecuperationFonctionsCollaborateurs.Value && !base.CurrentItem.RecuperationFormesImpression.Value && !base.CurrentItem.RecuperationFournisseurs.Value && !base.CurrentItem.RecuperationMatSeches.Value && !base.CurrentItem.RecuperationMillesimes.Value && !base.CurrentItem.RecuperationModesReglements.Value && !base.CurrentItem.RecuperationNomenclaturesUE.Value && !base.CurrentItem.RecuperationPalettes.Value && !base.CurrentItem.RecuperationPaletteStandard.Value && !base.CurrentItem.RecuperationProduitsOeno.Value && !base.CurrentItem.RecuperationProfilsCommerciaux.Value && !base.CurrentItem.RecuperationRepresentants.Value && !base.CurrentItem.RecuperationReprFiscaux.Value && !base.CurrentItem.RecuperationSituationsTVA.Value && !base.CurrentItem.RecuperationStructurationCode.Value && !base.CurrentItem.RecuperationTitres.Value && !base.CurrentItem.RecuperationTransporteurs.Value && !base.CurrentItem.RecuperationUnitesVentes.Value && !base.CurrentItem.RecuperationVendeurs.Value && !base.CurrentItem.RecuperationZonesLibresArticles.Value && !base.CurrentItem.RecuperationZonesLibresTiers.Value;
		}

		/// <summary>
		/// Same test limited to the third-party flags: titles, families, tiers settings and the
		/// people and organisations copied for clients and suppliers.
		/// </summary>
		private bool VerifierAucuneCaseTiersCochee()
		{
			return !base.CurrentItem.RecuperationBureauxDouanes.Value && !base.CurrentItem.RecuperationClients.Value && !base.CurrentItem.RecuperationCollaborateurs.Value && !base.CurrentItem.RecuperationCategoriesTarifaires.Value && !base.CurrentItem.RecuperationDelaisReglements.Value && !base.CurrentItem.RecuperationDepots.Value && !base.CurrentItem.RecuperationFamillesTiers.Value && !base.CurrentItem.RecuperationFoiresSalons.Value && !base.CurrentItem.RecuperationFonctionsCollaborateurs.Value && !base.CurrentItem.RecuperationFormesImpression.Value && !base.CurrentItem.RecuperationFournisseurs.Value && !base.CurrentItem.RecuperationProfilsCommerciaux.Value && !base.CurrentItem.RecuperationRepresentants.Value && !base.CurrentItem.RecuperationReprFiscaux.Value && !base.CurrentItem.RecuperationSituationsTVA.Value && !base.CurrentItem.RecuperationTitres.Value && !base.CurrentItem.RecuperationTransporteurs.Value && !base.CurrentItem.RecuperationVendeurs.Value && !base.CurrentItem.RecuperationZonesLibresTiers.Value;
		}

		/// <summary>
		/// Loads all client or supplier ids when no selection is given to
		/// DupliquerClientFournisseurs.
		/// </summary>
		private delegate BusinessResult<List<Guid>> MethodeServiceChargementListeClientFournisseur();

		/// <summary>
		/// Loads every entity of a kind; DupliquerEntite uses it when no id is selected.
		/// </summary>
		private delegate BusinessResult<IEnumerable<T>> MethodeServiceChargementListe<T>();

		/// <summary>
		/// Loads one batch of clients or suppliers by id.
		/// </summary>
		private delegate BusinessResult<List<T>> MethodeServiceChargementUnitaireClientFournisseur<T>(List<Guid> id);

		/// <summary>
		/// Loads the selected entities by id for DupliquerEntite.
		/// </summary>
		private delegate BusinessResult<IEnumerable<T>> MethodeServiceChargementUnitaire<T>(List<Guid> id);

		/// <summary>
		/// Saves a list in the target and returns the source-to-target id map.
		/// </summary>
		private delegate BusinessResult<Dictionary<Guid, Guid>> MethodeServiceDuplicationAvecRetour<T>(List<T> liste);

		/// <summary>
		/// Saves a list in the target; Dupliquer wraps it in the context switch.
		/// </summary>
		private delegate BusinessResult MethodeServiceDuplication<T>(List<T> liste);
	}
}
