/*
 * Drives the entry screen for tiers families, which are groupings flagged as customer, supplier or
 * both. The constructor registers and loads shared reference data, subscribes to manager and
 * entity events, and starts a new entry. Navigating the list loads a family into a FamilleTiersUI
 * wrapper that carries its document forms, billing companies and selectable taxes. Toggling either
 * flag recomputes form visibility, central accounts, client-only defaults and the tax list. Saving
 * copies the forms and checked tax codes back into the entity, persists it, mirrors it through
 * TiersInteropServiceProxy and updates the navigation list. Delete follows the same
 * service-then-interop path, and IComptaUIRulesDataProvider is answered by forwarding to data
 * providers.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Export;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Converters;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.ErrorService;
using IW.Windows.Prototype.CFGIP;
using IW.Windows.Prototype.CFGIP.Dialog;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers;
using Lanlavik.GC.GestionCom.UIItems;
using Lanlavik.GC.GestionCom.Interop;
using IP.Client;
using TaxeUIView = Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.TaxeUIView;

namespace Lanlavik.GC.GestionCom.Tiers
{
	public partial class SaisieFamilleTiersModule : UIItemModuleGC<FamilleTiersUI, FamilleTiersUIView, FamilleTiersListe, FamilleTiersListeView, ListeFamilleTiersNavigationModule>, IComptaUIRulesDataProvider
	{
        #region DataProvider
        /// <summary>
        /// Resolved through InstanceFor on every access. The constructor registers reference data
        /// against this provider and then loads it, so the other providers' services depend on it
        /// being available.
        /// </summary>
        internal GestionComDataProvider GestionComDataProvider
        {
            get
            {
                return this.InstanceFor<GestionComDataProvider>();
            }
        }

        /// <summary>
        /// Gives access to DepotUIService, whose reference data is registered on
        /// GestionComDataProvider in the constructor.
        /// </summary>
        internal StockDataProvider StockDataProvider
        {
            get
            {
                return this.InstanceFor<StockDataProvider>();
            }
        }

        /// <summary>
        /// Supplies TypeRegroupementDocumentUIService and ParamGenComptaUIService; the latter also
        /// feeds the account defaults in the flag-change handler.
        /// </summary>
        internal TiersDataProvider TiersDataProvider
        {
            get
            {
                return this.InstanceFor<TiersDataProvider>();
            }
        }

        /// <summary>
        /// Fully qualified, so this resolves to the common-layer provider that exposes
        /// EntrepriseFacturanteUIService.
        /// </summary>
        internal GC.Common.CommonDataProvider CommonDataProvider
        {
            get
            {
                return this.InstanceFor<GC.Common.CommonDataProvider>();
            }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Order matters here: every loader is registered before the single ChargerDonneesRef call,
        /// and the event handlers are subscribed before Manager.Add, so the new entry gets its
        /// defaults. If loading fails, the constructor returns early: no handler is subscribed and
        /// no new entry is created.
        /// </summary>
        public SaisieFamilleTiersModule()
            : base()
        {
            //AjouterDonnéesRefACharger pour les intances qui sont uniques par société
            this.CommonDataProvider.EntrepriseFacturanteUIService.AjouterDonneesRefACharger(this.GestionComDataProvider);
            // Registration is the same as for the line above: the data is attached to
            // GestionComDataProvider, not loaded here.
            this.TiersDataProvider.TypeRegroupementDocumentUIService.AjouterDonneesRefACharger(this.GestionComDataProvider);
            // ParamGenCompta goes through AjouterRequeteCache rather than
            // AjouterDonneesRefACharger. The defaults and flag-change handlers call
            // DonnerElementAvecInfosCompta later.
            this.TiersDataProvider.ParamGenComptaUIService.AjouterRequeteCache(this.GestionComDataProvider);
            // This is the last registration. Anything added after the ChargerDonneesRef call below
            // would not be part of that load.
            this.StockDataProvider.DepotUIService.AjouterDonneesRefACharger(this.GestionComDataProvider);

            //Charger les données 
            BusinessResult resultat;

            // Loads everything registered above in one call and reports the outcome through the
            // out parameter instead of throwing.
            this.GestionComDataProvider.ChargerDonneesRef(out resultat);
            // CheckBusinessResult both reports the error and returns false. Here that leaves the
            // module without subscriptions or a current entry.
            if (!CheckBusinessResult(resultat))
                return;
            
            // Runs after the manager's save command. The handler acts only when e.Success is
            // already true, and then replaces e.Success with the service result.
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
            Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;
            // Defaults for the UI wrapper. The separate handler on the FamilleTiersView instance
            // sets defaults on the inner entity.
            FamilleTiersUIView.FamilleTiersUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<FamilleTiersUI, FamilleTiersUIView>>(FamilleTiersUIViewInstance_SetDefaultValues);
            // The customer and supplier checkboxes share one handler, so changing either flag
            // rebuilds visibility, accounts and taxes the same way.
            FamilleTiersView.FamilleClientProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FamilleTiers, FamilleTiersView, bool?>>(TypeFamilleTiers_Changed);
            FamilleTiersView.FamilleFournisseurProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FamilleTiers, FamilleTiersView, bool?>>(TypeFamilleTiers_Changed);
            // Fired when the user moves to another row of the family list. The handler replaces
            // CurrentEntity with a freshly loaded wrapper.
            Manager.OnNavigationChanged += new NavigationListeHandler<FamilleTiersListe, FamilleTiersListeView>(Manager_OnNavigationChanged);
            FamilleTiersView.FamilleTiersViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<FamilleTiers, FamilleTiersView>>(FamilleTiersViewInstance_Initialized);
            // Entity-level defaults. This is where OuvertureDepuisFournisseur decides the starting
            // flags.
            FamilleTiersView.FamilleTiersViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<FamilleTiers, FamilleTiersView>>(FamilleTiersViewInstance_SetDefaultValues);
            //Création d'un nouvel élément
            Manager.Add();
        }
        #endregion
        
        #region SetDefaultValues

		/// <summary>
		/// A new family starts as exactly one type. If OuvertureDepuisFournisseur is true it is
		/// supplier-only; otherwise it is customer-only. The accounting parameters are applied
		/// afterwards. If they cannot be read, the error is reported and the flags stay set without
		/// account information.
		/// </summary>
		private void FamilleTiersViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<FamilleTiers, FamilleTiersView> e)
		{
            if (OuvertureDepuisFournisseur)
            {
                e.NewEntity.FamilleFournisseur = true;
                e.NewEntity.FamilleClient = false;
            }
            else
            {
                e.NewEntity.FamilleClient = true;
                e.NewEntity.FamilleFournisseur = false;
            }

			// The service is resolved through the event's entity view module rather than through
			// this module's own providers.
			var resultat = e.EntityView.Module.InstanceFor<ParamGenComptaUIService>().DonnerElementAvecInfosCompta();
			if (CheckBusinessResult(resultat))
				FamilleTiersRules.InitialiserAvecParamGenCompta(e.NewEntity, resultat.Value);
		}
        #endregion
        #region Properties



        /// <summary>
        /// The object behind the export and print helpers at the end of the class. Each helper does
        /// nothing, or reports false, while it is null.
        /// </summary>
        public IFamilleTiers FamilleTiers
        {
            get;
            set;
        }
        #endregion
        #region Méthodes protégées
        /// <summary>
        /// The parameter is the FamilleTiersUI being deleted. If it is null, the handler returns
        /// and leaves e.Success as it was.
        /// </summary>
        void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            FamilleTiersUI currentItem = (FamilleTiersUI)e.Parameter;
            if (currentItem == null)
                return;
            // The service deletes by Id, while the interop call below identifies the same family
            // by Code.
            BusinessResult resultat = ServiceProviderHelper<IFamilleTiersService>.Instance.SupprimerFamilleTiers(currentItem.FamilleTiers.Id);
            // e.Success mirrors the service result even when the check below fails, so the manager
            // sees the failure.
            e.Success = resultat.IsSuccess;
            // The interop removal, the list removal and the cache invalidation happen only when
            // the service deletion succeeded.
            if (CheckBusinessResult(resultat))
            {
                //Supprimer l'élément de l'interface Tiersgc
                TiersInteropServiceProxy.Instance.SupprimerFamilleTiers(currentItem.FamilleTiers.Code);
                //Supprimer l'élément en cours de la liste
                Manager.SupprimerElementCourant();
                // Invalidates the cached family list, so other consumers of FamTiersUIService
                // reload it without the deleted family.
                this.InstanceFor<FamTiersUIService>().InvaliderListe();
            }
        }

        /// <summary>
        /// When an entity view is initialized, its document-form visibility is computed from its
        /// current flags.
        /// </summary>
        private void FamilleTiersViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<FamilleTiers, FamilleTiersView> e)
        {
            SetVisibilitePourlesFormes(CurrentItem.FormesDocumentsUI, e.EntityView);
        }

        /// <summary>
        /// Steps run in this order: form visibility, central accounts, reset of customer-only
        /// fields for supplier-only families, then a rebuild of the tax list that keeps the taxes
        /// already checked.
        /// </summary>
        private void TypeFamilleTiers_Changed(object sender, UpdatablePropertyChangedEventArgs<FamilleTiers, FamilleTiersView, bool?> e)
        {
            SetVisibilitePourlesFormes(CurrentItem.FormesDocumentsUI, e.EntityView);

            // The accounting exercise is taken for the working date, or else the last open one,
            // for the company the application was entered with. Its code is needed to build
            // account keys.
            BusinessResult<ExoComptaSocie> resExo = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceaADateTravailOuDernierExerciceOuvert(InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId);
            BusinessResult<ParamGenCompta> resParamGenCompta = TiersDataProvider.ParamGenComptaUIService.DonnerElementAvecInfosCompta();
            // Merging lets one CheckBusinessResult report a failure from either call. The Value
            // null checks still guard the case where a call succeeds but returns nothing.
            resExo.Merge(resParamGenCompta);
            if (CheckBusinessResult(resExo) && resExo.Value != null && resParamGenCompta.Value != null)
            {
                RemplirSelonFamilleTiersCochee(resExo.Value, resParamGenCompta.Value, e.EntityView);
            }

            //On remet les valeurs par défaut pour les fromes documents
            Boolean? familleClient = CurrentItem.FamilleTiers.FamilleClient;
            // Only the supplier-only case (customer false, supplier true) clears customer-side
            // fields. A null customer flag or a family that is both leaves them as they are.
            if (familleClient != null && familleClient == false)
            {
                familleClient = CurrentItem.FamilleTiers.FamilleFournisseur;
                if (familleClient != null && familleClient == true)
                {
                    CurrentItem.FamilleTiers.CategorieTarifaire = null;
                    CurrentItem.FamilleTiers.EncoursAutorise = null;
                    CurrentItem.FamilleTiers.RepresentantId = null;
                    CurrentItem.FamilleTiers.EnvoiAutoEmail = false;
                    // The string "N" is the value this reset writes for TypeRegroupementRS.
                    CurrentItem.FamilleTiers.TypeRegroupementRS = "N";
                    foreach (FormeDocumentTiersUIView item in CurrentItem.FormesDocumentsUI)
                    {
                        // These are the two form types that SetVisibilitePourlesFormes collapses
                        // for a supplier-only family. Their mail and paper settings are cleared,
                        // and the copy count is set back to 1.
                        if (item.FormeDocumentTiers.TypeFormeDocument == TiersCst.TypeFormeDocumentEnum.PrimeurBC ||
                            item.FormeDocumentTiers.TypeFormeDocument == TiersCst.TypeFormeDocumentEnum.DEVIS)
                        {
                            item.FormeDocumentTiers.SetValueWithoutEdit<FormeDocumentTiersView, string>(FormeDocumentTiersView.FormMailProperty, null);
                            item.FormeDocumentTiers.SetValueWithoutEdit<FormeDocumentTiersView, string>(FormeDocumentTiersView.FormPapierProperty, null);
                            item.FormeDocumentTiers.SetValueWithoutEdit<FormeDocumentTiersView, Guid?>(FormeDocumentTiersView.FormModeleMailIdProperty, null);
                            item.FormeDocumentTiers.SetValueWithoutEdit<FormeDocumentTiersView, int?>(FormeDocumentTiersView.NbExemplairesProperty, 1);
                        }
                    }
                }
            }

            //On remet les taxes par défaut suivant le type cochée
            List<string> taxesCochees = new List<string>();
            // Codes of the checked taxes are kept before the list is cleared, so the selection
            // survives the rebuild.
            var taxesVues = from t in CurrentItem.Taxes where t.EstSelectionne.HasValue && t.EstSelectionne.Value select t;
            foreach (TaxeUIView item in taxesVues)
            {
                taxesCochees.Add(item.Code);
            }
            // Clearing comes before the query. If DonnerTaxesFiltrees fails, the list stays empty
            // and the previous selection is lost.
            CurrentItem.Taxes.Clear();
            // The filter is derived from the family's flags by
            // RenvoiTypeDocumentTaxeSelonFamilleTiers, so toggling a flag can change which taxes
            // are offered.
            BusinessResult<IEnumerable<Taxe>> resTaxe = this.InstanceFor<TaxeUIService>().DonnerTaxesFiltrees(FamilleTiersRules.RenvoiTypeDocumentTaxeSelonFamilleTiers(UpdatingEntity.CurrentItem.FamilleTiers), TypeTaxeEnum.PourTiers);
            if (CheckBusinessResult(resTaxe))
            {
                CurrentItem.Taxes.AddRangeEntityWithoutMove(FamilleTiersUIRules.ListeTaxeVersListeTaxeUI(resTaxe.Value));
            }
            // Only taxes offered by the new filter can be checked again. For example, if A and B
            // were checked and the new list is B and C, B ends checked, A disappears and C stays
            // unchecked.
            foreach (TaxeUIView item in CurrentItem.Taxes)
            {
                if (taxesCochees.Contains(item.Code))
                {
                    item.EstSelectionne = true;
                }
            }
        }

        /// <summary>
        /// Three independent blocks test both flags. With non-null flags at most one matches: both,
        /// customer-only or supplier-only. If either flag is null, or both are false, nothing
        /// changes. Each key is built by CompteComptableRules.CreateCompte from the view's account
        /// property, the entry company id and the exercise code.
        /// </summary>
        private void RemplirSelonFamilleTiersCochee(ExoComptaSocie unExercice, ParamGenCompta paramGenCompta, FamilleTiersView familleTiersView)
        {
            //Si client et fournisseur
            if (CurrentItem.FamilleTiers.FamilleClient != null)
            {
                if (CurrentItem.FamilleTiers.FamilleClient.Value)
                {
                    if (CurrentItem.FamilleTiers.FamilleFournisseur != null)
                    {
                        if (CurrentItem.FamilleTiers.FamilleFournisseur.Value)
                        {
                            // Both types: the customer, customer primeur and supplier accounts and
                            // both radicals are all taken from the central parameters.
                            CurrentItem.FamilleTiers.CompteClient = paramGenCompta.CompteCentralisateurClient;
                            CurrentItem.FamilleTiers.CompteClientKey = CompteComptableRules.CreateCompte(familleTiersView.CompteClient, InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId, unExercice.CodeExercice);
                            CurrentItem.FamilleTiers.ComptePrimeur = paramGenCompta.CompteCentralisateurClientPrimeur;
                            CurrentItem.FamilleTiers.ComptePrimeurKey = CompteComptableRules.CreateCompte(familleTiersView.ComptePrimeur, InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId, unExercice.CodeExercice);
                            CurrentItem.FamilleTiers.CompteFournisseur = paramGenCompta.CompteCentralisateurFournisseur;
                            CurrentItem.FamilleTiers.CompteFournisseurKey = CompteComptableRules.CreateCompte(familleTiersView.CompteFournisseur, InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId, unExercice.CodeExercice);
                            CurrentItem.FamilleTiers.RadicalCpteClient = paramGenCompta.RadicalComptesClients;
                            CurrentItem.FamilleTiers.RadicalCpteFournisseur = paramGenCompta.RadicalComptesFournisseurs;
                        }
                    }
                }
            }
            //Si client seulement
            if (CurrentItem.FamilleTiers.FamilleClient != null)
            {
                if (CurrentItem.FamilleTiers.FamilleClient.Value)
                {
                    if (CurrentItem.FamilleTiers.FamilleFournisseur != null)
                    {
                        if (!CurrentItem.FamilleTiers.FamilleFournisseur.Value)
                        {
                            // Customer-only: the customer and primeur accounts are set from the
                            // central parameters. The supplier account and key become null and the
                            // supplier radical becomes empty.
                            CurrentItem.FamilleTiers.CompteClient = paramGenCompta.CompteCentralisateurClient;
                            CurrentItem.FamilleTiers.CompteClientKey = CompteComptableRules.CreateCompte(familleTiersView.CompteClient, InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId, unExercice.CodeExercice);
                            CurrentItem.FamilleTiers.ComptePrimeur = paramGenCompta.CompteCentralisateurClientPrimeur;
                            CurrentItem.FamilleTiers.ComptePrimeurKey = CompteComptableRules.CreateCompte(familleTiersView.ComptePrimeur, InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId, unExercice.CodeExercice);
                            CurrentItem.FamilleTiers.CompteFournisseur = null;
                            CurrentItem.FamilleTiers.CompteFournisseurKey = null;
                            CurrentItem.FamilleTiers.RadicalCpteClient = paramGenCompta.RadicalComptesClients;
                            CurrentItem.FamilleTiers.RadicalCpteFournisseur = string.Empty;
                        }
                    }
                }
            }
            //Si fournisseur seulement
            if (CurrentItem.FamilleTiers.FamilleClient != null)
            {
                if (!CurrentItem.FamilleTiers.FamilleClient.Value)
                {
                    if (CurrentItem.FamilleTiers.FamilleFournisseur != null)
                    {
                        if (CurrentItem.FamilleTiers.FamilleFournisseur.Value)
                        {
                            // Supplier-only mirrors the customer-only case: the customer and
                            // primeur accounts and keys become null, the customer radical becomes
                            // empty, and only the supplier values are filled.
                            CurrentItem.FamilleTiers.CompteClient = null;
                            CurrentItem.FamilleTiers.CompteClientKey = null;
                            CurrentItem.FamilleTiers.ComptePrimeur = null;
                            CurrentItem.FamilleTiers.ComptePrimeurKey = null;
                            CurrentItem.FamilleTiers.CompteFournisseur = paramGenCompta.CompteCentralisateurFournisseur;
                            CurrentItem.FamilleTiers.CompteFournisseurKey = CompteComptableRules.CreateCompte(familleTiersView.CompteFournisseur, InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId, unExercice.CodeExercice);
                            CurrentItem.FamilleTiers.RadicalCpteClient = string.Empty;
                            CurrentItem.FamilleTiers.RadicalCpteFournisseur = paramGenCompta.RadicalComptesFournisseurs;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets each form's visibility from its type, the active modules and the family flags. Form
        /// types without a case keep their current visibility.
        /// </summary>
        private static void SetVisibilitePourlesFormes(ListView<FormeDocumentTiersUIView> view, FamilleTiersView e)
        {
            foreach (var item in view)
            {
                switch (item.FormeDocumentTiers.TypeFormeDocument)
                {
                    case TiersCst.TypeFormeDocumentEnum.DEVIS:
                        {
                            // DEVIS is visible only when the quote module is active and the family
                            // is not supplier-only. For example, with the module active, customer
                            // false and supplier true gives Collapsed, and both true gives
                            // Visible. With the module inactive, the flags are not read.
                            if (!InfosDossierUIContext.DefaultContext.PossedeModuleDevisActif || (InfosDossierUIContext.DefaultContext.PossedeModuleDevisActif && !e.FamilleClient.Value && e.FamilleFournisseur.Value))
                            {
                                item.FormeDocumentTiers.VisibiliteFormeDocument = System.Windows.Visibility.Collapsed;
                            }
                            else
                            {
                                item.FormeDocumentTiers.VisibiliteFormeDocument = System.Windows.Visibility.Visible;
                            }
                            break;
                        }
                    case TiersCst.TypeFormeDocumentEnum.PrimeurBC:
                        {
                            // Same rule as DEVIS, but driven by the BCResaPrim module flag.
                            if (!(InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif) || (InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif && !e.FamilleClient.Value && e.FamilleFournisseur.Value))
                            {
                                item.FormeDocumentTiers.VisibiliteFormeDocument = System.Windows.Visibility.Collapsed;
                            }
                            else
                            {
                                item.FormeDocumentTiers.VisibiliteFormeDocument = System.Windows.Visibility.Visible;
                            }
                            break;
                        }
                    case TiersCst.TypeFormeDocumentEnum.Confirmation:
                        {
                            // Without the BCResaPrim module, Confirmation is hidden for any family
                            // that has the customer flag and shown otherwise. With the module, it
                            // is always shown.
                            if (InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif == false)
                            {
                                if (e.FamilleClient.Value)
                                {
                                    item.FormeDocumentTiers.VisibiliteFormeDocument = System.Windows.Visibility.Collapsed;
                                }
                                else
                                {
                                    item.FormeDocumentTiers.VisibiliteFormeDocument = System.Windows.Visibility.Visible;
                                }
                            }
                            else
                            {
                                item.FormeDocumentTiers.VisibiliteFormeDocument = System.Windows.Visibility.Visible;
                            }
                            break;
                        }
                    case TiersCst.TypeFormeDocumentEnum.PrimeurFA:
                        {
                            // PrimeurFA is shown whatever the modules or flags.
                            item.FormeDocumentTiers.VisibiliteFormeDocument = System.Windows.Visibility.Visible;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// A new wrapper starts with an empty FamilleTiers and a generated form list. The null
        /// argument means there is no existing family to build from.
        /// </summary>
        private void FamilleTiersUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<FamilleTiersUI, FamilleTiersUIView> e)
        {
            e.NewEntity.FamilleTiers = new FamilleTiers();
            e.NewEntity.FormesDocumentsUI.AddRange(FormDocumentTiersUIRules.GenerationFormDocumentTiersUI(null));
        }

        /// <summary>
        /// If the family cannot be loaded, the error is reported and CurrentEntity keeps the
        /// previous entry. On success, a new wrapper is built completely before it is assigned.
        /// </summary>
        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<FamilleTiersListe, FamilleTiersListeView> e)
        {
            //On charge les infos de la famille tiers
            BusinessResult<FamilleTiers> resFamilleTiers = ServiceProviderHelper<IFamilleTiersService>.Instance.ChargerFamilleTiersParId(e.Entity.Id);
            if (CheckBusinessResult(resFamilleTiers))
            {
                // The billing company list is requested up front. It is added only if that result
                // passes the view's check, and a failure there does not stop the family from
                // loading.
                BusinessResult<IEnumerable<EntrepriseFacturante>> resEntreprise = e.View.Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerListe();
                //mettre à jours la liste des taxes
                FamilleTiersUI nouveauFamilleTiersUI = new FamilleTiersUI();
                nouveauFamilleTiersUI.FamilleTiers = resFamilleTiers.Value;
                if (e.View.CheckBusinessResult(resEntreprise))
                {
                    nouveauFamilleTiersUI.Entreprises.AddRange(resEntreprise.Value);
                }

                //Ajouter la liste des formes existantes
                foreach (var item in resFamilleTiers.Value.FormesDocuments)
                {
                    // The stored forms are wrapped first, because the generator below takes the
                    // wrapper as its input.
                    FormeDocumentTiersUI nouveauFormUI = new FormeDocumentTiersUI();
                    nouveauFormUI.FormeDocumentTiers = item;
                    nouveauFamilleTiersUI.FormesDocumentsUI.Add(nouveauFormUI);
                }

                //Générer les formes de documents
                List<FormeDocumentTiersUI> lstForm = FormDocumentTiersUIRules.GenerationFormDocumentTiersUI(nouveauFamilleTiersUI);
                // The generated list replaces the wrapped stored forms rather than adding to them,
                // so each form appears once.
                nouveauFamilleTiersUI.FormesDocumentsUI.Clear();
                nouveauFamilleTiersUI.FormesDocumentsUI.AddRange(lstForm);

                BusinessResult<IEnumerable<Taxe>> resTaxe = this.InstanceFor<TaxeUIService>().DonnerTaxesFiltrees(FamilleTiersRules.RenvoiTypeDocumentTaxeSelonFamilleTiers(nouveauFamilleTiersUI.FamilleTiers), TypeTaxeEnum.PourTiers);
                // Both a failed query and an empty result leave Taxes empty. In that case the
                // selection loop below marks nothing.
                if (CheckBusinessResult(resTaxe) && !EnumerableHelper.IsNullOrEmpty(resTaxe.Value))
                {
                    nouveauFamilleTiersUI.Taxes.AddRange(FamilleTiersUIRules.ListeTaxeVersListeTaxeUI(resTaxe.Value));
                }

                // A tax is checked when its code is among the family's stored codes. A stored code
                // that the current filter does not offer is not shown.
                if (!EnumerableHelper.IsNullOrEmpty(resFamilleTiers.Value.Taxes))
                {
                    foreach (var item in nouveauFamilleTiersUI.Taxes)
                    {
                        if (resFamilleTiers.Value.Taxes.Contains(item.Code))
                        {
                            item.EstSelectionne = true;
                        }
                    }
                }

                // Assigned last, so the screen sees the wrapper only once its forms and taxes are
                // complete.
                CurrentEntity = nouveauFamilleTiersUI;
            }
        }
        /// <summary>
        /// Acts only after a successful manager save. The entity's FormesDocuments and Taxes are
        /// rebuilt from the UI: every form is copied, and only checked tax codes are kept, so
        /// unchecking a tax removes it on save.
        /// </summary>
        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (e.Success)
            {
                CurrentEntity.FamilleTiers.FormesDocuments.Clear();
                CurrentEntity.FamilleTiers.Taxes.Clear();
                foreach (var item in CurrentEntity.FormesDocumentsUI)
                {
                    CurrentEntity.FamilleTiers.FormesDocuments.Add(item.FormeDocumentTiers);
                }
                foreach (var item in CurrentItem.Taxes)
                {
                    if (item.EstSelectionne.HasValue && item.EstSelectionne.Value)
                    {
                        CurrentEntity.FamilleTiers.Taxes.Add(item.Code);
                    }
                }

                // The service persists the entity with the collections rebuilt above. The interop
                // save and the list update run only when it succeeds.
                BusinessResult resultat = ServiceProviderHelper<IFamilleTiersService>.Instance.SauverFamilleTiers(CurrentEntity.FamilleTiers);
                if (CheckBusinessResult(resultat))
                {
                    //Sauver l'élément à l'interface Tiersgc
                    TiersInteropServiceProxy.Instance.SauverFamilleTiers(CurrentEntity.FamilleTiers.Id);

					// The list row is built from the saved entity. RespecterVisibilite then checks
					// it against the navigation list's entity filter.
					FamilleTiersListe FamilleTiersListe = FamilleTiersRules.FamilleTiersToFamilleTiesListe(CurrentEntity.FamilleTiers);
                    // A new family is added to the list only when it matches the filter. A
                    // modified one is updated when it still matches, or else removed. An entry
                    // that is neither added nor modified leaves the list unchanged.
                    if (CurrentItem.IsAdded)
                    {
						if (FamilleTiersRules.RespecterVisibilite(FamilleTiersListe, this.Manager.ListeNavigation.FiltreModule.FiltreEntite))
                        {
                            //Ajouter l'élément en cours de la liste
							this.Manager.AjouterElement(FamilleTiersListe);
                        }
                    }
                    else if (CurrentItem.IsModified)
                    {
                        //Mettre à jour l'élément en cours de la liste
						if (FamilleTiersRules.RespecterVisibilite(FamilleTiersListe, this.Manager.ListeNavigation.FiltreModule.FiltreEntite))
                        {
                            this.Manager.ModifierElement(FamilleTiersListe);
                        }
                        else
                        {
                            this.Manager.SupprimerElementCourant();
                        }
                    }
                }
                // This overwrites the manager's success flag with the service result. The
                // invalidation and lookup copy below run whether or not the service save
                // succeeded.
                e.Success = resultat.IsSuccess;
                this.InstanceFor<FamTiersUIService>().InvaliderListe();
                // Copies the saved family into the lookup's selected entity.
                CopierEntiteCouranteDansEntiteSelectionneeLookup(CurrentEntity.FamilleTiers);
            }
        }
        #endregion
        #region Autres
        /// <summary>
        /// A view property that defaults to false. It is read only in
        /// FamilleTiersViewInstance_SetDefaultValues, so it affects only entities whose defaults
        /// are set after it is assigned.
        /// </summary>
        public bool OuvertureDepuisFournisseur
        {
            get
            {
                return GetValue(OuvertureDepuisFournisseurProperty);
            }
            set
            {
                SetValue(OuvertureDepuisFournisseurProperty, value);
            }
        }
        /// <summary>
        /// Registered under the name "OuvertureDepuisFournisseur" with a default of false.
        /// </summary>
        public static readonly ViewValueProperty<SaisieFamilleTiersModule, bool> OuvertureDepuisFournisseurProperty =
            new ViewValueProperty<SaisieFamilleTiersModule, bool>("OuvertureDepuisFournisseur", false);
        /// <summary>
        /// When EstLogicielCuve is true, all four access codes return the same GeneralCV parameter
        /// code. Otherwise consultation, creation, modification and deletion each map to their own
        /// family-screen code.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
				return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres : IdentifiantsFonctionnalites.General.ParametreTiersFamillesConsultation;
            }
        }

        public override string CodeFonctionnaliteCreation
        {
            get
            {
				return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres : IdentifiantsFonctionnalites.General.ParametreTiersFamillesCreation;
            }
        }

        public override string CodeFonctionnaliteModification
        {
            get
            {
				return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres : IdentifiantsFonctionnalites.General.ParametreTiersFamillesModification;
            }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get
            {
				return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres : IdentifiantsFonctionnalites.General.ParametreTiersFamillesSuppression;
            }
        }
        #endregion
        #region Exported Sort

        /// <summary>
        /// Exposes the command instance stored in the view property registered below.
        /// </summary>
        public ViewCommand ExportExcelCommand
        {
            get
            {
                return GetValue(ExportExcelCommandProperty);
            }
        }

        /// <summary>
        /// The handlers are static and reach the module through e.EntityView. CanExecute follows
        /// ExporterContenuListeDansExcelCanExecute, so the command is disabled while FamilleTiers
        /// is null.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieFamilleTiersModule> ExportExcelCommandProperty =
            new ViewCommandProperty<SaisieFamilleTiersModule>("ExportExcelCommand", ExportExcelCommandProperty_Execute, ExportExcelCommandProperty_CanExecute);

        static void ExportExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieFamilleTiersModule> e)
        {
            e.CanExecute = e.EntityView.ExporterContenuListeDansExcelCanExecute;
        }

        static void ExportExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieFamilleTiersModule> e)
        {
            e.EntityView.ExporterContenuListeDansExcel();
        }

        public ViewCommand ImprimerCommand
        {
            get
            {
                return GetValue(ImprimerCommandProperty);
            }
        }

        /// <summary>
        /// Registered with an execute handler only. ImprimerListe does nothing when FamilleTiers is
        /// null.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieFamilleTiersModule> ImprimerCommandProperty =
            new ViewCommandProperty<SaisieFamilleTiersModule>("ImprimerCommand", ImprimerCommandProperty_Execute);

        static void ImprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieFamilleTiersModule> e)
        {
            e.EntityView.ImprimerListe();
        }

        public ViewCommand ExportPressePapiersCommand
        {
            get
            {
                return GetValue(ExportPressePapiersCommandProperty);
            }
        }

        /// <summary>
        /// Registered with an execute handler only, like printing. It calls the private copy
        /// helper, which the static handler can reach because it belongs to the same class.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieFamilleTiersModule> ExportPressePapiersCommandProperty =
            new ViewCommandProperty<SaisieFamilleTiersModule>("ExportPressePapiersCommand", ExportPressePapiersCommandProperty_Execute);

        static void ExportPressePapiersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieFamilleTiersModule> e)
        {
            e.EntityView.CopierSelectionListeDansPressePapiers();
        }

        /// <summary>
        /// Returns false while FamilleTiers is null; otherwise it returns that object's own answer.
        /// </summary>
        public bool ExporterContenuListeDansExcelCanExecute
        {
            get
            {
                if (FamilleTiers == null)
                {
                    return false;
                }
                return FamilleTiers.ExporterContenuListeDansExcelCanExecute;
            }
        }

        /// <summary>
        /// Does nothing when FamilleTiers is null.
        /// </summary>
        public void ExporterContenuListeDansExcel()
        {
            if (FamilleTiers != null)
            {
                FamilleTiers.ExporterContenuListeDansExcel();
            }
        }

        /// <summary>
        /// Private and reached only through the clipboard command handler. It does nothing when
        /// FamilleTiers is null.
        /// </summary>
        private void CopierSelectionListeDansPressePapiers()
        {
            if (FamilleTiers != null)
            {
                FamilleTiers.CopierSelectionListeDansPressePapiers();
            }
        }

        public void ImprimerListe()
        {
            if (FamilleTiers != null)
            {
                FamilleTiers.ImprimerListe();
            }
        }
        #endregion

        #region IComptaUIRulesDataProvider

        /// <summary>
        /// The IComptaUIRulesDataProvider members forward to the data providers resolved through
        /// InstanceFor, and they return the BusinessResult unchanged for the caller to check.
        /// </summary>
        public BusinessResult<ComptaDossierParam> DonnerDossierParam()
        {
            return InstanceFor<ComptaDataProvider>().ComptaDossierParamUIService.DonnerElement();
        }

        /// <summary>
        /// The company Guid is passed straight to EntrepriseFacturanteUIService.DonnerElement.
        /// </summary>
        public BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturante(Guid societe)
        {
            return InstanceFor<GC.Common.CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(societe);
        }

        /// <summary>
        /// Forwards the account and criteria to ComptesBusinessDataProvider.LireCompte, with a
        /// fixed false as the third argument.
        /// </summary>
        public BusinessResult<Compte> DonnerCompte(Compte compte, CriteresListeComptes criteres)
        {
            return InstanceFor<ComptesBusinessDataProvider>().LireCompte(compte, criteres, false);
        }
        #endregion IComptaUIRulesDataProvider
    }
}
