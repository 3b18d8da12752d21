namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.Produits;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Règle métier concernant les ordres de fabrication.
    /// </summary>
    public static class OrdreFabricationRules
    {
        /// <summary>
        /// Initialise l'entité de définition des règles de consommation pour le module de fabrication.
        /// </summary>
        /// <param name="depotId">Id du dépôt de l'habillage.</param>
        /// <param name="societeId">Id de la société de l'habillage.</param>
        /// <returns>Entité de définition des règles de consommation.</returns>
        public static NomencConso InitialiserEntiteConsommation(Guid societeId, Guid depotId)
        {
            // Starts from an empty entity; InitialiserEntite fills it in place for the
            // manufacturing entry mode, with no multi-bill-of-materials change allowed and only
            // the last of the four flags set.
            NomencConso nomencConso = new NomencConso();

            NomencConsoRules.InitialiserEntite(
                NomencConsoEnum.SaisieMetier.Fabrication,
                societeId,
                depotId,
                NomencConsoEnum.TypeChgtMultiNomenclatures.PasDeChargement,
                false,
                false,
                false,
                true,
                nomencConso);

            return nomencConso;
        }

        /// <summary>
        /// Initialise un nouvel ordre de fabrication.
        /// </summary>
        /// <returns>Nouvel ordre de fabrication.</returns>
        public static OrdreFabrication InitialiserOrdreFabrication()
        {
            // A new order always starts with one empty supply line and a fresh Id, so the UI has a
            // row to edit before any bill of materials is applied.
            OrdreFabrication ordreFabrication = new OrdreFabrication();

            ordreFabrication.Fournitures.Add(new OrdreFabricationFourniture());
            ordreFabrication.Id = Guid.NewGuid();

            return ordreFabrication;
        }

        /// <summary>
        /// Initialise une nouvelle ligne de consommation liée à l'ordre de fabrication.
        /// </summary>
        /// <param name="ordreFabricationId">Id de l'ordre de fabrication.</param>
        /// <returns>Entité NomencConsoLigne complétée pour l'ordre de fabrication.</returns>
        public static NomencConsoLigne InitialiserNomencConsoLigne(Guid ordreFabricationId)
        {
            // The consumption line reuses the manufacturing order Id as its own Id, which is how
            // the line is tied back to its order.
            return new NomencConsoLigne
            {
                Id = ordreFabricationId
            };
        }

        /// <summary>
        /// Contrôle de cohérence de la nomenclature pour le module de fabrication.
        /// </summary>
        /// <param name="ordreFabrication">Ordre de fabrication.</param>
        /// <param name="nomencConso">Nomenclature de consommation.</param>
        /// <param name="ordreFabricationRulesDataProvider">Le fournisseur de données à utiliser pour les objets à comparer.</param>
        /// <returns>Résultat.</returns>
        public static BusinessResult ValiderNomencConso(OrdreFabrication ordreFabrication, NomencConso nomencConso, IOrdreFabricationRulesDataProvider ordreFabricationRulesDataProvider)
        {
            BusinessResult result = new BusinessResult();
            // Tracks whether a supply carrying VinAlc has already been seen across all lines, so a
            // second one is reported instead of silently accepted.
            bool presenceVinAlc = false;
            foreach (NomencConsoLigne ligne in nomencConso.Ligne)
            {
                foreach (NomencConsoFourniture fourniture in ligne.Fourniture)
                {
                    // Vérifier si produit a du VinAlc
                    // Dans ce cas vérifier uniqueté VinAlc + si VinAlc millesimé alors contrôler idem millesime

                    // Chercher le produit de la fourniture
                    BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit> resultFournitureProduit = ordreFabricationRulesDataProvider.DonnerProduit(fourniture.ProduitId);

                    result.Merge(resultFournitureProduit);

                    // Stops at the first failed or missing lookup and returns what has been
                    // gathered so far; later supplies are not checked.
                    if (!result.IsSuccess || resultFournitureProduit.Value == null)
                    {
                        return result;
                    }

                    // A product with no family Id is looked up with Guid.Empty, so a missing
                    // family ends up as a null FamArt and stops the check.
                    BusinessResult<Lanlavik.GC.GestionCom.Produits.FamArt> resultProduitFamArt = ordreFabricationRulesDataProvider.DonnerFamArt(resultFournitureProduit.Value.FamPdtId.GetValueOrDefault());

                    result.Merge(resultProduitFamArt);

                    if (!result.IsSuccess || resultProduitFamArt.Value == null)
                    {
                        return result;
                    }

                    if (!resultProduitFamArt.Value.VinAlcId.IsNullOrEmpty())
                    {
                        // Il y a du VinAlc
                        // Vérifier qu'il n'y a pas déjà une fourniture avec du VinAlc
                        if (presenceVinAlc)
                        {
                            // The error is added but the loop goes on, so every extra VinAlc
                            // supply after the first gets its own error.
                            result.AddError(
                                () => fourniture.ProduitId,
                                BusinessErrorKindsGestionCom.NomencConso.UnSeulVinAlcAutorise,
                                BusinessErrorResGestionCom.NomencConso.UnSeulVinAlcAutorise);
                        }
                        else
                        {
                            presenceVinAlc = true;
                        }

                        BusinessResult<Lanlavik.GC.ComptaMat.Parametre.VinAlc> resultVinAlc = ordreFabricationRulesDataProvider.DonnerVinAlc(resultProduitFamArt.Value.VinAlcId);

                        result.Merge(resultVinAlc);

                        if (!result.IsSuccess)
                        {
                            return result;
                        }

                        // A null VinAlc is tolerated here; only a vintage VinAlc forces the supply
                        // vintage to match the order vintage.
                        if (resultVinAlc.Value != null && resultVinAlc.Value.Millesime)
                        {
                            // VinAlc millésimé
                            // Le Millésime de la fourniture doit être le même que celui de l'ordre de fabrication
                            if (!fourniture.MillesimeId.IsEqual(ordreFabrication.MillesimeId))
                            {
                                result.AddError(
                                        () => fourniture.ProduitId,
                                        BusinessErrorKindsGestionCom.OrdreFabrication.MillesimeFabriqueEtFournitureDifferent,
                                        BusinessErrorResGestionCom.OrdreFabrication.MillesimeFabriqueEtFournitureDifferent);
                            }
                        }
                    }
                }
            }

            // Empty lines or supplies give a successful result with no errors.
            return result;
        }

        /// <summary>
        /// Applique l'ordreFabricationUI à l'entité de type OrdreFabricationUI
        /// reçue.
        /// </summary>
        /// <param name="ordreFabrication">Entité de type OrdreFabrication.</param>
        /// <param name="nomenclature">Entité de type NomencConso.</param>
        /// <returns>Entité de type OrdreFabricationUI modifiée.</returns>
        public static OrdreFabrication OrdreFabricationUIVersOrdreFabrication(OrdreFabrication ordreFabrication, NomencConso nomenclature)
        {
            // This is the same instance as the argument, not a copy, so the caller's order is
            // changed in place.
            OrdreFabrication ordreFabricationRetour = ordreFabrication;
            // Existing supplies are replaced, not merged, by those of the bill of materials.
            ordreFabricationRetour.Fournitures.Clear();
            ordreFabricationRetour.Fournitures.AddRange(NomencConsoVersOrdreFabricationFourniture(nomenclature));

            if (!EnumerableHelper.IsNullOrEmpty(nomenclature.Ligne))
            {
                // Only the first line's bill of materials Id is kept; with an empty line list the
                // order keeps its previous NomenclatureId.
                ordreFabricationRetour.NomenclatureId = nomenclature.Ligne[0].NomencId;
            }

            return ordreFabricationRetour;
        }

        /// <summary>
        /// Convertit une nomenclature de consommation en une liste de fournitures pour l'ordre
        /// de fabrication.
        /// </summary>
        /// <param name="nomenclature">Nomenclature de consommation.</param>
        /// <returns>La liste de fournitures.</returns>
        private static List<OrdreFabricationFourniture> NomencConsoVersOrdreFabricationFourniture(NomencConso nomenclature)
        {
            List<OrdreFabricationFourniture> resultat = new List<OrdreFabricationFourniture>();
            // Supplies from every line are flattened into one list, keeping line order and then
            // supply order.
            foreach (NomencConsoLigne ligne in nomenclature.Ligne)
            {
                foreach (NomencConsoFourniture four in ligne.Fourniture)
                {
                    OrdreFabricationFourniture fourniture = new OrdreFabricationFourniture
                    {
                        Id = four.Id,
                        ProduitId = four.ProduitId,
                        DepotId = four.DepotId,
                        FournisseurId = four.FournisseurId,
                        LotId = four.LotId,
                        Qt = four.Qt,
                        UniteStockId = four.UniteStockId,
                        QuantiteDispo = four.QtDispo,
                        EmplacementId = four.EmplacementId
                    };

                    resultat.Add(fourniture);
                }
            }

            return resultat;
        }

        /// <summary>
        /// Applique l'ordre de fabrication à l'entité de type nomenclature de consommation
        /// reçue.
        /// </summary>
        /// <param name="ordreFabrication">Entité de type OrdreFabrication.</param>
        /// <returns>Entité de type NomencConso.</returns>
        public static NomencConso OrdreFabricationVersNomencConso(OrdreFabrication ordreFabrication)
        {
            // The order's own company and depot define the consumption entity, so they must be set
            // before converting.
            NomencConso consommation = InitialiserEntiteConsommation(ordreFabrication.SocieteId, ordreFabrication.DepotId);

            // Builds exactly one line for the whole order, reusing the order Id, which the
            // bottling processing relies on by reading Ligne[0].
            NomencConsoLigne ligne = new NomencConsoLigne
            {
                Id = ordreFabrication.Id,
                ProduitId = ordreFabrication.ProduitId,
                CondiId = ordreFabrication.ConditionnementId,
                ClientId = ordreFabrication.ClientId,
                NomencId = ordreFabrication.NomenclatureId,
                Qt = ordreFabrication.QtAFabriquer
            };
            consommation.Ligne.Add(ligne);

            foreach (OrdreFabricationFourniture fourniture in ordreFabrication.Fournitures)
            {
                NomencConsoFourniture fournitureConso = new NomencConsoFourniture
                {
                    Id = fourniture.Id,
                    ProduitId = fourniture.ProduitId,
                    DepotId = fourniture.DepotId,
                    FournisseurId = fourniture.FournisseurId,
                    LotId = fourniture.LotId,
                    Qt = Convert.ToDouble(fourniture.Qt),
                    EmplacementId = fourniture.EmplacementId,
                    QtDispo = fourniture.QuantiteDispo,
                    UniteStockId = fourniture.UniteStockId
                };

                ligne.Fourniture.Add(fournitureConso);
            }

            return consommation;
        }

        /// <summary>
        /// Est-ce que le bouton de création de mise en bouteille est visible ?
        /// </summary>
        /// <param name="ordre">Ordre de fabrication.</param>
        /// <returns>Drapeau de visibilité.</returns>
        public static bool EstVisibleCreationMise(OrdreFabrication ordre)
        {
            bool result = EstVisibleCreationMiseOuHabillage(ordre);

            return result;
        }

        /// <summary>
        /// Est-ce que le bouton de création d'habillage est visible ?
        /// </summary>
        /// <param name="ordre">Ordre de fabrication.</param>
        /// <returns>Drapeau de visibilité.</returns>
        public static bool EstVisibleCreationHabillage(OrdreFabrication ordre)
        {
            bool result = EstVisibleCreationMiseOuHabillage(ordre);

            return result;
        }

        /// <summary>
        /// Est-ce que les boutons de création de mise en bouteille ou d'habillage sont visibles ?
        /// </summary>
        /// <param name="ordre">Ordre de fabrication.</param>
        /// <returns>Drapeau de visibilité.</returns>
        private static bool EstVisibleCreationMiseOuHabillage(OrdreFabrication ordre)
        {
            // Creation is offered only while the order has neither a bottling nor a dressing; once
            // either exists, both buttons are hidden.
            return ordre != null && ordre.MisesBt.IsNullOrEmpty() && ordre.Habillages.IsNullOrEmpty();
        }

        /// <summary>
        /// Est-ce que le bouton de consultation de la mise en bouteille est visible
        /// </summary>
        /// <param name="ordre">Ordre de fabrication.</param>
        /// <returns>Drapeau de visibilité.</returns>
        public static bool EstVisibleConsultationMise(OrdreFabrication ordre)
        {
            bool result = ordre != null && !ordre.MisesBt.IsNullOrEmpty();

            return result;
        }

        /// <summary>
        /// Est-ce que le bouton de consultation de l'habillage est visible.
        /// </summary>
        /// <param name="ordre">Ordre de fabrication.</param>
        /// <returns>Drapeau de visibilité.</returns>
        public static bool EstVisibleConsultationHabillage(OrdreFabrication ordre)
        {
            bool result = ordre != null && !ordre.Habillages.IsNullOrEmpty();

            return result;
        }

        /// <summary>
        /// Incrémente la partie numérique d'une chaine de caractère.
        /// Par exemple si la chaine renseigné est ABCDE123, les 3 derniers caractères
        /// sont "123". La fonction les incrémentes et retourne ABCDE124.
        /// </summary>
        /// <param name="chaineAIncrementer">Chaine dont ont souhaite incrémenter la partie numérique (Exemple : '123', '01').</param>
        /// <param name="tailleMax">Taille maximum de la chaine à retourner.</param>
        /// <param name="retournerChaineOrigineSiPasNumerique">Drapeau permettant de déterminer si on retourne la chaine d'origine si la chaine en entrée n'est pas numérique.</param>
        /// <returns>Chaine incrémenter ou chaine vide.</returns>
        public static string IncrementerPartieNumeriqueChaine(string chaineAIncrementer, int tailleMax, bool retournerChaineOrigineSiPasNumerique)
        {
            // Récupérer la partie numérique de la chaine
            string sNumerique = string.Empty;
            // Walks back from the end while characters are digits, so only the trailing digit run
            // counts: "AB12CD34" yields "34".
            for (int i = chaineAIncrementer.Length - 1; i >= 0 && char.IsDigit(chaineAIncrementer[i]); i--)
            {
                // Image miroir de la partie numérique
                sNumerique = chaineAIncrementer[i].ToString() + sNumerique;
            }

            if (!string.IsNullOrEmpty(sNumerique))
            {
                // Incrémenter la partie numérique
                string sNumeriqueIncrementer = chaineAIncrementer.Substring(0, chaineAIncrementer.LastIndexOf(sNumerique, StringComparison.OrdinalIgnoreCase)) + (Convert.ToInt32(sNumerique) + 1);

                // Vérifier si on respecte la taille max d'une chaine en BD au pire on renvoi une chaine vide
                if (sNumeriqueIncrementer.Length <= tailleMax)
                {
                    chaineAIncrementer = sNumeriqueIncrementer;
                }
            }
            else if (!retournerChaineOrigineSiPasNumerique)
            {
                // A string that does not end with a digit, including an empty string, gives an
                // empty result here.
                return string.Empty;
            }

            return chaineAIncrementer;
        }

        /// <summary>
        /// Traite la NomencConso pour la création de la mise en bouteille.
        /// </summary>
        /// <param name="ordre">L'ordre de fabrication.</param>
        /// <param name="nomenc">La nomenclature.</param>
        /// <param name="ordreFabricationDataProvider">Fournisseur de donnée associé à l'ordre fabrication.</param>
        /// <returns>La nomenclature traitée et ses messages d'erreur.</returns>
        public static BusinessResult<NomencConso> NomencConsoPourCreationMiseEnBouteille(OrdreFabrication ordre, NomencConso nomenc, IOrdreFabricationRulesDataProvider ordreFabricationDataProvider)
        {
            BusinessResult<NomencConso> nomencConsoRetour = new BusinessResult<NomencConso>();

            // Removals are done on a deep copy while looping over the original, so the loop's
            // collections are never changed during the enumeration.
            nomencConsoRetour.Value = nomenc.DeepCopy();

            foreach (NomencConsoLigne consoLigne in nomenc.Ligne)
            {
                foreach (NomencConsoFourniture fourniture in consoLigne.Fourniture)
                {
                    BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit> resultProduitFourniture = ordreFabricationDataProvider.DonnerProduit(fourniture.ProduitId);
                    nomencConsoRetour.Merge(resultProduitFourniture);
                    // Stops at the first failed lookup or a product with no family; the partially
                    // processed copy is returned with the errors.
                    if (!nomencConsoRetour.IsSuccess || resultProduitFourniture.Value == null || resultProduitFourniture.Value.FamPdtId.IsNullOrEmpty())
                    {
                        return nomencConsoRetour;
                    }

                    BusinessResult<Lanlavik.GC.GestionCom.Produits.FamArt> resultFamArtProduitFourniture = ordreFabricationDataProvider.DonnerFamArt(resultProduitFourniture.Value.FamPdtId.Value);
                    nomencConsoRetour.Merge(resultFamArtProduitFourniture);
                    if (!nomencConsoRetour.IsSuccess || resultFamArtProduitFourniture.Value == null)
                    {
                        return nomencConsoRetour;
                    }

                    if (!resultFamArtProduitFourniture.Value.VinAlcId.IsNullOrEmpty())
                    {
                        // Il y a du VinAlc dans la fourniture.
                        // Son conditionnement doit être identique à l'ordre ou l'ordre doit être sur un conditionnement qui permet le changement (loge=true).
                        BusinessResult<Lanlavik.GC.GestionCom.Produits.Conditionnement> resultConditionnementFourniture = ordreFabricationDataProvider.DonnerConditionnement(resultProduitFourniture.Value.CondiProduitId.Value);
                        nomencConsoRetour.Merge(resultConditionnementFourniture);
                        if (!nomencConsoRetour.IsSuccess || resultConditionnementFourniture.Value == null)
                        {
                            return nomencConsoRetour;
                        }

                        // For bottling, a VinAlc supply whose packaging is "loge" is removed, and
                        // a non-"loge" one is kept only if it shares the ordered product's family.
                        if (resultConditionnementFourniture.Value.Loge)
                        {
                            // Removal is always on the first line of the copy, which matches the
                            // single line built by OrdreFabricationVersNomencConso.
                            nomencConsoRetour.Value.Ligne[0].Fourniture.RemoveAll(f => f.Id.IsEqual(fourniture.Id));
                        }
                        else
                        {
                            BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit> produit = ordreFabricationDataProvider.DonnerProduit(ordre.ProduitId);
                            nomencConsoRetour.Merge(produit);
                            if (!nomencConsoRetour.IsSuccess || produit.Value == null)
                            {
                                return nomencConsoRetour;
                            }

                            // Removal is by supply Id, so every supply sharing that Id is removed
                            // at once.
                            if (!produit.Value.FamPdtId.IsEqual(resultProduitFourniture.Value.FamPdtId))
                            {
                                nomencConsoRetour.Value.Ligne[0].Fourniture.RemoveAll(f => f.Id.IsEqual(fourniture.Id));
                            }
                        }
                    }
                }
            }

            return nomencConsoRetour;
        }

        /// <summary>
        /// Traite la NomencConso pour la création de l'habillage.
        /// </summary>
        /// <param name="ordre">L'ordre de fabrication.</param>
        /// <param name="nomenc">La nomenclature.</param>
        /// <param name="ordreFabricationDataProvider">Fournisseur de donnée associé à l'ordre fabrication.</param>
        /// <returns>La nomenclature traitée et ses messages d'erreur.</returns>
        public static BusinessResult<NomencConso> NomencConsoPourCreationHabillage(OrdreFabrication ordre, NomencConso nomenc, IOrdreFabricationRulesDataProvider ordreFabricationDataProvider)
        {
            BusinessResult<NomencConso> nomencConsoRetour = new BusinessResult<NomencConso>();

            nomencConsoRetour.Value = nomenc.DeepCopy();

            foreach (NomencConsoLigne consoLigne in nomenc.Ligne)
            {
                foreach (NomencConsoFourniture fourniture in consoLigne.Fourniture)
                {
                    BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit> resultProduitFourniture = ordreFabricationDataProvider.DonnerProduit(fourniture.ProduitId);
                    nomencConsoRetour.Merge(resultProduitFourniture);
                    if (!nomencConsoRetour.IsSuccess || resultProduitFourniture.Value == null || resultProduitFourniture.Value.FamPdtId.IsNullOrEmpty())
                    {
                        return nomencConsoRetour;
                    }

                    BusinessResult<Lanlavik.GC.GestionCom.Produits.FamArt> resultFamArtProduitFourniture = ordreFabricationDataProvider.DonnerFamArt(resultProduitFourniture.Value.FamPdtId.Value);
                    nomencConsoRetour.Merge(resultFamArtProduitFourniture);
                    if (!nomencConsoRetour.IsSuccess || resultFamArtProduitFourniture.Value == null)
                    {
                        return nomencConsoRetour;
                    }

                    if (!resultFamArtProduitFourniture.Value.VinAlcId.IsNullOrEmpty())
                    {
                        // Il y a du VinAlc dans la fourniture.
                        // Son conditionnement doit être identique à l'ordre ou l'ordre doit être sur un conditionnement qui permet le changement (loge=true).
                        BusinessResult<Lanlavik.GC.GestionCom.Produits.Conditionnement> resultConditionnementFourniture = ordreFabricationDataProvider.DonnerConditionnement(resultProduitFourniture.Value.CondiProduitId.Value);
                        nomencConsoRetour.Merge(resultConditionnementFourniture);
                        if (!nomencConsoRetour.IsSuccess || resultConditionnementFourniture.Value == null)
                        {
                            return nomencConsoRetour;
                        }

                        // For dressing the rule is reversed: non-"loge" VinAlc supplies are
                        // removed, and "loge" ones are kept only when the family matches the
                        // ordered product's.
                        if (!resultConditionnementFourniture.Value.Loge)
                        {
                            // The line is found in the copy by Id, so a multi-line consumption is
                            // handled here; First throws if no line with that Id is present in the
                            // copy.
                            nomencConsoRetour.Value.Ligne.First(l => l.Id.IsEqual(consoLigne.Id)).Fourniture.RemoveAll(f => f.Id.IsEqual(fourniture.Id));
                        }
                        else
                        {
                            BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit> produit = ordreFabricationDataProvider.DonnerProduit(ordre.ProduitId);
                            nomencConsoRetour.Merge(produit);
                            if (!nomencConsoRetour.IsSuccess || produit.Value == null)
                            {
                                return nomencConsoRetour;
                            }

                            if (!produit.Value.FamPdtId.IsEqual(resultProduitFourniture.Value.FamPdtId))
                            {
                                nomencConsoRetour.Value.Ligne.First(l => l.Id.IsEqual(consoLigne.Id)).Fourniture.RemoveAll(f => f.Id.IsEqual(fourniture.Id));
                            }
                        }
                    }
                }
            }

            return nomencConsoRetour;
        }

        /// <summary>
        /// Contrôle si l'ordre de fabrication saisi est cohérent.
        /// </summary>
        /// <param name="ordreFabrication">L'ordre de fabrication saisi par l'utilisateur.</param>
        /// <param name="depot">Le dépot associé à l'ordre de fabrication.</param>
        /// <returns>Le résultat du contrôle avec les messages d'erreur.</returns>
        public static BusinessResult ControlerOrdreFabrication(OrdreFabrication ordreFabrication, Depot depot)
        {
            BusinessResult result = new BusinessResult();

            // A null order throws instead of becoming an error; the other checks all accumulate,
            // so every missing field is reported together.
            Lanlavik.Requires.NotNull(ordreFabrication, "ordreFabrication");

            if (string.IsNullOrEmpty(ordreFabrication.NrOrdre))
            {
                result.AddError(
                    () => ordreFabrication.NrOrdre,
                    BusinessErrorKindsGestionCom.OrdreFabrication.NrOrdreObligatoire,
                    BusinessErrorResGestionCom.OrdreFabrication.NrOrdreObligatoire);
            }

            // An unset date is DateTime.MinValue, the default of a non-nullable DateTime.
            if (ordreFabrication.Dt.IsEqualTo(DateTime.MinValue))
            {
                result.AddError(
                    () => ordreFabrication.Dt,
                    Common.BusinessErrorKindsCommon.ErreursCommunes.DateObligatoire,
                    Common.BusinessErrorResCommon.ErreursCommunes.DateObligatoire);
            }

            // Contrôler le dépot
            if (ordreFabrication.DepotId.IsNullOrEmpty())
            {
                result.AddError(
                    () => ordreFabrication.DepotId,
                    BusinessErrorKindsGestionCom.OrdreFabrication.DepotObligatoire,
                    BusinessErrorResGestionCom.OrdreFabrication.DepotObligatoire);
            }

            // Contrôler la société
            if (ordreFabrication.SocieteId.IsNullOrEmpty())
            {
                result.AddError(
                    () => ordreFabrication.SocieteId,
                    BusinessErrorKindsGestionCom.OrdreFabrication.SocieteObligatoire,
                    BusinessErrorResGestionCom.OrdreFabrication.SocieteObligatoire);
            }

            // Contrôler le produit
            if (ordreFabrication.ProduitId.IsNullOrEmpty())
            {
                result.AddError(
                    () => ordreFabrication.ProduitId,
                    BusinessErrorKindsGestionCom.OrdreFabrication.ProduitObligatoire,
                    BusinessErrorResGestionCom.OrdreFabrication.ProduitObligatoire);
            }

            // Contrôler le conditionnement
            if (ordreFabrication.ConditionnementId.IsNullOrEmpty())
            {
                result.AddError(
                    () => ordreFabrication.ConditionnementId,
                    BusinessErrorKindsGestionCom.OrdreFabrication.ConditionnementObligatoire,
                    BusinessErrorResGestionCom.OrdreFabrication.ConditionnementObligatoire);
            }

            // Contrôler la quantité
            if (ordreFabrication.QtAFabriquer == 0)
            {
                result.AddError(
                    () => ordreFabrication.QtAFabriquer,
                    BusinessErrorKindsGestionCom.OrdreFabrication.QuantiteAFabriquerObligatoire,
                    BusinessErrorResGestionCom.OrdreFabrication.QuantiteAFabriquerObligatoire);
            }

            // Controler l'emplacement
            if (ordreFabrication.EmplacementId.IsNullOrEmpty() && depot != null && depot.GestionEmplacement)
            {
                result.AddError(
                    () => ordreFabrication.EmplacementId,
                    BusinessErrorKindsGestionCom.OrdreFabrication.EmplacementObligatoire,
                    BusinessErrorResGestionCom.OrdreFabrication.EmplacementObligatoire);
            }

            return result;
        }

        /// <summary>
        /// Contrôlé que la création de la mise en bouteille ou de l'habillage soit
        /// possible.
        /// </summary>
        /// <param name="ordreFabrication">L'ordre de fabrication saisi par l'utilisateur.</param>
        /// <param name="estModuleRegistreDeCaveActif">Indique si le registre de cave est actif.</param>
        /// <param name="donnerProduit">Fonction retournant le produit correspondant à l'id passé en paramètre.</param>
        /// <param name="donnerFamArt">Fonction retournant la famille au paramètre correspondant à l'id passé en paramètre.</param>
        /// <param name="donnerVinAlc">Fonction retournant le VinAlc correspondant à l'id passé en paramètre.</param>
        /// <returns>Résultat du contrôle.</returns>
        public static BusinessResult EstMiseBtAutorisee(OrdreFabrication ordreFabrication, bool estModuleRegistreDeCaveActif, Func<Guid, BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit>> donnerProduit, Func<Guid, BusinessResult<Lanlavik.GC.GestionCom.Produits.FamArt>> donnerFamArt, Func<Guid, BusinessResult<Lanlavik.GC.ComptaMat.Parametre.VinAlc>> donnerVinAlc)
        {
            Lanlavik.Requires.NotNull(ordreFabrication, "ordreFabrication");

            BusinessResult result = new BusinessResult();

            if (ordreFabrication.EstTermine)
            {
                result.AddError(BusinessErrorKindsGestionCom.OrdreFabrication.CreationMiseHabillageTermine, BusinessErrorResGestionCom.OrdreFabrication.CreationMiseHabillageTermine);
            }

            // The VinAlc check runs only when the order is not finished and the cellar register
            // module is on.
            if (result.IsSuccess && estModuleRegistreDeCaveActif)
            {
                BusinessResult<Lanlavik.GC.ComptaMat.Parametre.VinAlc> resultatVinAlc = ProduitRules.DonnerVinAlcDuProduit(ordreFabrication.ProduitId, donnerProduit, donnerFamArt, donnerVinAlc);
                result.Merge(resultatVinAlc);

                if (result.IsSuccess && resultatVinAlc.Value != null)
                {
                    // N'existe pas en Champagne
                    if (Lanlavik.GC.ComptaMat.Parametre.VinAlcRules.EstChampagneOuPourElaborationChampagne(resultatVinAlc.Value.InaoAppelationId.GetValueOrDefault()))
                    {
                        result.AddError(BusinessErrorKindsGestionCom.OrdreFabrication.CreationMiseSurChampagne, BusinessErrorResGestionCom.OrdreFabrication.CreationMiseSurChampagne);
                    }
                }
            }

            return result;
        }
    }
}
