using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.GC;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Metiers.Conditionnements;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe des règles pour la répartition des produits.
    /// </summary>
    public static class RepartitionProduitRules
    {
        #region Delegates
        /// <summary>
        /// Delegate pour le rappatriement du conditionnement par identifiant.
        /// </summary>
        /// <param name="id">L'identifiant du conditionnement.</param>
        /// <returns>Le résultat du business.</returns>
        public delegate BusinessResult<Conditionnement> DonnerConditionnementSelonIdDelegate(Guid id);

        /// <summary>
        /// Delegate pour le rappatriement du VinAlc par identifiant.
        /// </summary>
        /// <param name="id">L'identifiant de l'entité.</param>
        /// <returns>Le résultat du business.</returns>
        public delegate BusinessResult<ComptaMat.Parametre.VinAlc> DonnerVinAlcSelonIdDelegate(Guid id);

        /// <summary>
        /// Delegate pour le rappatriement du Millesime par identifiant.
        /// </summary>
        /// <param name="id">L'identifiant de l'entité.</param>
        /// <returns>Le résultat du business.</returns>
        public delegate BusinessResult<Millesime> DonnerMillesimeSelonIdDelegate(Guid id);
        #endregion Delegates

        #region Variables
        /// <summary>
        /// Colour keywords matched against LibCourt; both accented and unaccented spellings are
        /// listed so either form counts as rosé.
        /// </summary>
        private static readonly List<string> listeMotCleChampagneRose = new List<string> { "Rose", "Rosé" };
        private static readonly List<string> listeMotCleChampagneRouge = new List<string> { "Rouge" };
        #endregion Variables

        #region Methods
        /// <summary>
        /// Méthode de control pour la répartition des produits.
        /// </summary>
        /// <param name="listeProduitBase">La liste des produitsbase.</param>
        /// <returns>Le résultat du business.</returns>
        public static BusinessResult<Guid> ControlerRepartitionProduit(List<ProduitBase> listeProduitBase)
        {
            // Only the list itself is checked; a null element would fail when its characteristics
            // are read.
            Requires.NotNull(listeProduitBase, "listeProduitBase");
            var res = new BusinessResult<Guid>();

            foreach (var produitBase in listeProduitBase)
            {
                // A product counts as without family when it has no characteristics or its
                // FamilleId is null or empty.
                if (GuidHelper.IsNullOrEmpty(produitBase.ProduitCaracteristique?.FamilleId))
                {
                    // Only the first offending product is reported; the loop stops there, so Value
                    // holds that product's Id.
                    res.Value = produitBase.Id;
                    res.AddError(BusinessErrorKindsGestionCom.RepartitionProduit.ProduitSansFamille, BusinessErrorResGestionCom.RepartitionProduit.ProduitSansFamille);
                    break;
                }
            }

            return res;
        }

        /// <summary>
        /// Méthode pour affecter les produits champagnes à leurs familles de produits a partir de leurs caractéristiques.
        /// </summary>
        /// <param name="listeProduitBaseChampagne">La liste des produits de champagne à répartir.</param>
        /// <param name="listeFamilleChampagne">La liste des familles de produits de champagne en base.</param>
        /// <param name="donnerVinAlcSelonId">Le délégué pour le rappatriement du VinAlc.</param>
        /// <param name="donnerConditionnementSelonId">Le délégué pour le rappatriement du Conditionnement.</param>
        /// <param name="donnerMillesimeSelonId">Le délégué pour le rappatriement du Millesime.</param>
        /// <returns>Le résultat du bussines.</returns>
        public static BusinessResult RepartirProduitChampagneDansFamilleChampagne(List<ProduitBase> listeProduitBaseChampagne, List<FamArt> listeFamilleChampagne, DonnerVinAlcSelonIdDelegate donnerVinAlcSelonId, DonnerConditionnementSelonIdDelegate donnerConditionnementSelonId, DonnerMillesimeSelonIdDelegate donnerMillesimeSelonId)
        {
            Requires.NotNull(listeFamilleChampagne, "listeFamilleChampagne");
            Requires.NotNull(listeProduitBaseChampagne, "listeProduitBaseChampagne");
            var resultatBusiness = new BusinessResult();

            // Every family must get its VinAlc loaded first, because the filters in the assignment
            // methods read x.VinAlc on every family.
            foreach (var famArt in listeFamilleChampagne)
            {
                //// Rappatrier les classes de vins à partir du VinAlcId de la famille produit
                var vinAlcBusinessResult = donnerVinAlcSelonId(famArt.VinAlcId);
                resultatBusiness.Merge(vinAlcBusinessResult);

                // Stops at the first failed or empty VinAlc lookup, leaving no product assigned
                // and later families without VinAlc.
                if (!resultatBusiness.IsSuccess || vinAlcBusinessResult.Value == null)
                {
                    return resultatBusiness;
                }

                famArt.VinAlc = vinAlcBusinessResult.Value;
            }

            // Vintage lookup errors are gathered apart so they do not change the packaging routing.
            var millesimeResultat = new BusinessResult();
            DonnerMillesimeSelonIdDelegate donnerMillesimeAvecErreurs = id =>
            {
                var resultat = donnerMillesimeSelonId(id);
                if (resultat != null)
                {
                    millesimeResultat.Merge(resultat);
                }

                return resultat;
            };

            foreach (var produitChampagne in listeProduitBaseChampagne)
            {
                // Unusable products and products without characteristics are left untouched, and
                // so are those without CondiId.
                if (!produitChampagne.EstInutilisable && produitChampagne.ProduitCaracteristique != null)
                {
                    //// Rappatrier le conditionnement à partir du CondiId s'il n'est pas null
                    if (produitChampagne.ProduitCaracteristique.CondiId != null)
                    {
                        // Errors from each lookup accumulate in the result; once one fails,
                        // IsSuccess stays false, so all later products also take the bulk path.
                        var conditionnement = donnerConditionnementSelonId((Guid)produitChampagne.ProduitCaracteristique.CondiId);
                        resultatBusiness.Merge(conditionnement);

                        // Only a found packaging with Loge set goes to the bottled rules; a failed
                        // lookup, a missing packaging or Loge false all fall to the bulk rules.
                        if (resultatBusiness.IsSuccess && conditionnement.Value != null && conditionnement.Value.Loge)
                        {
                            AffecterFamArtPourProduitLoge(produitChampagne, listeFamilleChampagne, donnerMillesimeAvecErreurs);
                        }
                        else
                        {
                            AffecterFamArtPourProduitVrac(produitChampagne, listeFamilleChampagne, donnerMillesimeAvecErreurs);
                        }
                    }
                }
            }

            resultatBusiness.Merge(millesimeResultat);
            return resultatBusiness;
        }

        /// <summary>
        /// Méthode pour affecter une famille de produit a un produit logé champagne.
        /// </summary>
        /// <param name="produitBase">Le produit a affecté.</param>
        /// <param name="listeFamilleChampagne">La liste des familles de produits champagne.</param>
        /// <param name="donnerMillesimeSelonId">Le délégué pour le rappatriement du Millesime.</param>
        private static void AffecterFamArtPourProduitLoge(ProduitBase produitBase, List<FamArt> listeFamilleChampagne, DonnerMillesimeSelonIdDelegate donnerMillesimeSelonId)
        {
            // A vintage whose code is the "sans millésime" code is treated the same as no vintage
            // at all.
            if (produitBase.ProduitCaracteristique.MillesimeId != null)
            {
                var millesime = donnerMillesimeSelonId((System.Guid)produitBase.ProduitCaracteristique.MillesimeId);

                // Millesime != Sans Millesime
                if (millesime?.Value?.Code != ParametreCst.Millesimes.CodeSansMillesime)
                {
                    // Bottled vintage families: vintage, not reserve, and outside the AOP
                    // base-wine appellation.
                    var listeFamilleChampagneLogeAvecMillesime = listeFamilleChampagne.Where(x => x.VinAlc.Millesime && !x.VinAlc.EstReserve && x.VinAlc.InaoAppelationId != ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE);

                    // Bottled products are only rosé or white; no red branch exists here.
                    if (StringHelperGc.EstDansLeLibelle(produitBase.LibCourt, listeMotCleChampagneRose))
                    {
                        AffecterFamArtSelonCouleur(produitBase, listeFamilleChampagneLogeAvecMillesime, ParametreCst.CouleurCode.Rose);
                    }
                    else
                    {
                        AffecterFamArtSelonCouleur(produitBase, listeFamilleChampagneLogeAvecMillesime, ParametreCst.CouleurCode.Blanc);
                    }

                    // Bottled products get lot tracking switched on whether or not a family was
                    // found.
                    if (produitBase.ProduitParamStockEtLot != null)
                    {
                        produitBase.ProduitParamStockEtLot.GestionStockLot = true;
                        produitBase.ProduitParamStockEtLot.IndicationLot = true;
                    }

                    return;
                }
            }

            // Bottled non-vintage families: no vintage, not reserve, outside the AOP base-wine
            // appellation.
            var listeFamilleChampagneLogeSansMillesime = listeFamilleChampagne.Where(x => !x.VinAlc.Millesime && !x.VinAlc.EstReserve && x.VinAlc.InaoAppelationId != ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE);

            if (StringHelperGc.EstDansLeLibelle(produitBase.LibCourt, listeMotCleChampagneRose))
            {
                AffecterFamArtSelonCouleur(produitBase, listeFamilleChampagneLogeSansMillesime, ParametreCst.CouleurCode.Rose);
            }
            else
            {
                AffecterFamArtSelonCouleur(produitBase, listeFamilleChampagneLogeSansMillesime, ParametreCst.CouleurCode.Blanc);
            }

            if (produitBase.ProduitParamStockEtLot != null)
            {
                produitBase.ProduitParamStockEtLot.GestionStockLot = true;
                produitBase.ProduitParamStockEtLot.IndicationLot = true;
            }

            return;
        }

        /// <summary>
        /// Méthode pour affecter une famille de produit a un produit en vrac (non-logé) champagne.
        /// </summary>
        /// <param name="produitBase">Le produit a affecté.</param>
        /// <param name="listeFamilleChampagne">La liste des familles de produits champagne.</param>
        /// <param name="donnerMillesimeSelonId">Le délégué pour le rappatriement du Millesime.</param>
        private static void AffecterFamArtPourProduitVrac(ProduitBase produitBase, List<FamArt> listeFamilleChampagne, DonnerMillesimeSelonIdDelegate donnerMillesimeSelonId)
        {
            if (produitBase.ProduitCaracteristique.MillesimeId != null)
            {
                var millesime = donnerMillesimeSelonId((System.Guid)produitBase.ProduitCaracteristique.MillesimeId);

                // Millesime != Sans Millesime
                if (millesime?.Value?.Code != ParametreCst.Millesimes.CodeSansMillesime)
                {
                    // Bulk vintage families must be reserve and in the AOP base-wine appellation,
                    // unlike the bottled filters.
                    var listeFamilleChampagneVracAvecMillesime = listeFamilleChampagne.Where(x => x.VinAlc.Millesime && x.VinAlc.EstReserve && x.VinAlc.InaoAppelationId == ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE);

                    // Rosé is tested before red, so a label matching both keyword lists is
                    // assigned rosé.
                    if (StringHelperGc.EstDansLeLibelle(produitBase.LibCourt, listeMotCleChampagneRose))
                    {
                        AffecterFamArtSelonCouleur(produitBase, listeFamilleChampagneVracAvecMillesime, ParametreCst.CouleurCode.Rose);
                    }
                    else if (StringHelperGc.EstDansLeLibelle(produitBase.LibCourt, listeMotCleChampagneRouge))
                    {
                        AffecterFamArtSelonCouleur(produitBase, listeFamilleChampagneVracAvecMillesime, ParametreCst.CouleurCode.Rouge);
                    }
                    else
                    {
                        AffecterFamArtSelonCouleur(produitBase, listeFamilleChampagneVracAvecMillesime, ParametreCst.CouleurCode.Blanc);
                    }

                    return;
                }
            }

            // Bulk non-vintage families: no vintage, not reserve, AOP base-wine appellation; bulk
            // products never get lot tracking set.
            var listeFamilleChampagneVracSansMillesime = listeFamilleChampagne.Where(x => !x.VinAlc.Millesime && !x.VinAlc.EstReserve && x.VinAlc.InaoAppelationId == ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE);

            if (StringHelperGc.EstDansLeLibelle(produitBase.LibCourt, listeMotCleChampagneRose))
            {
                AffecterFamArtSelonCouleur(produitBase, listeFamilleChampagneVracSansMillesime, ParametreCst.CouleurCode.Rose);
            }
            else if (StringHelperGc.EstDansLeLibelle(produitBase.LibCourt, listeMotCleChampagneRouge))
            {
                AffecterFamArtSelonCouleur(produitBase, listeFamilleChampagneVracSansMillesime, ParametreCst.CouleurCode.Rouge);
            }
            else
            {
                AffecterFamArtSelonCouleur(produitBase, listeFamilleChampagneVracSansMillesime, ParametreCst.CouleurCode.Blanc);
            }

            return;
        }

        /// <summary>
        /// Méthode pour affecter une famille de produit a un produit en vrac ou loge champagne après le filtrage avec les caractéristiques.
        /// </summary>
        /// <param name="produitBase">Le produit a affecté.</param>
        /// <param name="listeFamilleChampagne">La liste des familles de produits champagne.</param>
        /// <param name="couleur">La couleur de l'article champagne.</param>
        private static void AffecterFamArtSelonCouleur(ProduitBase produitBase, IEnumerable<FamArt> listeFamilleChampagne, string couleur)
        {
            // Colour codes compare ignoring case.
            var listefiltrer = listeFamilleChampagne.Where(x => string.Equals(x.VinAlc.CouleurId, couleur, StringComparison.OrdinalIgnoreCase));

            // A family is set only when exactly one candidate matches; with none or several, the
            // product's FamilleId is left as it was.
            if (listefiltrer != null && listefiltrer.HasExactly(1))
            {
                produitBase.ProduitCaracteristique.FamilleId = listefiltrer.First().Id;
            }
        }

        #endregion Methods
    }
}
