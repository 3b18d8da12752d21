namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Stock.DAL;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Parametrage des mutages
    /// </summary>
    public class MutageService : ServiceBase, IMutageService
    {
        /// <summary>
        /// Sauvegarde d'un mutage
        /// </summary>
        /// <param name="mutage">Le mutage à sauvegarder</param>
        /// <returns>Permet de propager les erreurs éventuelles</returns>
        public BusinessResult<Mutage> SauverMutage(Mutage mutage)
        {
            // Saves a fortification. It decides between insert and update by whether the id
            // already exists. The whole save runs in one session and is committed only if every
            // step succeeded.
            Lanlavik.Requires.NotNull(mutage, "mutage");

            BusinessResult<Mutage> serviceResult = new BusinessResult<Mutage>();
            using (GCDataAccessSession session = new GCDataAccessSession(serviceResult, typeof(MutageService)))
            {
                // Existence is read before anything is written, so a new piece number or new
                // movements never lead to an insert being taken for an update.
                BusinessResult<bool> existeMutage = MutageDAL.ExisteMutage(mutage.Id);
                serviceResult.Merge(existeMutage);
                if (!serviceResult.IsSuccess)
                {
                    return serviceResult;
                }

                // Génération d'un nouveau numéro de pièce unique s'il n'existe pas encore
                if (mutage.NrPiece <= 0)
                {
                    // A piece number of zero or below means it has not been assigned yet. It is
                    // assigned once, and is kept on every later save of the same fortification.
                    BusinessResult gestionErreur = null;
                    ParamStockService paramStockService = new ParamStockService();
                    // The number is written into the fortification before the save itself. If a
                    // later step fails, the object keeps the number even though the session rolls
                    // back.
                    mutage.NrPiece = paramStockService.RenvoyerEtIncrementerNrPiece(mutage.NrPiece, out gestionErreur);
                    serviceResult.Merge(gestionErreur);
                    if (!serviceResult.IsSuccess)
                    {
                        return serviceResult;
                    }
                }

                // Mise à jour du mutage avec l'id du mouvement de stock et l'id du mouvement comptamat
                // si les mouvements doivent être ajoutés
                // création des données nécessaires (mouvementcomptamat, prodvinalc...)
                BusinessResult<FournisseurMutageMvtComptaMat> fournisseurDonnees = RenseignerFournisseurDonnees(mutage);
                serviceResult.Merge(fournisseurDonnees);
                if (!serviceResult.IsSuccess)
                {
                    return serviceResult;
                }

                if (existeMutage.Value)
                {
                    serviceResult.Merge(this.ModifierMutage(mutage, fournisseurDonnees.Value));
                }
                else
                {
                    serviceResult.Merge(AjouterMutage(mutage, fournisseurDonnees.Value));
                }

                if (!serviceResult.IsSuccess)
                {
                    return serviceResult;
                }

                // Reloads from the database so the result carries the stored values and the
                // supplies, not the object the caller passed in.
                BusinessResult<Mutage> mutageCharge = ChargerMutageParId(mutage.Id);
                serviceResult.Merge(mutageCharge);
                serviceResult.Value = mutageCharge.Value;

                // Complete is called only after the reload succeeds, so a failed reload also
                // undoes the save.
                if (serviceResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return serviceResult;
        }

        /// <summary>
        /// Ajouter un mutage
        /// </summary>
        /// <param name="mutage">Mutage a ajouter</param>
        /// <param name="fournisseurDonnees">Données a transformer pour l'ajout</param>
        /// <returns>Dto des erreurs de l'ajout</returns>
        private static BusinessResult AjouterMutage(Mutage mutage, FournisseurMutageMvtComptaMat fournisseurDonnees)
        {
            BusinessResult gestionErreur = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(MutageService)))
            {
                // The accounting entry is written first because the stock movement built below
                // needs its id.
                BusinessResult<MvtComptaMat> mvtComptaMat = MutageTransformation.VersMvtComptaMat(mutage, fournisseurDonnees);
                gestionErreur.Merge(mvtComptaMat);
                if (gestionErreur.IsSuccess)
                {
                    MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                    Guid comptaMatId;
                    BusinessResult result;
                    mvtComptaMatService.AjouterEcriture(mvtComptaMat.Value, out comptaMatId, out result);
                    gestionErreur.Merge(result);

                    // Run even if AjouterEcriture failed. In that case IsSuccess is false and the
                    // following steps are skipped.
                    mvtComptaMat.Value.Id = comptaMatId;
                }

                // Starts empty so that it is never null when read after the blocks below.
                BusinessResult<MvtStock> mutageTransforme = new BusinessResult<MvtStock>();
                if (gestionErreur.IsSuccess)
                {
                    mutageTransforme = MutageTransformation.VersMvtStock(mvtComptaMat.Value.Id, mutage, fournisseurDonnees);
                    gestionErreur.Merge(mutageTransforme);
                    if (gestionErreur.IsSuccess)
                    {
                        MvtStockService mouvementStockService = new MvtStockService();
                        Guid mvtStockId;
                        BusinessResult gestionEvenementMouvementStock;
                        mouvementStockService.SauverMvtStock(mutageTransforme.Value, out mvtStockId, out gestionEvenementMouvementStock);
                        gestionErreur.Merge(gestionEvenementMouvementStock);
                    }
                }

                if (gestionErreur.IsSuccess)
                {
                    // The fortification row is written only after both movements exist, so it can
                    // store both ids.
                    mutage.MvtComptaMatId = mvtComptaMat.Value.Id;
                    mutage.MvtStockId = mutageTransforme.Value.MvtStockId;
                    BusinessResult result = MutageDAL.AjouterMutage(mutage);
                    gestionErreur.Merge(result);

                    // Supplies are saved only when there are some. An empty or null list writes
                    // nothing.
                    if (mutage.Fournitures.IsNotNullOrEmpty())
                    {
                        gestionErreur.Merge(MutageDAL.SauverMutageListeFourniture(mutage.Id, mutage.Fournitures));
                    }

                    if (!gestionErreur.IsSuccess)
                    {
                        return gestionErreur;
                    }

                    // Only a movement that has a detail line updates the child stock.
                    if (gestionErreur.IsSuccess && (mutageTransforme.Value != null) && (mutageTransforme.Value.MvtStockDetail != null))
                    {
                        // Sa gestion n'est pas intégré à la classe des stocks car le stock enfant
                        // n'est que rarement alimenter mais est utilisée pour automatiser la gestion du detruire cuve depuis les mutages
                        StockDAL.AjouterExterne(mutageTransforme.Value.MvtStockDetail, gestionErreur, fournisseurDonnees);
                    }

                    if (!gestionErreur.IsSuccess)
                    {
                        return gestionErreur;
                    }

                    // Inventories dated after this movement are recomputed to take in the new
                    // quantities. This runs last, once every write has been made.
                    InventaireServices inventaireServices = new InventaireServices();
                    inventaireServices.GererInventairesPosterieurs(mutageTransforme.Value, mvtComptaMat.Value, InventaireServices.ContexteSaisieEnum.Ajout, gestionErreur, fournisseurDonnees);

                    if (gestionErreur.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return gestionErreur;
        }

        /// <summary>
        /// Modifcation d'un mutage
        /// </summary>
        /// <param name="mutage">Mutage a mettre a jour</param>
        /// <param name="fournisseurDonnees">Données a alimenter pour la modification</param>
        /// <returns>Erreurs de l'update <see cref="BusinessResult"/></returns>
        private BusinessResult ModifierMutage(Mutage mutage, FournisseurMutageMvtComptaMat fournisseurDonnees)
        {
            BusinessResult gestionErreur = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(MutageService)))
            {
                // Reads the stored version to get the ids of the old movements. Those are the ones
                // to replace or delete.
                BusinessResult<Mutage> mutageAModifier = this.ChargerMutageParId(mutage.Id);

                gestionErreur.Merge(mutageAModifier);
                if (!gestionErreur.IsSuccess)
                {
                    return gestionErreur;
                }

                Guid ancienneMvtComptaMatId = Guid.Empty;
                Guid ancienMvtStockId = Guid.Empty;
                // If the stored row cannot be found, both old ids stay Guid.Empty and the steps
                // below get empty ids.
                if (mutageAModifier.Value != null)
                {
                    ancienMvtStockId = mutageAModifier.Value.MvtStockId;
                    ancienneMvtComptaMatId = mutageAModifier.Value.MvtComptaMatId;
                }

                bool gererInventaire = false;
                InventaireServices inventaireServices = new InventaireServices();
                // Must run before the old movements are changed, so that later inventories are
                // prepared from the state as it was before the change.
                gererInventaire = inventaireServices.PreparerGestionInventairesPosterieurs(ancienMvtStockId, ancienneMvtComptaMatId, InventaireServices.ContexteSaisieEnum.Modification, gestionErreur);

                if (!gestionErreur.IsSuccess)
                {
                    return gestionErreur;
                }

                MvtStockService mvtStockService = new MvtStockService();
                BusinessResult gestionAncienMvtStock;
                // The old stock movement is loaded before it is modified, because its detail line
                // is needed later to undo the child stock.
                MvtStock ancienMouvementStockSortie = mvtStockService.ChargerMvtStock(ancienMvtStockId, out gestionAncienMvtStock);
                gestionErreur.Merge(gestionAncienMvtStock);

                if (!gestionErreur.IsSuccess)
                {
                    return gestionErreur;
                }

                BusinessResult<MvtComptaMat> mutageModifierComptaMatTransforme = null;
                // The accounting entry is not updated in place. A new entry is always created, and
                // the old one is deleted further down.
                mutageModifierComptaMatTransforme = ModifierComptaMat(mutage, fournisseurDonnees);
                gestionErreur.Merge(mutageModifierComptaMatTransforme);

                if (!gestionErreur.IsSuccess)
                {
                    return gestionErreur;
                }

                // The stock movement, unlike the accounting entry, keeps its old id and is
                // modified so it points to the new accounting entry.
                BusinessResult<MvtStock> mutageModifierSortieMvtMutageTransforme = ModifierStockMvtMutage(mutage, mutageModifierComptaMatTransforme.Value.Id, ancienMvtStockId, fournisseurDonnees);
                gestionErreur.Merge(mutageModifierSortieMvtMutageTransforme);

                if (!gestionErreur.IsSuccess)
                {
                    return gestionErreur;
                }

                mutage.MvtStockId = mutageModifierSortieMvtMutageTransforme.Value.MvtStockId;
                mutage.MvtComptaMatId = mutageModifierComptaMatTransforme.Value.Id;

                BusinessResult resultatModification = MutageDAL.ModifierMutage(mutage);
                gestionErreur.Merge(resultatModification);

                if (!gestionErreur.IsSuccess)
                {
                    return gestionErreur;
                }

                // Supplies are saved only when the list is not empty, so emptying the list in an
                // edit leaves the stored supplies as they were.
                if (mutage.Fournitures.IsNotNullOrEmpty())
                {
                    gestionErreur.Merge(MutageDAL.SauverMutageListeFourniture(mutage.Id, mutage.Fournitures));
                }

                if (!gestionErreur.IsSuccess)
                {
                    return gestionErreur;
                }

                MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                BusinessResult resultatSuppression;
                // The old accounting entry is deleted only after the fortification row refers to
                // the new one. The true flag is the opposite of what the plain delete path passes.
                mvtComptaMatService.Supprimer(ancienneMvtComptaMatId, out resultatSuppression, true);
                gestionErreur.Merge(resultatSuppression);

                if (!gestionErreur.IsSuccess)
                {
                    return gestionErreur;
                }
                
                // Sa gestion n'est pas intégré à la classe des stocks car le stock enfant
                // n'est que rarement alimenter mais est utilisée pour automatiser la gestion du detruire cuve depuis les mutages
                StockDAL.ModifierExterne(
                    ancienMouvementStockSortie != null ? ancienMouvementStockSortie.MvtStockDetail : null, 
                    mutageModifierSortieMvtMutageTransforme.Value != null ? mutageModifierSortieMvtMutageTransforme.Value.MvtStockDetail : null, 
                    gestionErreur, 
                    null);

                if (!gestionErreur.IsSuccess)
                {
                    return gestionErreur;
                }

                // Runs only if the preparation step said later inventories are affected.
                if (gererInventaire)
                {
                    inventaireServices.GererInventairesPosterieurs(mutageModifierSortieMvtMutageTransforme.Value, mutageModifierComptaMatTransforme.Value, InventaireServices.ContexteSaisieEnum.Modification, gestionErreur, fournisseurDonnees);
                    if (!gestionErreur.IsSuccess)
                    {
                        return gestionErreur;
                    }
                }

                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }
            }

            return gestionErreur;
        }

        /// <summary>
        /// Modification du <see cref="MvtComptaMat"/>
        /// </summary>
        /// <param name="mutage">Mutage a modifier</param>
        /// <param name="fournisseurDonnees">Données a fournir</param>
        /// <returns>Nouveau <see cref="MvtComptaMat"/> transformé</returns>
        private static BusinessResult<MvtComptaMat> ModifierComptaMat(Mutage mutage, FournisseurMutageMvtComptaMat fournisseurDonnees)
        {
            BusinessResult<MvtComptaMat> mutageModifierComptaMatTransforme = MutageTransformation.VersMvtComptaMat(mutage, fournisseurDonnees);

            if (mutageModifierComptaMatTransforme.IsSuccess)
            {
                MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                BusinessResult gestionErreur;
                Guid comptaMatId;
                mvtComptaMatService.AjouterEcriture(mutageModifierComptaMatTransforme.Value, out comptaMatId, out gestionErreur);
                mutageModifierComptaMatTransforme.Merge(gestionErreur);
                mutageModifierComptaMatTransforme.Value.Id = comptaMatId;
            }

            return mutageModifierComptaMatTransforme;
        }

        /// <summary>
        /// Modification du stock du <see cref="MvtComptaMat"/>
        /// </summary>
        /// <param name="mutage">Mutage a modifier</param>
        /// <param name="mvtComptaMatId">La nouvelle <see cref="MvtComptaMat"/></param>
        /// <param name="ancienMvtStockId">Ancien <see cref="MvtStock"/></param>
        /// <param name="fournisseurDonnees">Données a fournir</param>
        /// <returns>Nouveau <see cref="MvtStock"/> transformé</returns>
        private static BusinessResult<MvtStock> ModifierStockMvtMutage(Mutage mutage, Guid mvtComptaMatId, Guid ancienMvtStockId, FournisseurMutageMvtComptaMat fournisseurDonnees)
        {
            // Puts the stored stock movement id onto the fortification so that the built movement
            // carries it and is modified rather than added.
            mutage.MvtStockId = ancienMvtStockId;

            BusinessResult<MvtStock> mutageModifierMvtStockTransforme = MutageTransformation.VersMvtStock(mvtComptaMatId, mutage, fournisseurDonnees);
            // If there is no existing stock movement id, nothing is written. The built movement is
            // still returned and its empty id is saved on the fortification.
            if (mutageModifierMvtStockTransforme.IsSuccess && !Lanlavik.GuidHelper.IsNullOrEmpty(mutageModifierMvtStockTransforme.Value.MvtStockId))
            {
                MvtStockService mouvementStockService = new MvtStockService();
                BusinessResult gestionErreur;
                mouvementStockService.ModifierMvtStock(mutageModifierMvtStockTransforme.Value, out gestionErreur);
                mutageModifierMvtStockTransforme.Merge(gestionErreur);
            }

            return mutageModifierMvtStockTransforme;
        }

        /// <summary>
        /// Trouver un mutage
        /// </summary>
        /// <param name="mutageId">L'id du mutage recherché</param>
        /// <returns>Le mutage correspondant</returns>
        public BusinessResult<Mutage> ChargerMutageParId(Guid mutageId)
        {
            BusinessResult<Mutage> mutageServiceResult = new BusinessResult<Mutage>();

            using (GCDataAccessSession session = new GCDataAccessSession(mutageServiceResult, typeof(MutageService)))
            {
                // Replaces the result object the session was created with. Errors the session
                // records in the first object are therefore not seen in the value returned.
                mutageServiceResult = MutageDAL.ChargerMutageParId(mutageId);

                BusinessResult<List<MutageFourniture>> listeFournituresService = new BusinessResult<List<MutageFourniture>>();
                if (mutageServiceResult.IsSuccess)
                {
                    listeFournituresService = MutageDAL.ChargerMutageFournitureParId(mutageId);
                }

                mutageServiceResult.Merge(listeFournituresService);
                // Supplies are stored apart from the fortification and are appended to its
                // Fournitures list here.
                if (mutageServiceResult.IsSuccess && listeFournituresService.Value.IsNotNullOrEmpty())
                {
                    mutageServiceResult.Value.Fournitures.AddRange(listeFournituresService.Value);
                }

                if (mutageServiceResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return mutageServiceResult;
        }

        /// <summary>
        /// Supprimer un mutage
        /// </summary>
        /// <param name="mutageId">Id mutage a supprimer</param>
        /// <returns>Le statut <see cref="BusinessResult"/> de la demande</returns>
        public BusinessResult SupprimerMutageParId(Guid mutageId)
        {
            BusinessResult serviceResult = new BusinessResult();

            // Loaded outside the session. If the fortification is missing, the method returns
            // success without doing anything.
            BusinessResult<Mutage> mutageASupprimmer = MutageDAL.ChargerMutageParId(mutageId);
            serviceResult.Merge(mutageASupprimmer);
            if (serviceResult.IsSuccess && mutageASupprimmer.Value != null)
            {
                using (GCDataAccessSession session = new GCDataAccessSession(serviceResult, typeof(MutageService)))
                {
                    BusinessResult gestionEvenement;
                    InventaireServices inventaireServices = new InventaireServices();
                    MvtStockService mvtStockService = new MvtStockService();
                    bool gererInventaire = false;
                    // Inventory preparation needs both movement ids, so it is skipped when either
                    // one is missing.
                    if (serviceResult.IsSuccess && !Lanlavik.GuidHelper.IsNullOrEmpty(mutageASupprimmer.Value.MvtStockId) && !Lanlavik.GuidHelper.IsNullOrEmpty(mutageASupprimmer.Value.MvtComptaMatId))
                    {
                        gererInventaire = inventaireServices.PreparerGestionInventairesPosterieurs(mutageASupprimmer.Value.MvtStockId, mutageASupprimmer.Value.MvtComptaMatId, InventaireServices.ContexteSaisieEnum.Suppression, serviceResult);
                    }

                    // Chargement du mouvement de stock à détruire
                    MvtStock mvtStockDestruction = null;
                    // Loaded before the delete, because the detail line is still needed to undo
                    // the child stock after the movement is gone.
                    if (serviceResult.IsSuccess && !Lanlavik.GuidHelper.IsNullOrEmpty(mutageASupprimmer.Value.MvtStockId))
                    {                        
                        mvtStockDestruction = mvtStockService.ChargerMvtStock(mutageASupprimmer.Value.MvtStockId, out gestionEvenement);
                        serviceResult.Merge(gestionEvenement);
                    }

                    if (serviceResult.IsSuccess)
                    {
                        // Supplies are deleted before the fortification row they belong to.
                        serviceResult.Merge(MutageDAL.SupprimerMutageListeFourniture(mutageId));
                    }

                    if (serviceResult.IsSuccess)
                    {
                        serviceResult.Merge(MutageDAL.SupprimerMutageParId(mutageId));
                    }

                    if (serviceResult.IsSuccess)
                    {
                        serviceResult.Merge(SuppressionMvt(mutageASupprimmer.Value, mvtStockService));
                    }

                    if (serviceResult.IsSuccess && mvtStockDestruction != null)
                    {
                        // Sa gestion n'est pas intégré à la classe des stocks car le stock enfant
                        // n'est que rarement alimenter mais est utilisée pour automatiser la gestion du detruire cuve depuis les mutages
                        StockDAL.SupprimerExterne(mvtStockDestruction.MvtStockDetail, serviceResult, null);
                    }

                    if (serviceResult.IsSuccess && gererInventaire)
                    {
                        // Null movements mark a delete: later inventories are recomputed without
                        // this fortification.
                        inventaireServices.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, serviceResult, null);
                    }

                    if (serviceResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return serviceResult;
        }

        /// <summary>
        /// Suppression du mutage (mouvements de stock et comptamat dans la session site)
        /// </summary>
        /// <param name="mutageASupprimmer">Le mutage AS supprimer.</param>
        /// <param name="mvtStockService">le service de stock</param>
        /// <returns>
        /// Le resultat de la suppression
        /// </returns>
        private static BusinessResult SuppressionMvt(Mutage mutageASupprimmer, MvtStockService mvtStockService)
        {
            BusinessResult serviceResult = new BusinessResult();

            // An empty id means there is no movement of that kind to delete. The stock movement
            // goes first, then the accounting entry.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(mutageASupprimmer.MvtStockId))
            {
                BusinessResult gestionEvenement;
                mvtStockService.SupprimerParId(mutageASupprimmer.MvtStockId, out gestionEvenement);
                serviceResult.Merge(gestionEvenement);
            }

            if (serviceResult.IsSuccess)
            {
                MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(mutageASupprimmer.MvtComptaMatId))
                {
                    BusinessResult gestionErreur;
                    mvtComptaMatService.Supprimer(mutageASupprimmer.MvtComptaMatId, out gestionErreur, false);
                    serviceResult.Merge(gestionErreur);
                }
            }

            return serviceResult;
        }

        /// <summary>
        /// Récupérer toutes les données du mutage et renseigner la classe FournisseurMutageMvtComptaMat avec les données associées au mutage
        /// </summary>
        /// <param name="mutage">Le mutage</param>
        /// <returns>Les données du mutage </returns>
        private static BusinessResult<FournisseurMutageMvtComptaMat> RenseignerFournisseurDonnees(Mutage mutage)
        {
            BusinessResult<FournisseurMutageMvtComptaMat> serviceResult = new BusinessResult<FournisseurMutageMvtComptaMat>();

            // Converti les données du mutage puis charge les données associées au mutage
            // ie. identifiants produit, depot...
            // Chargement des identifiants des produits utilisés
            MutageTransformationBdd mutageTransformationBdd = new MutageTransformationBdd();
            List<Guid> listeProduitsId = new List<Guid>();
            List<Guid> listeLotsId = new List<Guid>();
            List<Guid> listeDepotsId = new List<Guid>();
            List<Guid> listeCondiId = new List<Guid>();
            List<DepotSociete> listeDepotSocietes = new List<DepotSociete>();

            // AjouterElement skips empty ids and duplicates. For example, if the product used and
            // the product made have the same id, the list holds it once.
            AjouterElement(listeProduitsId, mutage.ProduitUtilise.Id);
            AjouterElement(listeProduitsId, mutage.ProduitFabrique.Id);
            AjouterElement(listeProduitsId, mutage.ProduitMoutId);

            // ajout du condi du produit utilise
            AjouterElement(listeCondiId, mutage.ProduitUtilise.CondiId);

            AjouterElement(listeLotsId, mutage.ProduitUtilise.LotId);
            AjouterElement(listeLotsId, mutage.ProduitFabrique.LotId);
            AjouterElement(listeLotsId, mutage.LotMoutId);

            AjouterElement(listeDepotsId, mutage.DepotId);

            // chargement de la liste des depots de la societe (on renvoie le dépôt en acquisitep prique car c'est ce dépot là qui nous interesse pour la création de mouvements de stocks ET de compta matière)
            listeDepotSocietes.Add(new DepotSociete() { SocieteId = mutage.SocieteId, DepotId = mutage.DepotId });

            // génération de la référence de pièce du mouvement de stock et de compta matière.
            string refPiece = string.Format(System.Globalization.CultureInfo.InvariantCulture, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceMutage"), mutage.NrPiece);

            BusinessResult gestionErreur;
            ProduitService produitService = new ProduitService();
            // Any error from this lookup is merged but does not stop the method, and the result is
            // overwritten further down.
            Guid? produitDeriveId = produitService.RenvoyerIdProduitDeriveAssocieAUnProduit(mutage.ProduitMoutId, out gestionErreur);
            serviceResult.Merge(gestionErreur);

            // Ajout d'un produit dérivé pour le produit mout
            if (serviceResult.IsSuccess && !Lanlavik.GuidHelper.IsNullOrEmpty(produitDeriveId) && !listeProduitsId.Exists(id => Lanlavik.GuidHelper.IsEqual(id, produitDeriveId.Value)))
            {
                listeProduitsId.Add(produitDeriveId.Value);
            }

            // Renseigne la liste des contenants a partir des 3 contenants de la classe de mutage
            List<Guid> contenantIds = new List<Guid>();
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(mutage.ContenantAlcoolUtiliseId))
            {
                contenantIds.Add(mutage.ContenantAlcoolUtiliseId.Value);
            }

            if (!Lanlavik.GuidHelper.IsNullOrEmpty(mutage.ContenantArticleFabriqueId))
            {
                contenantIds.Add(mutage.ContenantArticleFabriqueId.Value);
            }

            if (!Lanlavik.GuidHelper.IsNullOrEmpty(mutage.ContenantMoutId))
            {
                contenantIds.Add(mutage.ContenantMoutId.Value);
            }

            // transformation des données du mutage dans la classe adéquate
            serviceResult = mutageTransformationBdd.AlimenterMutageFournisseurDonnees(listeProduitsId, listeLotsId, listeDepotsId, listeDepotSocietes, refPiece, listeCondiId, contenantIds);

            // Complétion des données Comptamat
            if (serviceResult.IsSuccess)
            {
                BusinessResult gestionErreurComptaMat;
                // Accounting data is completed for the fortification date, using the same depot
                // and company pairs.
                mutageTransformationBdd.CompleterDonneesComptaMat(serviceResult.Value, listeDepotSocietes, mutage.Dt, out gestionErreurComptaMat);
                serviceResult.Merge(gestionErreurComptaMat);
            }

            return serviceResult;
        }

        /// <summary>
        /// Récupérer le volume total de mutage pour une famille de produits / le vrac sur une campagne donnée (à partir du début de la campagne)
        /// </summary>
        /// <param name="vinAlcId">l'identifiant du produit source dont on veut récupérer le volume (on peut obtenir le produit vrac)</param>
        /// <param name="depotId">l'identifiant du depot dont on extrait le volume.</param>
        /// <param name="societeId">l'identifiant de la société. </param>
        /// <param name="dateDebutCampagne">la date de début de la campagne en cours</param>
        /// <returns>le volume total de mutage</returns>
        public static BusinessResult<decimal?> DonnerVolumeMutageSurCampagnePourFamille(Guid vinAlcId, Guid depotId, Guid societeId, DateTime dateDebutCampagne)
        {
            return MutageDAL.DonnerVolumeMutageSurCampagnePourFamille(vinAlcId, depotId, societeId, dateDebutCampagne);
        }

        /// <summary>
        /// Ajouter un élément dans une liste s'il n'est dans la liste
        /// </summary>
        /// <param name="liste"> Liste a mofifier</param>
        /// <param name="nouvelId">Elément supplémentaire</param>
        private static void AjouterElement(List<Guid> liste, Guid? nouvelId)
        {
            // Keeps ids unique and without empties. Compares by value through IndexOf.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(nouvelId) && liste.IndexOf(nouvelId.Value) == -1)
            {
                liste.Add(nouvelId.Value);
            }
        }

        /// <summary>
        /// Donner une liste de mutage depuis un numéro de pièce
        /// </summary>
        /// <param name="listeNrPiece">Numéros de pièce</param>
        /// <returns>Liste de mutage</returns>
        public BusinessResult<List<Mutage>> DonnerListeMutageDepuisNrPiece(List<int> listeNrPiece)
        {
            BusinessResult<List<Mutage>> serviceResult = new BusinessResult<List<Mutage>>();
            serviceResult.Value = new List<Mutage>();

            // Loads one fortification per id. It stops at the first failure, and the
            // fortifications already loaded are returned with the error.
            BusinessResult<List<Guid>> liste = MutageDAL.DonnerListeIdepuisNrPiece(listeNrPiece);
            serviceResult.Merge(liste);
            if (!serviceResult.IsSuccess)
            {
                return serviceResult;
            }

            foreach (Guid mutId in liste.Value)
            {
                BusinessResult<Mutage> mutageResult = this.ChargerMutageParId(mutId);
                serviceResult.Merge(mutageResult);
                if (!serviceResult.IsSuccess)
                {
                    return serviceResult;
                }

                if (mutageResult.Value != null)
                {
                    serviceResult.Value.Add(mutageResult.Value);
                }
            }

            return serviceResult;
        }

        /// <summary>
        /// Purger historique mutage
        /// </summary>
        /// <param name="dtSuppression">Date pour les la suppression</param>
        /// <param name="entrepriseId">Identifiant entreprise</param>
        /// <returns>BusinessResult de la suppression d'histo mutage</returns>
        public static BusinessResult<int> PurgerHistoriqueMutage(DateTime dtSuppression, Guid entrepriseId)
        {
            BusinessResult<int> serviceResult = new BusinessResult<int>();
            using (GCDataAccessSession session = new GCDataAccessSession(serviceResult, typeof(MutageService)))
            {
                // Child rows are purged first: supplies, then comments, then the fortifications
                // themselves.
                serviceResult.Merge(MutageDAL.PurgerHistoriqueMutageFourniture(dtSuppression, entrepriseId));

                if (serviceResult.IsSuccess)
                {
                    serviceResult.Merge(MutageDAL.PurgerHistoriqueMutageCommentaire(dtSuppression, entrepriseId));

                    if (serviceResult.IsSuccess)
                    {
                        // Assignment rather than Merge, so that the count returned comes from this
                        // last purge.
                        serviceResult = MutageDAL.PurgerHistoriqueMutage(dtSuppression, entrepriseId);
                    }
                }

                if (serviceResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return serviceResult;
        }

        /// <summary>
        /// Compter le nombre d'enregistrement a purger pour les mutages
        /// </summary>
        /// <param name="dtSuppression">Date pour les la suppression</param>
        /// <param name="entrepriseId">Identifiant entreprise</param>
        /// <returns>Nombre d'enreigstrement a purger</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            return MutageDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
    }
}
