namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    #region Using Directives

    using System;
    using System.Windows;
    using System.Globalization;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Controls.AnchoringPanel;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.ServiceModel;
    using Lanlavik.CFGIP.Common.Modules;

    using System.Collections.Generic;
	using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur;
    using Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.Common.Client;
    using Lanlavik.GC.GestionCom.Lookup;
    using Lanlavik.GC.Common.Contracts;
    using Lanlavik.GC.Common.Entities;
    using Lanlavik.GC.GestionCom.Interop;
	using System.Linq;
    using Produits = Lanlavik.GC.GestionCom.Produits;
    #endregion Using Directives

	#region Module

    /// <summary>
    /// Liste des correspondances de produit pour les connecteurs.
    /// </summary>
    public class SaisieListeCorrespondanceExterneProduitConnecteurModule : CFGIPListAvecFiltreModule<CorrespondanceProduitConnecteurUI, CorrespondanceProduitConnecteurUIView, FiltreCorrespondanceProduitConnecteur, FiltreCorrespondanceProduitConnecteurView>, IProduitKarnottDataProvider
    {
        /// <summary>
        /// Indique si on affiche uniquement les correspondances dont le code externe est inexistant.
        /// </summary>
        private Boolean _afficherUniquementCorrespondanceInexistante;

        /// <summary>
        /// Liste des rapports de synchronisation.
        /// </summary>
        private List<RapportSynchroConnecteur> _listRapportSynchro = null;

		/// <inheritdoc />
        protected override FiltreCorrespondanceProduitConnecteur CreerFiltreEntity()
        {
			return new FiltreCorrespondanceProduitConnecteur { TypeSelectionArticle = TypeSelectionEnvoiConnecteurEnum.ListeCommerciale };
		}
        #region Constructeurs

        /// <summary>
        /// Crée une instance de SaisieListeCorrespondanceExterneProduitConnecteurModule.
        /// </summary>
        public SaisieListeCorrespondanceExterneProduitConnecteurModule()
		{
			// Subscriptions made here are never removed in the shown code. The
			// CorrespondanceProduitConnecteurView, FiltreCorrespondanceProduitConnecteurView and
			// lookup handlers are attached to static properties, so each new module instance adds
			// another handler.
			this.Manager.SaveExecuted += Manager_SaveExecuted;
            // Changing runs before the new value is stored, so a duplicate can be rejected through
            // e.BusinessResult and the old code stays in place.
            CorrespondanceProduitConnecteurView.CodeArticleExterneProperty.Changing += CodeArticleExterneProperty_Changing;
			FiltreCorrespondanceProduitConnecteurView.TypeSelectionArticleProperty.Changed += TypeSelectionArticleProperty_Changed;
            FiltreCorrespondanceProduitConnecteurView.ConnecteurIdProperty.Changed += ConnecteurIdProperty_Changed;

			// Only PreviewFilter decides which rows the grid shows. In the missing-codes mode, a
			// row leaves the view as soon as its external code is filled in.
			CurrentItemsProperty.PreviewFilter += CurrentItemsProperty_PreviewFilter;

            // The declination lookup needs the current connector and product. They are injected
            // when the lookup opens, not when it is built.
            DeclinaisonProduitPrestashopLookupModule.LookupEvents[CorrespondanceProduitConnecteurView.CodeDeclinaisonArticleExterneProperty].Initialize += SaisieListeCorrespondanceExterneProduitConnecteurModule_Initialize;
        }

		#endregion

		#region Méthodes Privées

		/// <summary>
		/// Fonction permettant de sélectionner le filtre des produits Karnott.
		/// </summary>
		/// <param name="sender">Module.</param>
		/// <param name="e">Event argument.</param>
		private void ConnecteurIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FiltreCorrespondanceProduitConnecteur, FiltreCorrespondanceProduitConnecteurView, Guid> e)
		{
            // The connector's filter code is only copied when the selection type is Travaux. For
            // ListeCommerciale a change of connector leaves CodeFiltre as it is.
            if (! GuidHelper.IsNullOrEmpty(e.CurrentValue) &&
                e.EntityView.TypeSelectionArticle == TypeSelectionEnvoiConnecteurEnum.Travaux)
            {
                BusinessResult<Connecteur> resultat = InstanceFor<ConnecteurUIService>(ConnecteurUIService.DefaultDescription).DonnerElement(e.CurrentValue);

                if (CheckBusinessResult(resultat) && resultat.Value != null)
                {
                    // BeginEdit must come before the assignment so the filter enters edit mode.
                    // AppliquerCommand can only run while the filter is editing.
                    e.EntityView.BeginEdit();

                    if (resultat.Value.ParamEnvoiArticles != null &&
                        !EnumerableHelper.IsNullOrEmpty(resultat.Value.ParamEnvoiArticles.CodeFiltre))
                    {
                        e.EntityView.CodeFiltre = resultat.Value.ParamEnvoiArticles.CodeFiltre;
                    }
                    else
                    {
                        // The filter code is cleared when the new connector has no filter, so the
                        // previous connector's code is not reused.
                        e.EntityView.CodeFiltre = null;
                    }
                }
            }
		}
            
		/// <summary>
		/// Fonction permettant de sélectionner le filtre des produits Karnott.
		/// </summary>
		/// <param name="sender">Module.</param>
		/// <param name="e">Event argument.</param>
		private void TypeSelectionArticleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FiltreCorrespondanceProduitConnecteur, FiltreCorrespondanceProduitConnecteurView, TypeSelectionEnvoiConnecteurEnum> e)
		{
			// Going back from Travaux to ListeCommerciale drops the filter code, because that code
			// only applies to a Travaux selection. BeginEdit is called only when there is
			// something to clear.
			if (e.OldValue == TypeSelectionEnvoiConnecteurEnum.Travaux &&
                e.CurrentValue == TypeSelectionEnvoiConnecteurEnum.ListeCommerciale &&
                ! EnumerableHelper.IsNullOrEmpty(e.EntityView.CodeFiltre))
            {
				e.EntityView.BeginEdit();
				e.EntityView.CodeFiltre = null;
            }
            else if (e.CurrentValue == TypeSelectionEnvoiConnecteurEnum.Travaux &&
                     ! GuidHelper.IsNullOrEmpty(e.EntityView.ConnecteurId))
            {
                BusinessResult<Connecteur> resultat = InstanceFor<ConnecteurUIService>(ConnecteurUIService.DefaultDescription).DonnerElement(e.EntityView.ConnecteurId);

                // Unlike the connector-change handler, this branch leaves an existing CodeFiltre
                // untouched when the connector has no filter code.
                if (CheckBusinessResult(resultat) && resultat.Value != null && resultat.Value.ParamEnvoiArticles != null &&
                    !EnumerableHelper.IsNullOrEmpty(resultat.Value.ParamEnvoiArticles.CodeFiltre))
                {
                    e.EntityView.BeginEdit();
                    e.EntityView.CodeFiltre = resultat.Value.ParamEnvoiArticles.CodeFiltre;
                }
			}
		}

        /// <summary>
        /// Evènement lors de l'initialisation du lookup.
        /// </summary>
        /// <param name="sender">Triggerer de l'évènement.</param>
        /// <param name="e">Evènement.</param>
        private void SaisieListeCorrespondanceExterneProduitConnecteurModule_Initialize(Object sender, InitializeLookupModuleEventArgs<DeclinaisonProduitConnecteurLookupFilter> e)
        {
            // Connecteur is set in ChargerListeCorrespondanceProduitConnecteur. Opening the lookup
            // before a list has loaded dereferences it while it is still unset.
            e.Params.ConnecteurId = Connecteur.Id;
            e.Params.AdresseSiteWeb = Connecteur.AdresseSiteWeb;
			e.Params.CleConnecteur = Connecteur.Cle;
			e.Params.CodeLangueExterne = Connecteur.CodeLangueExterne;

            // Only the first selected row supplies the external product code. With nothing
            // selected, CodeProduitExterne keeps whatever the filter already held.
            var correspondance = CurrentItems.SelectedItems.FirstOrDefault();

            if(correspondance != null)
                e.Params.CodeProduitExterne = correspondance.Correspondance.CodeArticleExterne;
        }

        /// <summary>
        /// Fonction permettant de vérifier si le code article externe saisie existe déjà.
        /// </summary>
        /// <param name="sender">Module.</param>
        /// <param name="e">Event argument.</param>
        private void CodeArticleExterneProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<CorrespondanceProduitConnecteur, CorrespondanceProduitConnecteurView, string> e)
		{
			// Empty or whitespace-only codes are never checked for duplicates, so any number of
			// rows may stay unmapped.
			if (!e.ProposedValue.IsNullOrEmptyWithTrim())
			{
                foreach (CorrespondanceProduitConnecteurUIView correspondanceProduitConnecteur in CurrentItems)
				{
                    // A duplicate is the same external code plus the same declination, compared
                    // case-insensitively. For example, "ABC"/null clashes with "abc"/null but not
                    // with "ABC"/"12". The loop goes through CurrentItems, so it only sees the
                    // rows that are currently shown, and the row being edited still holds its old
                    // value.
                    if (string.Equals(correspondanceProduitConnecteur.Correspondance.CodeArticleExterne, e.ProposedValue, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(correspondanceProduitConnecteur.Correspondance.CodeDeclinaisonArticleExterne, e.EntityView.Entity.CodeDeclinaisonArticleExterne, StringComparison.OrdinalIgnoreCase))
					{
                        e.BusinessResult.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessErrorResGestionCom.Connecteur.CorrespondanceProduitExistante, e.ProposedValue);
						// One error per change is enough. The loop stops at the first clash.
						break;
					}
				}

				// A declination belongs to one external product. When the product code really
				// changes (ignoring case) the old declination is cleared. This runs even when a
				// duplicate error was added.
				if (e.CurrentValue != null &&
                    e.EntityView.Entity.CodeDeclinaisonArticleExterne != null &&
                    !string.Equals(e.ProposedValue, e.CurrentValue, StringComparison.OrdinalIgnoreCase))
				{
				    e.EntityView.BeginEdit();
					e.EntityView.Entity.CodeDeclinaisonArticleExterne = null;
				}
			}
        }

        /// <summary>
        /// Evènement associé à la sauvegarde.
        /// </summary>
        /// <param name="sender">Triggerer de l'évènement.</param>
		/// <param name="e">Evènement.</param>
		private void Manager_SaveExecuted(Object sender, ExecutedEventArgs e)
        {
            // Which rows are saved depends on the mode. In the missing-codes mode it is every
            // loaded row, including those whose external code was just entered. Otherwise it is
            // only the rows that were modified.
            List<CorrespondanceProduitConnecteurUI> listeCorrespondanceASauvegarder = new List<CorrespondanceProduitConnecteurUI>();

            if (_afficherUniquementCorrespondanceInexistante)
            {
                listeCorrespondanceASauvegarder.AddRange(CurrentEntities);
            }
            else
            {
                listeCorrespondanceASauvegarder.AddRange(ModifiedEntities);
            }

            List<CorrespondanceProduitConnecteur> listeEnvoyer = ConnecteurUIRules.TransformerCorrespondanceProduitConnecteur(listeCorrespondanceASauvegarder);

			// An empty list means no service call, and e.Success is left at its default.
			if (!listeEnvoyer.IsNullOrEmpty())
            {
                BusinessResult resultat = ServiceProviderHelper<IConnecteurService>.Instance.SauverListeCorrespondanceProduitConnecteurs(listeEnvoyer);

                if (CheckBusinessResult(resultat))
				{
                    // Only products that now have an external code are marked as published. Rows
                    // that were saved with an empty code are left out.
                    List<Guid> listeProduitId = listeEnvoyer.Where(x => !EnumerableHelper.IsNullOrEmpty(x.CodeArticleExterne)).Select(x => x.ProduitId).ToList();

                    if (!listeProduitId.IsNullOrEmpty())
					{
						//Mise à jour de la propriété Est Exporté en conjonction pour les correspondances de produits modifiés
						ArticleInteropServiceProxy.Instance.MajEstPublieExportConnecteurListeArticle(listeProduitId);
					}

					//Dans le cas d'un connecteur Karnott, lancement de la synchro
                    if (TypeConnecteur == TypeConnecteurEnum.karnott)
					{
						// The equipment-connector sync runs only after the mapping save succeeds.
						// Its errors are merged into the same result, so a failed sync also marks
						// the save as failed.
						resultat.Merge(ExportDonneesKarnott(listeEnvoyer));

						CheckBusinessResult(resultat);
					}
				}

				// Success reflects the save, the publish step (which returns nothing here) and the
				// sync, whichever of them ran.
				e.Success = resultat.IsSuccess;
			}
		}

		/// <summary>
		/// Permet d'envoyer les articles vers Karnott.
		/// </summary>
		/// <param name="listeAEnvoyer">Liste des correspondances a envoyés.</param>
		/// <returns>BusinessResult.</returns>
		private BusinessResult ExportDonneesKarnott(List<CorrespondanceProduitConnecteur> listeAEnvoyer)
		{
			BusinessResult BizResult = new BusinessResult();

            // The timestamp is taken before any network call and is stored as the send date in the
            // history.
            DateTime dateSynchro = DateTime.Now;

            var karnottService = this.InstanceFor<KarnottAPIServiceHelper>(KarnottAPIServiceHelper.Description);

            var resultatInitialisation = karnottService.Initialiser();
            BizResult.Merge(resultatInitialisation);
            // If initialisation fails, nothing is sent and no report is produced.
            if (!BizResult.IsSuccess)
            {
                return BizResult;
            }

			// The export receives this module as its data provider (DonnerProduit,
			// DonnerUniteVente), so products are resolved from the cache loaded in
			// ChargerCacheProduit.
			BusinessResult<List<RapportSynchroConnecteur>> resultatExport = KarnottUIRules.ExporterDonneesProduitVersKarnott(listeAEnvoyer, this, karnottService);
			BizResult.Merge(resultatExport);

			if (!BizResult.IsSuccess)
			{
				return BizResult;
			}

			// The mappings are saved a second time after the export, so changes the export made to
			// listeAEnvoyer are kept. It is the same list object that was saved earlier.
			BizResult.Merge(ServiceProviderHelper<IConnecteurService>.Instance.SauverListeCorrespondanceProduitConnecteurs(listeAEnvoyer));

			if (!BizResult.IsSuccess)
			{
				return BizResult;
			}

			// In the standalone screen the report is shown and a history entry is written. In the
			// missing-codes mode the reports are added to the list supplied by the caller, which
			// shows them itself.
			if (_afficherUniquementCorrespondanceInexistante == false)
			{
				_listRapportSynchro = resultatExport.Value;
				ListeRapportsSynchroConnecteurProxy.Instance.ShowDialog(_listRapportSynchro);
				List<HistoriqueEnvoiConnecteur> listeAEnvoyerChangementJourConnecteur = new List<HistoriqueEnvoiConnecteur>();
                // Exactly one history entry is written per save, covering all the exported
                // articles, with the connector's article selection type.
                listeAEnvoyerChangementJourConnecteur.Add(HistoriqueConnecteurRules.CreerHistoriqueEnvoiConnecteur(Connecteur, TypeDonneesSynchroConnecteurEnum.Articles, Connecteur.ParamEnvoiArticles.SelectionArticles, dateSynchro, ConnecteurUIRules.CreerRapportSynchronisation(_listRapportSynchro, TypeDonneesSynchroConnecteurEnum.Articles)));
				BizResult.Merge(ServiceProviderHelper<IConnecteurService>.Instance.SauverListeHistoriqueEnvoiConnecteur(listeAEnvoyerChangementJourConnecteur));
			}
			else
			{
				// _listRapportSynchro comes from param.ListRapportSynchro in this mode. If the
				// caller passed null, this throws.
				_listRapportSynchro.AddRange(resultatExport.Value);
			}
			return BizResult;
		}

		/// <summary>
		/// Fonction permetatn de charger le cache des produit.
		/// </summary>
		private void ChargerCacheProduit()
		{
			ProduitRequetesCache chargeCache = new ProduitRequetesCache();
			ProduitRequeteCache requete;

			foreach (var correspondance in CurrentEntities)
			{
				// Every shown row queues one product request, so products are fetched in a single
				// ChargerCache call instead of one call per row.
				requete = new ProduitRequeteCache { CleTechnique = correspondance.ProduitId };
				chargeCache.ProduitRequeteCache.Add(requete);

				if (!EnumerableHelper.IsNullOrEmpty(correspondance.Correspondance.CodeDeclinaisonArticleExterne))
				{
					PrestashopFiltre filtreLienKarnott = new PrestashopFiltre { AdresseSiteWeb = Connecteur.AdresseSiteWeb, CleSiteWeb = Connecteur.Cle, CodeProduitExterne = correspondance.Correspondance.CodeArticleExterne, ConnecteurId = Connecteur.Id, CodeLangueExterne = Connecteur.CodeLangueExterne };
					// For rows that have a declination, the connector's declinations for that
					// product are loaded (one call per row). The first failure stops the method,
					// and the product cache is then never loaded.
					if (! CheckBusinessResult(InstanceFor<DeclinaisonProduitConnecteurUIService>(DeclinaisonProduitConnecteurUIService.DefaultDescription).ChargerListeAvecFiltre(filtreLienKarnott)))
					{
						return;
					}
				}
			}

			// With no rows, the cache call is skipped.
			if (chargeCache.ProduitRequeteCache.Count > 0)
			{
				BusinessResult cacheResult;
				InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ChargerCache(chargeCache, out cacheResult);

				CheckBusinessResult(cacheResult);
			}
		}

		/// <summary>
		/// Fonction permettant de charger la liste des correspondances de produits.
		/// </summary>
		private void ChargerListeCorrespondanceProduitConnecteur()
		{
			FiltreCorrespondanceProduitConnecteur filtre = Filtres.UpdatingEntity;

			// The list is cleared before anything is loaded, so a failed load leaves an empty grid
			// rather than stale rows.
			Entity.CurrentItems.Clear();

			// A Travaux selection with a filter code is turned into product ids, and the service
			// then narrows the results to those ids. The filter's ListeProduitId is emptied first,
			// so only the ids of the current filter are kept.
			filtre.ListeProduitId.Clear();
			if (filtre.TypeSelectionArticle == TypeSelectionEnvoiConnecteurEnum.Travaux 
                && !filtre.CodeFiltre.IsNullOrEmptyWithTrim())
            {
				//Charger la liste des travaux arti avec le filtre.
                BusinessResult<IEnumerable<Guid>> resultat = ArticleInteropServiceProxy.Instance.AppliquerFiltreTravauxArticle(filtre.CodeFiltre);

                if (CheckBusinessResult(resultat) && !EnumerableHelper.IsNullOrEmpty(resultat.Value))
                {
					//Ajout des id des produits dans la liste des produits pour le filtre.
                    filtre.ListeProduitId.AddRange(resultat.Value);
                }
            }

            BusinessResult<Connecteur> resultatConnecteur = InstanceFor<ConnecteurUIService>(ConnecteurUIService.DefaultDescription).DonnerElement(filtre.ConnecteurId);
            if (CheckBusinessResult(resultatConnecteur))
            {
                // If loading the connector fails, Connecteur and TypeConnecteur keep their
                // previous values while the mappings are still loaded.
                Connecteur = resultatConnecteur.Value;
                TypeConnecteur = resultatConnecteur.Value.TypeConnecteur;
            }

            BusinessResult<Dictionary<Guid, CorrespondanceProduitConnecteur>> resultat2 = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeCorrespondanceProduitConnecteur(filtre);

            if (CheckBusinessResult(resultat2) && resultat2.Value != null)
            {
                // Default values for the equipment connector are filled in only in the
                // missing-codes mode. The dictionary is changed in place before it is transformed
                // into rows.
                if (TypeConnecteur == TypeConnecteurEnum.karnott)
                {
                    //On recherche les correspondances de réception Karnott correspondant au connecteurs actif.
                    if (_afficherUniquementCorrespondanceInexistante)
                    {
                        if (! CheckBusinessResult(InitialiserValeurParDefautKarnott(filtre, resultat2.Value)))
                        {
                            return;
                        }
                    }
                }

                List<CorrespondanceProduitConnecteurUI> listeCorrespondanceProduitConnecteurUI = ConnecteurUIRules.TransformerCorrespondanceProduitConnecteur(resultat2.Value, filtre.ConnecteurId);

                // In the missing-codes mode the rows are added through CurrentItems. Otherwise
                // they are added as entities. In both cases Refresh runs PreviewFilter again.
                if (_afficherUniquementCorrespondanceInexistante)
                {
                    CurrentItems.AddRangeEntity(listeCorrespondanceProduitConnecteurUI);
                }
                else
                {
                    CurrentEntities.AddRange(listeCorrespondanceProduitConnecteurUI);
                }

                // The cache must be loaded before the export, which reads products through
                // DonnerProduit.
                ChargerCacheProduit();

                CurrentItems.Refresh();
            }
        }

		/// <summary>
		/// Initialise la liste des correspondance de produits avec les valeurs Karnott.
		/// </summary>
		/// <param name="filtre">Filtre.</param>
		/// <param name="dicoCorrespondance">Dictionnaire contenant les correspondances déja existantes.</param>
		/// <returns>BusinessResult.</returns>
		private BusinessResult InitialiserValeurParDefautKarnott(FiltreCorrespondanceProduitConnecteur filtre, Dictionary<Guid, CorrespondanceProduitConnecteur> dicoCorrespondance)
		{
			BusinessResult resultat = new BusinessResult();

			BusinessResult<CorrespondancesReceptionConnecteur> correspondancesReception = ServiceProviderHelper<IConnecteurService>.Instance.ChargerCorrespondancesReceptionParConnecteur(filtre.ConnecteurId);
			resultat.Merge(correspondancesReception);
			if (!resultat.IsSuccess)
			{
				return resultat;
			}

            BusinessResult<IEnumerable<EquipementModeleKarnott>> listeEquipementModel = InstanceFor<EquipementModeleKarnottBusinessDataProvider>(EquipementModeleKarnottBusinessDataProvider.Description).GetEntities();
			resultat.Merge(listeEquipementModel);
			if (!resultat.IsSuccess)
			{
				return resultat;
			}

			// The default equipment model is the one chosen from every known model. Reception
			// unit-of-sale mappings drive how the defaults are filled.
			BusinessResult initialisationListeCorrespondanceProduitConnecteur = KarnottRules.InitialiserListeCorrespondanceProduitConnecteur(dicoCorrespondance, correspondancesReception.Value.ListeCorrespondancesUniteVente, this, KarnottUIRules.DonnerEquipmentModelDefautId(listeEquipementModel.Value));
			resultat.Merge(initialisationListeCorrespondanceProduitConnecteur);
			return resultat;
		}
		#endregion Méthodes Privées
		
		#region Propriétés

		/// <summary>
		/// Obtient la commande d'enregistrement.
		/// </summary>
		public ViewCommand AppliquerCommand
		{
			get
			{
				return GetValue(AppliquerCommandProperty);
			}
		}
		
		/// <summary>
		/// Commande Appliquer du SaisieListeCorrespondanceExterneProduitConnecteurModule.
		/// </summary>
		public static readonly ViewCommandProperty<SaisieListeCorrespondanceExterneProduitConnecteurModule> AppliquerCommandProperty = new ViewCommandProperty<SaisieListeCorrespondanceExterneProduitConnecteurModule>("AppliquerCommand", AppliquerCommandProperty_Execute, AppliquerCommandProperty_CanExecute);
		
		/// <summary>
		/// Gestion du CanExecute associé à la commande <see cref="AppliquerCommandProperty" />.
		/// </summary>
		/// <param name="sender">Objet source de l'évènement.</param>
		/// <param name="e">Arguments de l'évènement.</param>
		private static void AppliquerCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieListeCorrespondanceExterneProduitConnecteurModule> e)
		{
			// CanExecute is never set to false here, so it stays at its default unless the filter
			// is being edited.
			if (e.EntityView.Filtres.IsEditing)
			{
				e.CanExecute = true;
			}
		}

		/// <summary>
		/// Méthode devant être exécutée en cas de déclenchement de l'évènement <see cref="AppliquerCommandProperty" />.
		/// </summary>
		/// <param name="sender">Objet source de l'évènement.</param>
		/// <param name="e">Arguments de l'évènement.</param>
		private static void AppliquerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieListeCorrespondanceExterneProduitConnecteurModule> e)
		{
		    Wait.EnableWaitStatus();
		    try
            {
				// Every connector type except the equipment one always includes products that have
				// no mapping. For that type, the user's choice is kept.
				if (e.EntityView.TypeConnecteur != TypeConnecteurEnum.karnott)
				{
					e.EntityView.Filtres.InclureNonDefinies = true;
				}

                // Nothing loads unless the filter passes validation for the current UI culture.
                if (e.EntityView.Filtres.Validate(CultureInfo.CurrentUICulture))
				{
					e.EntityView.ChargerListeCorrespondanceProduitConnecteur();
				}
            }
            finally
            {
                // The wait status is always reset, even when loading throws.
                Wait.DisableWaitStatus();
            }
        }

		/// <summary>
		/// Obtient la visibilité de la colonne de déclinaison de l'article externe.
		/// </summary>
		[DependOn(nameof(TypeConnecteur))]
		public Visibility VisibiliteColonneDeclinaisonArticleExterne => BoolToVisibility(this.TypeConnecteur == TypeConnecteurEnum.prestashop);

		/// <summary>
		/// Obtient ou définit le connecteur.
		/// </summary>
		public Connecteur Connecteur
		{
			get
			{
				return GetValue(ConnecteurProperty);
			}
			set
			{
				SetValue(ConnecteurProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit le type du connecteur.
		/// </summary>
		public TypeConnecteurEnum? TypeConnecteur
		{
			get
			{
				return GetValue(TypeConnecteurProperty);
			}
			set
			{
				SetValue(TypeConnecteurProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la visibilité de la Liste des correspondances de produits du connecteur
		/// en fonction si l'on a le connecteur Karnott.
		/// </summary>
		[DependOn(nameof(TypeConnecteur))]
		public Visibility VisibiliteColonneKarnott => BoolToVisibility(this.TypeConnecteur == TypeConnecteurEnum.karnott);

		/// <summary>
		/// Obtient ou définit la visibilité de la colonne du code article de l'externe.
		/// </summary>
		[DependOn(nameof(TypeConnecteur))]
		public Visibility VisibiliteColonneCodeArticleExterne => BoolToVisibility(this.TypeConnecteur != TypeConnecteurEnum.karnott);

		/// <summary>
		/// Champs associé à la propriété VisibiliteColonneDeclinaisonArticleExterne.
		/// </summary>
		public static readonly ViewValueProperty<SaisieListeCorrespondanceExterneProduitConnecteurModule, Visibility> VisibiliteColonneDeclinaisonArticleExterneProperty = new ViewValueProperty<SaisieListeCorrespondanceExterneProduitConnecteurModule, Visibility>("VisibiliteColonneDeclinaisonArticleExterne");

		/// <summary>
		/// CHamps associé à la propriété Connecteur.
		/// </summary>
		public static readonly ViewValueProperty<SaisieListeCorrespondanceExterneProduitConnecteurModule, Connecteur> ConnecteurProperty = new ViewValueProperty<SaisieListeCorrespondanceExterneProduitConnecteurModule, Connecteur>("Connecteur");

		/// <summary>
		/// CHamps associé à la propriété TypeConnecteur.
		/// </summary>
		public static readonly ViewValueProperty<SaisieListeCorrespondanceExterneProduitConnecteurModule, TypeConnecteurEnum?> TypeConnecteurProperty = new ViewValueProperty<SaisieListeCorrespondanceExterneProduitConnecteurModule, TypeConnecteurEnum?>("TypeConnecteur");

        /// <summary>
        /// Obtient ou définit si la grille des filtres sélection articles devrait être visible.
        /// </summary>
        public Visibility VisibiliteFiltre
        {
            get
            {
                return GetValue(VisibiliteFiltreProperty);
            }
            set
            {
                SetValue(VisibiliteFiltreProperty, value);
            }
        }

        /// <summary>
        /// Champs associé à la propriété VisibiliteFiltre.
        /// </summary>
        public static readonly ViewValueProperty<SaisieListeCorrespondanceExterneProduitConnecteurModule, Visibility> VisibiliteFiltreProperty = new ViewValueProperty<SaisieListeCorrespondanceExterneProduitConnecteurModule, Visibility>("VisibiliteFiltre", Visibility.Visible);

        /// <summary>
        /// Obtient ou définit si la grille d'information sur les articles sans correspondance devrait être visible.
        /// </summary>
        public Visibility VisibiliteInformation
        {
            get
            {
                return GetValue(VisibiliteInformationProperty);
            }
            set
            {
                SetValue(VisibiliteInformationProperty, value);
            }
        }

        /// <summary>
        /// Champs associé à la propriété VisibiliteInformation.
        /// </summary>
        public static readonly ViewValueProperty<SaisieListeCorrespondanceExterneProduitConnecteurModule, Visibility> VisibiliteInformationProperty = new ViewValueProperty<SaisieListeCorrespondanceExterneProduitConnecteurModule, Visibility>("VisibiliteInformation", Visibility.Collapsed);

		#endregion
        
        #region Méthodes Publiques

        /// <summary>
        /// Méthode permettant la saisie des produits qui ont des libellés de produit jugés
        /// nécessaire pour être lié à un connecteur.
        /// </summary>
        /// <param name="param">Paramètre nécessaire pour la comparaison des produits.</param>
		public void InitialiserSaisie(CorrespondanceProduitConnecteurParam param)
        {
			Requires.NotNull(param, "param");

            // SetValueWithoutEdit keeps the filter out of edit mode, so the Changed handlers that
            // call BeginEdit are not triggered by this setup.
            this.Filtres.SetValueWithoutEdit(FiltreCorrespondanceProduitConnecteurView.ConnecteurIdProperty, param.ConnecteurId);

            // The filter code is only copied for a Travaux selection. For other types it is left
            // unset.
            if (param.Filtre.SelectionArticles == TypeSelectionEnvoiConnecteurEnum.Travaux)
            {
				this.Filtres.SetValueWithoutEdit(FiltreCorrespondanceProduitConnecteurView.CodeFiltreProperty, param.Filtre.CodeFiltre);
			}

            // The type is set after the connector and code, so the filter is complete by the time
            // the list loads.
            this.Filtres.SetValueWithoutEdit(FiltreCorrespondanceProduitConnecteurView.TypeSelectionArticleProperty, param.Filtre.SelectionArticles);
            this.Filtres.SetValueWithoutEdit(FiltreCorrespondanceProduitConnecteurView.InclureNonDefiniesProperty, (bool?)true);
            VisibiliteFiltre = Visibility.Collapsed;
            VisibiliteInformation = Visibility.Visible;
            // The mode flag and the report list must be set before loading. Both are read during
            // the load and the save.
            _afficherUniquementCorrespondanceInexistante = true;
			_listRapportSynchro = param.ListRapportSynchro;

            ChargerListeCorrespondanceProduitConnecteur();
        }
		#endregion Méthodes Publiques
		/// <summary>
		/// Applique le filtre si seules les correspondances sans code externe doivent être affichées.
		/// </summary>
		/// <param name="sender">Objet source de l'évènement.</param>
		/// <param name="e">Arguments de l'évènement.</param>
	    private void CurrentItemsProperty_PreviewFilter(
		    object sender,
		    PreviewFilterEventArgs<CorrespondanceProduitConnecteurUIView> e)
	    {
	        // In normal mode every row is accepted. In the missing-codes mode only rows with a
	        // null or empty code are shown, and whitespace counts as a code.
	        e.Accept = !_afficherUniquementCorrespondanceInexistante || string.IsNullOrEmpty(e.EntityView.Correspondance.CodeArticleExterne);
	    }

		/// <summary>
		/// Donne le produit associé à l'identifient uniquement à partir du cache.
		/// </summary>
		/// <param name="id">Identifiant du produit.</param>
		/// <returns>Le produit associé à l'identifiant.</returns>
		public BusinessResult<Produits.Produit> DonnerProduit(Guid id)
		{
			// Calls the product UI service, which is expected to answer from the cache filled by
			// ChargerCacheProduit.
			return InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(id);
		}

		/// <summary>
		/// Donne l'unité de vente associée à la clé et à partir du cache.
		/// </summary>
		/// <param name="code">Code de l'unité de vente.</param>
		/// <returns>L'unité de vente associée au code.</returns>
		public BusinessResult<Produits.UniteVente> DonnerUniteVente(string code)
		{
			return InstanceFor<UniteVenteUIService>(UniteVenteUIService.DefaultDescription).DonnerElement(code);
		}
    }

	#endregion
}
