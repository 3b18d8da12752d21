using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.Common.StreamingSQL;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using static Lanlavik.CFGIP.General.Tiers.CFGIPTiersNotifierDescriptions;
using Lanlavik.ComponentModel;
using Lanlavik.ComponentModel.Notifications;
using Lanlavik.Compta.External.Common;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Compta;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.EntreeApplication;
using Lanlavik.GC.Common.ExternalServices;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Interop;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Stock;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante;
using Lanlavik.GC.Persistance;
using Lanlavik.Progiciel.Data.Journal;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Windows.Controls;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using LanlaVik.Progiciel.Tools.GC.Tools;

namespace Lanlavik.GC.GestionCom.Tiers
{
	using RightType = Lanlavik.Rights.RightType;
	using SocieteInteropServiceProxy = Lanlavik.GC.Common.Interop.SocieteInteropServiceProxy;
	/// <summary>Module gérant la saisie d'une entreprise facturante, composée du nécessaire pour l'édition des états fiscaux.</summary>
	public class SaisieEntrepriseFacturanteModule : UIItemModuleGC<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, EntrepriseFacturante, EntrepriseFacturanteView, ListeEntreprisesFacturantesNavigationModule>, ICommunTiersModule
	{
		private CommunTiersModule _moduleTiersCommun;
		/// <summary>
		/// Static, so one pending identification event is shared by every open instance of this
		/// screen. It is set when Modifier is granted, logged on the next save of an existing
		/// company, and cleared only after a successful save.
		/// </summary>
		private static TreatmentReport _rapportModifierIdentification;
		private ContexteJournal _contexteJournal;

		#region Propriétés statiques

		/// <summary>Découpe la chaîne granted en fonction des virgules pour avoir les boutons de navigation à activer</summary>
		public static String BoutonsNavigation
		{
			get
			{
				var navigationSecuriseEnModeGranted = "NavigateButtons,Post,Cancel";
				// Append is only offered with the multi-company module and outside cuve software,
				// so a single-company dossier cannot create another company here.
				if (InfosDossierUIContext.DefaultContext.PossedeModuleMultiSocActif && !InfosAppliUIContext.DefaultContext.EstLogicielCuve)
				{
					navigationSecuriseEnModeGranted += ",Append";
				}
				return navigationSecuriseEnModeGranted;
			}
		}

		#endregion

		#region Propriétés

		/// <summary>
		/// Obtient si le code fonctionnalité de consultation est fonction dossier ou non
		/// </summary>
		public override string CodeFonctionnaliteConsultation
		{
			get
			{
				return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? Droits.IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres : Droits.IdentifiantsFonctionnalites.General.ParametreAccueilSociete;
			}
		}

		/// <summary>
		/// Obtient si le code fonctionnalité de création est fonction dossier ou non
		/// </summary>
		public override string CodeFonctionnaliteCreation
		{
			get
			{
				return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? Droits.IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres : Droits.IdentifiantsFonctionnalites.General.ParametreAccueilSocieteCreation;
			}
		}

		/// <summary>
		/// Obtient si le code fonctionnalité de modification est fonction dossier ou non
		/// </summary>
		public override string CodeFonctionnaliteModification
		{
			get
			{
				return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? Droits.IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres : Droits.IdentifiantsFonctionnalites.General.ParametreAccueilSocieteModification;
			}
		}

		/// <summary>
		/// Obtient si le code fonctionnalité de suppression est fonction dossier ou non
		/// </summary>
		public override string CodeFonctionnaliteSuppression
		{
			get
			{
				// Deletion reuses the modification right, so there is no separate delete
				// permission.
				return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? Droits.IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres : Droits.IdentifiantsFonctionnalites.General.ParametreAccueilSocieteModification;
			}
		}

		/// <summary>Obtient le menu de la vue.</summary>
		public MenuTreeViewModule MenuTreeViewModule
		{
			get { return _menuTreeViewModule; }
		}

		/// <summary>Obtient et passage du donneur d'ordre ModuleTiersCommun pour l'accès aux fonctions communes partagées sur les tiers.</summary>
		public CommunTiersModule ModuleTiersCommun
		{
			get { return _moduleTiersCommun; }
			set { _moduleTiersCommun = value; }
		}

		#endregion Propriétés

		#region Constructeurs

		/// <summary>Initialise une nouvelle instance de la classe <see cref="SaisieEntrepriseFacturanteModule"/>.</summary>
		public SaisieEntrepriseFacturanteModule()
		{
			_menuTreeViewModule = new MenuTreeViewModule();
			_moduleTiersCommun = new CommunTiersModule(this);
			// Ne pas désabonner car commun
			_menuTreeViewModule.Initialize += _menuTreeViewModule_Initialize;
			_menuTreeViewModule.SelectionChanged += _menuTreeViewModule_SelectionChanged;
			_menuTreeViewModule.PreviewSelectionChange += _menuTreeViewModule_PreviewSelectionChange;

			CoordonneesView.TelephoneFixeProperty.Changed += TelephoneFixeProperty_Changed;
			CoordonneesView.TelephonePortableProperty.Changed += TelephonePortableProperty_Changed;
			CoordonneesView.TelephoneFaxProperty.Changed += TelephoneFaxProperty_Changed;
			CoordonneesView.EmailProperty.Changed += EmailProperty_Changed;
			CoordonneesView.EmailProperty.Changing += EmailProperty_Changing;

			EntrepriseFacturanteUIView.EntrepriseFacturanteIdLookupNavigateurProperty.Changing += EntrepriseFacturanteIdLookupNavigateurProperty_Changing;
			EntrepriseFacturanteUIView.MentionsLegalesProperty.Changed += MentionsLegalesProperty_Changed;
			EntrepriseFacturanteUIView.CommentaireParamEDIProperty.Changed += CommentaireParamEDIProperty_Changed;
			EntrepriseFacturanteUIView.EntrepriseFacturanteUIViewInstance.SetDefaultValues += EntrepriseFacturanteUIViewInstance_SetDefaultValues;

			Manager.OnNavigationChanged += Manager_OnNavigationChanged;
			Manager.SaveExecuted += Manager_SaveExecuted;
			Manager.AfterSaveExecuted += Manager_AfterSaveExecuted;
			Manager.PreviewCommandExecuted += Manager_PreviewCommandExecuted;

			EntrepriseFacturanteUIView.EntrepriseFacturanteUIViewInstance.Initialized += EntrepriseFacturanteUIViewInstance_Initialized;

			InstanceFor<UINotifier<InvalidationCacheTitreNotifierEventArgs>>(InvalidationCacheTitreNotifierDescription.DefaultDescription).Notified += ModificationTitreCFGIP_Notified;

			// On opening, the screen shows the company the application was opened on. If it isn't
			// in the list, the screen starts in add mode.
			if (!Manager.ListeNavigation.AllerSurEntrepriseFacturante(InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId))
			{
				//Ajouter
				Manager.Add();
			}
			else
			{
				// Selectionne le premier menu
				MenuTreeViewModule.SelectionnerElementParId("Identification");
			}
		}

		private void ModificationTitreCFGIP_Notified(object sender, InvalidationCacheTitreNotifierEventArgs e)
		{
			// A title cache invalidation notice makes the titles sync again.
			CommunTiersModule.SynchroniserTitreVersParadox();
		}

		/// <summary>
		/// Adding a company is blocked while VerifierSvgObligatoireAvantTraitement reports that a
		/// backup is required first.
		/// </summary>
		void Manager_PreviewCommandExecuted(object sender, PreviewCommandEventArgs e)
		{
			if (e.Command.Equals(UIModuleManager.AppendCommand))
			{
				if (SocieteInteropServiceProxy.Instance.VerifierSvgObligatoireAvantTraitement())
				{
					e.CanExecute = false;
				}
			}
		}

		void EntrepriseFacturanteUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<EntrepriseFacturanteUI, EntrepriseFacturanteUIView> e)
		{
			// For a new item, the screen goes back to the Identification section and puts focus on
			// the code field.
			MenuTreeViewModule.SelectionnerElementParId("Identification");
			MettreFocusSurCode();
		}

		/// <summary>S'exécute après l'initialisation de la vue courante.</summary>
		/// <param name="sender">Auteur de l'évenement.</param>
		/// <param name="e">Données associées à l'évenement.</param>
		private void EntrepriseFacturanteUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<EntrepriseFacturanteUI, EntrepriseFacturanteUIView> e)
		{
			// The section may still be showing text from the previous company, so it is reloaded
			// for the newly initialised item.
			if (EntrepriseFacturanteSection == EntrepriseFacturanteSectionEnum.MentionsLegales)
			{
				ChargerMentionsLegales();
			}
			if (EntrepriseFacturanteSection == EntrepriseFacturanteSectionEnum.CommentaireParamEDI)
			{
				ChargerCommentaireParamEDI();
			}
		}

		#endregion Constructeurs

		private MenuTreeViewModule _menuTreeViewModule;

		#region EmailChanging

		/// <summary>
		/// Contrôle de validité de l'email vers un focus sur une autre zone
		/// </summary>
		/// <param name="sender">auteur de l'évenement.</param>
		/// <param name="e">Données associées à l'évenement.</param>
		private void EmailProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Coordonnees, CoordonneesView, string> e)
		{
			CommunTiersModule.ControlerEmail(e);
		}

		#endregion

		#region EmailChanged

		/// <summary>
		/// Odonnance la suppression du premier email lorsque le champ est vidé
		/// </summary>
		/// <param name="sender">auteur de l'évenement.</param>
		/// <param name="e">Données associées à l'évenement.</param>
		private void EmailProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string> e)
		{
			_moduleTiersCommun.EmailChanged(e);
		}

		#endregion EmailChanged

		#region TelephoneChanged

		/// <summary>
		/// Odonnance la suppression du premier telephone fixe lorsque le champ est vidé
		/// </summary>
		/// <param name="sender">auteur de l'évenement.</param>
		/// <param name="e">Données associées à l'évenement.</param>
		private void TelephoneFaxProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string> e)
		{
			_moduleTiersCommun.TelephoneChanged(TypeTelephoneEnum.Fax, e);
		}

		/// <summary>
		/// Odonnance la suppression du premier telephone portable lorsque le champ est vidé
		/// </summary>
		/// <param name="sender">auteur de l'évenement.</param>
		/// <param name="e">Données associées à l'évenement.</param>
		private void TelephonePortableProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string> e)
		{
			_moduleTiersCommun.TelephoneChanged(TypeTelephoneEnum.Portable, e);
		}

		/// <summary>
		/// Odonnance la suppression du premier telephone fixe lorsque le champ est vidé
		/// </summary>
		/// <param name="sender">auteur de l'évenement.</param>
		/// <param name="e">Données associées à l'évenement.</param>
		private void TelephoneFixeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string> e)
		{
			_moduleTiersCommun.TelephoneChanged(TypeTelephoneEnum.Fixe, e);
		}

		#endregion TelephoneChanged

		#region EntrepriseFacturanteIdLookupNavigateurChanging

		void EntrepriseFacturanteIdLookupNavigateurProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, Guid> e)
		{
			// Choosing an id that isn't in the navigation list switches to add mode. Choosing an
			// existing one is refused while the current item has unsaved edits.
			if (!Manager.ListeNavigation.AllerSurEntrepriseFacturante(e.ProposedValue))
			{
				//Ajouter
				Manager.Add();
			}
			else
			{
				// CancelValue keeps the lookup on the current company, so unsaved changes are not
				// silently lost.
				if (CurrentItem.EditState != EditState.None)
				{
					e.CancelValue = true;
				}
			}
		}

		#endregion EntrepriseFacturanteIdLookupNavigateurChanging

		#region MentionsLegalesChanged

		void MentionsLegalesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrepriseFacturanteUI,EntrepriseFacturanteUIView,string> e)
		{
			// These flags make the save write the legal notices only when they changed. The EDI
			// comment flag below works the same way.
			e.EntityView.MentionsLegalesModifiees = true;
		}

		#endregion MentionsLegalesChanged

		#region CommentaireParamEDIChanged

		void CommentaireParamEDIProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, string> e)
		{
			e.EntityView.CommentaireParamEDIModifie = true;
		}

		#endregion CommentaireParamEDIChanged

		#region Menu de la vue

		/// <summary>Construit les éléments du menu de la vue.</summary>
		/// <param name="sender">Auteur de l'évenement.</param>
		/// <param name="e">Données associées à l'évenement.</param>
		private void _menuTreeViewModule_Initialize(object sender, ListeMenuTreeViewItemUIEventArgs e)
		{
			MenuTreeViewItemUI identification = CreerMenuTreeViewItemUI(EntrepriseFacturanteSectionEnum.Identification);
			identification.SousElements.Add(CreerMenuTreeViewItemUI(EntrepriseFacturanteSectionEnum.CommunesProduction));
			e.Items.Add(identification);

			if (!InfosAppliUIContext.DefaultContext.EstLogicielCuve)
			{
				e.Items.Add(CreerMenuTreeViewItemUI(EntrepriseFacturanteSectionEnum.MentionsLegales));
				e.Items.Add(CreerMenuTreeViewItemUI(EntrepriseFacturanteSectionEnum.Reglement));
			}

			if (InfosDossierUIContext.DefaultContext.PossedeOptionCodeBarreEtiqSSCCActive && !InfosAppliUIContext.DefaultContext.EstLogicielCuve)
			{
				e.Items.Add(CreerMenuTreeViewItemUI(EntrepriseFacturanteSectionEnum.CommentaireParamEDI));
			}

			if (InfosAppliUIContext.DefaultContext.EstLogicielViticole || InfosAppliUIContext.DefaultContext.EstLogicielCuve)
			{
				e.Items.Add(CreerMenuTreeViewItemUI(EntrepriseFacturanteSectionEnum.EntrepotsFiscaux));
			}
		}

		/// <summary>Valide les listes en cours d'édition avant de quitter la section courante.</summary>
		/// <param name="sender">Auteur de l'évenement.</param>
		/// <param name="e">Données associées à l'évenement.</param>
		private void _menuTreeViewModule_PreviewSelectionChange(object sender, MenuTreeViewItemUIChangeBeforeEventArgs e)
		{
			// Lists still being edited are validated and committed before the section changes. An
			// invalid row blocks leaving the section.
			if (EntrepriseFacturanteSection == EntrepriseFacturanteSectionEnum.EntrepotsFiscaux)
			{
				TerminerEditionListe(CurrentItem.EntrepotsFiscaux, e);
				TerminerEditionListe(CurrentItem.CommunesProduction, e);
			}
			else if (EntrepriseFacturanteSection == EntrepriseFacturanteSectionEnum.Reglement && CurrentItem.BanquesUI != null)
			{
				TerminerEditionListe(CurrentItem.BanquesUI.ListeComptesBancairesUI, e);
			}
		}

		/// <summary>Termine l'édition d'une liste si elle est valide, sinon annule le changement de section.</summary>
		/// <param name="liste">Liste à valider.</param>
		/// <param name="e">Données associées au changement de section.</param>
		private static void TerminerEditionListe(OwnedEditableObjectBase liste, MenuTreeViewItemUIChangeBeforeEventArgs e)
		{
			// A list that is not being edited, or a null list, never blocks the change.
			if (liste != null && liste.IsEditing)
			{
				if (liste.Validate(CultureInfo.CurrentUICulture))
				{
					liste.EndEdit();
				}
				else
				{
					e.CancelChange = true;
				}
			}
		}

		/// <summary>Charge les données de la section sélectionnée.</summary>
		/// <param name="sender">Auteur de l'évenement.</param>
		/// <param name="e">Données associées à l'évenement.</param>
		private void _menuTreeViewModule_SelectionChanged(object sender, MenuTreeViewItemUIEventArgs e)
		{
			EntrepriseFacturanteSection = EnumHelper.GetValueOfEnum<EntrepriseFacturanteSectionEnum>(e.Item.Id);

			if (EntrepriseFacturanteSection == EntrepriseFacturanteSectionEnum.MentionsLegales)
			{
				ChargerMentionsLegales();
			}
			if (EntrepriseFacturanteSection == EntrepriseFacturanteSectionEnum.CommentaireParamEDI)
			{
				ChargerCommentaireParamEDI();
			}
			if (EntrepriseFacturanteSection == EntrepriseFacturanteSectionEnum.EntrepotsFiscaux)
			{
				// When showing tax warehouses, those marked as using the company address are
				// refreshed from it, and a production municipality is added based on the company
				// address.
				foreach (EntrFiscView entrepotFiscal in CurrentItem.EntrepotsFiscaux)
				{
					if (entrepotFiscal.AdrIdemAdrSocie == true)
					{
						CurrentItem.UtiliserAdresseEntreprisePourEntrFisc(entrepotFiscal.AdressePostale);
					}
				}
				CurrentItem.AjouteCommuneProductionSuivantAdresseEntreprise();
			}
		}

		#endregion Menu de la vue

		#region Méthodes de classe protected

		/// <summary>Initialise l'arborescence de la vue.</summary>
		/// <param name="section"><see cref="EntrepriseFacturanteSectionEnum"/></param>
		/// <returns>Un <see cref="MenuTreeViewItemUI"/>.</returns>
		protected static MenuTreeViewItemUI CreerMenuTreeViewItemUI(EntrepriseFacturanteSectionEnum section)
		{
			return new MenuTreeViewItemUI
			{
				IconeResourceId = DonnerIconeResourceId(section),
				Id = EnumHelper.GetDataValue(section),
				LibelleResourceString = EnumHelper.GetResourceId(section),
				EstVisible = RightType.ViewOnly
			};
		}

		/// <summary>
		/// Donne l'icone resource pour les sections de la gestion des entreprises facturantes
		/// </summary>
		/// <param name="section"><see cref="EntrepriseFacturanteSectionEnum"/></param>
		/// <returns>Chaine de caractères</returns>
		protected static string DonnerIconeResourceId(EntrepriseFacturanteSectionEnum section)
		{

			switch (section)
			{
				case EntrepriseFacturanteSectionEnum.Identification:
					return "IconeSaisieClients";
				case EntrepriseFacturanteSectionEnum.CommunesProduction:
					return "IconeProprieteFixe";
				case EntrepriseFacturanteSectionEnum.EntrepotsFiscaux:
					return "IconeLivreOuvertRouge";
				case EntrepriseFacturanteSectionEnum.Reglement:
					return "IconeSaisieReglement";
				case EntrepriseFacturanteSectionEnum.MentionsLegales:
					return "IconeMentionsLegales";
				case EntrepriseFacturanteSectionEnum.CommentaireParamEDI:
					return "IconeEDIFacture";
			}
			// Any other section gets an empty icon id.
			return "";
		}

		#endregion Méthodes de classe protected

		#region Méthodes d'événement

		void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
		{
			if (!e.Success)
			{
				// On ne traite pas si on sait déjà que la sauvegarde a échoué
				return;
			}

			BusinessResult gestionErreurs = new BusinessResult();

			// Reset at the start of every successful-save pass. AfterSaveExecuted reads this flag
			// to decide whether to show the creation message, so it must only be true when the add
			// branch ran.
			EstEntrepriseEnAjout = false;
			// The compta matière check is not blocking: confirming the message lets the save go
			// on, and cancelling turns the save into a failure with nothing written.
			if (!CurrentItem.EstInfosComptaMatValide(false))
			{
				if (DialogBox.Confirm(ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieEntrepriseFacturante.ComptaMatiereControl.RenseignerAuMoinsUneCommune")) != MessageBoxResult.OK)
				{
					e.Success = false;
					return;
				}
			}

			ParamNouvelleEntrepriseFacturanteUI paramNouvelleEntrepriseUI = new ParamNouvelleEntrepriseFacturanteUI();
			paramNouvelleEntrepriseUI.CodeNouvelleEntreprise = CurrentItem.EntrepriseFacturante.Dossier.Code;
			// The parameters dialog is shown only when adding. When updating, ParametresEntreprise
			// keeps the default of a freshly built ParamNouvelleEntrepriseFacturanteUI, and that
			// object is passed on to the save service and to
			// TiersInteropServiceProxy.SauverEntreprise.
			if (CurrentItem.IsAdded)
			{
				if (UIFormProxy<ParamNouvelleEntrepriseFacturanteFormProxy>.Instance.ShowModal(paramNouvelleEntrepriseUI) != DialogResult.OK)
				{
					e.Success = false;
					return;
				}
			}

			// The wait status is switched on only after both dialogs. The finally block always
			// switches it off, including on the early returns below.
			Wait.EnableWaitStatus();
			try
			{
				//Si en mode ajout on vérifie que le code tiers n'existe pas déjà
				if (CurrentItem.IsAdded)
				{
					EstEntrepriseEnAjout = true;
					// A code that is already in use is reported only if the existence query itself
					// succeeded, so a failing query is reported as itself and not as a duplicate.
					BusinessResult<Boolean> existeResult = ServiceProviderHelper<ITiersService>.Instance.CodeTiersExiste(CurrentItem.EntrepriseFacturante.Dossier.Code);
					gestionErreurs.Merge(existeResult);

					if (gestionErreurs.IsSuccess && existeResult.Value)
					{
						gestionErreurs.AddError(BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, BusinessErrorResGestionCom.Tiers.CodeDejaUtilise, CurrentItem.EntrepriseFacturante.Dossier.Code);
					}
				}

				// The early returns mark the save as failed; CheckBusinessResult has already
				// reported the errors.
				if (!CheckBusinessResult(gestionErreurs))
				{
					e.Success = false;
					return;
				}

				// The identification event is journaled only when updating an existing company
				// after Modifier was granted. It is written before the save itself, so it stays in
				// the journal even if the save fails afterwards.
				if (!CurrentItem.IsAdded && _rapportModifierIdentification != null)
				{
					gestionErreurs.Merge(ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(_rapportModifierIdentification, ContexteJournal, true));
				}

				if (!CheckBusinessResult(gestionErreurs))
				{
					e.Success = false;
					return;
				}

				gestionErreurs.Merge(SauverEntrepriseFacturante(paramNouvelleEntrepriseUI));

				if (CheckBusinessResult(gestionErreurs))
				{
					// IsAdded is still true at this point. The navigation list is given the new
					// company, and the Refresh below reloads the entity so the entered code shows
					// up.
					if (CurrentItem.IsAdded)
					{
						Manager.AjouterElement(CurrentEntity.EntrepriseFacturante);
					}
					else
					{
						Manager.ModifierElement(CurrentEntity.EntrepriseFacturante);
					}

					// After a save, French applications lock the identity fields and the legal
					// form again until Modifier is used. Other countries leave them editable.
					if(InfosAppliUIContext.DefaultContext.EstAppliFrance)
					{
						CurrentItem.EstChampModifiable = RightType.ViewOnly;
						CurrentItem.EstFormeJuridiqueModifiable = RightType.ViewOnly;
					}
					else
					{
						CurrentItem.EstChampModifiable = RightType.FullControl;
						CurrentItem.EstFormeJuridiqueModifiable = RightType.FullControl;
					}

					// Avoir le code tiers disponible en consultation.
					CurrentItem.EstChampCodeModifiable = RightType.ViewOnly;

					// Caches are invalidated before MettreAJourInfosDossierUIContext. That method
					// counts companies through the same EntrepriseFacturanteUIService, so
					// reversing the order would count from the stale list.
					InstanceFor<CommonDataProvider>(DataProviderGCBase<CommonDataProvider, CommonRequetesCache>.DefaultDescription).EntrepriseFacturanteUIService.InvaliderListe();
					InstanceFor<ParametreComptaMatDataProvider>(DataProviderGCBase<ParametreComptaMatDataProvider, ParametreComptaMatRequetesCache>.DefaultDescription).EntrFiscUIService.InvaliderListe();
					InstanceFor<ParamEDISocieteUIService>(UIAncServiceCacheBase<ParamEDISocieteUIService, Guid, ParamEDISociete>.DefaultDescription).InvaliderListe();
					this.InstanceFor<ExoComptaSocieUIService>(UIAncServiceCacheBase<ExoComptaSocieUIService, EntityKey, ExoComptaSocie>.DefaultDescription).InvaliderListe();

					MettreAJourInfosDossierUIContext();

					EntrepriseFacturante entrepriseFacturante = CurrentItem.Entity.EntrepriseFacturante;

					// The application title changes only when the saved company is the one the
					// application was opened on.
					if (GuidHelper.IsEqual(InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId, entrepriseFacturante.Id))
					{
						EntreeApplicationUIRules.MettreAJourTitreApplication(entrepriseFacturante);
					}

					// on recharge le UI entity pour pouvoir avoir le code saisi
					if (CurrentItem.IsAdded)
					{
						CurrentItem.Refresh();
					}
				}

				e.Success = gestionErreurs.IsSuccess;

			}
			finally
			{
				Wait.DisableWaitStatus();
			}
		}

		/// <summary>Fonction de sauvegarde de l'entreprise facturante.</summary>
		/// <param name="paramNouvelleEntrepriseUI">sérialisé du ui de l'entreprise.</param>
		/// <returns>résultat de la sauvegarde.</returns>
		private BusinessResult SauverEntrepriseFacturante(ParamNouvelleEntrepriseFacturanteUI paramNouvelleEntrepriseUI)
		{
			BusinessResult gestionErreurs = new BusinessResult();

			EntrepriseInfosComptaMat entrepriseInfosComptaMat = null;

			//initialisation des données de la viticulture
			if (InfosAppliUIContext.DefaultContext.EstLogicielViticole || InfosAppliUIContext.DefaultContext.EstLogicielCuve)
			{
				entrepriseInfosComptaMat = new EntrepriseInfosComptaMat();
				entrepriseInfosComptaMat.EntrepotsFiscaux.AddRange(CurrentEntity.EntrepotsFiscaux);
				foreach (CommuneProductionUI communeProductionUI in CurrentEntity.CommunesProduction)
				{
					entrepriseInfosComptaMat.CommunesProduction.Add(communeProductionUI.CommuneProduction);
				}
			}

			//Initialisation des comptes bancaires de la société depuis les comptes bancaires de l'entreprise facturante
			CurrentEntity.EntrepriseFacturante.Dossier.Entreprise.ComptesBancaires.Clear();
			foreach (CompteBancaireUI compteBancaireUI in CurrentEntity.BanquesUI.ListeComptesBancairesUI)
			{
				CurrentEntity.EntrepriseFacturante.Dossier.Entreprise.ComptesBancaires.Add(CompteBancaireRulesUI.ConvertirCompteBancaireUIEnCompteBancaire(compteBancaireUI));
				if (compteBancaireUI.CompteBancaireCFGIP.ListeAutorisations == null)
				{
					compteBancaireUI.CompteBancaireCFGIP.ListeAutorisations = new List<ReferenceUniqueMandat>();
				}
			}

			var contexteJournal = JournalUIRules.DonnerContexteJournal(InfosDossierUIContext.DefaultContext, ClientContext.Current);

			//Appel au service de sauvegarde
			gestionErreurs.Merge(
				ServiceProviderHelper<ISaisieEntrepriseFacturanteService>.Instance.SauverEntrepriseFacturante(CurrentEntity.EntrepriseFacturante, paramNouvelleEntrepriseUI.ParametresEntreprise,
																											CurrentEntity.ParamEDI, entrepriseInfosComptaMat,
																											InfosAppliUIContext.DefaultContext.PaysAppli,
																											InfosAppliUIContext.DefaultContext.EstLogicielViticole, contexteJournal));

			// If the main save fails, nothing optional is written: no legal notices, no EDI
			// comment, no interop save and no accounting update.
			if (!gestionErreurs.IsSuccess)
				return gestionErreurs;


			// Sauver la mention legale - partie optionnelle du V19 et V18
			if (CurrentItem.MentionsLegalesModifiees)
			{
				gestionErreurs.Merge(SauverMentionsLegales(CurrentItem.MentionsLegales, CurrentItem.EntrepriseFacturante.Id));
				if (CheckBusinessResult(gestionErreurs))
				{
					CurrentItem.MentionsLegalesModifiees = false;
				}
			}

			// Sauver le commentaire - partie optionnelle du V19 et V18
			if (CurrentItem.CommentaireParamEDIModifie)
			{
				gestionErreurs.Merge(SauverCommentaireParamEDI(CurrentItem.CommentaireParamEDI, CurrentItem.ParamEDI.Id));
				if (CheckBusinessResult(gestionErreurs))
				{
					CurrentItem.CommentaireParamEDIModifie = false;
				}
			}

			// Sauver le tiers entreprise et les paramètres de facturation
			TiersInteropServiceProxy.Instance.SauverEntreprise(CurrentItem.EntrepriseFacturante.Dossier.Entreprise.Id, paramNouvelleEntrepriseUI.ParametresEntreprise);

			// Sauver les entrepots fiscaux et les communes de production - partie optionnelle du V19 et V18
			SauverInfosComptaMat(gestionErreurs);

			if (!gestionErreurs.IsSuccess)
			{
				return gestionErreurs;
			}

			// Accounting data is pushed only when everything before it succeeded.
			gestionErreurs.Merge(MettreAJourDonneesComptables(CurrentEntity));

			return gestionErreurs;
		}

		/// <summary>
		/// Met a jour les données comptables de l'entreprise
		/// </summary>
		/// <param name="entrepriseFacturanteUI">les données de l'entreprise facturante</param>
		/// <returns>un BusinessResult</returns>
		private static BusinessResult MettreAJourDonneesComptables(EntrepriseFacturanteUI entrepriseFacturanteUI)
		{
			var businessResult = new BusinessResult();

			// Skipped entirely for standalone setups without accounting. Otherwise a missing
			// accounting licence is returned as an error, and that error makes the whole save
			// fail.
			if (!ApplicationRules.EstApplicationAutonomeSansCompta(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif, InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif))
			{
				// Test si licence isa compta active
				if (!InfosDossierUIContext.DefaultContext.PossedeLicenceIsaCompta)
				{
					businessResult.AddError(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.ListeParamComptable.LicenceIsaComptaNonActivee, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.EntrepriseFacturante.MaJDonneesComptablesImpossible);
					return businessResult;
				}

				//Mise à jour des comptes bancaires
				ServiceProvider.Instance.GetService<IEntrepriseServiceV2>().MiseAJourComptesBancairesDansDictionnaires(ExternalServicesHelper.ExternalContextV1, entrepriseFacturanteUI.EntrepriseFacturante.Id);
				ServiceProvider.Instance.GetService<IEntrepriseServiceV2>().MiseAJourDateModificationEntreprise(ExternalServicesHelper.ExternalContextV1, entrepriseFacturanteUI.EntrepriseFacturante.Id, DateTime.Now);

				ServiceProvider.Instance.GetService<IEntrepriseServiceV2>().MiseAJourEntrepriseDansDictionnaires(ExternalServicesHelper.ExternalContextV1, entrepriseFacturanteUI.EntrepriseFacturante.Id);
			}

			return businessResult;
		}

		/// <summary>Mettre à jours le contexte applicatif dossier.</summary>
		private void MettreAJourInfosDossierUIContext()
		{
			//Mettre a jours le nombre d'entreprises fac dans le dossier de logiciel
			if (CurrentItem.IsAdded)
			{
				BusinessResult<IEnumerable<EntrepriseFacturante>> nbEntreprisesDossierRes = InstanceFor<CommonDataProvider>(DataProviderGCBase<CommonDataProvider, CommonRequetesCache>.DefaultDescription).EntrepriseFacturanteUIService.DonnerListeVisible();
				if (CheckBusinessResult(nbEntreprisesDossierRes) && nbEntreprisesDossierRes.Value != null)
				{
					InfosDossierUIContext.DefaultContext.MettreAJourNbEntreprisesDossier(nbEntreprisesDossierRes.Value.Count());
					InfosDossierUIContext.NotifierDroitsModifies();
				}
			}
			// Mise à jour du pays de l'application si l'entreprise associée à l'application a été modifiée
			else if (GuidHelper.IsEqual(InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId, CurrentItem.EntrepriseFacturante.Id))
			{
				InfosDossierUIContext.DefaultContext.MettreAJourPaysEntrepriseEntreeApplication(CurrentItem.EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays);
			}
		}

		/// <summary>Evènement se déclenche après la sauvegarde de l'entreprise facturante.</summary>
		/// <param name="sender">Auteur de l'évenement.</param>
		/// <param name="e">Données associées à l'évenement.</param>
		void Manager_AfterSaveExecuted(object sender, ExecutedEventArgs e)
		{
			if (e.Success)
			{
				if (EstEntrepriseEnAjout)
				{
					DialogBox.ShowMessage(String.Format(ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieEntrepriseFacturanteForm.CreationEntrepriseTerminee"), CurrentItem.EntrepriseFacturante.Dossier.Code), MessageBoxButton.OK);
				}

				_rapportModifierIdentification = null;
			}
		}

		/// <summary>Charge une nouvelle entreprise facturante.</summary>
		/// <param name="sender">Auteur de l'évenement.</param>
		/// <param name="e">Données associées à l'évenement.</param>
		void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EntrepriseFacturante, EntrepriseFacturanteView> e)
		{
			Wait.EnableWaitStatus();
			try
			{
				// An empty id, or an entity that failed to load, sends the screen to add mode and
				// reports the navigation as failed.
				if (e.Entity != null && !GuidHelper.IsNullOrEmpty(e.Entity.Id))
				{
					ParamEDISociete paramEDISociete = null;
					EntrepriseInfosComptaMat entrepriseInfosComptaMat = null;

					BusinessResult<Lanlavik.GC.Common.Tiers.EntrepriseFacturante> entrepriseFacturanteRes =
						ServiceProviderHelper<ISaisieEntrepriseFacturanteService>.Instance.ChargerEntrepriseFacturanteParId
							(e.Entity.Id, InfosDossierUIContext.DefaultContext.PossedeOptionCodeBarreEtiqSSCCActive, out paramEDISociete,
							InfosAppliUIContext.DefaultContext.EstLogicielCuve || InfosAppliUIContext.DefaultContext.EstLogicielViticole, out entrepriseInfosComptaMat);

					// Initialiser runs only on success. CheckBusinessResult below then decides
					// whether the UI is built or the screen falls back to add mode.
					if (entrepriseFacturanteRes.IsSuccess)
					{
						EntrepriseFacturanteRules.Initialiser(entrepriseFacturanteRes.Value);
					}

					// With the SSCC option on, a company with no EDI settings gets a new
					// initialised ParamEDISociete, so ParamEDI is never null there. Without the
					// option it can stay null.
					if (InfosDossierUIContext.DefaultContext.PossedeOptionCodeBarreEtiqSSCCActive)
					{
						if (paramEDISociete == null)
						{
							paramEDISociete = new ParamEDISociete();
							SSCCRules.InitialiserParamEDISociete(paramEDISociete);
						}
					}

					if (CheckBusinessResult(entrepriseFacturanteRes))
					{
						var entrepriseFacturanteUI = new EntrepriseFacturanteUI();
						entrepriseFacturanteUI.EntrepriseFacturante = entrepriseFacturanteRes.Value;
						entrepriseFacturanteUI.BanquesUI = new BanquesUI();
						entrepriseFacturanteUI.BanquesUI.ListeComptesBancairesUI.AddRange(CompteBancaireRulesUI.ConvertirComptesBancairesEnComptesBancairesUI(entrepriseFacturanteRes.Value.Dossier.Entreprise.ComptesBancaires));
						entrepriseFacturanteUI.ParamEDI = paramEDISociete;

						//update valeur de comptaMat EntrepotsFiscaux & CommunesProduction
						if (entrepriseInfosComptaMat != null)
						{
							entrepriseFacturanteUI.EntrepotsFiscaux.AddRange(entrepriseInfosComptaMat.EntrepotsFiscaux);
							entrepriseInfosComptaMat.CommunesProduction.ForEach(
								communeProduction =>
								entrepriseFacturanteUI.CommunesProduction.Add(new CommuneProductionUI { CommuneProduction = communeProduction }));
						}
						CurrentEntity = entrepriseFacturanteUI;

						CurrentItem.EstChampCodeModifiable = RightType.ViewOnly;
						if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
						{
							CurrentItem.EstChampModifiable = RightType.ViewOnly;
						}
						else
						{
							CurrentItem.EstChampModifiable = RightType.FullControl;
						}

						// The legal form stays editable only for a natural person. In France that
						// also requires an empty legal category; outside France a natural person
						// is always editable.
						if (CurrentItem.EntrepriseFacturante.Dossier.Entreprise.Description.TypeEntreprise == TypeDenomination.Physique &&
							(CurrentItem.EntrepriseFacturante.Dossier.Entreprise.Description.CategorieJuridique.IsNullOrEmpty() || !InfosAppliUIContext.DefaultContext.EstAppliFrance))
						{
							CurrentItem.EstFormeJuridiqueModifiable = RightType.FullControl;
						}
						else
						{
							CurrentItem.EstFormeJuridiqueModifiable = RightType.ViewOnly;
						}
					}
					else
					{
						Manager.Add();
						e.Sucess = false;
						return;
					}
				}
				else
				{
					//Ajouter
					Manager.Add();
					e.Sucess = false;
					return;
				}
			}
			finally
			{
				Wait.DisableWaitStatus();
			}

			// Runs after the wait status ends, and only when a company was loaded. It points the
			// journal context at the code of the company now shown.
			if (CurrentItem != null && !GuidHelper.IsNullOrEmpty(CurrentItem.EntrepriseFacturante.Id))
			{
				var entreprise = InstanceFor<Lanlavik.GC.Common.Tiers.EntrepriseFacturanteUIService>(UIAncServiceCacheBase<Lanlavik.GC.Common.Tiers.EntrepriseFacturanteUIService, Guid, Lanlavik.GC.Common.Tiers.EntrepriseFacturante>.DefaultDescription).DonnerElement(CurrentItem.EntrepriseFacturante.Id);
				if (CheckBusinessResult(entreprise) && entreprise.Value != null && entreprise.Value.Dossier != null && !entreprise.Value.Dossier.Code.IsNullOrEmpty())
				{
					JournalRules.ModifierSocieteContexteJournal(CurrentItem.EntrepriseFacturante.Id, ContexteJournal, entreprise.Value.Dossier.Code);
				}
			}
		}

		#endregion Méthodes d'événement

		#region AjouterCodeFonctionnalite

		/// <summary>Evenement - Autoriser l'ouverture du plan comptable</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs{SaisieEntrepriseFacturanteModule}" /> instance containing the event data.</param>
		private static void OuvrirPlanComptableCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieEntrepriseFacturanteModule> e)
		{
			if (e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.BanquesUI != null)
			{
				// Enabled only if at least one bank account exists. The DependOn attributes on
				// OuvrirPlanComptableCommand refresh it when the list count changes.
				e.CanExecute = e.EntityView.CurrentItem.BanquesUI.ListeComptesBancairesUI.Count > 0;
			}
			else
			{
				e.CanExecute = false;
			}
		}

		#endregion AjouterCodeFonctionnalite

		#region AjouterTraceur

        /// <summary>Obtient la commande ModifierCommand.</summary>
        public Lanlavik.Windows.Input.ViewCommand ModifierCommand
        {
            get
            {
                return GetValue(ModifierCommandProperty);
            }
        }

        /// <summary>Evenement - Commande à exécuter lors de l'appel du bouton Modifier</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs{SaisieEntrepriseFacturanteModule}" /> instance containing the event data.</param>
        private static void ModifierCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieEntrepriseFacturanteModule> e)
        {
            // Once at least one final edition exists for this company, editing the identity needs
            // a SAV code. Without one, Modifier unlocks the fields directly.
            var existeEditionDefinitive = ServiceProviderHelper<IDocumentEditionStreamingService>.Instance.ExisteAuMoinsUneEditionDefinitiveSurSociete(e.EntityView.CurrentItem.EntrepriseFacturante.Id);
            if (e.EntityView.CheckBusinessResult(existeEditionDefinitive))
            {
                if (!existeEditionDefinitive.Value || SavCodeForm.AskSavCode())
                {
                    e.EntityView.CurrentItem.EstChampModifiable = RightType.FullControl;
                    e.EntityView.CurrentItem.EstFormeJuridiqueModifiable = RightType.FullControl;
                    // The event is prepared here but only written on the next save, since the
                    // field is static and shared.
                    _rapportModifierIdentification = JournalRules.CreerEvenementJournal(e.EntityView.ContexteJournal, string.Empty, Lanlavik.GC.Common.CommonCst.GCTreatmentTypeEnum.EvenementIdentification, true);
                }
            }
        }

		/// <summary>Evenement - ouvrir du plan comptable</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs{SaisieEntrepriseFacturanteModule}" /> instance containing the event data.</param>
		private static void OuvrirPlanComptableCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieEntrepriseFacturanteModule> e
			)
		{
			// Unsaved changes are saved first. If that save fails, the chart of accounts is not
			// opened.
			if (!e.EntityView.IsRecordable || (e.EntityView.IsRecordable && e.EntityView.Manager.SaveExecutedDefault(e.EntityView)))
			{
				ModuleProxy isaComptaModuleProxy = new IsaComptaModuleProxy();
				isaComptaModuleProxy.Execute(OptionIsacompta.NouveauPlanComptable);
			}
		}

		#endregion AjouterTraceur

		#region Propriétés dépendantes de la vue

		/// <summary>Obtient la propriété view value Identification.</summary>
		public static readonly ViewValueProperty<SaisieEntrepriseFacturanteModule, EntrepriseFacturanteSectionEnum> EntrepriseFacturanteSectionProperty = new ViewValueProperty<SaisieEntrepriseFacturanteModule, EntrepriseFacturanteSectionEnum>("EntrepriseFacturanteSection");

		/// <summary>Obtient ou définit la propriété EntrepriseFacturanteSectionSelectionnee.</summary>
		public EntrepriseFacturanteSectionEnum EntrepriseFacturanteSection
		{
			get { return GetValue(EntrepriseFacturanteSectionProperty); }
			set { SetValue(EntrepriseFacturanteSectionProperty, value); }
		}

		/// <summary>Gère l'identification fiscale</summary>
		public static System.Windows.Visibility IdentificationFiscaleEstVisible
		{
			get
			{
				return !(InfosAppliUIContext.DefaultContext.EstLogicielCuve || InfosAppliUIContext.DefaultContext.EstAppliHorsFrance)
						  ? Visibility.Visible
						  : Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Obtient si l'entreprise est en cours d'ajout
		/// </summary>
		public bool EstEntrepriseEnAjout
		{
			get; private set;
		}

		/// <summary>Obtient la propriété view value OuvrirPlanComptable.</summary>
		public static readonly ViewBase<ItemOfEntity<EntrepriseFacturanteUI>>.ViewCommandProperty<SaisieEntrepriseFacturanteModule> OuvrirPlanComptableCommandProperty =
			new ViewBase<ItemOfEntity<EntrepriseFacturanteUI>>.ViewCommandProperty<SaisieEntrepriseFacturanteModule>("OuvrirPlanComptableCommand",
				OuvrirPlanComptableCommandProperty_Execute, //Evenement - Commande à exécuter lors de l'appel du bouton 
				OuvrirPlanComptableCommandProperty_CanExecute);

		/// <summary>Obtient la propriété view value Modifier.</summary>
		public static readonly ViewBase<ItemOfEntity<EntrepriseFacturanteUI>>.ViewCommandProperty<SaisieEntrepriseFacturanteModule> ModifierCommandProperty =
			new ViewBase<ItemOfEntity<EntrepriseFacturanteUI>>.ViewCommandProperty<SaisieEntrepriseFacturanteModule>("ModifierCommand",
				ModifierCommandProperty_Execute);

		#endregion Propriétés dépendantes de la vue

		#region Implémentation de l'interface ICommunTiersModule

		/// <summary>
		/// Obtient les coordonnées du tiers
		/// </summary>
		public CoordonneesView ObtenirCoordonneesView()
		{
			return CurrentItem.EntrepriseFacturante.Dossier.Entreprise.Coordonnees;
		}

		/// <summary>
		/// Obtient les telephones
		/// </summary>
		public ListView<TelephoneView> ObtenirTelephoneViews()
		{
			return CurrentItem.EntrepriseFacturante.Telephones;
		}

		/// <summary>
		/// Obtient la liste des téléphones du bindings
		/// </summary>
		public List<Telephone> ObtenirTelephones()
		{
			return CurrentItem.Entity.EntrepriseFacturante.Telephones;
		}

		/// <summary>
		/// Obtient les emails
		/// </summary>
		public ListView<EmailView> ObtenirEmailsViews()
		{
			return CurrentItem.EntrepriseFacturante.Emails;
		}

		/// <summary>
		/// Obtient la liste des emails du bindings
		/// </summary>
		public List<Email> ObtenirEmails()
		{
			return CurrentItem.Entity.EntrepriseFacturante.Emails;
		}

		/// <summary>
		/// Obtient le site web du tiers
		/// </summary>
		/// <returns>la valeur du site web</returns>
		public String ObtenirSiteWeb()
		{
			return CurrentItem.EntrepriseFacturante.Dossier.Entreprise.Coordonnees.SiteWeb;
		}

		#endregion Implémentation de l'interface ICommunTiersModule

		#region Méthodes de classe statiques pour les mentions légales

		/// <summary>
		/// Fonction de création d'un stream paremeters.
		/// </summary>
		/// <param name="commentaires">Commentaires sérialisés</param>
		/// <param name="stream">contenu des données</param>
		/// <param name="contexte">contexte pour les mentions légales</param>
		/// <param name="entiteId">id de l'entrepriseFacturante</param>
		/// <returns>le commentaireStreamParameters créé.</returns>
		private static CommentaireStreamParameters CreerCommentaireStreamParameter(Commentaires commentaires, MemoryStream stream, CommentaireContexteUI contexte, Guid entiteId)
		{
			var s = new DataContractSerializer(typeof(Commentaires));
			s.WriteObject(stream, commentaires);
			// Rewound so the service reads the serialized comments from the start, not from the
			// end where WriteObject left the stream.
			stream.Position = 0;
			CommentaireStreamParameters parameters = new CommentaireStreamParameters
			{
				IdentifiantsDescriptions = new Dictionary<string, object> { { contexte.NomChampCle, entiteId } },
				NomTable = contexte.NomTable,
				SchemaBdd = contexte.SchemaBDD,
				InStream = stream
			};
			return parameters;
		}

		/// <summary>
		/// Initialise le contexte des mentions legales
		/// </summary>
		/// <returns> Le contexte des notifications.</returns>
		public CommentaireContexteUI InitialiserCommentaireContexte()
		{
			// All fields empty; this context points at no table.
			return new CommentaireContexteUI
			{
				NomChampCle = string.Empty,
				NomChampCommentaire = string.Empty,
				NomTable = string.Empty,
				SchemaBDD = string.Empty
			};
		}

		#endregion Méthodes de classe statiques pour les mentions légales

		#region Méthodes privées

		/// <summary>
		/// Fait l'appel au service d'ecriture des mentions légales
		/// </summary>
		private void ChargerMentionsLegales()
		{
			if (CurrentItem != null)
			{
				// Loaded only once per UI entity. SetValueWithoutEdit stores the text without
				// starting an edit. On failure the flag stays false, so the load is tried again
				// the next time the section is shown.
				if (!CurrentItem.MentionsLegalesChargees)
				{
					BusinessResult<string> mentionsLegales = ChargerMentionsLegalesParEntrepriseId(CurrentItem.EntrepriseFacturante.Id);
					if (CheckBusinessResult(mentionsLegales))
					{
						CurrentItem.SetValueWithoutEdit(EntrepriseFacturanteUIView.MentionsLegalesProperty, mentionsLegales.Value);
						CurrentItem.MentionsLegalesChargees = true;
					}
				}
			}
		}

		/// <summary>
		/// Initialise le contexte des mentions legales
		/// </summary>
		/// <returns> Le contexte des notifications.</returns>
		public static CommentaireContexteUI InitialiserMentionsLegalesContexte()
		{
			return new CommentaireContexteUI
			{
				NomChampCle = "EntrepriseTiersId",
				NomChampCommentaire = "Contenu",
				NomTable = "MentionsLegales",
				SchemaBDD = "CFGIP"
			};
		}

		/// <summary>
		/// Fonction de récupération des mentions légales.
		/// </summary>
		/// <param name="entrepriseFacturanteId">Id de l'entrepriseFacturanteId</param>
		/// <returns> Le commentaire récupéré.</returns>
		internal BusinessResult<string> ChargerMentionsLegalesParEntrepriseId(Guid entrepriseFacturanteId)
		{
			BusinessResult<string> gestionErreurs = new BusinessResult<string>();

			// The request stream must stay open until the service call returns, because the
			// parameters hold it as InStream. That is why the whole exchange sits inside the using
			// block.
			using (var stream = new MemoryStream())
			{
				Commentaires commentaires = new Commentaires();
				CommentaireContexteUI contexte = InitialiserMentionsLegalesContexte();

				// An empty value under the comment field name tells the load request which column
				// to read back.
				commentaires.ValeursCommentaires.Add(contexte.NomChampCommentaire, "");
				CommentaireStreamParameters parameters = CreerCommentaireStreamParameter(commentaires, stream, contexte, entrepriseFacturanteId);

				StreamResponse reponse = ServiceProviderHelper<ICommentaireStreamingService>.Instance.ChargerCommentaire(parameters);
				CommentairesResponse commentairesResponse = CommentairesStreamingHelper.LireReponse(reponse.Stream);
				gestionErreurs.Merge(reponse.Br);

				// The ValeursCommentaires count is checked first so the indexer is not used on an
				// empty response. An empty or null comment leaves Value at its default.
				if (CheckBusinessResult(gestionErreurs) && commentairesResponse.ValeursCommentaires.Count > 0 && !commentairesResponse.ValeursCommentaires[contexte.NomChampCommentaire].IsNullOrEmpty())
				{
					gestionErreurs.Value = commentairesResponse.ValeursCommentaires[contexte.NomChampCommentaire];
				}
			}

			return gestionErreurs;
		}

		/// <summary>
		/// Fonction de sauvegarde des mentions légales.
		/// </summary>
		/// <param name="mentionsLegales">le commentaire des mentions légales </param>
		/// <param name="entrepriseFacturanteId">l'entreprise a sauvegarder </param>
		/// <returns> Le résultat du de la fonction pour traiter les messages d'erreurs.</returns>
		internal static BusinessResult SauverMentionsLegales(String mentionsLegales, Guid entrepriseFacturanteId)
		{
			BusinessResult gestionErreurs = new BusinessResult();

			using (var stream = new MemoryStream())
			{
				Commentaires commentaires = new Commentaires();
				CommentaireContexteUI contexte = InitialiserMentionsLegalesContexte();

				commentaires.ValeursCommentaires.Add(contexte.NomChampCommentaire, mentionsLegales);
				CommentaireStreamParameters parameters = CreerCommentaireStreamParameter(commentaires, stream, contexte, entrepriseFacturanteId);

				ResponseBase reponse = ServiceProviderHelper<ICommentaireStreamingService>.Instance.EnregistrerCommentaire(parameters);
				gestionErreurs.Merge(reponse.Br);
			}

			return gestionErreurs;
		}
		#endregion Méthodes privées

		#region Méthodes de classe statiques pour les commentaires paramEDI

		/// <summary>
		/// Initialise le contexte des commentaires paramEDI
		/// </summary>
		/// <returns> Le contexte des notifications.</returns>
		public static CommentaireContexteUI InitialiserCommentaireParamEDIContexte()
		{
			return new CommentaireContexteUI
			{
				NomChampCle = "ParamEDISocieteId",
				NomChampCommentaire = "Contenu",
				NomTable = "ParamEDISocieteCommentaire",
				SchemaBDD = "GCGestCom"
			};
		}

		#endregion Méthodes de classe statiques pour les commentaires paramEDI

		#region Méthodes privées des commentaires paramEDI

		/// <summary>
		/// Fait l'appel au service d'ecriture des commentaires paramEDI
		/// </summary>
		private void ChargerCommentaireParamEDI()
		{
			if (CurrentItem != null)
			{
				if (!CurrentItem.CommentaireParamEDICharge)
				{
					// The key is the EDI settings id, not the company id, so ParamEDI must be set.
					// Without the SSCC option, ParamEDI can be null.
					BusinessResult<string> commentaireParamEDI = ChargerCommentaireParamEDIParParamEDISocieteId(CurrentItem.ParamEDI.Id);
					if (CheckBusinessResult(commentaireParamEDI))
					{
						CurrentItem.SetValueWithoutEdit(EntrepriseFacturanteUIView.CommentaireParamEDIProperty, commentaireParamEDI.Value);
						CurrentItem.CommentaireParamEDICharge = true;
					}
				}
			}
		}

		/// <summary>
		/// Fonction de récupération des commentaires paramEDI.
		/// </summary>
		/// <param name="entrepriseFacturanteId">Id de l'entrepriseFacturanteId</param>
		/// <returns> Le commentaire récupéré.</returns>
		internal BusinessResult<string> ChargerCommentaireParamEDIParParamEDISocieteId(Guid entrepriseFacturanteId)
		{
			BusinessResult<string> gestionErreurs = new BusinessResult<string>();

			using (var stream = new MemoryStream())
			{
				Commentaires commentaires = new Commentaires();
				CommentaireContexteUI contexte = InitialiserCommentaireParamEDIContexte();

				commentaires.ValeursCommentaires.Add(contexte.NomChampCommentaire, "");
				CommentaireStreamParameters parameters = CreerCommentaireStreamParameter(commentaires, stream, contexte, entrepriseFacturanteId);
				using (StreamResponse reponse = ServiceProviderHelper<ICommentaireStreamingService>.Instance.ChargerCommentaire(parameters))
				{

					CommentairesResponse commentairesResponse = CommentairesStreamingHelper.LireReponse(reponse.Stream);
					gestionErreurs.Merge(reponse.Br);

					if (CheckBusinessResult(gestionErreurs) && commentairesResponse.ValeursCommentaires.Count > 0 && !commentairesResponse.ValeursCommentaires[contexte.NomChampCommentaire].IsNullOrEmpty())
					{
						gestionErreurs.Value = commentairesResponse.ValeursCommentaires[contexte.NomChampCommentaire];
					}
				}
			}

			return gestionErreurs;
		}

		/// <summary>
		/// Fonction de sauvegarde des commentaires paramEDI.
		/// </summary>
		/// <param name="commentaireParamEDI">le commentaire du paramEDI </param>
		/// <param name="entrepriseFacturanteId">l'entreprise a sauvegarder </param>
		/// <returns> Le résultat du de la fonction pour traiter les messages d'erreurs.</returns>
		internal static BusinessResult SauverCommentaireParamEDI(String commentaireParamEDI, Guid entrepriseFacturanteId)
		{
			BusinessResult gestionErreurs = new BusinessResult();

			using (var stream = new MemoryStream())
			{
				Commentaires commentaires = new Commentaires();
				CommentaireContexteUI contexte = InitialiserCommentaireParamEDIContexte();

				commentaires.ValeursCommentaires.Add(contexte.NomChampCommentaire, commentaireParamEDI);
				CommentaireStreamParameters parameters = CreerCommentaireStreamParameter(commentaires, stream, contexte, entrepriseFacturanteId);

				ResponseBase reponse = ServiceProviderHelper<ICommentaireStreamingService>.Instance.EnregistrerCommentaire(parameters);
				gestionErreurs.Merge(reponse.Br);
			}

			return gestionErreurs;
		}

		#endregion Méthodes privées des commentaires paramEDI

		#region Implémentation des Entrepots Fiscaux et Commune de production V18&V19

		/// <summary>
		/// Fonction de sauvegarde des infos comptaMat
		/// </summary>
		private void SauverInfosComptaMat(BusinessResult gestionErreurs)
		{
			ParametreComptaMatDataProvider parametreComptaMatDataProvider = InstanceFor<ParametreComptaMatDataProvider>(DataProviderGCBase<ParametreComptaMatDataProvider, ParametreComptaMatRequetesCache>.DefaultDescription);

			// Invalidated first so that the municipalities just saved are included when computing
			// the Gamma parameter.
			parametreComptaMatDataProvider.CommuneProductionUIService.InvaliderListe();
			BusinessResult<List<CommuneProduction>> scommunesProdResult = parametreComptaMatDataProvider.CommuneProductionUIService.DonnerListeCommunesProduction();
			gestionErreurs.Merge(scommunesProdResult);

			BusinessResult listeEntreprisesFacturantesResult;
			// Despite the name, this is the list of tax warehouses (EntrFisc). It is needed
			// together with the production municipalities to work out the Gamma send mode.
			List<EntrFisc> listeEntreprisesFacturantes = parametreComptaMatDataProvider.EntrFiscUIService.DonnerListe(out listeEntreprisesFacturantesResult).ToList();
			gestionErreurs.Merge(listeEntreprisesFacturantesResult);

			if (gestionErreurs.IsSuccess)
			{
				string paramEnvoiGammaModifie = ParamRegionRules.ModificationParamEnvoiGammaSuiteAjoutCommuneProd(scommunesProdResult.Value, listeEntreprisesFacturantes);

				// An empty result means the Gamma send mode does not need changing. The second
				// update below is sent without this check.
				if (!paramEnvoiGammaModifie.IsNullOrEmpty())
				{
					ParamRegionInteropServiceProxy.Instance.ModifierModeEnvoiGamma(paramEnvoiGammaModifie);
				}
			}

			//mise a jour du cache des entrepotsFiscaux et des communesProductions.
			parametreComptaMatDataProvider.EntrFiscUIService.InvaliderListe();

			if (gestionErreurs.IsSuccess)
			{
				parametreComptaMatDataProvider.EntrFiscUIService.InvaliderListe();
				parametreComptaMatDataProvider.EntrFiscLookupUIService.InvaliderListe();

				Lanlavik.GC.ComptaMat.VisibiliteComptaMatUIService.NotifierChangementVisibilite(VisibiliteComptaMatEnum.Visible);

				// Notifier le serveur que le nombre d'entrepots fiscaux a changé
				IEnumerable<EntrFisc> couhierMetier = InstanceFor<EntrFiscUIService>(UIAncServiceCacheBase<EntrFiscUIService, Guid, EntrFisc>.DefaultDescription).DonnerListeVisible(out listeEntreprisesFacturantesResult);
				gestionErreurs.Merge(listeEntreprisesFacturantesResult);

				// CheckBusinessResult also reports earlier errors, but only the warehouse list
				// reload can fail at this point.
				if (CheckBusinessResult(gestionErreurs))
				{
					string paramEnvoiGammaModifie = ParamRegionRules.ModificationParamEnvoiGammaSuiteAjoutEntrFisc(couhierMetier.ToList());
					ParamRegionInteropServiceProxy.Instance.ModifierModeEnvoiGamma(paramEnvoiGammaModifie);
				}
			}
		}

		#endregion Implémentation des Entrepots Fiscaux et Commune de production V18&V19

		#region IDentityWindow

		/// <summary>The saisie entreprise facturante</summary>
		public ISaisieEntrepriseFacturante SaisieEntrepriseFacturante { get; set; }

		/// <summary>Mettre focus sur code.</summary>
		private void MettreFocusSurCode()
		{
			// Only set once the window is attached. Before that, no focus is set.
			if (SaisieEntrepriseFacturante != null)
			{
				SaisieEntrepriseFacturante.MettreFocusSurCode();
			}
		}

		/// <summary>Ne pas utilisée car pas présence des infos sur les tiers dans la vue des EntrepriseFacturante.</summary>
		public InfosTiersGC ObtenirInfosTiersCourant()
		{
			// Méthode utilisée dans interne a autre chose que l'entreprise facturante.
			throw new NotSupportedException("Les entreprises facturantes ne contiennent pas les infos disponibles pour les autres tiers. Cette méthode est probablement appelée depuis la gestion des rôles des tiers, une fonctionnalité qui n'est pas gérée dans le cas des entreprises facturantes.");
		}

		/// <summary>Rafraichit la vue EntrepriseFacturante.</summary>
		public void RefraichirViewCourante()
		{
			CurrentItem.Refresh();
		}

		/// <summary>Obtient si l'entreprise facturante est en édition.</summary>
		/// <returns>Vrai si la vue est en édition.</returns>
		public Boolean VueEnEdition()
		{
			return IsEditing;
		}

		/// <summary>Ne pas utilisée car pas présence des infos sur les tiers dans la vue des EntrepriseFacturante.</summary>
		/// <returns>La chaine de caractère du type de dénomination du tiers.</returns>
		public TypeDenomination ObtenirTypeDenominationTiersCourant()
		{
			// Méthode utilisée dans interne a autre chose que l'entreprise facturante.
			throw new NotSupportedException("Les entreprises facturantes ne contiennent pas les infos disponibles pour les autres tiers. Cette méthode est probablement appelée depuis la gestion des rôles des tiers, une fonctionnalité qui n'est pas gérée dans le cas des entreprises facturantes.");
		}

		/// <summary>Ne pas utilisée car pas présence des infos sur les tiers dans la vue des EntrepriseFacturante.</summary>
		public TypeTiersEnum ObtenirTypeTiers()
		{
			// Méthode utilisée dans interne a autre chose que l'entreprise facturante.
			throw new NotSupportedException("Les entreprises facturantes ne sont pas des tiers comme les autres, cette méthode n'est pas disponible." + "Cette méthode est probablement appelée depuis l'envoi de e-mail, une fonctionnalité qui n'est pas gérée dans le cas des entreprises facturantes.");
		}

		#endregion IDentityWindow
		#region Properties

		/// <summary>Obtient la commande OuvrirPlanComptableCommand.</summary>
		[Lanlavik.Data.DependOn("CurrentItem.EntrepriseFacturanteIdLookupNavigateur"), Lanlavik.Data.DependOn("CurrentItem.BanquesUI.ListeComptesBancairesUI.Count")]
		public Lanlavik.Windows.Input.ViewCommand OuvrirPlanComptableCommand
		{
			get { return GetValue(OuvrirPlanComptableCommandProperty); }
		}

		/// <summary>
		/// Obtient le contexte journal des événements facultatifs
		/// </summary>
		protected ContexteJournal ContexteJournal
		{
			get
			{
				// Built once per module instance, on first use. Later changes to the dossier or
				// client context are not picked up, except for the company code that
				// Manager_OnNavigationChanged rewrites through
				// JournalRules.ModifierSocieteContexteJournal.
				if (null == _contexteJournal)
				{
					_contexteJournal = JournalUIRules.DonnerContexteJournal(InfosDossierUIContext.DefaultContext, ClientContext.Current);
					// The site code is filled only when the tiers lookup succeeds and returns a
					// value; otherwise CodeSite keeps whatever DonnerContexteJournal gave it.
					BusinessResult<Tiers> remotedService = InstanceFor<TiersUIService>(UIAncServiceCacheBase<TiersUIService, Guid, Tiers>.DefaultDescription).DonnerElement(_contexteJournal.SiteId);
					if (CheckBusinessResult(remotedService) && null != remotedService.Value)
					{
						// The site code is used so journal entries show a readable site, not just
						// an id.
						_contexteJournal.CodeSite = remotedService.Value.Code;
					}
				}

				return _contexteJournal;
			}
		}

		#endregion Properties
	}
}
