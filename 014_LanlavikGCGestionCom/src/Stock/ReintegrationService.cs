namespace Lanlavik.GC.GestionCom.Stock
{
    #region Using
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Stock.DAL;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Declarations.DAL;
    using Lanlavik.ServiceModel;
    using System;
    using Lanlavik.GC.Common.Rules;
    using Lanlavik.GC.ComptaMat.Exercice;
    #endregion Using

    /// <summary>
    /// Service de gestion de la réintégration
    /// </summary>
    public class ReintegrationService : ServiceBase, IReintegrationService
    {
        /// <summary>
        /// Permet de sauver une réintegration (modifie ou ajoute, gère l'assoc avec mvt compta mat, génère/modifie le mvt stock s'il s'agit d'une réintégration avec mouvement)
        /// </summary>
        /// <param name="reintegration">Réintégration</param>
        /// <param name="exoComptaSocieNegociant">ExoComptaSoc du négociant</param>
        /// <returns>Erreur</returns>
        public BusinessResult<Reintegration> Sauver(Reintegration reintegration, ExoComptaMat exoComptaSocieNegociant)
        {
            // The result starts empty; each step below merges into it and the method returns as
            // soon as it is no longer a success, so later steps only run on a clean state.
            BusinessResult<Reintegration> bizResult = new BusinessResult<Reintegration>();

            // Every write below, including the nested sessions opened by Modifier and Ajouter, is
            // kept only if Complete is reached; any early return leaves the session uncompleted.
            using (GCDataAccessSession session = new GCDataAccessSession(bizResult, typeof(ReintegrationService)))
            {
                // Verif de l'existance de la réintégratio
                BusinessResult<bool> isModif = ReintegrationDAL.ExisterReintegration(reintegration.Id);
                bizResult.Merge(isModif);
                if (!bizResult.IsSuccess) return bizResult;

                // A piece number of zero or below means none has been assigned yet; an existing
                // positive number is kept so that re-saving never renumbers the document.
                if (reintegration.NrPiece <= 0)
                {
                    BusinessResult businessResult;
                    ParamStockService paramSuppresionService = new ParamStockService();
                    // The stock parameters hand back the next number and advance the counter
                    // inside this same session, so a later failure also rolls back the increment.
                    reintegration.NrPiece = paramSuppresionService.RenvoyerEtIncrementerNrPiece(reintegration.NrPiece, out businessResult);

                    bizResult.Merge(businessResult);
                    if (!bizResult.IsSuccess) return bizResult;
                }

                // Génération du fournisseur de données pour la transformation
                BusinessResult<FournisseurReintegrationMvtComptaMat> fournisseurDonnees = RenseignerFournisseurDonnees(reintegration, exoComptaSocieNegociant);
                // The data provider must be built after numbering, because the piece reference it
                // formats is taken from NrPiece.
                bizResult.Merge(fournisseurDonnees);
                if (!bizResult.IsSuccess) return bizResult;

                // Lancement de l'action idoine
                if (isModif.Value) // Modification
                {
                    bizResult.Merge(Modifier(reintegration, fournisseurDonnees.Value));
                }
                else
                {
                    bizResult.Merge(Ajouter(reintegration, fournisseurDonnees.Value));
                }

                if (!bizResult.IsSuccess) return bizResult;

                // Recharger pour tout mettre à jour
                BusinessResult<Reintegration> reintegrationRres = ChargerReintegrationParId(reintegration.Id);
                bizResult.Merge(reintegrationRres);
                bizResult.Value = reintegrationRres.Value;
                if (bizResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return bizResult;
        }

        /// <summary>
        /// Permet de modifier une réintégration (modifie, gère l'assoc avec mvt compta mat et supprime l'ancien mvt stock + génère/modifie le mvt stock s'il s'agit d'une réintégration avec mouvement)
        /// </summary>
        /// <param name="reintegration">Réintégration idéale</param>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <returns>Erreur</returns>
        private BusinessResult Modifier(Reintegration reintegration, FournisseurReintegrationMvtComptaMat fournisseurDonnees)
        {
            BusinessResult bizResult = new BusinessResult();
            BusinessResult businessResult;

            using (GCDataAccessSession session = new GCDataAccessSession(bizResult, typeof(ReintegrationService)))
            {
                #region Tests pré-transformation

                // Interloque éventuel en cas de modif de la date / lieu / exo
                // (rechargement de la réintégration actuelle)
                BusinessResult<Reintegration> baseReint = ChargerReintegrationParId(reintegration.Id);
                bizResult.Merge(baseReint);
                if (!bizResult.IsSuccess)
                    return bizResult;

                // Récupération des actuelles associées
                Guid ancienMvtStockId = Guid.Empty;
                Guid ancienMvtComptaMatId = Guid.Empty;
                if (baseReint.Value != null)
                {
                    ancienMvtStockId = baseReint.Value.MvtStockId;
                    ancienMvtComptaMatId = baseReint.Value.MvtComptaMatId;
                }

                #endregion

                // Mise à jour des inventaires postérieurs
                InventaireServices inventaireServices = new InventaireServices();
                // Preparation has to see the old movements before they are replaced; its return
                // value says whether later inventories must be reworked at the end.
                bool gestionInventairePosterieur = inventaireServices.PreparerGestionInventairesPosterieurs(ancienMvtStockId, ancienMvtComptaMatId, InventaireServices.ContexteSaisieEnum.Modification, bizResult);
                if (!bizResult.IsSuccess)
                    return bizResult;

                // Chargement du mouvement stock à supprimer
                MvtStockService mvtStockService = new MvtStockService();
                // The old stock movement is loaded before it is overwritten, because its details
                // are needed later to update the copies held by other companies.
                MvtStock mvtStockASupprimer = mvtStockService.ChargerMvtStock(ancienMvtStockId, out businessResult);
                bizResult.Merge(businessResult);
                if (!bizResult.IsSuccess)
                    return bizResult;

                #region Mise à jour de MvtComptaMat

                BusinessResult<MvtComptaMat> mvtComptaMat = null;
                // A new accounting entry is always produced; the old one is only removed after the
                // reintegration points to the new one.
                mvtComptaMat = ModifierComptaMat(reintegration, fournisseurDonnees);
                bizResult.Merge(mvtComptaMat);
                if (!bizResult.IsSuccess)
                    return bizResult;

                #endregion

                #region Mise à jour de MvtStock

                // The stock movement reuses the old id, so the existing movement is updated in
                // place rather than a second one being created.
                BusinessResult<MvtStock> mvtStock = ModifierStockReintegration(reintegration, mvtComptaMat.Value.Id, ancienMvtStockId, fournisseurDonnees);
                bizResult.Merge(mvtStock);
                if (!bizResult.IsSuccess)
                    return bizResult;

                #endregion

                // Both ids are copied onto the reintegration before the row is written, so the
                // stored reintegration points to the new entry and the updated movement.
                reintegration.MvtStockId = mvtStock.Value.MvtStockId;
                reintegration.MvtComptaMatId = mvtComptaMat.Value.Id;
                #region Mise à jour de la réintégration
                // Mise à jour comptamat et mvt stock + association avec réintégration + modif de la réintégration
                bizResult.Merge(ReintegrationDAL.Modifier(reintegration));

                if (!bizResult.IsSuccess)
                    return bizResult;

                #endregion

                // Si il n'y avait pas de mvt compta à supprimer, cela n'a pas d'importance
                #region Suppression du mouvement Comptamat de l'enregistrement si il y en a un
                if (!GuidHelper.IsNullOrEmpty(ancienMvtComptaMatId))
                {
                    // Suppression de l'ancien comptamat
                    MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                    // The old entry is removed only after the reintegration row has been
                    // repointed, so the row never refers to a deleted entry.
                    mvtComptaMatService.Supprimer(ancienMvtComptaMatId, out businessResult, true);
                    bizResult.Merge(businessResult);
                    if (!bizResult.IsSuccess)
                        return bizResult;
                }
                #endregion
                #region Mise à jour des comptamats exterieures
                // Modif des traces de comptamat des autres sociétés
                StockDAL.ModifierExterne(mvtStockASupprimer != null ? mvtStockASupprimer.MvtStockDetail : null, mvtStock.Value != null ? mvtStock.Value.MvtStockDetail : null, bizResult);
                if (!bizResult.IsSuccess)
                    return bizResult;
                #endregion
                #region Inventaire posterieur
                 // Gestion des inventaires postérieurs (factorisé avec un appel Ajouter pour avoir tout la partie dans le coeur)
                if (gestionInventairePosterieur)
                {
                    // This runs last so that later inventories are recomputed from the movements
                    // as they were finally saved.
                    inventaireServices.GererInventairesPosterieurs(mvtStock.Value, mvtComptaMat.Value, InventaireServices.ContexteSaisieEnum.Modification, bizResult, fournisseurDonnees);
                    if (!bizResult.IsSuccess)
                        return bizResult;
                }
                #endregion
                if (bizResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return bizResult;
        }

        /// <summary>
        /// Mise à jour du MvtStock suppose que la réintégration a été modifié,
        /// par conséquent le mvt stock peut avoir changé de réintégration et l'ancien mvt doit être conservé en cas de méthode sauver
        /// </summary>
        /// <param name="reintegration">Réintégration modifié</param>
        /// <param name="mvtComptaMatId">Id du nouveau MvtComptaMat associé</param>
        /// <param name="ancienMvtStockId">Id de l'ancien MvtStock associé</param>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <returns>MvtStock mit à jour prêt pour modification</returns>
        private static BusinessResult<MvtStock> ModifierStockReintegration(Reintegration reintegration, Guid mvtComptaMatId, Guid ancienMvtStockId, FournisseurReintegrationMvtComptaMat fournisseurDonnees)
        {
            // Mise à jour de la réintégration mais en gardant l'ancienne association
            reintegration.MvtStockId = ancienMvtStockId;

            BusinessResult<MvtStock> bizResult = ReintegrationTransformation.VersMvtStock(mvtComptaMatId, reintegration, fournisseurDonnees);
            if (bizResult.IsSuccess)
            {
                // Des fois, il faut renseigner à null pour une reintégration a asociée a rien
                if (GuidHelper.IsNullOrEmpty(mvtComptaMatId))
                {
                    // An empty accounting id is stored as null on the movement so that no link to
                    // a non-existent entry is recorded.
                    bizResult.Value.MvtComptaMatId = null;
                }

                // Si il y avait déjà un mouvement associé (cas d'une reintégration mixte d'origine)
                if (!GuidHelper.IsNullOrEmpty(bizResult.Value.MvtStockId))
                {
                    MvtStockService mvtStockService = new MvtStockService();
                    BusinessResult businessResult;
                    mvtStockService.ModifierMvtStock(bizResult.Value, out businessResult);
                    bizResult.Merge(businessResult);
                }
            }

            return bizResult;
        }

        /// <summary>
        /// Permet d'ajouter une réintégration (en ce référençant à un mouvement existant ou en en créant un de toutes pièces)
        /// </summary>
        /// <param name="reintegration">Réintégration (idéalement non sauvegardée)</param>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <returns>Erreur</returns>
        private static BusinessResult Ajouter(Reintegration reintegration, FournisseurReintegrationMvtComptaMat fournisseurDonnees)
        {
            BusinessResult bizResult = new BusinessResult();
            BusinessResult businessResult;

            using (GCDataAccessSession session = new GCDataAccessSession(bizResult, typeof(ReintegrationService)))
            {
                #region Génération du mouvement comptamat
                // Générer quoi qu'il en soit
                // Génération du mouvement comptablisé
                BusinessResult<MvtComptaMat> mvtComptaMat = ReintegrationTransformation.VersMvtComptaMat(reintegration, fournisseurDonnees);
                bizResult.Merge(mvtComptaMat);

                if (bizResult.IsSuccess)
                {
                    MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                    Guid mvtComptaMatComplementaireId;
                    mvtComptaMatService.AjouterEcriture(mvtComptaMat.Value, out mvtComptaMatComplementaireId, out businessResult);
                    bizResult.Merge(businessResult);
                }

                #endregion

                #region Génération du mouvement stock

                // Si l'utilisateur choisit un mouvement stock a associer il faut récuperer ces infos au niveau de l'interface
                BusinessResult<MvtStock> mvtStock = null;
                if (bizResult.IsSuccess)
                {
                    // Génération de maintenance de mouvement
                    mvtStock = ReintegrationTransformation.VersMvtStock(mvtComptaMat.Value.Id, reintegration, fournisseurDonnees);
                    bizResult.Merge(mvtStock);

                    if (bizResult.IsSuccess)
                    {
                        // Sauvegarde du mouvement stock
                        MvtStockService mvtStockService = new MvtStockService();
                        Guid mvtStockId;
                        mvtStockService.SauverMvtStock(mvtStock.Value, out mvtStockId, out businessResult);
                        bizResult.Merge(businessResult);
                    }
                }
                #endregion Génération du mouvement stock

                #region Ajout de l'entité réintégration en base
                if (bizResult.IsSuccess)
                {
                    // Association de l'id du mouvement stock et de comptaMat
                    reintegration.MvtComptaMatId = mvtComptaMat.Value.Id;
                    // Both ids are set only after both movements have been saved, so the
                    // reintegration row is inserted already linked.
                    reintegration.MvtStockId = mvtStock.Value.MvtStockId;
                    businessResult = ReintegrationDAL.Ajouter(reintegration);
                    bizResult.Merge(businessResult);
                }
                #endregion
                if (bizResult.IsSuccess)
                {
                     // On an add there are no previous details, so null is passed as the old side
                     // and only the new quantities are pushed to other companies.
                     StockDAL.ModifierExterne(null, mvtStock.Value.MvtStockDetail, bizResult);
                }
                if (!bizResult.IsSuccess)
                    return bizResult;

                // Gestion inventaires postérieurs (factorisé avec un appel Modifier pour avoir tout la partie dans le coeur)
                InventaireServices inventaireServices = new InventaireServices();
                // Unlike Modifier, no preparation call is made, and later inventories are always
                // handled in an add.
                inventaireServices.GererInventairesPosterieurs(mvtStock.Value, mvtComptaMat.Value, InventaireServices.ContexteSaisieEnum.Ajout, bizResult, fournisseurDonnees);
                if (bizResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return bizResult;
        }

        /// <summary>
        /// Fonction permettant de modifier le MvtComptaMat associé à la réintégration 
        /// Elle met à jour le fournisseur comptamat associé ou en créé un ou elle le supprime s'il le besoin
        /// </summary>
        /// <param name="reintegration"></param>
        /// <param name="fournisseurDonnees"></param>
        /// <returns></returns>
        private static BusinessResult<MvtComptaMat> ModifierComptaMat(Reintegration reintegration, FournisseurReintegrationMvtComptaMat fournisseurDonnees)
        {
            BusinessResult<MvtComptaMat> bizResult = ReintegrationTransformation.VersMvtComptaMat(reintegration, fournisseurDonnees);

            // The entry is written only when it has detail lines; with none, the unsaved entry is
            // returned and the caller still reads its Id.
            if (bizResult.IsSuccess && bizResult.Value.Details.Count > 0)
            {
                BusinessResult businessResult;
                Guid mvtComptaMatComplementaireId;
                MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                mvtComptaMatService.AjouterEcriture(bizResult.Value, out mvtComptaMatComplementaireId, out businessResult);
                bizResult.Merge(businessResult);
            }

            return bizResult;
        }

        /// <summary>
        /// Chargement d'une réintégration par son identifiant (et de ses détails et commentaire)
        /// </summary>
        /// <param name="reintegrationId">Identifiant de la réintégration</param>
        /// <returns>Réintégration chargée et résultat associé</returns>
        public BusinessResult<Reintegration> ChargerReintegrationParId(Guid reintegrationId)
        {
            return ReintegrationDAL.ChargerReintegrationParId(reintegrationId);
        }

        /// <summary>
        /// Suppression de la réintégration dont l'identifiant est fourni en paramètre
        /// </summary>
        /// <param name="reintegrationId">Identifiant de la réintégration</param>
        /// <returns>Erreur</returns>
        public BusinessResult SupprimerReintegrationParId(Guid reintegrationId)
        {
            BusinessResult bizResult = new BusinessResult();

            // This load runs outside the session; when no reintegration is found, nothing is
            // deleted and success is returned.
            BusinessResult<Reintegration> reintegration = ChargerReintegrationParId(reintegrationId);
            bizResult.Merge(reintegration);
            if (!bizResult.IsSuccess)
                return bizResult;

            if (reintegration.Value != null)
            {
                using (GCDataAccessSession session = new GCDataAccessSession(bizResult, typeof(ReintegrationService)))
                {
                    InventaireServices inventaireServices = new InventaireServices();
                    MvtStockService mvtStockService = new MvtStockService();

                    bool gestionInventairePosterieur = false;
                    if (bizResult.IsSuccess)
                    {
                        // Inventory preparation has to happen while the movements still exist.
                        gestionInventairePosterieur = inventaireServices.PreparerGestionInventairesPosterieurs(reintegration.Value.MvtStockId, reintegration.Value.MvtComptaMatId, InventaireServices.ContexteSaisieEnum.Suppression, bizResult);
                    }

                    MvtStock mvtStockASupprimer = null;
                    if (bizResult.IsSuccess)
                    {
                        BusinessResult businessResult;
                        // The movement's details are loaded before it is deleted, so the copies
                        // held by other companies can be reversed afterwards.
                        mvtStockASupprimer = mvtStockService.ChargerMvtStock(reintegration.Value.MvtStockId, out businessResult);
                        bizResult.Merge(businessResult);
                    }

                    if (bizResult.IsSuccess)
                    {
                        // The reintegration row is deleted first, before the movements it refers
                        // to.
                        bizResult.Merge(ReintegrationDAL.SupprimerReintegrationParId(reintegrationId));
                    }

                    if (bizResult.IsSuccess)
                    {
                        BusinessResult businessResult;
                        mvtStockService.SupprimerParId(reintegration.Value.MvtStockId, out businessResult);
                        bizResult.Merge(businessResult);
                    }

                    if (bizResult.IsSuccess)
                    {
                        MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                        BusinessResult businessResult;
                        mvtComptaMatService.Supprimer(reintegration.Value.MvtComptaMatId, out businessResult, false);
                        bizResult.Merge(businessResult);
                    }

                    if (bizResult.IsSuccess && mvtStockASupprimer != null)
                    {
                        // This is skipped when no stock movement was loaded, because there are no
                        // details to reverse.
                        StockDAL.SupprimerExterne(mvtStockASupprimer.MvtStockDetail, bizResult);
                    }
                    // This uses the non-short-circuit & operator; both operands are plain bools,
                    // so the result is the same as with &&.
                    if (bizResult.IsSuccess & gestionInventairePosterieur)
                    {
                        // No movements are passed in, because in a deletion nothing remains to be
                        // applied to later inventories.
                        inventaireServices.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, bizResult);
                    }

                    if (bizResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return bizResult;
        }

        /// <summary>
        /// Fonction chargeant le "fournisseur" de données sous sa forme à renseigner ultérieurement ou bien totalement renseignée
        /// </summary>
        /// <param name="reintegration">Réintégration qui va générer les données à renseigner</param>
        /// <returns>Résultat de chargement contenant l'objet fournisseur à utiliser par FournisseurReintegrationMvtComptaMatTransformation</returns>
        private static BusinessResult<FournisseurReintegrationMvtComptaMat> RenseignerFournisseurDonnees(Reintegration reintegration, ExoComptaMat exoComptaSocieNegociant)
        {
            ReintegrationVersMvtComptaMatTransformationBDD fournisseurDonneesChargeur = new ReintegrationVersMvtComptaMatTransformationBDD();
            return fournisseurDonneesChargeur.AlimenterFournisseurDonnees(reintegration, exoComptaSocieNegociant);
        }

        /// <summary>
        /// Fonction permettant de purger les historiques de réintégrations antérieurs à une date passée en paramètre.
        /// </summary>
        /// <param name="dtSuppression">Date utilisée comme référence pour la suppression des historiques. Tous les historiques antérieurs à cette date seront supprimés</param>
        /// <returns>Retourne le resultat du service</returns>
        public static BusinessResult<int> PurgerHistoriqueReintegration(DateTime dtSuppression, Guid entrepriseId)
        {
            BusinessResult<int> bizResult = new BusinessResult<int>();
            BusinessResult<int> resultBdReintegration;

            using (GCDataAccessSession session = new GCDataAccessSession(bizResult, typeof(ReintegrationService)))
            {
                // Details and comments are purged before the reintegrations themselves, so no
                // child row is left pointing to a deleted parent.
                bizResult.Merge(ReintegrationDAL.PurgerHistoriqueReintegrationDetail(dtSuppression, entrepriseId));

                if (bizResult.IsSuccess)
                {
                    bizResult.Merge(ReintegrationDAL.PurgerHistoriqueReintegrationCommentaire(dtSuppression, entrepriseId));

                    if (bizResult.IsSuccess)
                    {
                        resultBdReintegration = ReintegrationDAL.PurgerHistoriqueReintegration(dtSuppression, entrepriseId);

                        // Assigning the result replaces it rather than merging, so the returned
                        // count is the number of purged reintegrations.
                        bizResult = resultBdReintegration;
                    }
                }

                if (bizResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return bizResult;
        }

        /// <summary>
        /// Fonction permettant de compter le nombre de ligne présentes dans la table Reintegration à purger
        /// </summary>
        /// <param name="dtSuppression">Date utilisée comme référence pour la suppression des historiques</param>
        /// <returns>Retourne le résultat du compte ligne pour la table METHISTOT à purger</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            // This only counts rows that would be purged for the same date and company; nothing is
            // deleted.
            return ReintegrationDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
    }
}
