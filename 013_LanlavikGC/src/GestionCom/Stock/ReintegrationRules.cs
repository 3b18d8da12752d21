/*
 * Validation rules for reintegrations, each returning a fresh BusinessResult in which rule
 * breaches are added as errors or warnings rather than thrown. ControlerReintegration checks the
 * header (compensation, tax payment month, details, observations), and
 * ControlerReintegrationDetail checks one line, merging ControlerQuantite first and
 * ControlerEtatFiscalPourPreleveAcquitteBourgogneNV last into its own result. The remaining public
 * methods are separate checks callers run on their own: changing detention while lines exist, and
 * the conditionnement and fiscal state required for an acquitted reintegration.
 * AjouterRequeteCache only fills a product cache request list, and the class holds no state
 * between calls.
 */
using System;
using System.Globalization;
using System.Linq;

using Lanlavik.GC.GestionCom.Dao;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.PersonnesTiers;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.PersonnesTiers;
using Lanlavik.GC.GestionCom.Acces;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe des Rules pour les Reintegrations
    /// </summary>
    public static class ReintegrationRules
	{
        /// <summary>
        /// Ajoute une requête de cache pour les produits d'une réintégration
        /// </summary>
        /// <param name="reintegration">Réintégration dont les produits seront mis dans le cache</param>
        /// <param name="produitRequetesCache">Requetes cache produit</param>
        public static void AjouterRequeteCache(Reintegration reintegration, ProduitRequetesCache produitRequetesCache)
        {
            // A null reintegration adds nothing, and the cache argument is only required when
            // there is a reintegration to read.
            if (reintegration != null)
            {
                Requires.NotNull(produitRequetesCache, "produitRequetesCache");

                // A new request object is created on each iteration, so every detail gets its own
                // entry; two details on the same product add two entries with the same key, since
                // nothing removes duplicates.
                ProduitRequeteCache produitRequeteCache = null;

                foreach (ReintegrationDetail reintegrationDetail in reintegration.Details)
                {
                    produitRequeteCache = new ProduitRequeteCache();
                    // Each detail must carry a non-null Produit here, because its Id is read
                    // directly as the cache key.
                    produitRequeteCache.CleTechnique = reintegrationDetail.Produit.Id;

                    produitRequetesCache.ProduitRequeteCache.Add(produitRequeteCache);
                }
            }
        }

        /// <summary>
        /// Renvoi le résultat de la validatin de la réintégration
        /// </summary>
        /// <param name="reintegration">La réintégration à valider</param>
        /// <param name="moisDeclaration">Le mois de déclaration DRM</param>
        /// <returns>Le résultat de la validation</returns>
        public static BusinessResult ControlerReintegration(Reintegration reintegration, DateTime? moisDeclaration)
        {
            // Every check appends to the same result with no early return, so the caller receives
            // all violations at once; reintegration and its Details are expected to be non-null
            // since nothing guards them.
            var result = new BusinessResult();

            // With compensation, the tax payment month becomes mandatory; without it the month
            // stays optional but is still checked below when present.
            if (reintegration.AvecCompensation)
            {
                if (!reintegration.MoisPaiementTaxe.HasValue)
                {
                    result.AddError(BusinessErrorKindsGestionCom.Reintegration.MoisPaiementTaxeObligatoire, BusinessErrorResGestionCom.Reintegration.MoisPaiementTaxeObligatoire);
                }
            }

            if (reintegration.MoisPaiementTaxe.HasValue)
            {
                // The tax payment month may not fall after the reintegration date Dt, compared
                // with the Day comparison type.
                if (DateHelper.IsGreaterThan(reintegration.MoisPaiementTaxe.Value, reintegration.Dt, DateComparisonType.Day))
                {
                    result.AddError(BusinessErrorKindsGestionCom.Reintegration.MoisPaiementTaxePostDtReintegration, BusinessErrorResGestionCom.Reintegration.MoisPaiementTaxePostDtReintegration);
                }
            }

            if (reintegration.MoisPaiementTaxe != null && moisDeclaration != null)
            {
                // Whole-month gap that ignores days, for example declaration March 2024 and
                // payment January 2022 give 3 - 1 + 12 * 2 = 26, which is rejected, while January
                // 2024 against January 2022 gives exactly 24 and passes; a payment month after the
                // declaration month gives a negative gap and never fails here.
                int diff = ((moisDeclaration.Value.Month - reintegration.MoisPaiementTaxe.Value.Month + 12 * (moisDeclaration.Value.Year - reintegration.MoisPaiementTaxe.Value.Year)));

                if (diff > 24)
                {
                    // The message argument is the declaration month formatted with the current
                    // culture, so its wording follows the user's language settings.
                    result.AddError(BusinessErrorKindsGestionCom.Reintegration.DateCompensationTropAncienne, BusinessErrorResGestionCom.Reintegration.DateCompensationTropAncienne, moisDeclaration.Value.ToString("MMMM yyyy", CultureInfo.CurrentCulture));
                }
            }

            // An empty reintegration is rejected, and the error is attached to the Details
            // property.
            if (reintegration.Details.Count == 0)
            {
                result.AddError(() => reintegration.Details, BusinessErrorKindsGestionCom.Reintegration.DetailObligatoire, BusinessErrorResGestionCom.Reintegration.DetailObligatoire);
            }
            if (reintegration.AvecCompensation)
            {
                // Whitespace-only observations count as missing when compensation is requested.
                if (String.IsNullOrWhiteSpace(reintegration.Observations))
                {
                    result.AddError(() => reintegration.Observations, BusinessErrorKindsGestionCom.Reintegration.ObservationsObligatoires, BusinessErrorResGestionCom.Reintegration.ObservationsObligatoires);
                }
            }

            return result;
        }

        /// <summary>
        /// Renvoi le résultat de la validation d'une ligne détail de réintégrateion
        /// </summary>
        /// <param name="reintegrationDetail">Le détail en cours de validation</param>
        /// <param name="reintegration">La réintégration contenant le détail</param>
        /// <param name="estPaiementApp">boolean indiquant si c un paiement en app</param>
        /// <param name="estGestionDetentionDroit">True si deten droit est actif</param>
        /// <param name="estEntrFiscHomogene">Indique si tous les entrfisc sont bien les meme que le detail</param>
        /// <param name="vinAlc">Le paramétrage des Vins d'alcool</param>
        /// <param name="estRCAAuto">RCA auto active ?</param>
        /// <param name="entrFisc">le standard de l'entreprise fiscale</param>
        /// <returns>Le resultat de la validation</returns>
        public static BusinessResult ControlerReintegrationDetail(ReintegrationDetail reintegrationDetail, Reintegration reintegration,
                                                                    Boolean estPaiementApp, bool estGestionDetentionDroit, 
                                                                    bool estEntrFiscHomogene, VinAlc vinAlc, bool estRCAAuto, EntrFisc entrFisc)
        {
            // Only these three arguments are required; vinAlc may be null, which just skips the
            // alcohol wine rule below.
            Requires.NotNull(reintegration, "reintegration");
            Requires.NotNull(reintegrationDetail, "reintegrationDetail");
            Requires.NotNull(entrFisc, "entrFisc");

            var result = new BusinessResult();

            // The quantity rule runs first and its violations are merged in before the
            // header-dependent rules.
            result.Merge(ControlerQuantite(reintegrationDetail));

            // Homogeneity of the fiscal entity is computed by the caller and is only reported
            // here.
            if (!estEntrFiscHomogene)
            {
                result.AddError(BusinessErrorKindsGestionCom.Reintegration.EntrFiscDifferent, BusinessErrorResGestionCom.Reintegration.EntrFiscDifferent);
            }
            // A suspended header cannot take back an acquitted product unless detention-right
            // management is active.
            if (string.Equals(reintegration.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase) && !estGestionDetentionDroit)
            {
                if (reintegrationDetail.Produit != null && string.Equals(reintegrationDetail.Produit.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
                {
                    result.AddError(BusinessErrorKindsGestionCom.Reintegration.SortieAcq, BusinessErrorResGestionCom.Reintegration.SortieAcq);
                }
            }
            // Rules in this block only concern products whose fiscal state is SousCRD.
            if (reintegrationDetail.Produit != null && string.Equals(reintegrationDetail.Produit.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
            {
                // The warning is raised only when automatic RCA and compensation are both off and
                // the product itself is suspended.
                if (!estRCAAuto && !reintegration.AvecCompensation)
                {
                    if (string.Equals(reintegrationDetail.Produit.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
                    {
                        result.AddWarning(BusinessErrorKindsGestionCom.Reintegration.RetourCRDSansCompensation, BusinessErrorResGestionCom.Reintegration.RetourCRDSansCompensationAvoir);
                    }
                }
                // Both warnings share the same kind and differ only in their message, so one
                // detail can receive both.
                if (string.Equals(reintegration.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(reintegrationDetail.Produit.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
                {
                    result.AddWarning(BusinessErrorKindsGestionCom.Reintegration.RetourCRDSansCompensation, BusinessErrorResGestionCom.Reintegration.RetourCRDSansCompensationApposition);
                }

                // A capsule and a third-party CRD flag cannot both be set on a SousCRD line.
                if (!reintegrationDetail.CapsuleId.IsNullOrEmpty() && reintegrationDetail.EstCRDTiers)
                {
                    result.AddError(() => reintegrationDetail.EstCRDTiers, BusinessErrorKindsGestionCom.Reintegration.CapsuleEtCRDTiersIncompatible, BusinessErrorResGestionCom.Reintegration.CapsuleEtCRDTiersIncompatible);
                }
            }

            if (reintegrationDetail.Produit != null && reintegrationDetail.CapsuleId.IsNullOrEmpty())
            {
                // The capsule is required in two cases: a SousCRD product that is not third-party
                // CRD and is either suspended or taken back under PreleveEnAcquitte, or any Neutre
                // product; for example a SousCRD acquitted product, not third-party, with
                // PreleveEnAcquitte false needs no capsule.
                if (((String.Equals(reintegrationDetail.Produit.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase) && !reintegrationDetail.EstCRDTiers) &&
                        (string.Equals(reintegrationDetail.Produit.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase) ||
                        reintegration.PreleveEnAcquitte)) ||
                    (String.Equals(reintegrationDetail.Produit.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.Neutre, StringComparison.OrdinalIgnoreCase)))
                {
                    result.AddError(() => reintegrationDetail.CapsuleId, BusinessErrorKindsGestionCom.Reintegration.CapsuleObligatoire, BusinessErrorResGestionCom.Reintegration.CapsuleObligatoire);
                }
            }

            if (reintegrationDetail.EstCRDTiers)
            {
                // A third-party CRD flag is only allowed on SousCRD products; this check and the
                // one inside the SousCRD block cannot both fire on the same line.
                if (reintegrationDetail.Produit != null && !String.Equals(reintegrationDetail.Produit.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                {
                    result.AddError(() => reintegrationDetail.EstCRDTiers, BusinessErrorKindsGestionCom.Reintegration.CapsuleEtCRDTiersIncompatible, BusinessErrorResGestionCom.Reintegration.CapsuleEtCRDTiersIncompatible);
                }
            }

            // With a suspended header, a capsule set and payment on application, the line is
            // refused unless it is taken back under PreleveEnAcquitte.
            if (String.Equals(reintegration.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase) &&
                reintegrationDetail.CapsuleId != null && estPaiementApp && !reintegration.PreleveEnAcquitte)
            {
                result.AddError(BusinessErrorKindsGestionCom.Reintegration.PaiementAppVinAcq, BusinessErrorResGestionCom.Reintegration.PaiementAppVinAcq);
            }
            // When the alcohol wine setting allows only acquitted stock, any suspended
            // reintegration is refused, and the error is attached to the product Id.
            if (vinAlc != null && vinAlc.UniquementAcquittes && string.Equals(reintegration.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                result.AddError(() => reintegrationDetail.Produit.Id, BusinessErrorKindsGestionCom.Reintegration.VAUniquementAcquittesImpossible, BusinessErrorResGestionCom.Reintegration.VAUniquementAcquittesImpossible);
            }
            // The region-specific rule runs last, so its error appears after all the others.
            result.Merge(ControlerEtatFiscalPourPreleveAcquitteBourgogneNV(reintegrationDetail, reintegration, entrFisc));

            return result;
        }

        #region Méthodes privées

        /// <summary>
        /// Verifie que la quantité est valide
        /// </summary>
        /// <param name="reintegrationDetail">le détail contenant la quantité</param>
        /// <returns>Le résultat du test</returns>
        private static BusinessResult ControlerQuantite(ReintegrationDetail reintegrationDetail)
        {
            var result = new BusinessResult();

            // Zero counts as invalid, so only strictly positive quantities pass.
            if (reintegrationDetail.Quantite <= 0)
            {
                result.AddError(() => reintegrationDetail.Quantite, BusinessErrorKindsCommon.ErreursCommunes.QuantiteSupZero,
                                    BusinessErrorResCommon.ErreursCommunes.QuantiteSupZero);
            }

            return result;
        }

        /// <summary>
        /// vérifie si l'état fiscal du détail est correct si il y a un prélevé acquitté
        /// <remarks>
        /// Ce Business Rule n'est actif que pour les codes région REG_BOURGOGNE_NV, REG_GRAND_EST_CHAMPAGNE et REG_GRAND_EST_ALSACE
        /// en statut déclarant collectif
        /// </remarks>
        /// </summary>
        /// <param name="reintegrationDetail">Le detail de la réintégration</param>
        /// <param name="reintegration">La réintégration</param>
        /// <param name="entrFisc">L'entreprise fiscale</param>
        /// <returns>Le résultat de la validation</returns>
        private static BusinessResult ControlerEtatFiscalPourPreleveAcquitteBourgogneNV(ReintegrationDetail reintegrationDetail, Reintegration reintegration, EntrFisc entrFisc)
        {
            BusinessResult result = new BusinessResult();

            // The rule applies only to PreleveEnAcquitte reintegrations of a collective declarant
            // whose region matches one of the three listed data values, ignoring case.
            if (reintegration.PreleveEnAcquitte)
            {
                if ((String.Equals(entrFisc.ParamRegionId, EnumHelper.GetDataValue(ParametreCst.TypeDRMPortailDemat.REG_BOURGOGNE_NV), StringComparison.OrdinalIgnoreCase)
                    || String.Equals(entrFisc.ParamRegionId, EnumHelper.GetDataValue(ParametreCst.TypeDRMPortailDemat.REG_GRAND_EST_CHAMPAGNE), StringComparison.OrdinalIgnoreCase)
                    || String.Equals(entrFisc.ParamRegionId, EnumHelper.GetDataValue(ParametreCst.TypeDRMPortailDemat.REG_GRAND_EST_ALSACE), StringComparison.OrdinalIgnoreCase))
                    && entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Collectif && reintegrationDetail.Produit != null
                    && !String.Equals(reintegrationDetail.Produit.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                {
                    // For those cases, every product that is not SousCRD is refused, and the error
                    // is attached to its fiscal state.
                    result.AddError(() => reintegrationDetail.Produit.EtatFiscalId,
                                     BusinessErrorKindsGestionCom.Reintegration.EtatFiscalNonCRDPourPreleveAcquitteBourgogneNV,
                                     BusinessErrorResGestionCom.Reintegration.EtatFiscalNonCRDPourPreleveAcquitteBourgogneNV);
                }
            }
            return result;
        }

        #endregion

        #region EstChangementDetentionDroitPossible

        /// <summary>
        /// Vérifier si le changement de détention de droit est possible
        /// </summary>
        /// <param name="reintegration">Réintégration en cours</param>
        /// <returns>Réponse de la business avec messages d'erreur.</returns>
        public static BusinessResult EstChangementDetentionDroitPossible(Reintegration reintegration)
        {
            Requires.NotNull(reintegration, "reintegration");

            var result = new BusinessResult();

            // Once at least one detail line exists, the detention right is locked; an empty
            // reintegration can still change it.
            if (reintegration.Details.Any())
            {
                result.AddError(BusinessErrorKindsGestionCom.Reintegration.ChangerDetentionDroitImpossibleAvecLigneDetail,
                                BusinessErrorResGestionCom.Reintegration.ChangerDetentionDroitImpossibleAvecLigneDetail);
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Tester que le conditionnement est logé si on est en acquitté.
        /// </summary>
        /// <param name="conditionnementId">Condionnement Id</param>
        /// <param name="detentionDroit">Type de la détention de droit</param>
        /// <param name="donnerConditionnement">Fonction permettant de récupérer le conditionnement</param>
        /// <returns>Réponse de la business avec message d'erreur</returns>
        public static BusinessResult EstConditionnementValide(Guid conditionnementId, String detentionDroit, Func<Guid, BusinessResult<Conditionnement>> donnerConditionnement)
        {
            Requires.NotNull(donnerConditionnement, "donnerConditionnement");

            BusinessResult result = new BusinessResult();

            // The lookup delegate is only invoked for acquitted detention, so suspended or unknown
            // values pass without fetching anything.
            if (String.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
            {
                BusinessResult<Conditionnement> brConditionnement = donnerConditionnement.Invoke(conditionnementId);
                // The result is still empty before this merge, so IsSuccess below reflects only
                // the lookup; a failed lookup or a null conditionnement skips the Loge check.
                result.Merge(brConditionnement);
                if (result.IsSuccess && brConditionnement.Value != null && !brConditionnement.Value.Loge)
                {
                    result.AddError(BusinessErrorKindsGestionCom.Reintegration.ConditionnementNonLogePourReintegrationAcq,
                                    BusinessErrorResGestionCom.Reintegration.ConditionnementNonLogePourReintegrationAcq);
                }
            }

            return result;
        }

        /// <summary>
        /// Tester que l'état fiscal soit valide si on est en acquitté.
        /// </summary>
        /// <param name="etatFiscal">Etat fiscal</param>
        /// <param name="detentionDroit">Détention de la détention</param>
        /// <returns>Réponse de la business avec message d'erreur</returns>
        public static BusinessResult EstEtatFiscalValide(String etatFiscal, String detentionDroit)
        {
            BusinessResult result = new BusinessResult();

            if (String.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
            {
                // For an acquitted reintegration, Aucun and Neutre fiscal states are refused; any
                // other value, including null, passes.
                if (String.Equals(etatFiscal, ParametreCst.EtatFiscalLogeCode.Aucun, StringComparison.OrdinalIgnoreCase) ||
                    String.Equals(etatFiscal, ParametreCst.EtatFiscalLogeCode.Neutre, StringComparison.OrdinalIgnoreCase))
                {
                    result.AddError(BusinessErrorKindsGestionCom.Reintegration.EtatFiscalNonCRDPourReintegrationAcquittee, BusinessErrorResGestionCom.Reintegration.EtatFiscalNonCRDPourReintegrationAcquittee);
                }
            }

            return result;
        }
	}
}
