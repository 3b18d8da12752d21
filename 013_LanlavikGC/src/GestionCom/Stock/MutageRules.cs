using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using ErreursCommunes = Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursCommunes;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe contenant les règles de gestion sur les mutages.
    /// </summary>
    public static class MutageRules
    {
        /// <summary>
        /// Initialiser un mutage avec les valeurs par défaut.
        /// </summary>
        /// <param name="mutage">Mutage à initialiser</param>
        public static void Initialiser(Mutage mutage)
        {
            if (mutage == null)
            {
                throw new ArgumentNullException("mutage");
            }

            // Identifiant
            mutage.Id = Guid.NewGuid();

            // Date système
            mutage.DtSysteme = DateTime.Now;

            // Produit fabriqué
            mutage.ProduitFabrique = new StockProduit();

            // Produit utilisé
            mutage.ProduitUtilise = new StockProduit();
        }

        /// <summary>
        /// Initialiser l'entité de consommation.
        /// </summary>
        /// <param name="societeId">Identifiant de la société.</param>
        /// <param name="depotId">Identifiant du dépôt.</param>
        /// <returns>Entite de consommation.</returns>
        public static NomencConso InitialiserEntiteConsommation(Guid societeId, Guid depotId)
        {
            NomencConso entiteNomencConso = new NomencConso();

            // The four false flags are passed positionally; their meaning is set by
            // NomencConsoRules.InitialiserEntite.
            NomencConsoRules.InitialiserEntite(
                NomencConsoEnum.SaisieMetier.ConsommmationMutage,
                societeId,
                depotId,
                NomencConsoEnum.TypeChgtMultiNomenclatures.Consommation,
                false, false, false, false,
                entiteNomencConso);

            return entiteNomencConso;
        }

        /// <summary>
        /// Initialiser la ligne de nomenclature de consommation.
        /// </summary>
        /// <param name="mutageId">Mutage id</param>
        /// <returns>Ligne de nomenclature de consommation</returns>
        public static NomencConsoLigne InitialiserNomencConsoLigne(Guid mutageId)
        {
            // The line reuses the mutage identifier as its own Id, which ties the consumption line
            // to its mutage.
            return new NomencConsoLigne()
                       {
                           Id = mutageId,
                       };
        }

        /// <summary>
        /// Initialiser le filtre pour la recherche du produit utilisé
        /// </summary>
        /// <param name="paramFiltre">Filtre à initialiser</param>
        /// <param name="mutage">Mutage</param>
        public static void InitialiserProduitUtiliseListeFilter(ProduitListeFilter paramFiltre, Mutage mutage)
        {
            if (mutage == null)
            {
                throw new ArgumentNullException("mutage");
            }

            // The shared helper checks paramFiltre for null itself, so the later null check can
            // never be the one that throws.
            InitialiserProduitDepotSocieteFamilleListeFilter(
                paramFiltre,
                mutage);

            if (paramFiltre == null)
            {
                throw new ArgumentNullException("paramFiltre");
            }

            // The used product is a consumable stock item or internal reference, unlike the
            // produced product, which is a sales item.
            paramFiltre.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.StockConso | ProduitListeCst.TypeProduitListeEnum.ReferenceInterne;
            // Uniquement les produits en libellé fiscal alcool
            paramFiltre.ListeLibelleFiscal = new List<String>();
            // A single tax category is allowed for the added alcohol; assigning a new list
            // discards any categories already on the filter.
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_SUP_18);
            paramFiltre.AfficherProduitsOenoPourMutage = true;
        }

        /// <summary>
        /// Initialiser le filtre pour la recherche du produit à fabriquer
        /// </summary>
        /// <param name="paramFiltre">Filtre à initialiser</param>
        /// <param name="mutage">Mutage</param>
        public static void InitialiserProduitFabriqueListeFilter(ProduitListeFilter paramFiltre, Mutage mutage)
        {
            Requires.NotNull(mutage, "mutage");
            Requires.NotNull(paramFiltre, "paramFiltre");

            InitialiserProduitDepotSocieteFamilleListeFilter(
                paramFiltre,
                mutage);

            // Assigning a new list replaces any tax categories set before, leaving exactly the
            // ones added below.
            paramFiltre.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.StockVente;
            // Uniquement les produits en libellé fiscal Vins doux naturels
            paramFiltre.ListeLibelleFiscal = new List<String>();
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.VDNVDLAOPSUP18);
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.VDNVDLAOPINF18);
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.AUTRES_PI_INF_18);
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.AUTRES_PI_SUP_18);
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_SUP_18);
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_INF_18);
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.SPIRITUEUX_GUADELOUPE_INF_18);
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.SPIRITUEUX_GUADELOUPE_SUP_18);
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.SPIRITUEUX_MARTINIQUE_INF_18);
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.SPIRITUEUX_MARTINIQUE_SUP_18);
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.SPIRITUEUX_GUYANE_INF_18);
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.SPIRITUEUX_GUYANE_SUP_18);
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.SPIRITUEUX_REUNION_SUP_18);
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.SPIRITUEUX_REUNION_INF_18);
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_SUP_18);
            paramFiltre.ListeLibelleFiscal.Add(VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_INF_18);
        }

        /// <summary>
        /// Initialiser le dépôt, la société et la famille du filtre produit d'après le mutage
        /// </summary>
        /// <param name="paramFiltre">Filtre à initialiser</param>
        /// <param name="mutage">Mutage</param>
        public static void InitialiserProduitDepotSocieteFamilleListeFilter(ProduitListeFilter paramFiltre, Mutage mutage)
        {
            if (paramFiltre == null)
            {
                throw new ArgumentNullException("paramFiltre");
            }

            if (mutage == null)
            {
                throw new ArgumentNullException("mutage");
            }

            // Empty identifiers leave the filter's existing depot and society untouched instead of
            // clearing them.
            if (!mutage.DepotId.IsEqual(Guid.Empty))
            {
                paramFiltre.DepotId = mutage.DepotId;
            }

            if (!mutage.SocieteId.IsEqual(Guid.Empty))
            {
                paramFiltre.SocieteId = mutage.SocieteId;
            }

            // The family filter is always forced, overriding whatever the caller set.
            paramFiltre.FiltreFamille = ProduitListeCst.FiltreFamille.Woin;
        }

        /// <summary>
        /// Controler les données du mutage
        /// </summary>
        /// <param name="mutage">Mutage à contrôler</param>
        /// <param name="estLotObligatoire">Indique si le lot est obligatoire</param>
        /// <param name="produitOeno">PDT OENO</param>
        /// <returns>Le mutage est-il valide ?</returns>
        public static BusinessResult ControlerMutage(Mutage mutage, bool estLotObligatoire, PdtOeno produitOeno)
        {
            if (mutage == null)
            {
                throw new ArgumentNullException("mutage");
            }

            // Errors accumulate so that every invalid field is reported in one pass rather than
            // stopping at the first.
            BusinessResult result = new BusinessResult();

            // volume d'alcool utilisé obligatoire > 0
            if (mutage.VolumeAlcoolUtilise <= 0)
            {
                result.AddError(() => mutage.VolumeAlcoolUtilise, ErreursCommunes.VolumeSupZero, BusinessErrorResGestionCom.Mutage.VolumeAlcoolUtiliseDoitEtrePositif);
            }

            // volume de moût utilisé obligatoire > 0
            if (mutage.VolumeMout <= 0)
            {
                result.AddError(() => mutage.VolumeMout, ErreursCommunes.VolumeSupZero, BusinessErrorResGestionCom.Mutage.VolumeMoutDoitEtrePositif);
            }

            // degré produit utilisé obligatoire
            if (!mutage.ProduitUtilise.Degre.HasValue || mutage.ProduitUtilise.Degre.Value <= 0)
            {
                result.AddError(() => mutage.ProduitUtilise.Degre, ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Mutage.DegreAlcoolUtiliseObligatoire);
            }

            // degré produit fabriqué obligatoire
            if (!mutage.ProduitFabrique.Degre.HasValue || mutage.ProduitFabrique.Degre.Value <= 0)
            {
                result.AddError(() => mutage.ProduitFabrique.Degre, ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Mutage.DegreArticleFabriqueObligatoire);
            }

            // Mout
            if (mutage.ProduitMoutId.IsNullOrEmpty())
            {
                result.AddError(() => mutage.ProduitMoutId, BusinessErrorKindsGestionCom.Mutage.ProduitMoutObligatoire, BusinessErrorResGestionCom.Mutage.MoutObligatoire);
            }

            // lot mout obligatoire si paramètre présent
            if (estLotObligatoire && mutage.LotMoutId.IsNullOrEmpty())
            {
                result.AddError(() => mutage.LotMoutId, ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Mutage.LotObligatoire);
            }

            // The treatment-type check runs only when a product is chosen and its oenological data
            // was supplied; a null produitOeno skips it silently.
            if (!mutage.ProduitUtilise.Id.IsNullOrEmpty() && produitOeno != null)
            {
                // Le type de traitement du produit utilisé doit contenir "AJALC"
                if (produitOeno.TypeTraitementPdtOenoId.IsNullOrEmpty() ||
                    !produitOeno.TypeTraitementPdtOenoId.Equals(ProduitCst.TypeTraitementPdtOeno.AJALC))
                {
                    result.AddError(
                        () => mutage.ProduitUtilise.Id,
                        BusinessErrorKindsGestionCom.Mutage.ProduitOenoNonAutorise,
                        BusinessErrorResGestionCom.Mutage.ProduitOenoAvecTypeTraitementAjoutAlcoolObligatoire);
                }
            }

            // pertes > (volume moût + volume alcool utilisé)
            if (mutage.Pertes > mutage.VolumeMout + mutage.VolumeAlcoolUtilise)
            {
                result.AddError(
                    () => mutage.Pertes,
                    BusinessErrorKindsGestionCom.Mutage.PertesSuperieuresVolumeFabrique,
                    BusinessErrorResGestionCom.Mutage.PertesSuperieuresVolumeFabrique);
                return result;
            }

            return result;
        }

        /// <summary>
        /// Calculer le volume d'alcool pur restant après pertes
        /// </summary>
        /// <param name="degre">Degré alcool pure utilisé</param>
        /// <param name="pertes">Pertes du mutage</param>
        /// <returns>Volume d'alcool pur restant après écarts</returns>
        public static decimal CalculerVolumeAlcoolPurApresPertes(double degre, decimal pertes)
        {
            // The degree is a percentage. Example: 40 of losses at 96 degrees give 40 × 0.96 =
            // 38.4 of pure alcohol.
            return pertes * (Convert.ToDecimal(degre) / 100);
        }

        /// <summary>
        /// Calculer le volume du produit à fabriquer d'après les volumes d'alcool et de mout utilisés
        /// </summary>
        /// <param name="volumeAlcoolUtilise">Volume d'alcool utilisé</param>
        /// <param name="volumeMout">Volume de mout utilisé</param>
        /// <returns>Volume du produit à fabriquer</returns>
        public static decimal CalculerVolumeProduitFabrique(decimal volumeAlcoolUtilise, decimal volumeMout)
        {
            // Losses are not subtracted here; the produced volume is the plain sum of alcohol and
            // must, and the cost price divides by this same sum.
            return volumeAlcoolUtilise + volumeMout;
        }

        /// <summary>
        /// Calculer le Prix de revient du mut suite à mutage
        /// </summary>
        /// <param name="pmpaMout">PMPA du mout</param>
        /// <param name="pmpaAlcool">PMPA de l'acool utilisé</param>
        /// <param name="volumeMout">Volume mout</param>
        /// <param name="volumeAlcool">Volume alcool utilisé</param>
        /// <param name="lignes">Lignes de fournitures</param>
        /// <returns>Prix de revient</returns>
        public static decimal CalculerPrixDeRevient(double pmpaMout, double pmpaAlcool, decimal volumeMout, decimal volumeAlcool, List<NomencConsoLigne> lignes)
        {
            decimal total = default(decimal);

            // A null list of lines means no supply cost, so the price comes from alcohol and must
            // only.
            if (lignes != null)
            {
                foreach (NomencConsoLigne ligne in lignes)
                {
                    // Every line must have a non-null Fourniture collection; only the list itself
                    // is checked for null.
                    foreach (NomencConsoFourniture fourniture in ligne.Fourniture)
                    {
                        // Each supply adds quantity × PMPA, computed in double and only then
                        // converted to decimal, so the product carries double rounding.
                        total += Convert.ToDecimal(fourniture.Qt * fourniture.Pmpa);
                    }
                }
            }

            // Unit cost of the produced volume: (alcohol volume × alcohol PMPA + must volume ×
            // must PMPA + supplies cost) divided by alcohol + must volume. Example: 10 of alcohol
            // at 5, 90 of must at 2 and supplies worth 20 give (50 + 180 + 20) / 100 = 2.5. When
            // both volumes are zero the divisor is zero and decimal division throws
            // DivideByZeroException, so callers rely on ControlerMutage having rejected
            // non-positive volumes first.
            return (volumeAlcool * Convert.ToDecimal(pmpaAlcool) + volumeMout * Convert.ToDecimal(pmpaMout) + total) / CalculerVolumeProduitFabrique(volumeAlcool, volumeMout);
        }

        #region cache

        /// <summary>
        /// Public entry point that delegates to the product queueing; a null mutage adds nothing.
        /// </summary>
        public static void AjouterRequeteCache(Mutage mutage, ProduitRequetesCache produitRequetesCache)
        {
            AjouterProduitRequeteCache(mutage, produitRequetesCache);
        }

        /// <summary>
        /// Ajouter les produits dans le cache
        /// </summary>
        /// <param name="mutage">Mutage</param>
        /// <param name="produitRequetesCache">cache produit</param>
        private static void AjouterProduitRequeteCache(Mutage mutage, ProduitRequetesCache produitRequetesCache)
        {
            if (mutage != null)
            {
                // Queues the used, produced and must products plus every supply product.
                // Identifiers are added even when empty and duplicates are not removed.
                // ProduitUtilise, ProduitFabrique and produitRequetesCache must be non-null.
                ProduitRequeteCache produitRequeteCache = null;

                produitRequeteCache = new ProduitRequeteCache();
                produitRequeteCache.CleTechnique = mutage.ProduitUtilise.Id;
                produitRequetesCache.ProduitRequeteCache.Add(produitRequeteCache);

                produitRequeteCache = new ProduitRequeteCache();
                produitRequeteCache.CleTechnique = mutage.ProduitFabrique.Id;
                produitRequetesCache.ProduitRequeteCache.Add(produitRequeteCache);

                produitRequeteCache = new ProduitRequeteCache();
                produitRequeteCache.CleTechnique = mutage.ProduitMoutId;
                produitRequetesCache.ProduitRequeteCache.Add(produitRequeteCache);

                if (mutage.Fournitures != null)
                {
                    foreach (MutageFourniture mutageFourniture in mutage.Fournitures)
                    {
                        produitRequeteCache = new ProduitRequeteCache();
                        produitRequeteCache.CleTechnique = mutageFourniture.ProduitId;
                        produitRequetesCache.ProduitRequeteCache.Add(produitRequeteCache);
                    }
                }
            }
        }

      #endregion
    }
}
