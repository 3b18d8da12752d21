/*
 * Drives the entry screen for blocked-wine stock movements. It loads the navigation list, starts
 * on a new item, and answers the manager's save, delete, navigation and selection events by
 * calling ISaisieVinBloqueService and keeping the navigation list in step with the saved entity.
 * After each save or delete it invalidates the stock provider's VinBloquePdt list, which
 * SaisieVinDebloqueModule reads to build its lines. It also supplies lookups for products, article
 * families and VinAlc records (the last cached in the module), plus rights, title and visibility
 * values that depend on the dossier's cellar-register settings.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Diagnostics;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Droits;
    using Lanlavik.GC.ComptaMat;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
    using Lanlavik.GC.GestionCom.Stock.SaisieVinBloque;
    using Lanlavik.Globalization;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Représente le module du formulaire de saisie d'un vin bloqué.
    /// </summary>
    public class SaisieVinBloqueModule : UIItemModuleGC<VinBloque, SaisieVinBloque.VinBloqueView, VinBloqueListe, VinBloqueListeNavigationModule>, IStockProduit, ISaisieVinBloqueModule
    {
        #region IStockProduit Members

        /// <summary>
        /// Returns Guid.Empty while there is no current item, so callers get a value rather than a
        /// null reference.
        /// </summary>
        public Guid CurrentItemDepotId
        {
            get { return this.CurrentItem != null ? this.CurrentItem.DepotId : Guid.Empty; }
        }

        public Guid CurrentItemSocieteId
        {
            get { return this.CurrentItem != null ? this.CurrentItem.SocieteId : Guid.Empty; }
        }
        #endregion

        /// <summary>
        /// Initialise une nouvelle instance du SaisieVinBloqueModule.
        /// </summary>
        public SaisieVinBloqueModule()
        {
            // The VinAlc cache starts empty and lasts as long as the module; entries are only ever
            // added, never removed.
            _vinAlcListe = new List<VinAlc>();
            // Handlers are attached before the list is loaded and a new item is added, so the
            // manager's events from then on reach this module, and the screen opens on a new,
            // unsaved entry.
            this.Manager.SaveExecuted += Manager_SaveExecuted;
            this.Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;
            this.Manager.OnNeedSelection += Manager_OnNeedSelection;
            this.Manager.OnNavigationChanged += Manager_OnNavigationChanged;
            this.Manager.ListeNavigation.ChargerListe();
            this.Manager.Add();
        }

        /// <summary>
        /// Each of the four rights codes maps the matching consultation, creation, modification or
        /// deletion action to the blocked-wine stock movement identifiers.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockVinBloquesConsultation; }
        }

        public override string CodeFonctionnaliteCreation
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockVinBloquesCreation; }
        }

        public override string CodeFonctionnaliteModification
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockVinBloquesModification; }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockVinBloquesSuppression; }
        }

        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<VinBloqueListe, EntityViewBase<VinBloqueListe>> e)
        {
            // Navigation succeeds only if the selected id reloads a non-null entity without
            // violations, as decided in ChargerParId.
            e.Sucess = ChargerParId(e.Entity.Id);
        }

        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<VinBloqueListe, EntityViewBase<VinBloqueListe>> e)
        {
            // Selects the list entry whose id matches the current item, so the navigation list
            // marks the record being edited.
            if (e.Entity.Id.Equals(this.CurrentItem.Id))
            {
                e.Selection = true;
            }
        }

        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            // With no current entity nothing is deleted and e.Success keeps the value the manager
            // gave it.
            if (this.CurrentEntity != null)
            {
                BusinessResult result;
                ServiceProviderHelper<ISaisieVinBloqueService>.Instance.SupprimerParId(this.CurrentItem.Id, out result);

                // On a failed deletion the navigation entry stays and the cache is not
                // invalidated.
                if (!CheckBusinessResult(result))
                {
                    e.Success = false;
                    return;
                }
                this.Manager.SupprimerElementCourant();
                e.Success = true;
                InvaliderCache();
            }
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Runs only when the manager reports success. An added item goes through Ajouter, a
            // modified one through Modifier, and an unchanged one goes straight to invalidation.
            // InvaliderCache runs even when Ajouter or Modifier set e.Success to false.
            if (e.Success)
            {
                if (this.CurrentItem.IsAdded)
                {
                    Ajouter(e);
                }
                else if (this.CurrentItem.IsModified)
                {
                    Modifier(e);
                }
                InvaliderCache();
            }
        }

        /// <summary>
        /// Clears the stock provider's cached VinBloquePdt list so the next reader reloads blocked
        /// balances; the form also calls this when the blocking-type control is pressed.
        /// </summary>
        public void InvaliderCache()
        {
            InstanceFor<Lanlavik.GC.GestionCom.Stock.StockDataProvider>(Lanlavik.GC.Common.DataProviderGCBase<Lanlavik.GC.GestionCom.Stock.StockDataProvider, Lanlavik.GC.GestionCom.Stock.StockRequetesCache>.DefaultDescription).VinBloquePdtUIService.InvaliderListe();
        }

        private void Modifier(ExecutedEventArgs e)
        {
            BusinessResult res;
            ServiceProviderHelper<ISaisieVinBloqueService>.Instance.Modifier(this.CurrentEntity, out res);
            
            // On failure the navigation list is left as it was and the service result goes to
            // ThrowBusinessResult.
            if (!res.IsSuccess)
            {
                e.Success = false;
                ThrowBusinessResult(res);
                return;
            }
            // The navigation row is rebuilt from the edited entity, not reloaded from the service.
            this.Manager.ModifierElement(AffecterEntiteNavigation());
            e.Success = true;
        }

        private bool ChargerParId(Guid vinBloqueId)
        {
            VinBloque vinBloque;
            BusinessResult result;
            vinBloque = ServiceProviderHelper<ISaisieVinBloqueService>.Instance.ChargerParId(vinBloqueId, out result);

            // Violations take precedence over a returned entity. A null entity without violations
            // also yields false and leaves CurrentEntity unchanged.
            if (result.HasViolations())
            {
                ThrowBusinessResult(result);
                return false;
            }
            else if (vinBloque != null)
            {
                this.CurrentEntity = vinBloque;
                return true;
            }
            return false;
        }

        private void Ajouter(ExecutedEventArgs e)
        {
            Guid id;
            int nrPiece;
            BusinessResult businessResConsultation;
            BusinessResult businessResAjout;
            // The service hands back the new id and the piece number it assigned.
            ServiceProviderHelper<ISaisieVinBloqueService>.Instance.Ajouter(this.CurrentEntity, out id, out nrPiece, out businessResAjout);
           
            if (!businessResAjout.IsSuccess)
            {
                e.Success = false;
                ThrowBusinessResult(businessResAjout);
                return;
            }

            // Reloads the saved entity by its new id so CurrentEntity carries server-set values
            // such as NrPiece; the reload result is merged into the add result.
            this.CurrentEntity = ServiceProviderHelper<ISaisieVinBloqueService>.Instance.ChargerParId(id, out businessResConsultation);
            businessResAjout.Merge(businessResConsultation);
            // The navigation entry is added and success is set before the merged violations are
            // reported.
            this.Manager.AjouterElement(AffecterEntiteNavigation());
            e.Success = true;

            if (businessResAjout.HasViolations())
            {
                ThrowBusinessResult(businessResAjout);
            }
        }

        private VinBloqueListe AffecterEntiteNavigation()
        {
            // Builds the light navigation row from CurrentEntity by copying its id, piece number,
            // date and action type.
            VinBloqueListe vinBloqueListe;
            vinBloqueListe = new VinBloqueListe();
            vinBloqueListe.Id = this.CurrentEntity.Id;
            vinBloqueListe.NrPiece = this.CurrentEntity.NrPiece;
            vinBloqueListe.Dt = this.CurrentEntity.Dt;
            vinBloqueListe.TypeActionId = this.CurrentEntity.TypeActionId;

            if (!string.IsNullOrEmpty(this.CurrentEntity.Commentaire))
            {
                string commentaire = this.CurrentEntity.Commentaire;

                // The list comment keeps only its first 50 characters, so an 80-character comment
                // keeps characters 0 to 49. A null or empty comment leaves the row's Commentaire
                // unset.
                if (commentaire.Length > 50)
                {
                    commentaire = commentaire.Substring(0, 50);
                }

                vinBloqueListe.Commentaire = commentaire;
            }

            return vinBloqueListe;
        }

        public static RightType MillesimeRight
        {
            get
            {
                // Millesime is a mandatory field when the Millesime concept is visible in the
                // ComptaMat settings, and hidden otherwise.
                return VisibiliteComptaMatUIService.EstVisibleConcept(VisibiliteComptaMatEnum.Millesime) ? RightType.Mandatory : RightType.Hidden;
            }
        }

        private SocieDepotEmpltControlManager _fournisseurDonneesSocieDepotEmplt;

        public SocieDepotEmpltControlManager FournisseurDonneesSocieDepotEmplt
        {
            get
            {
                // Created once, on first access, with this module as argument; the module exposes
                // the depot and company ids through IStockProduit.
                if (_fournisseurDonneesSocieDepotEmplt == null)
                {
                    _fournisseurDonneesSocieDepotEmplt = new SocieDepotEmpltControlManager(this);
                }

                return _fournisseurDonneesSocieDepotEmplt;
            }
        }

        public static string TitreForm
        {
            get
            {
                // Picks the cellar-register title when EstRegistreDeCave holds for the two module
                // flags of the default dossier context, and the standard title otherwise.
                if (ApplicationRules.EstRegistreDeCave(UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif))
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieVinBloqueForm.FormTitleRCC");
                }
                else
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieVinBloqueForm.FormTitle");
                }
            }
        }

        private ProduitDataProvider produitProvider
        {
            get
            {
                // Resolved on each access through InstanceFor with the default description; the
                // module stores nothing.
                return InstanceFor<ProduitDataProvider>(DataProviderGCBase<ProduitDataProvider, ProduitRequetesCache>.DefaultDescription);
            }
        }

        Produits.Produit ISaisieVinBloqueModule.Produit(System.Guid produitId)
        {
            // A null or empty id returns null without a service call. Otherwise the element's
            // business result goes through ThrowBusinessResult before the element is returned.
            if (!GuidHelper.IsNullOrEmpty(produitId))
            {
                BusinessResult res;
                var ret = produitProvider.ProduitUIService.DonnerElement(produitId, out res);
                ThrowBusinessResult(res);

                return ret;
            }

            return null;
        }

        private List<VinAlc> _vinAlcListe;

        public VinAlc VinAlc(Guid VinAlcId)
        {
            // An empty id returns null. A cached entry is returned without a service call. On a
            // miss the record is loaded, and only a successful non-null load is cached, so a null
            // result is fetched again on the next call. A failed load returns null.
            if (!VinAlcId.Equals(Guid.Empty))
            {
                if (_vinAlcListe.Exists(vinAlcItem => GuidHelper.IsEqual(vinAlcItem.Id, VinAlcId)))
                {
                    return _vinAlcListe.Find(vinAlcItem => GuidHelper.IsEqual(vinAlcItem.Id, VinAlcId));
                }
                else
                {
                    BusinessResult result;
                    VinAlc vinAlc = ServiceProviderHelper<IVinAlcService>.Instance.ChargerParId(VinAlcId, out result);
                    bool chargement = CheckBusinessResult(result);

                    if (chargement)
                    {
                        if (vinAlc != null)
                        {
                            _vinAlcListe.Add(vinAlc);
                        }
                        return vinAlc;
                    }
                }
            }
            return null;
        }

        FamArt ISaisieVinBloqueModule.FamArt(System.Guid famArtId)
        {
            // Follows the same pattern as Produit, with no lookup for a null or empty id.
            if (!GuidHelper.IsNullOrEmpty(famArtId))
            {
                BusinessResult res;
                var ret = produitProvider.FamArtUIService.DonnerElement(famArtId, out res);
                ThrowBusinessResult(res);

                return ret;
            }

            return null;
        }

        /// <summary>
        /// Obtient la visibilité de la section "Type de blocage" et des boutons "Blocage"/"Déblocage"
        /// </summary>
        public System.Windows.Visibility VisibiliteTypeBlocageDeblocage
        {
            // Shows the blocking-type section only outside cellar-register mode, the opposite of
            // the condition that selects the register title.
            get { return BoolToVisibility(!ApplicationRules.EstRegistreDeCave(UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)); }
        }
    }
}
