#region Usings

using System;

using Lanlavik.Data;
using Lanlavik.GC;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.Common.Rules;

// ReSharper disable CheckNamespace

#endregion

namespace Lanlavik.GC.GestionCom.Produits
{
    // ReSharper restore CheckNamespace

    public static class StockProduitRules
    {
        #region Méthodes de contrôle de cohérence

        /// <summary>
        /// Contrôle la cohérence d'un <see cref="StockProduit"/> à valider.
        /// </summary>
        /// <param name="entiteAValider"><see cref="StockProduit"/> à valider.</param>
        /// <param name="stockProduitPropriete">Entité contenant des propriétés Read Only pour les contrôles de <see cref="StockProduit"/>. Idéalement il doit être créé par la méthode <see cref="StockProduitPropriete.CreerStockProduitPropriete(Lanlavik.GC.GestionCom.Produits.Produit,Lanlavik.GC.ComptaMat.Parametre.VinAlc,Lanlavik.Data.BusinessResult{Lanlavik.GC.GestionCom.Produits.Conditionnement},Lanlavik.Data.BusinessResult{Lanlavik.GC.ComptaMat.Parametre.INAOAppellation})"/>.</param>
        /// <param name="produitUtilise">Produit de <see cref="StockProduit"/>.</param>
        /// <param name="estERPActif">Obligatoire pour la gestion spécifique de l'obligation du lot pour le produit de type Vin/Alc connditionné en Loge. Lorsqu'elle est à true, la procédure de génération des MvtStockDetail crée un lot si le lot n'existe pas. Hors la gestion de l'obligation du lot ne doit pas s'appliquer dans ce cas là.</param>
        /// <param name="condi">Obligatoire pour la gestion spécifique de l'obligation du lot pour le produit de type Vin/Alc connditionné en Loge.</param>
        /// <param name="famArt">Obligatoire pour la gestion spécifique de l'obligation du lot pour le produit de type Vin/Alc connditionné en Loge.</param>
        /// <param name="vinAlc">Obligatoire pour la gestion spécifique de l'obligation du lot pour le produit de type Vin/Alc connditionné en Loge.</param>
        /// <returns>Le résultat du contrôle de cohérence.</returns>
        public static BusinessResult ControlerStockProduit(StockProduit entiteAValider, StockProduitPropriete stockProduitPropriete, Produit produitUtilise, bool estERPActif, Conditionnement condi, FamArt famArt, VinAlc vinAlc)
        {
            // Contrôles de cohérence d'un StockProduit; toutes les erreurs sont cumulées dans un
            // seul résultat au lieu de s'arrêter à la première.
            Requires.NotNull(entiteAValider, "entiteAValider");
            Requires.NotNull(stockProduitPropriete, "stockProduitPropriete");

            BusinessResult businessResult = new BusinessResult();

            if (entiteAValider.Id.IsNullOrEmpty())
            {
                businessResult.AddError(() => entiteAValider.Id,
                    BusinessErrorKindsGestionCom.Produit.ProduitObligatoire,
                        BusinessErrorResGestionCom.Produit.ProduitObligatoire);
            }

            // The Vin/Alc checks below dereference vinAlc; when EstVinAlcool is true, vinAlc must
            // not be null.
            if (stockProduitPropriete.EstVinAlcool)
            {
                businessResult.Merge(ControlerMillesime(entiteAValider, stockProduitPropriete.VinAlcMillesime, stockProduitPropriete.ProduitEstVracVinAlc, stockProduitPropriete.EstRepliAvecProduitDerive));

                if (entiteAValider.CondiId.IsNullOrEmpty())
                {
                    businessResult.AddError(() => entiteAValider.CondiId,
                        BusinessErrorKindsGestionCom.Conditionnement.ConditionnementObligatoire,
                            BusinessErrorResGestionCom.Conditionnement.ConditionnementObligatoire);
                }

                if (string.IsNullOrEmpty(entiteAValider.EtatFiscalId))
                {
                    businessResult.AddError(() => entiteAValider.EtatFiscalId,
                        BusinessErrorKindsComptaMat.EtatFiscalLoge.EtatFiscalLogeObligatoire,
                            BusinessErrorResComptaMat.EtatFiscalLoge.EtatFiscalLogeInexistant);
                }

                if (string.IsNullOrEmpty(entiteAValider.DetentionDroitId))
                {
                    businessResult.AddError(() => entiteAValider.DetentionDroitId,
                        BusinessErrorKindsComptaMat.DetentionDroit.DetentionDroitObligatoire,
                            BusinessErrorResComptaMat.DetentionDroit.DetentionDroitObligatoire);
                }

                // Both helpers read vinAlc members directly, so they depend on the same non-null
                // vinAlc.
                businessResult.Merge(ControlerVAUniquementAcquitte(entiteAValider, vinAlc, condi));
                businessResult.Merge(ControlerFamilleBiere(entiteAValider, vinAlc, condi, stockProduitPropriete.EstReintegrationPreleveeEnAcquitte));

                // An old VCI family is only a warning, so the result can stay a success.
                if (VinAlcRules.EstAncienneFamilleVCI(vinAlc))
                {
                    businessResult.AddWarning(() => entiteAValider.Id,
                        BusinessErrorKindsGestionCom.Produit.ProduitNonAutorise,
                            BusinessErrorResComptaMat.VinAlc.AncienneFamilleVCINonAutorise);
                }
            }

            // Lot rules apply only when the stock line has no lot and the product is known.
            if (produitUtilise != null && entiteAValider.LotId.IsNullOrEmpty())
            {
                BusinessResult<bool> estLotObligatoireResult
                    = LotRules.EstLotObligatoire(produitUtilise, () => new BusinessResult<FamArt> { Value = famArt }, () => new BusinessResult<Conditionnement> { Value = condi });

                businessResult.Merge(estLotObligatoireResult);

                // When the lot rule fails with an error, the merged error stands and the ERP
                // branch is not tried.
                if (estLotObligatoireResult.IsSuccess && estLotObligatoireResult.Value)
                {
                    businessResult.AddError(() => entiteAValider.LotId,
                        BusinessErrorKindsGestionCom.Lot.LotObligatoire,
                            BusinessErrorResGestionCom.Lot.LotObligatoire,
                                produitUtilise.Code);
                }
                else if (estERPActif && stockProduitPropriete.EstVinAlcool && condi != null && condi.Loge)
                {
                    // on ajoute l'erreur si les paramètres GC sont tels que j'impose à un produit non-vrac non intentaire d'être suivi au lot
                    // ou si c'est un produit vrac attendant un lot à partir de la famille HT_LOTOBLIGATOIRE_BOUTEILLE
                    if ((!stockProduitPropriete.ProduitEstVracVinAlc && produitUtilise.IndicationLot)
                        || (stockProduitPropriete.ProduitEstVracVinAlc && famArt != null && famArt.LotObligatoireTireBouche))
                    {
                        businessResult.AddError(() => entiteAValider.LotId,
                            BusinessErrorKindsGestionCom.Lot.LotObligatoire,
                                BusinessErrorResGestionCom.Lot.LotObligatoire,
                                    produitUtilise.Code);
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Controle la cohérence d'un <see cref="StockProduit"/> lors d'un dégorgement (génération de lignes de type DECONDI_BT).
        /// </summary>
        /// <param name="stockProduit">Obligatoire. <see cref="StockProduit"/>.</param>
        /// <param name="produit">Obligatoire. Produit d'un <see cref="StockProduit"/>.</param>
        /// <param name="paramStock">Obligatoire. Entité <see cref="ParamStock"/> contenant les Paramètres de Gestion de la circulation du produit du Stock.</param>
        /// <returns></returns>
        public static BusinessResult ControlerStockProduitLorsDegorgement(StockProduit stockProduit, 
                                                                            Produit produit, 
                                                                            ParamStock paramStock)
        {
            BusinessResult businessResult
                = new BusinessResult();

            #region Controle des paramètres

            // Unlike the other checks, missing arguments throw instead of giving a business error;
            // a null product is allowed and skips every check.
            if (stockProduit == null)
            {
                throw new ArgumentNullException("stockProduit");
            }
            if (paramStock == null)
            {
                throw new ArgumentNullException("paramStock");
            }

            #endregion Controle des paramètres

            if (produit != null
                && string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal))
            {
                // Produit à cuvée, on doit vérifier l'autorisation de génération de stock
                if (paramStock.AutoStockVinCondiCuvee == false)
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitVracNonAutoriseDegorgement,
                                            BusinessErrorResGestionCom.Produit.ProduitVracNonAutoriseDegorgement);
                }
                else
                {
                    if (stockProduit.CondiId.IsNullOrEmpty())
                    {
                        businessResult.AddError(() => stockProduit.CondiId,
                                                BusinessErrorKindsGestionCom.Conditionnement.ConditionnementObligatoire,
                                                BusinessErrorResGestionCom.Conditionnement.ConditionnementObligatoire);
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Contrôle le millesime dans un <see cref="StockProduit"/> avant validation.
        /// </summary>
        /// <param name="entiteAValider"><see cref="StockProduit"/> à valider.</param>
        /// <param name="vinAlcMillesime">Utiliser <see cref="StockProduitPropriete.VinAlcMillesime"/> pour obtenir cette valeur.</param>
        /// <param name="produitEstVracVinAlc">Utiliser <see cref="StockProduitPropriete.ProduitEstVracVinAlc"/> pour obtenir cette valeur.</param>
        /// <param name="estRepliAvecProduitDerive">Utiliser <see cref="StockProduitPropriete.EstRepliAvecProduitDerive"/> pour obtenir cette valeur.</param>
        /// <returns></returns>
        private static BusinessResult ControlerMillesime(StockProduit entiteAValider, bool vinAlcMillesime, bool produitEstVracVinAlc, bool estRepliAvecProduitDerive)
        {
            BusinessResult result = new BusinessResult();

            // on vérifie le millésime uniquement s'il ne s'agit pas d'un dérivé et s'il s'agit d'un produit de type Vrac de type Vin/Alc sujet au millésime.
            if (!estRepliAvecProduitDerive
                & produitEstVracVinAlc
                & vinAlcMillesime)
            {
                // A present but empty Guid counts as missing.
                if (!entiteAValider.MillesimeId.HasValue
                    || entiteAValider.MillesimeId.Value.IsNullOrEmpty())
                {
                    result.AddError(() => entiteAValider.MillesimeId,
                        BusinessErrorKindsComptaMat.Millesime.MillesimeObligatoire,
                            BusinessErrorResComptaMat.Millesime.MillesimeObligatoire);
                }
            }
            return result;
        }

        private static BusinessResult ControlerFamilleBiere(StockProduit entiteAValider, VinAlc vinAlc, Conditionnement condi, bool estReintegrationPreleveeEnAcquitte)
        {
            BusinessResult result = new BusinessResult();

            // un vin/alc de type bière + mise en bouteille + détention en droits suspendus => erreur
            if (!estReintegrationPreleveeEnAcquitte 
                && !string.Equals(entiteAValider.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase) // dans le cas de la réintégration de prélèvement , la détention droit à Acquitté
                                                                                                                                               // => dans ce cas on ne contrôle pas                               
                && condi != null
                && condi.Loge
                && vinAlc.EstPaiementMiseBt
                && vinAlc.TypeVinAlcId == ParametreCst.TypeVinAlcCode.Biere)
            {
                result.AddError(() => entiteAValider.DetentionDroitId, 
                    BusinessErrorKindsComptaMat.DetentionDroit.DetentionDroitObligatoire, 
                    BusinessErrorResComptaMat.VinAlc.FamilleBiereDetentionDroitAcquitte);
            }

            return result;
        }

        private static BusinessResult ControlerVAUniquementAcquitte(StockProduit entiteAValider, VinAlc vinAlc, Conditionnement condi)
        {
            BusinessResult result = new BusinessResult();

            // A Vin/Alc limited to duty-paid stock cannot use non-Loge packaging; null packaging
            // is not checked.
            if (vinAlc.UniquementAcquittes && condi != null && !condi.Loge)
            {
                result.AddError(() => entiteAValider.CondiId, 
                    BusinessErrorKindsGestionCom.Conditionnement.ConditionnementNonLoge,
                    BusinessErrorResGestionCom.Conditionnement.ConditionnementNonLogeVAUniquementAcquitte);
            }

            return result;
        }

        #endregion
                
        /// <summary>
        /// Contrôle la cohérence du conditionnement d'un StockProduit.
        /// </summary>
        /// <param name="produitKey">Clé du produit associé au StockProduit. Utilisé pour récupérer le produit et le conditionnement.</param>
        /// <param name="donnerProduit">Méthode générique qui récupère le produit.</param>
        /// <param name="donnerConditionnement">Méthode générique qui récupère le conditionnement.</param>
        /// <param name="stockProduitEnModification">StockProduit en modification. Utilisé pour y rattacher l'avertissement.</param>
        /// <param name="bloquerVrac">
        /// True s'il faut générer un avertissement lorsqu'un produit commercialisable a un conditionnement non logé
        /// </param>
        /// <returns></returns>
        public static BusinessResult<bool> ControlerConditionnement(EntityKey produitKey,
            Func<EntityKey, Produit> donnerProduit, Func<EntityKey, Conditionnement> donnerConditionnement,
            StockProduit stockProduitEnModification, bool bloquerVrac)
        {
            BusinessResult<bool>
                result = new BusinessResult<bool>();
            // Stays true when the product or its packaging cannot be found, or the packaging is
            // Loge.
            var predicat = true;

            var produit = donnerProduit(produitKey);

            if (produit != null)
            {
                // Packaging is looked up with the product key too, not a packaging key.
                var conditionnement = donnerConditionnement(produitKey);

                if (conditionnement != null
                    && !conditionnement.Loge)
                {
                    // Un produit vrac (de type Vin/alc) ne peut pas être Non logé
                    if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal))
                    {
                        predicat = false;
                    }


                    // On ne peut pas avoir un condi vrac pour un produit commercialisable.
                    if (bloquerVrac && string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE,
                        StringComparison.OrdinalIgnoreCase))
                    {
                        result.EntitiesRef[stockProduitEnModification].PropertiesRef["ProduitKey"].Violations
                            .Add(BusinessErrorKindsGestionCom.DecondiBt.CondiNeDoitPasEtreVrac,
                                BusinessViolationLevel.ValidationWarning,
                                BusinessErrorResGestionCom.DecondiBt.CondiNeDoitPasEtreVrac);
                    }
                }
            }

            result.Value = predicat;

            return result;
        }

        /// <summary>
        /// Retourne le degré alcoolique
        /// </summary>
        /// <param name="donnerVinAlcMillesime">Méthode permettant de récupérer les millesimes d'un vin/alc</param>
        /// <param name="produit">Produit</param>
        /// <param name="vinAlc">Vin/Alc</param>
        /// <param name="millesimeId">Id du millesime</param>
        /// <returns></returns>
        public static BusinessResult<double?> DonnerDegreVinAlc(Func<Guid, Guid, BusinessResult<VinAlcMillesime>> donnerVinAlcMillesime, Produit produit, VinAlc vinAlc, Guid? millesimeId)
        {
            BusinessResult<double?> businessResult = new BusinessResult<double?>();

            // Starts at 0, so missing inputs, an empty millesime or a missing millesime row all
            // give 0 rather than null.
            businessResult.Value = 0;

            if (vinAlc != null && produit != null)
            {
                // Vat products take their strength from the Vin/Alc; the others use the product's
                // own strength.
                if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    if (vinAlc.Millesime)
                    {
                        if (!millesimeId.IsNullOrEmpty())
                        {
                            var businessResultVinAlcMillesime = donnerVinAlcMillesime(vinAlc.Id, millesimeId.Value);

                            businessResult.Merge(businessResultVinAlcMillesime);
                            if (businessResult.IsSuccess && businessResultVinAlcMillesime.Value != null)
                            {
                                // With a vintage, the strength comes from the (Vin/Alc, millesime)
                                // row, e.g. a row holding 12.5 gives 12.5.
                                businessResult.Value = businessResultVinAlcMillesime.Value.Degre;
                            }
                        }
                    }
                    else
                    {
                        businessResult.Value = vinAlc.DegreNonMillesime;
                    }
                }
                else
                {
                    // A non-vat product with no strength set gives a null strength.
                    businessResult.Value = produit.Degre;
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Crée une entité <see cref="MvtStockDetail"/> fictive à partir d'une <see cref="StockProduit"/>.
        /// </summary>
        /// <param name="stockProduit">Obligatoire. Entité <see cref="StockProduit"/> à convertir en  <see cref="MvtStockDetail"/>.</param>
        /// <param name="societeId">Obligatoire. Identifiant de la société où il y avait une circulation du produit dans le stock.</param>
        /// <param name="depotId">Obligatoire. Identifiant du dépôt où il y avait une circulation du produit dans le stock.</param>
        /// <param name="emplacementId">Identifiant de l'emplacement (Organisation Géographique) où il y avait une circulation du produit dans le stock.</param>
        /// <returns><see cref="MvtStockDetail"/> fictive correspondant à la <see cref="StockProduit"/> MAIS SANS IDENTIFIANT!.</returns>
        public static MvtStockDetail StockProduitVersMvtStockDetailFictif(StockProduit stockProduit,
                                                                          Guid societeId,
                                                                          Guid depotId,
                                                                          Guid? emplacementId)
        {
            Requires.NotNull(stockProduit, "stockProduit");

            // The movement has no id and is not saved here; it only mirrors the stock line for
            // later processing.
            MvtStockDetail mouvementStockDetail
                = new MvtStockDetail();
            mouvementStockDetail.SocieteId
                = societeId;
            mouvementStockDetail.DepotId
                = depotId;
            // The stock line's Id is the product id, so it goes to ProduitId.
            mouvementStockDetail.ProduitId
                = stockProduit.Id;
            mouvementStockDetail.UniteStockId
                = stockProduit.UniteStockId;
            mouvementStockDetail.LotId
                = stockProduit.LotId;
            mouvementStockDetail.CondiId
                = stockProduit.CondiId;
            mouvementStockDetail.MillesimeId
                = stockProduit.MillesimeId;
            mouvementStockDetail.DetentionDroitId
                = stockProduit.DetentionDroitId;
            mouvementStockDetail.EtatFiscalLogeId
                = stockProduit.EtatFiscalId;
            mouvementStockDetail.CuveeId
                = stockProduit.CuveeId;
            mouvementStockDetail.EmplacementId
                = emplacementId;
            mouvementStockDetail.Degre
                = stockProduit.Degre;
            return mouvementStockDetail;
        }
    }
}
