using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using System;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Stateless business rules for dressing operations. Every method works only on what it is
    /// given and keeps no state between calls.
    /// </summary>
    public static class HabillageRules
    {
        #region regleCache

        /// <summary>
        /// Ajouter un client dans rêgle cache à partir d'un habillage
        /// </summary>
        /// <param name="habillage"></param>
        /// <param name="tiersRequetesCache"></param>
        public static void AjouterClientRequeteCache(Habillage habillage, TiersRequetesCache tiersRequetesCache)
        {
            // A null habillage or a null detail list adds nothing. Null and empty client ids are
            // skipped.
            if (habillage != null && habillage.Detail != null)
            {
                ClientRequeteCache clientRequeteCache;

                foreach (HabillageDetail habDetail in habillage.Detail)
                {
                    if (habDetail.ClientId.HasValue)
                    {
                        if (!habDetail.ClientId.Equals(Guid.Empty))
                        {
                            clientRequeteCache = new ClientRequeteCache();
                            clientRequeteCache.CleTechnique = habDetail.ClientId.Value;
                            // Entries are added with no check for duplicates, so a client that
                            // appears on several details is added several times.
                            tiersRequetesCache.ClientListeRequeteCache.Add(clientRequeteCache);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant d'ajouter en cache les libellés des emplacements contenus dans le Habillage passé en paramètre
        /// </summary>
        /// <param name="habillage">Habillage dont les libellés des emplacements doivent être ajoutés au cache</param>
        /// <param name="stockRequetesCache">Cache à peupler</param>
        public static void AjouterEmplacementRequeteCache(Habillage habillage, StockRequetesCache stockRequetesCache)
        {
            if (habillage != null)
            {
                EmplacementRequeteCache EmplacementRequeteCacheElt = null;

                if (habillage.Detail != null)
                {
                    foreach (HabillageDetail habillageDetail in habillage.Detail)
                    {
                        if (habillageDetail.EmplacementUtiliseId.HasValue)
                        {
                            // The used location and the dressed location are added separately,
                            // even when they are the same, which is the normal case for a dressing
                            // built from a manufacturing order.
                            if (!habillageDetail.EmplacementUtiliseId.Equals(Guid.Empty))
                            {
                                EmplacementRequeteCacheElt = new EmplacementRequeteCache();
                                EmplacementRequeteCacheElt.CleTechnique = habillageDetail.EmplacementUtiliseId.Value;
                                stockRequetesCache.EmplacementRequeteCache.Add(EmplacementRequeteCacheElt);
                            }
                        }

                        if (habillageDetail.EmplacementHabilleId.HasValue)
                        {
                            if (!habillageDetail.EmplacementHabilleId.Equals(Guid.Empty))
                            {
                                EmplacementRequeteCacheElt = new EmplacementRequeteCache();
                                EmplacementRequeteCacheElt.CleTechnique = habillageDetail.EmplacementHabilleId.Value;
                                stockRequetesCache.EmplacementRequeteCache.Add(EmplacementRequeteCacheElt);
                            }
                        }

                        if (habillageDetail.Fourniture != null)
                        {
                            foreach (HabillageFourniture habillageFourniture in habillageDetail.Fourniture)
                            {
                                EmplacementRequeteCacheElt = new EmplacementRequeteCache();
                                EmplacementRequeteCacheElt.CleTechnique = habillageFourniture.ProduitId;
                                stockRequetesCache.EmplacementRequeteCache.Add(EmplacementRequeteCacheElt);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ajouter un produit dans rêgle cache à partir d'un habillage
        /// </summary>
        /// <param name="habillage"></param>
        /// <param name="produitRequetesCache"></param>
        public static void AjouterProduitRequeteCache(Habillage habillage, ProduitRequetesCache produitRequetesCache)
        {
            if (habillage != null)
            {
                ProduitRequeteCache produitRequeteCache = null;

                if (habillage.Detail != null)
                {
                    foreach (HabillageDetail habillageDetail in habillage.Detail)
                    {
                        // GuidHelper treats both a null and an empty Guid as absent, so both the
                        // used product and the dressed product can be skipped on their own.
                        if (!Lanlavik.GuidHelper.IsNullOrEmpty(habillageDetail.ProduitUtiliseId))
                        {
                            produitRequeteCache = new ProduitRequeteCache();
                            produitRequeteCache.CleTechnique = habillageDetail.ProduitUtiliseId;
                            produitRequetesCache.ProduitRequeteCache.Add(produitRequeteCache);
                        }

                        if (!Lanlavik.GuidHelper.IsNullOrEmpty(habillageDetail.ProduitHabilleId))
                        {
                            produitRequeteCache = new ProduitRequeteCache();
                            produitRequeteCache.CleTechnique = habillageDetail.ProduitHabilleId;
                            produitRequetesCache.ProduitRequeteCache.Add(produitRequeteCache);
                        }

                        if (habillageDetail.Fourniture != null)
                        {
                            foreach (HabillageFourniture habillageFourniture in habillageDetail.Fourniture)
                            {
                                // Supply products are added without an empty-id check, unlike the
                                // detail's own products.
                                produitRequeteCache = new ProduitRequeteCache();
                                produitRequeteCache.CleTechnique = habillageFourniture.ProduitId;
                                produitRequetesCache.ProduitRequeteCache.Add(produitRequeteCache);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Peuple le cache de requete avec les infos contenus da,s un habillage
        /// </summary>
        /// <param name="habillage">habillage</param>
        /// <param name="tiersRequetesCache">cache des services tiers</param>
        /// <param name="stockRequetesCache">cache des entity stock</param>
        /// <param name="produitRequetesCache">cache des entity produit</param>
        public static void AjouterRequeteCache(Habillage habillage, TiersRequetesCache tiersRequetesCache, StockRequetesCache stockRequetesCache, ProduitRequetesCache produitRequetesCache)
        {
            // The three caches are filled on their own and in any order. Each call does its own
            // null check on the habillage.
            AjouterClientRequeteCache(habillage, tiersRequetesCache);
            AjouterEmplacementRequeteCache(habillage, stockRequetesCache);
            AjouterProduitRequeteCache(habillage, produitRequetesCache);
        }

        #endregion

        /// <summary>
        /// Transforme l'ordre de fabrication en habillage avec les différents détails
        /// </summary>
        /// <param name="ordreFabrication">Ordre de fabrication</param>
        /// <param name="conso">Conso de produit de l'ordre</param>
        /// <param name="produitUtiliseId">le produitUtiliseId attribué au detail de l'habillage</param>
        /// <returns>un habillage</returns>
        public static Habillage TransformerOrdreFabricationEnHabillage(OrdreFabrication ordreFabrication, NomencConso conso, Guid produitUtiliseId)
        {
            Habillage habillage = new Habillage();
            HabillageDetail detail = new HabillageDetail();
            habillage.Commentaire = ordreFabrication.Observations;
            habillage.DepotId = ordreFabrication.DepotId;
            habillage.Dt = ordreFabrication.Dt;
            habillage.Id = Guid.NewGuid();
            habillage.SocieteId = ordreFabrication.SocieteId;
            habillage.NrOrdreFabrication = ordreFabrication.NrOrdre;
            habillage.OrdreFabricationId = ordreFabrication.Id;
            // The detail goes into the collection before its fields are set. This works because
            // the fields are written afterwards on the same object.
            habillage.Detail.Add(detail);
            detail.ClientId = ordreFabrication.ClientId;
            detail.CondiHabilleId = ordreFabrication.ConditionnementId;
            detail.CondiUtiliseId = ordreFabrication.ConditionnementId;
            detail.CuveeUtiliseId = ordreFabrication.CuveeId; // Inforequéte stock Prise en compte CuveeId sur détail de l'Habillage
            detail.EmplacementHabilleId = ordreFabrication.EmplacementId;
            detail.EmplacementUtiliseId = ordreFabrication.EmplacementId;

            if (conso != null
                    && !conso.Ligne.IsNullOrEmpty()
                    && !Lanlavik.GuidHelper.IsNullOrEmpty(conso.Ligne[0].Id))
            {
                // When the order's consumption already has a first line with an id, the detail
                // takes that id, so the dressing detail and the consumption line share one key.
                // Only the first line is read; any other lines have no effect here.
                detail.Id = conso.Ligne[0].Id;
            }
            else
            {
                // With no consumption, no lines, or an empty first-line id, a new id is made, so
                // every call with such input gives a different detail id.
                detail.Id = Guid.NewGuid();
            }

            detail.LotHabilleId = ordreFabrication.LotId;
            detail.LotUtiliseId = ordreFabrication.LotId;
            detail.MillesimeUtiliseId = ordreFabrication.MillesimeId;
            detail.NomencHabilleId = ordreFabrication.NomenclatureId;
            detail.NomencUtiliseId = ordreFabrication.NomenclatureId;
            detail.ProduitHabilleId = ordreFabrication.ProduitId;

            // A non-empty produitUtiliseId replaces the order's product as the consumed product,
            // while the dressed product stays the order's product. An empty Guid counts as "not
            // given", so the detail then dresses a product from itself.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(produitUtiliseId))
            {
                detail.ProduitUtiliseId = produitUtiliseId;
            }
            else
            {
                detail.ProduitUtiliseId = ordreFabrication.ProduitId;
            }

            // The order quantity is cast to double and used for both the dressed and the consumed
            // quantity, so a new dressing starts with no loss between input and output.
            detail.QtHabille = (double)ordreFabrication.QtAFabriquer;
            detail.QtUtilise = (double)ordreFabrication.QtAFabriquer;
            // The apposition mode is always "none" here, whatever the order says.
            detail.AppositionModeId = StockCst.AppositionModeCode.SansApposition; // Toujours par défaut 
            detail.MvtStockInstruction = ordreFabrication.MvtStockInstruction;     // Prise en compte du mouvement de stock qui peut être forcé par OF

            foreach (OrdreFabricationFourniture fourni in ordreFabrication.Fournitures)
            {
                // A supply whose product is the one being dressed is left out of the detail's
                // supplies, so the same product is never both the dressed stock and a supply
                // consumed by the dressing. The comparison runs against detail.ProduitUtiliseId
                // after the override above, so it must stay after that assignment.
                if (!Lanlavik.GuidHelper.IsEqual(fourni.ProduitId, detail.ProduitUtiliseId))
                {    // Fourniture non utilisée pour habillage
                    detail.Fourniture.Add(
                        new HabillageFourniture()
                        {
                            DepotId = fourni.DepotId,
                            EmplacementId = fourni.EmplacementId,
                            FournisseurId = fourni.FournisseurId,
                            Id = fourni.Id,
                            LotId = fourni.LotId,
                            ProduitId = fourni.ProduitId,
                            Qt = fourni.Qt,
                            QtDispo = fourni.QuantiteDispo,
                            UniteStockId = fourni.UniteStockId
                        }
                    );
                }
            }

            return habillage;
        }


        /// <summary>
        /// Permet de calculer le prix de revient pour un produit à tirer ou à boucher
        /// </summary>
        /// <param name="habillageTireBouche">Habillage détail en cours</param>
        /// <param name="depotId">identifiant unique de la règle gestion de dépot</param>
        /// <param name="societeId">identifiant unique de la règle gestion de société</param>
        /// <param name="habillageRulesDataProvider">la règle de fournisseur de données</param>
        /// <returns>Résultat de la règle + prix de revient</returns>
        public static BusinessResult<double> DonnerPrixRevient(HabillageDetail habillageTireBouche, Guid depotId, Guid societeId, IHabillageRulesDataProvider habillageRulesDataProvider)
        {
            BusinessResult<double> businessResult = new BusinessResult<double>();
            // The starting value of 0 is never returned as such. It is only used when one of the
            // two pricing calls runs.
            double prixRevient = 0;

            Guid produitId = habillageTireBouche.ProduitUtiliseId;      // Id du produit servant à extraire le PRx
            Guid condiId = habillageTireBouche.CondiUtiliseId;          // Id du conditionnement servant à extraire le PRx

            if (!Lanlavik.GuidHelper.IsNullOrEmpty(produitId)
                && !Lanlavik.GuidHelper.IsNullOrEmpty(condiId))
            {
                BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit> produitResult = habillageRulesDataProvider.DonnerProduit(produitId);
                businessResult.Merge(produitResult);

                // The packaging that decides the pricing method is the product's own
                // CondiProduitId, not the detail's CondiUtiliseId. CondiUtiliseId is only passed
                // on to the bulk calculation below.
                if (businessResult.IsSuccess
                    && produitResult.Value != null
                    && !Lanlavik.GuidHelper.IsNullOrEmpty(produitResult.Value.CondiProduitId))
                {
                    // The Merge above puts a product lookup failure into the result, and the
                    // IsSuccess check then stops any packaging lookup.
                    BusinessResult<Conditionnement> conditionnementResult = habillageRulesDataProvider.DonnerConditionnement(produitResult.Value.CondiProduitId.Value);
                    businessResult.Merge(conditionnementResult);

                    if (conditionnementResult.IsSuccess
                        && conditionnementResult.Value != null)
                    {
                        // Si condi loge => prendre le prix du produit
                        // Sinon => Prendre le PRx pondéré
                        if (conditionnementResult.Value.Loge)
                        {
                            // Packaged ("loge") products take the product's own cost price. Depot,
                            // company, vintage and cuvee play no part in it.
                            prixRevient = habillageRulesDataProvider.RecupererPrixRevient(produitId);
                        }
                        else
                        {
                            // Bulk products take a weighted cost price for the stock row the
                            // dressing consumes. The fiscal state is passed as "Aucun", so it is
                            // left for the provider to work out.
                            prixRevient = habillageRulesDataProvider.RecupererPrixRevientPourVrac(produitId                                // Id du produit du stock en cours
                                                                                                , depotId                               // Id du dépot de l'habillage
                                                                                                , societeId                             // Id de la société de l'habillage
                                                                                                , condiId                               // Id de la condi du stock en cours
                                                                                                , habillageTireBouche.MillesimeUtiliseId    // Millesime utilisé du stock en cours
                                                                                                , habillageTireBouche.CuveeUtiliseId        // Cuvée utilisée du stock en cours
                                                                                                , ParametreCst.EtatFiscalLogeCode.Aucun);   // Etat fiscal à déterminer. Valeur par défaut déterminée : vinAchats  // Détermination de l'état fiscal
                        }

                        // Value is set only when the whole lookup chain succeeds. If either id is
                        // empty, the product has no packaging, or a lookup returns null, the
                        // result stays at the type's default value with no error unless a merged
                        // lookup reported one.
                        businessResult.Value = prixRevient;
                    }
                }
            }

            return businessResult;
        }

        #region contrôles

        /// <summary>
        /// Détermine si le champ Degré doit être visible :
        /// si paramètre dépôt AutoStockVinCondiCuvee = oui et que le produit est un vin d'alcool pur de FF
        /// </summary>
        /// <param name="paramStock">parametres de stock</param>
        /// <param name="qualiteVinId">identifiant de la qualité de vin du produit</param>
        /// <param name="typeVinAlcId">identifiant du type du vin du produit</param>
        /// <param name="libelleFiscalId">le code du libellé fiscal du vin-alcool du produit </param>
        /// <returns>vrai/faux</returns>
        public static bool EstDegreVisible(ParamStock paramStock, int? typeVinAlcId, string qualiteVinId, string libelleFiscalId)
        {
            Requires.NotNull(paramStock, "paramStock");
            // The degree applies only when the depot stock setting is on and the wine or alcohol
            // falls under the pure-alcohol rules. With the setting off, the degree is never
            // required.
            return paramStock.AutoStockVinCondiCuvee && VinAlcRules.EstConcerneParAlcoolPur(typeVinAlcId, qualiteVinId, libelleFiscalId);
        }

        public static BusinessResult ControlerHabillageDetail(HabillageDetail detail,
            ParamStock paramStock,
            int? typeVinAlcId,
            string qualiteVinId,
            DRMDematLibelleFiscal drmDematLibelleFiscal)
        {
            Requires.NotNull(detail, "detail");
            Requires.NotNull(drmDematLibelleFiscal, "drmDematLibelleFiscal");

            BusinessResult businessResult = new BusinessResult();

            // The degree check's errors are merged against the Degre property, so they can be
            // shown on that field.
            businessResult.Merge(() => detail.Degre, HabillageRules.ControlerDegreHabillageDetail(detail.Degre, paramStock, typeVinAlcId, qualiteVinId, drmDematLibelleFiscal));

            return businessResult;
        }

        public static BusinessResult ControlerDegreHabillageDetail(double? degre,
            ParamStock paramStock,
            int? typeVinAlcId,
            string qualiteVinId,
            DRMDematLibelleFiscal drmDematLibelleFiscal)
        {
            // The fiscal label is required even when no degree is entered, because its code
            // decides visibility.
            Requires.NotNull(drmDematLibelleFiscal, "drmDematLibelleFiscal");

            BusinessResult businessResult = new BusinessResult();

            // Controle présence
            if (!degre.HasValue && EstDegreVisible(paramStock, typeVinAlcId, qualiteVinId, drmDematLibelleFiscal.Code))
            {
                // A missing degree is an error only when the field is visible for this product. A
                // degree that is entered is always checked below, even when the field would be
                // hidden.
                businessResult.AddError(BusinessErrorKindsCommon.ErreursCommunes.DegreObligatoire, BusinessErrorResCommon.ErreursCommunes.DegreObligatoire);
            }

            // Controle valeur
            if (degre.HasValue)
            {
                // The value is first checked on its own. The check against the fiscal label range
                // runs only if this result is still successful, so a value that is invalid by
                // itself gives one error, not two.
                businessResult.Merge(VinAlcRules.ControlerDegre(degre.Value));
                // IsSuccess also covers the missing-degree error above. That is harmless in
                // practice, because this branch only runs when a degree is present.
                if (businessResult.IsSuccess)
                {
                    businessResult.Merge(VinAlcRules.ControlerDegresLibelleFiscal(degre.Value, drmDematLibelleFiscal));
                }
            }

            return businessResult;
        }

        public static BusinessResult ControlerHabillage(Habillage habillage, FournisseurHabillageMvtComptaMat fournisseurDonnees)
        {
            // The habillage itself must not be null. Its Detail collection is used as it is.
            Requires.NotNull(habillage, "habillage");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            BusinessResult businessResult = new BusinessResult();

            // Pour chaque HabillageDetail
            foreach (HabillageDetail detail in habillage.Detail)
            {
                // Recuperer le libellé fiscal utilisé sur les produits de l'habillage
                DRMDematLibelleFiscal libelleFiscal = fournisseurDonnees.ListeLibelleFiscal.FirstOrDefault(l => string.Equals(l.Code, fournisseurDonnees.VinAlcUtiliseDuProduit(detail.ProduitUtiliseId).DematLibelleFiscal, StringComparison.OrdinalIgnoreCase));

                // Libellé Fiscal trouvé
                if (libelleFiscal != null)
                {
                    // A detail whose product's fiscal label code is not in the provider's list is
                    // not checked at all. The code match ignores case. The product's wine and
                    // alcohol data is looked up again for each argument.
                    businessResult.Merge(HabillageRules.ControlerHabillageDetail(
                        detail,
                        fournisseurDonnees.ParamStock,
                        fournisseurDonnees.VinAlcUtiliseDuProduit(detail.ProduitUtiliseId).TypeVinAlcId,
                        fournisseurDonnees.VinAlcUtiliseDuProduit(detail.ProduitUtiliseId).QualiteAlcId,
                        libelleFiscal
                    ));

                }

                // On s'arrête à la première erreur rencontrée
                if (!businessResult.IsSuccess)
                {
                    // Checking stops at the first detail that fails, so the result holds at most
                    // that detail's errors. Details that come later are not checked.
                    break;
                }
            }

            return businessResult;
        }

        #endregion
    }
}
