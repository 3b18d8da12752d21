/*
 * A UI module that prepares and closes old monthly DRM declarations for one fiscal entity.
 * Initialiser loads the entity's DRM months and stores the closable month on the current item.
 * Cloturer, called after the dialog is confirmed, builds a new DRM for that month and runs the
 * stock transfer check. It then loads the campaign and asks the DRM service to close the old
 * months up to the last day of that month. It ends by invalidating the campaign cache entry. Each
 * step merges its result into one BusinessResult and stops as soon as CheckBusinessResult rejects
 * it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using Lanlavik.GC;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Contracts;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Validation;
using Lanlavik.Windows.Resources;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Resources;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class SaisieDRMClotureMoisAncienModule : UIItemModule<DRMClotureMoisAncienUI, DRMClotureMoisAncienUIView>
    {
        #region Champs privés

        /// <summary>
        /// Nom du fichier de ressources local .
        /// </summary>
        private const string SAISIEDRMCLOTUREMOISANCIENRESX = "ComptaMat.Declarations.SaisieDRMClotureMoisAncienForm";

        #endregion // Champs privés.
        #region Constructeur / Initialisation

        static SaisieDRMClotureMoisAncienModule()
        {
        }

        /// <summary>
        /// Constructor .
        /// </summary>
        public SaisieDRMClotureMoisAncienModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // Creates the current item at construction, so CurrentItem is available when
            // Initialiser is called.
            Manager.Add();
        }

        /// <summary>
        /// Puts the item in edit mode if needed, then copies the two arguments in before computing
        /// the closable month, because DRMRules.MoisAncienCloturable uses
        /// CurrentItem.MoisDeclaration.
        /// </summary>
        public void Initialiser(Guid entrFiscId, DateTime moisDeclaration)
        {
            // Si on n'est pas en modif on passe en mode "Edit" .
            if (!CurrentItem.IsEditing)
                CurrentItem.BeginEdit();

            CurrentItem.EntrFiscId = entrFiscId;
            CurrentItem.MoisDeclaration = moisDeclaration;

            // Récupérer le mois ancien cloturable .
            BusinessResult result;
            DateTime moisCloturable = DRMRules.MoisAncienCloturable(ServiceProviderHelper<IImpressionDRMService>.Instance.ChargerListeMoisDRM(entrFiscId, out result), CurrentItem.MoisDeclaration);
            // Wrapping the assignment in BeginEdit/EndEdit commits the new Mois on the nested
            // item, which is what the view's dependent right types follow.
            CurrentItem.MoisACloturer.BeginEdit();
            CurrentItem.MoisACloturer.Mois = moisCloturable;
            CurrentItem.MoisACloturer.EndEdit();
        }

        /// <summary>
        /// Computes, for each non-commercialisable stock detail to transfer, the earliest date from
        /// which its lot may be sold, keeps the minimum, and adds an error when that minimum falls
        /// before the month to close. It returns early with the merged result on the first failing
        /// load.
        /// </summary>
        private BusinessResult ControlerTransfertNonCommercialisable()
        {
            BusinessResult brTotal = new BusinessResult();

            // Only checked when at least one of the two cellar register modules is active;
            // otherwise an empty, successful result is returned.
            if (!UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif &&
                !UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
            {
                // Modules non actifs : on renvoit un succès.
                return brTotal;
            }

            BusinessResult<Lanlavik.GC.GestionCom.Stock.BasculementStockCommercialisable> br = ServiceProviderHelper<Lanlavik.GC.GestionCom.Stock.ITransfertStockCommercialisableService>.Instance.DonnerStockNonCommercialisableATransferer(CurrentItem.MoisACloturer.Mois);
            brTotal.Merge(br);
            // A null Value means there is nothing to transfer, so there is no date to check.
            if (!brTotal.IsSuccess || br.Value == null)
            {
                // Erreur ou aucun produit à transférer : on renvoit le résultat.
                return brTotal;
            }

            DateTime? dtMinimumRequise = null;
            foreach (Lanlavik.GC.GestionCom.Stock.TransfertStockCommercialisableDetail transfertAControler in br.Value.ListeTransfertStockCommercialisableDetail)
            {
                // Charger le lot de tirage d'origine .
                Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Produits.Lot> brGetLot = InstanceFor<Lanlavik.GC.GestionCom.Produits.LotUIService>().DonnerElement(transfertAControler.LotTirageOrigineId);
                brTotal.Merge(brGetLot);
                if (!brTotal.IsSuccess)
                {
                    return brTotal;
                }

                DateTime dtReferenceCommercialisable;
                // A lot not registered for commercialisation uses VinAlcRules on its drawing date;
                // a registered lot goes through product, item family and VinAlc to find its delay
                // in months.
                if (!brGetLot.Value.EstInscritComptaMatCommercialisation)
                {
                    // Lot non inscrit en commercialisation : date de référence calculée depuis la date de tirage .
                    dtReferenceCommercialisable = VinAlcRules.DonnerDtReferenceCommercialisableDepuisDtTirageComptaMat(brGetLot.Value.DtTirage.Value);
                }
                else
                {
                    // Etape 1 : charger le produit .
                    Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit> brGetProduit = InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitUIService>().DonnerElement(transfertAControler.ProduitId);
                    brTotal.Merge(brGetProduit);
                    if (!brTotal.IsSuccess)
                    {
                        return brTotal;
                    }

                    // Etape 2 : charger la famille d'articles, qui précise la référence au produit vin associé .
                    Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Produits.FamArt> brGetFamArt = InstanceFor<Lanlavik.GC.GestionCom.Produits.FamilleArticle.FamArtUIService>().DonnerElement(brGetProduit.Value.FamPdtId.Value);
                    brTotal.Merge(brGetFamArt);
                    if (!brTotal.IsSuccess)
                    {
                        return brTotal;
                    }

                    // Etape 3 : charger le produit vin correspondant .
                    Lanlavik.Data.BusinessResult<Lanlavik.GC.ComptaMat.Parametre.VinAlc> brGetVinAlc = InstanceFor<Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService>().DonnerElement(brGetFamArt.Value.VinAlcId);
                    brTotal.Merge(brGetVinAlc);
                    if (!brTotal.IsSuccess)
                    {
                        return brTotal;
                    }

                    // Etape 4 : calcul de la date de référence commercialisable .
                    dtReferenceCommercialisable = brGetLot.Value.DtTirage.Value.AddMonths(brGetVinAlc.Value.NbMoisAvantCommercialisation).AddDays(1);
                }
                // On conserve la date minimum requise, qui conditionne la date de clôture .
                if (!dtMinimumRequise.HasValue || dtMinimumRequise.Value > dtReferenceCommercialisable)
                {
                    dtMinimumRequise = dtReferenceCommercialisable;
                }
            }

            // Si il y a un problème de date, on bloque .
            if (dtMinimumRequise.HasValue && dtMinimumRequise.Value < CurrentItem.MoisACloturer.Mois)
            {
                brTotal.AddError(BusinessErrorKindsComptaMat.DRM.MoisDeClotureImpossibleMultiUtilisateur,
                    ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieDRMClotureMoisAncienForm.ChampagneNonCommercialisableFmt",
                    dtMinimumRequise.Value.ToString("MMMM yyyy", System.Globalization.CultureInfo.CurrentCulture)));
            }

            return brTotal;
        }

        public void Cloturer()
        {
            // A month equal to DateHelper.SqlMinValue means no closable month was found, so
            // nothing is done.
            if (DateTime.Compare(CurrentItem.MoisACloturer.Mois, DateHelper.SqlMinValue) > 0)
            {
                BusinessResult br = new BusinessResult();
                // Etape 1 : Création d'une DRM vide .
                DRM drm = new DRM();
                drm.Id = Guid.NewGuid();
                drm.MoisDeclaration = CurrentItem.MoisACloturer.Mois;
                drm.EntrFiscId = CurrentItem.EntrFiscId;
                drm.DtDeclaration = DateTime.Now;
                drm.Commentaire = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieDRMClotureMoisAncienForm.DRMCommentaire");

                // Etape 1.1 : contrôles .
                br.Merge(ControlerTransfertNonCommercialisable());
                if (!CheckBusinessResult(br))
                    return;

                BusinessResult brgetCamp;
                // Etape 1.2 : Chargement de la campagne.
                Campagne campagne = InstanceFor<DeclarationsDataProvider>().CampagneUIService.ChargerElementParEntrFiscDt(CurrentItem.EntrFiscId, CurrentItem.MoisACloturer.Mois, out brgetCamp);
                br.Merge(brgetCamp);
                if (!CheckBusinessResult(br))
                    return;

                if (campagne != null)
                    drm.CampagneId = campagne.Id;

                // The last day of the month to close; for example, a February in a leap year gives
                // day 29.
                DateTime dtClotureuFitre = new DateTime(CurrentItem.MoisACloturer.Mois.Year, CurrentItem.MoisACloturer.Mois.Month, DateTime.DaysInMonth(CurrentItem.MoisACloturer.Mois.Year, CurrentItem.MoisACloturer.Mois.Month));

                // Etape 2 : Clôture des mois anciens .
                BusinessResult brClotureMoisAnciens;
                // Reading ExoComptaNegociant here runs its lookups, and it can throw when loading
                // the fiscal entity or company fails.
                ServiceProviderHelper<IDRMService>.Instance.CloturerMoisAnciens(drm, dtClotureuFitre, ExoComptaNegociant, true, out brClotureMoisAnciens);
                br.Merge(brClotureMoisAnciens);
                if (!CheckBusinessResult(br))
                    return;

                // Etape 3 : Invalidation cache .
                DeclarationsDataProvider dpComptaMat = this.InstanceFor<DeclarationsDataProvider>();
                // Only the campaign entry is invalidated, so it is reloaded the next time it is
                // read.
                if (campagne != null)
                {
                    dpComptaMat.CampagneUIService.InvaliderElement(campagne.Id);
                }
            }
        }

        /// <summary>
        /// Static and independent of the current item, so the result is at best ReadOnly and never
        /// editable.
        /// </summary>
        public static Lanlavik.Rights.RightType EntrFiscRightType
        {
            get
            {
                // retourne le plus restrictif entre la lecture seule => ReadOnly et le non visible => NoAccess
                // dans notre cas il suffit juste de retourner le plus restrictif de la visiblité => NotVisible des droits 
                // pour retourner la valeur NoAccess
                return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(VisibiliteComptaMatUIService.EstVisibleConcept(VisibiliteComptaMatEnum.Parametre)), RightTypeHelper.ReadOnlyToRightType(true));
            }
        }



        /// <summary>
        /// Restitue l'exercice comptable valable au mois à cloturer.
        /// </summary>
        public ExoComptaMat ExoComptaNegociant
        {
            // Returns null unless four conditions hold: the fiscal entity exists, its campaign
            // periodicity is based on the financial year, its company exists, and the year lookup
            // for the month to close passes CheckBusinessResult. Failures loading the entity or
            // the company are thrown rather than returned.
            get
            {
                ExoComptaMat exoComptaNegoc = null;
                BusinessResult br;

                EntrFisc entrFiscNeg = this.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider>().EntrFiscUIService.DonnerElement(CurrentItem.EntrFiscId, out br);
                this.ThrowBusinessResult(br);

                if (entrFiscNeg != null && DRMRules.ComptaMatSurExoCompta(entrFiscNeg.PeriodiciteCampagne))
                {

                    EntrepriseFacturante entrepriseNeg = this.InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(entrFiscNeg.SocieteId, out br);
                    this.ThrowBusinessResult(br);

                    if (entrepriseNeg != null)
                    {
                        BusinessResult<ExoComptaMat> brExoComptaNegoc = this.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceComptaMatADate(entrepriseNeg.Dossier.Code, CurrentItem.MoisACloturer.Mois);
                        if (CheckBusinessResult(brExoComptaNegoc))
                            exoComptaNegoc = brExoComptaNegoc.Value;
                    }
                }

                return exoComptaNegoc;
            }
        }
        #endregion // Constructeur / Initialisation.
	}
}
