/*
 * Handles entry of five-percent purchase stock movements: it loads, saves and deletes one
 * AchatCinqPourcent at a time through IAchatCinqPourcentService and keeps the EnteteMvtListe
 * navigation list in step with those changes. The constructor wires the manager events and then
 * opens a new entry. On save, a missing vintage is first created from the year of the purchase
 * date. The purchase is saved only once a vintage id exists. Cost prices are then pushed from the
 * saved details when stock valuation is enabled. Stock parameters are read once and cached in a
 * field that the getter and the cost-price update share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.Windows.Data;
using FamArt = Lanlavik.GC.GestionCom.Produits.FamArt;
using FamArtUIService = Lanlavik.GC.GestionCom.Produits.FamilleArticle.FamArtUIService;
using MillesimeCarac = Lanlavik.GC.GestionCom.Produits.MillesimeCarac;
using MillesimeInteropServiceProxy = Lanlavik.GC.GestionCom.Interop.MillesimeInteropServiceProxy;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Stock.Views;
using StockCst = Lanlavik.GC.GestionCom.Stock.StockCst;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class SaisieAchatCinqPourcentModule : SaisieMetierUIItemModule<AchatCinqPourcentUI, AchatCinqPourcentUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>
    {
        /// <summary>
        /// Cache for the stock parameters. It is filled only by the ParamStock getter and never
        /// reset here, so settings changed after the first read are not seen by this instance.
        /// </summary>
        private ParamStock _paramStock;

        /// <summary>
        /// Every handler is subscribed before the final Manager.Add(), so the new empty entry the
        /// module opens on already has its save, delete and navigation events wired.
        /// </summary>
        public SaisieAchatCinqPourcentModule()
            : base(true)
        {
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;

            // IW00051303 - Modif du champs en fonction du parametre
            BusinessResult businessResult;
            // The label choice depends only on the returned flag; CheckBusinessResult reports a
            // failure but does not stop the label from being set.
            bool usedMillesime = ServiceProviderHelper<IVinAlcService>.Instance.ExisterVinAlcMillesime(out businessResult);
            CheckBusinessResult(businessResult);
            if (usedMillesime)
            {
                this.LibelleCampagneMillesime = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieAchatCinqPourcentForm.Millesime");
            }
            else
            {
                this.LibelleCampagneMillesime = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieAchatCinqPourcentForm.Campagne");
            }
            // IW00051303 - fin

            Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.SaisieMvtStockAchatCinqPourcent;
            this.Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieAchatCinqPourcentForm.Commentaire"); // IW00050126
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;
            Manager.OnNavigationChanged += this.Manager_OnNavigationChanged;
            Manager.OnNeedSelection += this.Manager_OnNeedSelection;
            this.Manager.Add();
        }

        /// <summary>
        /// Marks as selected the navigation row whose Id equals the loaded purchase, so the list
        /// highlights the entry on screen.
        /// </summary>
        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            e.Selection = e.Entity.Id.IsEqual(this.CurrentItem.AchatCinqPourcent.Id);
        }

        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Navigation counts as successful only if the purchase behind the chosen row could be
            // loaded and made current.
            e.Sucess = this.ChargerAchatCinqPourcentParId(e.Entity.Id);
        }

        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            this.CommandBindingSaisieMetier(e);
        }

        #region methodes privees

        #region Chargement

        /// <summary>
        /// An empty id skips the service call, and entiteChargee stays null, so the method returns
        /// false. On success the loaded entity is wrapped in a new UI object and made current; the
        /// result needs both a passing check and a non-null entity.
        /// </summary>
        private bool ChargerAchatCinqPourcentParId(Guid achatId)
        {
            BusinessResult result = new BusinessResult();
            AchatCinqPourcentUI entiteChargee = null;
            if (!achatId.IsNullOrEmpty())
            {
                BusinessResult<AchatCinqPourcent> achatCinqPourcentBus = ServiceProviderHelper<IAchatCinqPourcentService>.Instance.ChargerParId(achatId);
                result.Merge(achatCinqPourcentBus);
                if (achatCinqPourcentBus.Value != null && result.IsSuccess)
                {
                    entiteChargee = new AchatCinqPourcentUI { AchatCinqPourcent = achatCinqPourcentBus.Value };
                    Manager.MoveCurrentTo(entiteChargee);
                }
            }
            return CheckBusinessResult(result) && entiteChargee != null;
        }
        #endregion

        #region gestion Evenement
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            // IW00039848 - Utilisation de la methode sans merge car le retour est un book non utile ici.
            BusinessResult businessResult = ServiceProviderHelper<IAchatCinqPourcentService>.Instance.SupprimerParId(this.CurrentItem.Entity.AchatCinqPourcent.Id);
            // If the service deletion fails, the event is flagged as failed and the navigation
            // list is left unchanged. The row is removed only after the server confirms the
            // deletion.
            if (!this.CheckBusinessResult(businessResult))
            {
                e.Success = false;
                return;
            }
            this.Manager.SupprimerElementCourant();
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            BusinessResult resultSauvegarde = new BusinessResult();
            // A purchase without a vintage gets one created from the harvest year that
            // RecolteRules derives from the purchase date. On failure CreerMillesimeManquant
            // returns Guid.Empty after reporting its own error.
            if (CurrentEntity.AchatCinqPourcent.MillesimeId.IsNullOrEmpty())
            {
                CurrentEntity.AchatCinqPourcent.MillesimeId = this.CreerMillesimeManquant(RecolteRules.DonnerAnneeMillesimeRecolte(CurrentEntity.AchatCinqPourcent.Dt));
            }
            // A still-empty vintage id means creation failed, so the purchase is not sent to the
            // service at all.
            if (!CurrentEntity.AchatCinqPourcent.MillesimeId.IsNullOrEmpty())
            {
                BusinessResult<AchatCinqPourcent> achatCinqPourcentResult = ServiceProviderHelper<IAchatCinqPourcentService>.Instance.Sauver(CurrentEntity.AchatCinqPourcent);
                resultSauvegarde.Merge(achatCinqPourcentResult);
                if (resultSauvegarde.IsSuccess && achatCinqPourcentResult.Value != null)
                {
                    // The server copy replaces the edited one so that server-side values such as
                    // the id are shown, and Refresh updates the bound view.
                    CurrentEntity.AchatCinqPourcent = achatCinqPourcentResult.Value;
                    CurrentItem.AchatCinqPourcent.Refresh();
                    // Only a purchase not yet in the navigation list is added. A first save makes
                    // the new entry appear, and re-saving an existing one adds no duplicate row.
                    if (!Manager.ListeNavigation.CurrentItems.Any(x => x.Entity.Id == CurrentEntity.AchatCinqPourcent.Id))
                    {
                        var entiteListeNavigation = new EnteteMvtListe();
                        AffecterEntiteNavigation(entiteListeNavigation, CurrentEntity.AchatCinqPourcent);
                        Manager.AjouterElement(entiteListeNavigation);
                    }
                    // Cost prices are updated only when the save succeeded, from the saved details;
                    // its result is merged so any error surfaces in the same report.
                    resultSauvegarde.Merge(this.MettreAJourPrixRevient(CurrentEntity.AchatCinqPourcent.UniteVolume));
                }
            }
            // One report covers both the save and the cost-price update errors.
            this.CheckBusinessResult(resultSauvegarde);
        }

        #region prix de revient

        /// <summary>
        /// Returns an empty result when parameters are missing or valuation is off. Otherwise it
        /// sends one entry per detail line; a product on two lines yields two entries. In
        /// hectolitres the unit price is divided by 100: 250 becomes 2.5, formatted with the
        /// current culture, for example "2,5" under a French culture.
        /// </summary>
        private BusinessResult MettreAJourPrixRevient(StockCst.UnitesVolEnum uniteVol)
        {
            BusinessResult businessResult = new BusinessResult();
            if ((ParamStock != null) && (ParamStock.ValorisationStock))
            {
                List<ArticlePrixRevient> donneesCalcul = new List<ArticlePrixRevient>();
                foreach (var AchatDetail in CurrentItem.AchatCinqPourcent.ListeDetails)
                {
                    donneesCalcul.Add(new ArticlePrixRevient
                    {
                        PrixRevient = Convert.ToString((uniteVol != StockCst.UnitesVolEnum.Hectolitre ? AchatDetail.PrixUnitaire : AchatDetail.PrixUnitaire / 100), System.Globalization.CultureInfo.CurrentCulture),
                        ProduitId = AchatDetail.ProduitId
                    });
                }
                businessResult = PrixRevientUIService.MettreAJourPrixRevient(donneesCalcul);
            }
            return businessResult;
        }
        #endregion

        private Guid CreerMillesimeManquant(int annee)
        {
            var real = new BusinessResult();
            // The next code element for the vintage notion is required to build the new vintage's
            // code; if it cannot be obtained, nothing is created.
            CompoCodeElement compoCodeMillesime = this.InstanceFor<ProduitDataProvider>().CompoCodeUIService.DonnerElementSuivantNotion(ProduitCst.CompoCodeNotion.Millesime, out var realselected);
            real.Merge(realselected);
            if (!this.CheckBusinessResult(real))
            {
                return Guid.Empty;
            }
            var map = new List<MillesimeCarac>();
            var res = MillesimeCaracRules.CreerMillesimeCaracAPartirDeMillesime(annee, compoCodeMillesime);
            map.Add(res);

            // The vintage is saved as a one-element list; its errors are merged into the same
            // result before checking.
            MillesimeInteropServiceProxy.Instance.Sauver(map, null, null, null, null, out var realimess);
            real.Merge(realimess);
            if (!this.CheckBusinessResult(real))
            {
                return Guid.Empty;
            }

            // Invalidates the cached vintage list so later lookups see the newly created vintage.
            this.InstanceFor<MillesimeUIService>().InvaliderListe();
            return res.Millesime.Id;
        }

        /// <summary>
        /// Copies the fields the navigation row displays. A comment longer than 50 characters keeps
        /// only its first 50, for example a 60-character comment loses its last 10, and a null
        /// comment stays null.
        /// </summary>
        private static void AffecterEntiteNavigation(EnteteMvtListe entiteARajouter, AchatCinqPourcent entiteAchat)
        {
            entiteARajouter.Libelle = entiteAchat.Commentaire;
            // II00049917
            // Taille de l'entite en base de donn?es
            if (entiteARajouter.Libelle != null && entiteARajouter.Libelle.Length > 50)
            {
                entiteARajouter.Libelle = entiteARajouter.Libelle.Substring(0, 50);
            }
            // Fin II00049917
            entiteARajouter.Dt = entiteAchat.Dt;
            entiteARajouter.NrPiece = entiteAchat.NrPiece;
            // The Id copied here is what the selection handler and the duplicate check in the save
            // handler compare against.
            entiteARajouter.Id = entiteAchat.Id;
        }

        #endregion

        #endregion

        #region proprietes

        #region Proprietes pour Vue

        /// <summary>
        /// Queries the stock parameters on every read rather than using the cached ParamStock. The
        /// column is Visible only when the call succeeds and valuation is on; otherwise it is
        /// Collapsed.
        /// </summary>
        public Visibility VisibilitePrixUnitaire
        {
            get
            {
                BusinessResult businessResult;
                var paramStock = this.InstanceFor<ParamStockUIService>().DonnerElement(out businessResult);
                if (this.CheckBusinessResult(businessResult))
                {
                    if (paramStock != null && paramStock.ValorisationStock == true)
                    {
                        return Visibility.Visible;
                    }
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary> Proprietes de visibilit? de la colonne Lot </summary>
        public Visibility ColLotVisibilite
        {
            get
            {

                // Defaults to Hidden, not Collapsed, when the family list cannot be read or is
                // empty.
                Visibility ColLotVisibilite = Visibility.Hidden;
                // The article families are fetched again on every read of this property.
                BusinessResult<IEnumerable<FamArt>> result = this.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerListe();

                if (CheckBusinessResult(result))
                {
                    if (result.Value.IsNotNullOrEmpty())
                    {
                        // When families exist, visibility follows
                        // EstFamilleGestionDeLotObligatoire over the whole family list.
                        ColLotVisibilite = BoolToVisibility(result.Value.ToList().EstFamilleGestionDeLotObligatoire());
                    }
                }
                return ColLotVisibilite;
            }
        }

        /// <summary>
        /// Set once in the constructor to either the vintage or the campaign caption.
        /// </summary>
        public String LibelleCampagneMillesime { get; set; }

        #endregion

        #region acces service

        private StockDataProvider StockDataProvider
        {
            get
            {
                return this.InstanceFor<StockDataProvider>();
            }
        }

        /// <summary>
        /// Loaded lazily on first read. If the service returns null, the field stays null, so each
        /// later read calls the service again.
        /// </summary>
        public ParamStock ParamStock
        {
            get
            {
                if (this._paramStock == null)
                {
                    BusinessResult businessResult;
                    _paramStock = this.StockDataProvider.ParamStockUIService.DonnerElement(out businessResult);
                    this.CheckBusinessResult(businessResult);
                }
                return this._paramStock;
            }
        }
        #endregion

        #endregion
        #region implementation metier

        /// <summary>
        /// Returns 0 while no purchase is attached to the current item.
        /// </summary>
        public override Int32 NrPieceSaisieMetier
        {
            get
            {
                if (CurrentItem.AchatCinqPourcent == null)
                {
                    return 0;
                }
                return (CurrentItem.AchatCinqPourcent.NrPiece.Value);
            }
        }

        /// <summary>
        /// Same entry type the constructor gives the navigation list, so the list and this module
        /// address the same kind of movement.
        /// </summary>
        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get
            {
                return StockCst.IEnteteMvtSaisie.SaisieMvtStockAchatCinqPourcent;
            }
        }

        /// <summary>
        /// Each rights code below points to the five-percent purchase entries of the stock rights
        /// identifiers, one per action: edition, creation, modification, deletion and consultation.
        /// </summary>
        public override String CodeFonctionnaliteedition
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockAchatCinqPourcentEdition;
            }
        }

        public override String CodeFonctionnaliteCreation
        {
            get { return Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.Stocks.MvtStockAchatCinqPourcentCreation; }
        }

        public override String CodeFonctionnaliteModification
        {
            get { return Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.Stocks.MvtStockAchatCinqPourcentModification; }
        }

        public override String CodeFonctionnaliteSuppression
        {
            get { return Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.Stocks.MvtStockAchatCinqPourcentSuppression; }
        }

        public override String CodeFonctionnaliteConsultation
        {
            get { return Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.Stocks.MvtStockAchatCinqPourcentConsultation; }
        }
        #endregion

    }
}
