/*
 * Provides an abstract grid-and-detail list module for editing third parties (tiers), with the
 * shared phone and email logic handed to a CommunTiersModule. The constructor subscribes handlers
 * to the two display filters, the contact fields, item addition, the manager's command preview and
 * its after-save event. A filter change is first checked by FiltreChanging, which can cancel it
 * when pending edits are not saved, and is then applied by reloading the list. Derived modules
 * load data through ChargerEntitesSaisie, which builds a TiersFiltre from the two flags, wraps
 * each result in a TEntityUI and puts the previous selection back by id. The export, print and
 * clipboard commands forward to the externally assigned SaisieTiersList and do nothing while it is
 * null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using static Lanlavik.ApplicationResources;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Resource;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// TEntity must expose the visibility and unusable flags that the after-save filtering reads,
	/// and TEntityUI needs a parameterless constructor so that ChargerEntitesSaisie can wrap each
	/// loaded entity.
	/// </summary>
	public abstract class SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView> : UIListModuleGC<TEntityUI, TEntityUIView>, ICommunTiersModule
		where TEntity : ITiersGC, IVisibiliteEntite, IInutilisableEntite
        where TEntityUI : class, ITiersUI<TEntity>, new()
		where TEntityUIView : EntityViewBase<TEntityUI>
	{
        #region CONSTRUCTOR
        /// <summary>
        /// Helper built around this module in the constructor; the handlers below read this field,
        /// so a module assigned through ModuleTiersCommun takes over from the next event on.
        /// </summary>
        private CommunTiersModule _moduleTiersCommun;

        /// <summary>
        /// The base receives ItemSaveMode and ItemSaveConfirm as its list options; every
        /// subscription below must be in place before the list is first loaded or edited.
        /// </summary>
        protected SaisieTiersListModuleBase()
            : base(UIListModuleOptions.ItemSaveMode, UIListModuleOptions.ItemSaveConfirm)
		{
            _moduleTiersCommun = new CommunTiersModule(this);
            // The Changing handlers run before the Changed handlers, so an unsaved edit can veto
            // the new filter value before any reload happens.
            AfficherTiersInutilisablesProperty.Changing += FiltreChanging;
            AfficherTiersNonVisiblesProperty.Changing += FiltreChanging;
            AfficherTiersInutilisablesProperty.Changed += FiltreChanged;
            AfficherTiersNonVisiblesProperty.Changed += FiltreChanged;
            CoordonneesView.TelephoneFixeProperty.Changed += TelephoneFixeProperty_Changed;
            CoordonneesView.TelephonePortableProperty.Changed += TelephonePortableProperty_Changed;
            CoordonneesView.TelephoneFaxProperty.Changed += TelephoneFaxProperty_Changed;
            CoordonneesView.EmailProperty.Changing += EmailProperty_Changing;
            CoordonneesView.EmailProperty.Changed += EmailProperty_Changed;
            CurrentItemsProperty.AddItem += CurrentItemsProperty_AddItem;	
            Manager.PreviewCommandExecuted += Manager_PreviewCommandExecuted;
            Manager.AfterSaveExecuted += ManagerAfterSaveExecuted;
            // The grid shows rows sorted by tiers code in ascending order; for example, codes C002
            // and C001 are displayed as C001 and then C002.
            CurrentItems.SortDescriptions.Add(new SortDescription("Tiers.Code", ListSortDirection.Ascending));
            //Si le Titre change on nettoie le cache pour bien relire les données en base.
            InstanceFor<Lanlavik.ComponentModel.UINotifier<Lanlavik.CFGIP.General.Tiers.CFGIPTiersNotifierDescriptions.InvalidationCacheTitreNotifierEventArgs>>(Lanlavik.CFGIP.General.Tiers.CFGIPTiersNotifierDescriptions.InvalidationCacheTitreNotifierDescription).Notified += ModificationTitreCFGIP_Notified;
		}

        /// <summary>
        /// Raised when the title cache is invalidated; it calls the static title synchronisation on
        /// CommunTiersModule rather than the instance helper, so it does not depend on this
        /// module's current item.
        /// </summary>
        private void ModificationTitreCFGIP_Notified(object sender, Lanlavik.CFGIP.General.Tiers.CFGIPTiersNotifierDescriptions.InvalidationCacheTitreNotifierEventArgs e)
        {
            CommunTiersModule.SynchroniserTitreVersParadox();
        }	    
		#endregion
       

        #region ICommunTiersModule Members
        /// <summary>
        /// Grid view attached from outside; it stays null until it is assigned, and every grid
        /// helper in this class checks for null before using it.
        /// </summary>
        public ISaisieTiersList SaisieTiersList { get; set; }

		public CommunTiersModule ModuleTiersCommun
		{
			get
			{
				return _moduleTiersCommun;
			}
			set
			{
				_moduleTiersCommun = value;
			}
		}

		public bool CommentaireModifie { get; set; }

	    #region TELEPHONE
		// Événement de changement des coordonnées téléphone fixe du tiers :
		private void TelephoneFixeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string> e)
		{
			// All three phone handlers pass a TypeTelephoneEnum to one shared method, so fixed,
			// mobile and fax numbers follow the same logic.
			_moduleTiersCommun.TelephoneChanged(TypeTelephoneEnum.Fixe, e);
		}
		// Événement de changement des coordonnées téléphone portable du tiers :
		private void TelephonePortableProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string> e)
		{
			_moduleTiersCommun.TelephoneChanged(TypeTelephoneEnum.Portable, e);
		}
		// Événement de changement des coordonnées téléphone fax du tiers :
        private void TelephoneFaxProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string> e)
		{
			_moduleTiersCommun.TelephoneChanged(TypeTelephoneEnum.Fax, e);
		}

		// Événement de changement des coordonnées Email du tiers :
        private void EmailProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Coordonnees, CoordonneesView, string> e)
        {
            // The check runs in the Changing phase, before the new address is committed, so
            // ControlerEmail can act on the change event arguments; only the Changed phase updates
            // the helper's state.
            CommunTiersModule.ControlerEmail(e);
        }

        private void EmailProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string> e)
        {
            _moduleTiersCommun.EmailChanged(e);
        }

        public abstract Lanlavik.GC.Common.CommentaireContexteUI InitialiserCommentaireContexte();

        public abstract Lanlavik.CFGIP.General.Tiers.CoordonneesView ObtenirCoordonneesView();
		public abstract ListView<TelephoneView> ObtenirTelephoneViews();

        /// <summary>
        /// Returns the live Telephones list of the current tiers, not a copy, and it requires a
        /// current item; with none, CurrentItem is null and the access throws.
        /// </summary>
        public List<Telephone> ObtenirTelephones()
        {
            return CurrentItems.CurrentItem.Entity.Tiers.Telephones;
        }
        public abstract ListView<EmailView> ObtenirEmailsViews();

        /// <summary>
        /// Like ObtenirTelephones, this returns the current tiers' own Emails list and needs a
        /// current item.
        /// </summary>
        public List<Email> ObtenirEmails()
        {
            return CurrentItems.CurrentItem.Entity.Tiers.Emails;
        }

        public abstract string ObtenirSiteWeb();

        public abstract TypeTiersEnum ObtenirTypeTiers();

		#endregion
        #endregion

        #region IHasExportableGrid Members
        /// <summary>
        /// Static command descriptor shared by every instance; its handlers receive the concrete
        /// module as e.EntityView and call its private grid helpers.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView>> ExporterExcelCommandProperty = new ViewCommandProperty<SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView>>(
            "ExporterExcelCommand", ExporterExcelCommandProperty_Execute, ExporterExcelCommandProperty_CanExecute);

        public ViewCommand ExporterExcelCommand
        {
            get
            {
                return GetValue(ExporterExcelCommandProperty);
            }
        }

        private static void ExporterExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView>> e)
        {
            // The command is enabled only when a grid is attached and that grid reports that an
            // export is possible.
            e.CanExecute = e.EntityView.ExporterContenuGrilleDansExcelCanExecute();
        }

        private static void ExporterExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView>> e)
        {
            e.EntityView.ExporterContenuGrilleDansExcel();
        }

        /// <summary>
        /// This command has no CanExecute handler, so it is never disabled here; when no grid is
        /// attached, ImprimerGrille simply does nothing.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView>> ImprimerCommandProperty = new ViewCommandProperty<SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView>>(
            "ImprimerCommand", ImprimerCommandProperty_Execute);

        public ViewCommand ImprimerCommand
        {
            get
            {
                return GetValue(ImprimerCommandProperty);
            }
        }

        private static void ImprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView>> e)
        {
            e.EntityView.ImprimerGrille();
        }

        public static readonly ViewCommandProperty<SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView>> ExporterPressePapiersCommandProperty = new ViewCommandProperty<SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView>>(
            "ExporterPressePapiersCommand", ExporterPressePapiersCommandProperty_Execute);

        public ViewCommand ExporterPressePapiersCommand
        {
            get
            {
                return GetValue(ExporterPressePapiersCommandProperty);
            }
        }


        private static void ExporterPressePapiersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView>> e)
        {
            e.EntityView.CopierSelectionGrilleDansPressePapiers();
        }
        #endregion

        #region IHasExportableGrid Members

        private void ImprimerGrille()
        {
            if (SaisieTiersList != null)
            {
                SaisieTiersList.ImprimerGrille();
            }
        }
        /// <summary>
        /// Returns false whenever SaisieTiersList is null, which keeps the Excel export command
        /// disabled.
        /// </summary>
        private bool ExporterContenuGrilleDansExcelCanExecute()
        {
            return SaisieTiersList != null && SaisieTiersList.ExporterContenuGrilleDansExcelCanExecute;
        }

        private void ExporterContenuGrilleDansExcel()
        {
            if (SaisieTiersList != null)
            {
                SaisieTiersList.ExporterContenuGrilleDansExcel();
            }
        }

        private void CopierSelectionGrilleDansPressePapiers()
        {
            if (SaisieTiersList != null)
            {
                SaisieTiersList.CopierSelectionGrilleDansPressePapiers();
            }
        }
        #endregion

        #region FILTRE LECTURE TIERS
        private void FiltreChanging(object sender, UpdatablePropertyChangingEventArgs<ListOfEntities<TEntityUI>, SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView>, bool> e)
        {
            // A true value cancels the flag change, so the old filter value stays and no reload is
            // triggered.
            e.CancelValue = SauvegardeNecessaireNonAutorisee(e.EntityView);
        }

        /// <summary>
        /// Returns true when the module has unsaved changes and the user either refuses to save or
        /// the save fails. Because of short-circuit evaluation, the question is asked only while
        /// IsModifying is set, and the save runs only after a Yes answer. Example: modifying, the
        /// user answers Yes and the save succeeds, so the method returns false and the caller goes
        /// ahead.
        /// </summary>
        protected bool SauvegardeNecessaireNonAutorisee(UIModuleBase<ListOfEntities<TEntityUI>, UIListModuleManager> module)
        {
            Requires.NotNull(module, "module");
            return module.IsModifying && (!SauvegardeAvantTraitementAutorisee() || !module.Manager.SaveExecutedDefault(module));
        }

        private bool SauvegardeAvantTraitementAutorisee()
        {
            // The question text comes from the application resources under a fixed key; the user's
            // answer goes through the Yes/No dialog.
            string question = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieTiers.QuestionEnregistrement");
            return AvertissementValideParUtilisateur(question);
        }

        private void FiltreChanged(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<TEntityUI>, SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView>, bool> e)
		{
            // Once a flag has actually changed, the list is reloaded through the manager's default
            // load.
            Manager.LoadExecutedDefault();
        }

		// Booléen indiquant s'il faut afficher ou non les tiers non visibles :
        public static readonly ViewValueProperty<SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView>, bool> AfficherTiersNonVisiblesProperty = new ViewValueProperty<SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView>, bool>(
            "AfficherTiersNonVisibles", false);

		public bool AfficherTiersNonVisibles
		{
			get
			{
				return GetValue<bool>(AfficherTiersNonVisiblesProperty);
			}
			set
			{
				SetValue<bool>(AfficherTiersNonVisiblesProperty, value);
			}
		}

        // Booléen indiquant s'il faut afficher ou non les tiers inutilisables :
        public static readonly ViewValueProperty<SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView>, bool> AfficherTiersInutilisablesProperty = new ViewValueProperty<SaisieTiersListModuleBase<TEntity, TEntityUI, TEntityUIView>, bool>(
            "AfficherTiersInutilisables", false);

        public bool AfficherTiersInutilisables
        {
            get
            {
                return GetValue<bool>(AfficherTiersInutilisablesProperty);
            }
            set
            {
                SetValue<bool>(AfficherTiersInutilisablesProperty, value);
            }
        }
		#endregion

        #region METHODES

        public abstract TypeDenomination ObtenirTypeDenominationTiersCourant();

        /// <summary>
        /// Shows a Yes/No dialog and returns true only for Yes; any other result counts as a
        /// refusal.
        /// </summary>
        protected bool AvertissementValideParUtilisateur(string avertissement)
        {
            return DialogBox.ShowMessage(avertissement, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
        }

		/// <summary>
		/// Runs when a new item is added: the focus moves to the first input, the identification
		/// tab is selected and the detail expander opens. SaisieTiersList must already be assigned
		/// at this point.
		/// </summary>
		private void CurrentItemsProperty_AddItem(object sender, AddItemEventArgs<TEntityUIView> e)
		{
			SaisieTiersList.PositionnerFocusSurPremierInputElement();
			SaisieTiersList.SelectionnerOngletIdentification();
            SaisieTiersList.OuvrirExpanderDetail();
		}

        private void Manager_PreviewCommandExecuted(object sender, PreviewCommandEventArgs e)
        {
            // Only the delete command is filtered here; every other command passes through
            // unchanged.
            if (e.Command.Equals(UIModuleManager.DeleteCommand))
            {
                // Example: with two selected rows the count is 2, so a business error is recorded
                // and the deletion is blocked; with zero or one selected row it goes ahead.
                if (CurrentItems.Count<TEntityUIView>(i => i.IsSelected) > 1)
                {
                    CheckBusinessError(BusinessErrorKindsGestionCom.Tiers.SuppressionPlusieursTiersNonAutorisee, BusinessErrorResGestionCom.Tiers.SuppressionPlusieursTiersNonAutorisee);
                    e.CanExecute = false;
                }
            }
        }
        /// <summary>
        /// After a save, a tiers that the current filters would now hide is removed from the list.
        /// Example: a tiers saved with Inutilisable set while AfficherTiersInutilisables is false
        /// is taken out and the view refreshed. This step is skipped when the save failed, when
        /// there is no current tiers, or when deletions are pending.
        /// </summary>
        protected virtual void ManagerAfterSaveExecuted(object sender, ExecutedEventArgs e)
        {
            Requires.NotNull(e, "e");
            if (e.Success && CurrentItems.CurrentItem != null && CurrentItems.CurrentItem.Entity.Tiers != null && DeletedEntities.Count==0)
            {
                if (((!CurrentItems.CurrentItem.Entity.Tiers.Visibilite) && (!AfficherTiersNonVisibles)) ||
                    ((CurrentItems.CurrentItem.Entity.Tiers.Inutilisable) && (!AfficherTiersInutilisables)))
                {
                   CurrentEntities.Remove(CurrentItems.CurrentItem.Entity);
                   CurrentItems.Refresh();
                }
            }
            // A blank item is added through the dispatcher when the list is empty, or when exactly
            // one deletion is pending and only one row is left.
            if(CurrentItems.Count==0 || (DeletedEntities.Count==1 && CurrentItems.Count==1))
            {
                CurrentItems.AddDispatched();
            }
        }

        /// <summary>
        /// Fonction à exécuter lorsque le changement de Tiers doit être géré manuellement
        /// </summary>
        /// <param name="fonctionChangementTiers">Le délégué représentant la fonction à exécuter.</param>
        protected void ChargerEntitesSaisie(Func<TiersFiltre, BusinessResult<IEnumerable<TEntity>>> fonctionChangementTiers)
        {
            // The wait status is always turned off in the finally block, including on the early
            // return for a failed result and when an exception is thrown.
            Wait.EnableWaitStatus();
            try
            {
                // The current id is read before the list is replaced, because afterwards the old
                // current item is gone.
                Guid? idItemCourant = ObtenirIdItemCourant();
                TiersFiltre filtre = new TiersFiltre
                                         {
                                             PrendreNonVisibles = AfficherTiersNonVisibles,
                                             PrendreInutilisables = AfficherTiersInutilisables
                                         };
                BusinessResult<IEnumerable<TEntity>> resultat = fonctionChangementTiers.Invoke(filtre);
                // On failure, CheckBusinessResult handles the result and the list is left
                // unchanged.
                if (!CheckBusinessResult(resultat))
                {
                    return;
                }
                if (resultat.Value.Any())
                {
                    // Each loaded entity gets its own new TEntityUI wrapper, and the whole set is
                    // materialised with ToList before LoadFrom replaces the current entities.
                    IList<TEntityUI> resultatCharge = resultat.Value.Select(
                        e =>
                        {
                            TEntityUI entityUI = new TEntityUI();
                            entityUI.Tiers = e;
                            return entityUI;
                        }).ToList();
                    CurrentEntities.LoadFrom(resultatCharge);
                    SelectionnerTiersFourniOuPremier(idItemCourant);
                }
                else
                {
                    // With no results, the list is cleared and a blank item is added, so the grid
                    // still has an entry to edit.
                    CurrentItems.Clear();
                    CurrentItems.AddDispatched();
                }
            }
            finally
            {
                Wait.DisableWaitStatus();
            }
        }

        /// <summary>
        /// Méthode permettant de récupérer l'IdAuto du tiers courant s'il y en a un dans le module.
        /// </summary>
        /// <returns>L'IdAuto de TEntity</returns>
        private Guid? ObtenirIdItemCourant()
        {
            // Returns null when there is no collection or no current item; when there is a current
            // item, its Tiers is assumed to be non-null.
            return CurrentItems != null && CurrentItems.CurrentItem != null ? CurrentItems.CurrentItem.Entity.Tiers.Id : (Guid?)null;
        }

        /// <summary>
        /// Méthode permettant de sélectionner un tiers dans le nouveau résultat chargé.
        /// </summary>
        /// <param name="idSelectionne">IdAuto du tiers à sélectionner</param>
        internal void SelectionnerTiersFourniOuPremier(Guid? idSelectionne)
        {
            // Without an id, selection falls back to the first row.
            if (!idSelectionne.HasValue)
            {
                CurrentItems.MoveCurrentToFirst();
                return;
            }
            // Looks for the row whose tiers id matches the saved one; a tiers that the new filter
            // excludes is not found, so selection falls back to the first row.
            TEntityUIView vue = CurrentItems.FirstOrDefault<TEntityUIView>(c => GuidHelper.IsEqual(c.Entity.Tiers.Id, idSelectionne.Value));
            if (vue != null)
            {
                CurrentItems.MoveCurrentTo(vue);
            }
            else
            {
                CurrentItems.MoveCurrentToFirst();
            }
        }

        public InfosTiersGC ObtenirInfosTiersCourant()
        {
            // Computes the information from the current tiers through TiersRules; this requires a
            // current item.
            return TiersRules.ObtenirInfosTiers(CurrentItems.CurrentItem.Entity.Tiers);
        }

        public void RefraichirViewCourante()
        {
            // Refreshes only the current row's view, not the whole collection.
            CurrentItems.CurrentItem.Refresh();
        }

        public bool VueEnEdition()
        {
            // Reports the base module's IsEditing state, so that other code can check it through
            // this method.
            return IsEditing;
        }

        #endregion
	}
}
