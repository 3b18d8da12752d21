/*
 * Static validation rules for a DecondiBt entry. Each public method takes the entry plus the
 * related records it needs, starts a fresh BusinessResult, adds a violation for every rule broken,
 * and returns the result without stopping at the first failure. No state is kept between calls, so
 * callers choose which checks to run and can combine the results. ControlerEntite covers required
 * fields, packaging and detention rules. It then uses EstProduitVracObtenuObligatoire to pick
 * which article family drives the bulk-lot check in ControlerLotVrac. Quantities, volumes and
 * location are checked by separate methods.
 */
using System;

using Lanlavik.Data;
using static Lanlavik.Requires;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GuidExtensions;
using Lanlavik.GC.ComptaMat.Parametre;
using System.Linq.Expressions;
using Lanlavik.GC.ComptaMat;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class DecondiBtRules
    {
        /// <summary>
        /// famArt, produit and condi are only required when the stocked product carries a CondiId.
        /// vinAlc must always be supplied because it is passed on to
        /// EstProduitVracObtenuObligatoire. famArtVracObtenu is only read when an obtained bulk
        /// product is required and given.
        /// </summary>
        public static BusinessResult ControlerEntite(DecondiBt entiteAValider, Conditionnement condi, FamArt famArt, Produit produit, VinAlc vinAlc, FamArt famArtVracObtenu, bool estLotCondiGere, bool contexteRegistreCave)
        {
            Requires.NotNull(entiteAValider, "entiteAValider");
            BusinessResult resBusinessResult = new BusinessResult();

            //Lot condi obligatoire si remise en stock produit fini et produit géré par lot
            if (entiteAValider.RemettreCondiEnStock && entiteAValider.LotCondiEnStockId.IsNullOrEmpty() && estLotCondiGere) 
            {
                // Raised only when a stock return is requested and the product is lot-managed, so
                // with estLotCondiGere false an empty lot passes.
                resBusinessResult.EntitiesRef[entiteAValider].PropertiesRef["LotCondiEnStockId"].Violations.Add(BusinessErrorKindsGestionCom.Lot.LotObligatoire,
                            BusinessViolationLevel.Error, BusinessErrorResGestionCom.Lot.LotObligatoire);
            }

            //code produit obligatoire
            if (entiteAValider.ProduitStockViti.Id.IsNullOrEmpty())
            {
                // The violation is attached to ProduitKey inside the ProduitStockViti child, so it
                // is reported on the product field rather than on the entry itself.
                resBusinessResult.EntitiesRef[entiteAValider].PropertiesRef["ProduitStockViti"].EntityChildRef[entiteAValider.ProduitStockViti].PropertiesRef["ProduitKey"].Violations.Add(
                            BusinessErrorKindsGestionCom.Produit.ProduitObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Produit.ProduitObligatoire);
            }

            //conditionnement obligatoire si produit conditionné 
            if (!entiteAValider.ProduitStockViti.CondiId.IsNullOrEmpty())
            {
                // Only reached when the product is packaged, and the packaging, product and family
                // records must then be supplied.
                Requires.NotNull(condi, "condi");
                Requires.NotNull(produit, "produit");
                Requires.NotNull(famArt, "famArt");
                //si conditionement saisi, alors il doit être de type loge
                if (!condi.Loge) //le conditionnement doit être un "loge"
                {
                    resBusinessResult.EntitiesRef[entiteAValider].PropertiesRef["ProduitStockViti"].EntityChildRef[entiteAValider.ProduitStockViti].PropertiesRef["CondiId"].Violations.Add(
                                BusinessErrorKindsGestionCom.Conditionnement.ConditionnementNonLoge,
                                BusinessViolationLevel.Error, BusinessErrorResGestionCom.Conditionnement.ConditionnementNonLoge, condi.LibCourt);
                }

                // Quand le produit est conditionné il faut obligatoirement que le conditionnement soit renseigné 
                // Pour les produits de type Vin les mises en bouteille concernent les condis du produit que l'on sélectionne
                // Uniquement lorsque le produit est un produit fini (commercialisable)
                if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.Ordinal)
                    && string.Equals(famArt.TypeFamArt, ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL, StringComparison.Ordinal)
                    && produit.CondiProduitId.IsNullOrEmpty())
                {
                    // Raised only when all three conditions hold: the product is of the commercial
                    // type, the family is of the wine/alcohol type, and the product has no
                    // CondiProduitId. For example, a commercial wine with no CondiProduitId is
                    // rejected, while a non-commercial one is not.
                    resBusinessResult.EntitiesRef[entiteAValider].PropertiesRef["ProduitStockViti"].EntityChildRef[entiteAValider.ProduitStockViti].PropertiesRef["CondiId"].Violations.Add(
                                BusinessErrorKindsGestionCom.DecondiBt.CondiNonRenseigne,
                                BusinessViolationLevel.Error, BusinessErrorResGestionCom.DecondiBt.CondiNonRenseigne, produit.LibCourt);
                }
            }

            //dépot obligatoire
            if (entiteAValider.DepotId.IsNullOrEmpty())
            {
                resBusinessResult.EntitiesRef[entiteAValider].PropertiesRef["DepotId"].Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotObligatoire,
                    BusinessViolationLevel.Error, BusinessErrorResGestionCom.Depot.DepotObligatoire);
            }

            //société obligatoire
            if (entiteAValider.SocieteId.IsNullOrEmpty())
            {
                resBusinessResult.EntitiesRef[entiteAValider].PropertiesRef["SocieteId"].Violations.Add(BusinessErrorKindsCommon.Societe.SocieteObligatoire,
                    BusinessViolationLevel.Error, BusinessErrorResCommon.Societe.SocieteObligatoire);
            }

            // La détention ne doit pas être acquitté
            if (entiteAValider.ProduitStockViti != null && string.Equals(entiteAValider.ProduitStockViti.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal))
            {
                // Any product whose detention code equals the Acquitte constant, compared exactly
                // and case-sensitively, is refused.
                resBusinessResult.EntitiesRef[entiteAValider].PropertiesRef["ProduitStockViti"].EntityChildRef[entiteAValider.ProduitStockViti].PropertiesRef["DetentionDroitId"].Violations.Add(
                    BusinessErrorKindsGestionCom.DecondiBt.DetentionNeDoitPasEtreAcquitte, BusinessViolationLevel.Error,
                    BusinessErrorResGestionCom.DecondiBt.DetentionNeDoitPasEtreAcquitte);
            }

            // This is the family used for the bulk lot check. It stays null when the obtained bulk
            // product is required but missing, or when famArt itself is null, and the lot check is
            // then skipped.
            FamArt famArtAValider = null;
            if (EstProduitVracObtenuObligatoire(contexteRegistreCave, vinAlc))
            {
                if (!entiteAValider.VracObtenuProduitId.HasValue)
                {
                    // When the obtained product is required but absent, only this error is
                    // reported, because no family is chosen for the lot check.
                    resBusinessResult.AddError(() => entiteAValider.VracObtenuProduitId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                        BusinessErrorResGestionCom.DecondiBt.ProduitVracObtenuObligatoire);
                }
                else
                {
                    // The lot rule follows the family of the obtained bulk product, not the family
                    // of the packaged product.
                    famArtAValider = famArtVracObtenu;
                }
            }
            else
            {
                famArtAValider = famArt;
            }

            if (famArtAValider != null)
            {
                // Lot violations are merged into the same result, so callers get one combined
                // report.
                resBusinessResult.Merge(ControlerLotVrac(entiteAValider, famArtAValider));
            }

            return resBusinessResult;
        }

        /// <summary>
        /// Reports a missing LotVracId only when a product is chosen and LotRules says the family
        /// needs a lot for bulk. Without a product, no lot error is added.
        /// </summary>
        private static BusinessResult ControlerLotVrac(DecondiBt entiteAValider, FamArt famArt)
        {
            Requires.NotNull(entiteAValider, "entiteAValider");
            BusinessResult resBusinessResult = new BusinessResult();

            //Lot Vrac enlevé : saisie obligatoire (si la famille est gérée par lot)
            if (!entiteAValider.ProduitStockViti.Id.IsNullOrEmpty() &&
                LotRules.EstLotObligatoirePourVrac(famArt) && 
                entiteAValider.LotVracId.IsNullOrEmpty())
            {
                resBusinessResult.AddError(() => entiteAValider.LotVracId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                    BusinessErrorResGestionCom.DecondiBt.LotVracObligatoire);
            }

            return resBusinessResult;
        }

        /// <summary>
        /// The second check depends on the remettreCondiEnStock argument, not on the entry's own
        /// RemettreCondiEnStock flag. Both checks can fire together with the same error kind. For
        /// example, Qte 0 with the flag true and QteRemiseEnStock -2 yields two violations.
        /// </summary>
        public static BusinessResult ControlerQtes(DecondiBt entiteAValider, bool remettreCondiEnStock)
        {
            Requires.NotNull(entiteAValider, "entiteAValider");
            BusinessResult resBusinessResultQte = new BusinessResult();

            //qte bouteilles obligatoire
            if (entiteAValider.Qte <= 0)
            {
                resBusinessResultQte.EntitiesRef[entiteAValider].PropertiesRef["Qte"].Violations.Add(BusinessErrorKindsGestionCom.DecondiBt.QtNegativeOuZero,
                    BusinessViolationLevel.Error, BusinessErrorResGestionCom.DecondiBt.QtNegativeOuZero);
            } 
            if (remettreCondiEnStock && entiteAValider.QteRemiseEnStock <= 0)
            {
                resBusinessResultQte.EntitiesRef[entiteAValider].PropertiesRef["QteRemiseEnStock"].Violations.Add(BusinessErrorKindsGestionCom.DecondiBt.QtNegativeOuZero,
                    BusinessViolationLevel.Error, BusinessErrorResGestionCom.DecondiBt.QtNegativeOuZero);
            }
            return resBusinessResultQte;
        }

        public static BusinessResult ControlerVolReel(DecondiBt entiteAValider)
        {
            Requires.NotNull(entiteAValider, "entiteAValider");
            BusinessResult resBusinessResultVol = new BusinessResult();

            // Equality is accepted: with VolTheorique 75, a VolReel of 75 passes and 75.5 fails.
            if (entiteAValider.VolReel > entiteAValider.VolTheorique)
            {
                resBusinessResultVol.EntitiesRef[entiteAValider].PropertiesRef["VolReel"].Violations.Add(BusinessErrorKindsGestionCom.DecondiBt.VolReelSupVolTheorique, BusinessViolationLevel.Error,
                    BusinessErrorResGestionCom.DecondiBt.VolReelSupVolTheorique);
            }
            return resBusinessResultVol;
        }
        
        public static BusinessResult ControlerVolEcart(DecondiBt entiteAValider)
        {
            Requires.NotNull(entiteAValider, "entiteAValider");
            BusinessResult resBusinessResult = new BusinessResult();

            // The valid range is 0 to VolTheorique inclusive. Because of the else-if, a negative
            // gap reports only the negative error: -1 is never also tested against the maximum.
            if (entiteAValider.VolEcart < 0)
            {
                resBusinessResult.EntitiesRef[entiteAValider].PropertiesRef["VolEcart"].Violations.Add(BusinessErrorKindsGestionCom.DecondiBt.VolEcartNegative, BusinessViolationLevel.Error,
                    BusinessErrorResGestionCom.DecondiBt.VolEcartNegative);
            }
            else if (entiteAValider.VolEcart > entiteAValider.VolTheorique)
            {
                resBusinessResult.EntitiesRef[entiteAValider].PropertiesRef["VolEcart"].Violations.Add(BusinessErrorKindsGestionCom.DecondiBt.VolEcartSupVolTheorique, BusinessViolationLevel.Error,
                    BusinessErrorResGestionCom.DecondiBt.VolEcartSupVolTheorique);
            }

            return resBusinessResult;
        }

        /// <summary>
        /// There is no null guard here. If the entry, product or depot is null, or the depot does
        /// not manage locations, an empty result is returned. Otherwise the product's own setting
        /// decides whether a location is required or forbidden.
        /// </summary>
        public static BusinessResult ControlerEmplacement(DecondiBt decondiBt, Produit produit, Depot depot)
        {
            BusinessResult entiteResult = new BusinessResult();
            if (decondiBt != null && depot != null && depot.GestionEmplacement && produit != null)
            {
                //Contrôles sur l'article
                if (produit.GestionEmplacement)
                {
                    if (decondiBt.EmplacementId.IsNullOrEmpty())
                    {
                        entiteResult.AddError(() => decondiBt.EmplacementId, BusinessErrorKindsGestionCom.Emplacement.EmplacementObligatoire,
                            BusinessErrorResGestionCom.Emplacement.EmplacementObligatoire);
                    }
                }
                else
                {
                    //si l'article ne doit pas gérer d'emplacement, il n'y a pas de saisie en ce sens
                    if (!decondiBt.EmplacementId.IsNullOrEmpty())
                    {
                        // Attached to the whole entry rather than to EmplacementId, and names the
                        // product by its short label.
                        entiteResult.AddError(() => decondiBt, BusinessErrorKindsGestionCom.Emplacement.EmplacementArticleNonGere,
                            BusinessErrorResGestionCom.Emplacement.EmplacementArticleNonGere, produit.LibCourt);
                    }
                }
            }
            return entiteResult;
        }

        /// <summary>
        /// Returns true only in the cellar register context, for a quality matching the AOP code
        /// (compared ignoring case), and then only if VinAlcRules.EstVinMousseux accepts the wine
        /// type. Every other case returns false without reading the type.
        /// </summary>
        public static bool EstProduitVracObtenuObligatoire(bool contexteRegistreDeCave, VinAlc vinAlc)
        {
            Requires.NotNull(vinAlc, "vinAlc");

            if (contexteRegistreDeCave && string.Equals(vinAlc.QualiteAlcId, ParametreCst.QualitesAlcCode.AOP, StringComparison.OrdinalIgnoreCase))
            {
                return VinAlcRules.EstVinMousseux(vinAlc.TypeVinAlcId.Value);
            }
            return false;
        }
    }
}
