using System;
using System.Globalization;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service Reconditionnement.
    /// </summary>
    public class ReconditionnementService : ServiceBase, IReconditionnementService
    {
        #region public 
        /// <summary>
        /// Sauver un Reconditionnement.
        /// </summary>
        /// <param name="reconditionnement">le reconditionnement à sauver.</param>
        /// <param name="estLogicielCuverie">Indique si l'utilisateur utilise le logiciel Cuverie</param>
        /// <param name="quantiteSeuil">Seuil à franchir pour le type de mouvement. Peut être null</param>
        /// <param name="quantiteDispo">Quantité disponible du produit. Peut être null</param>
        /// <param name="estContexteChampagne">Indique si la référence de pièce est celle du transvasage sur site</param>
        /// <returns>Retourne le BussinessResult du service.</returns>
        public BusinessResult Sauver(Reconditionnement reconditionnement, bool estLogicielCuverie, double? quantiteSeuil, double? quantiteDispo, bool estContexteChampagne)
        {
            //Le parametre reconditionnement peut être null. dans ce cas, c'est parce que l'utilisateur à supprimé
            // le seul frère du reconditionnement original qui était saisi en en avoir annulé l'action
            if (reconditionnement == null)
            {
                // A null reconditionnement is treated as nothing to save: the result is empty and
                // successful, and no exercise or stock data is touched.
                return new BusinessResult();
            }

            BusinessResult renvoyer = new BusinessResult();

            //Recupérer le exo compta demandé par le reconditionnement
            BusinessResult<ExoComptaSocie> brExo = ChargerExoComptaMat(reconditionnement);
            // The exercise must load first because the save needs it; any failure in that lookup
            // stops the save before a session is opened.
            renvoyer.Merge(brExo);
            if (!renvoyer.IsSuccess)
            {
                return renvoyer;
            }

            //Appeler le compta mat pour sauver le tout
            BusinessResult brMvt = this.SauverReconditionnementAvecExo(reconditionnement, estLogicielCuverie
                , ExoComptaMatRules.TransformerExoComptaSocie(brExo.Value), quantiteSeuil, quantiteDispo, estContexteChampagne);
            // The save result is merged after the exercise result, so warnings from both steps
            // reach the caller.
            renvoyer.Merge(brMvt);

            return renvoyer;
        }

        /// <summary>
        /// Charger le Exo compta mat pour le reconditionnement
        /// </summary>
        /// <param name="reconditionnement">Le reconditionnement dont le stock est renseigné.</param>
        /// <returns></returns>
        private static BusinessResult<ExoComptaSocie> ChargerExoComptaMat(Reconditionnement reconditionnement)
        {
            // Value stays unset on every failure path, so a caller must check IsSuccess before
            // using Value.
            BusinessResult<ExoComptaSocie> renvoyer = new BusinessResult<ExoComptaSocie>();

            //Récupération de l'EntrFiscid du dépot    
            DepotSociete depotSociete = new DepotService().ChargerDepotSociete(reconditionnement.DepotId, reconditionnement.SocieteId, out BusinessResult brParam);
            renvoyer.Merge(brParam);
            if (!brParam.IsSuccess)
            {
                return renvoyer;
            }
            // A missing depot link, or a depot without a fiscal entity, is reported as a
            // nonexistent depot because the exercise cannot be found without the fiscal entity.
            if (depotSociete == null || depotSociete.EntrFiscId.IsNullOrEmpty())
            {
                renvoyer.AddError(BusinessErrorKindsGestionCom.Depot.DepotInexistant, BusinessErrorResGestionCom.Depot.DepotInexistant);
                return renvoyer;
            }

            //Récupération de l'EntrFisc
            EntrFisc entrFisc = new EntrFiscService().ChargerEntrFiscParId(depotSociete.EntrFiscId.Value, out BusinessResult brEntrFisc);
            renvoyer.Merge(brEntrFisc);
            // When the fiscal entity is null without any error, the result still succeeds but
            // Value stays null.
            if (!brEntrFisc.IsSuccess || entrFisc == null)
            {
                return renvoyer;
            }

            //Trouver le ExoComptaMat (de comptamat) du negociant
            BusinessResult<ExoComptaSocie> brExerciceNego = ExerciceService.DonnerExoComptaNegociant(entrFisc, reconditionnement.SocieteId, reconditionnement.Dt);
            // The exercise is chosen from the fiscal entity, the company and the operation date,
            // so changing Dt can move the operation into another exercise.
            renvoyer.Merge(brExerciceNego);
            if (!brExerciceNego.IsSuccess)
            {
                return renvoyer;
            }

            //Renvoyer le exo comptamat du negociant
            renvoyer.Value = brExerciceNego.Value;

            return renvoyer;
        }

        /// <summary>
        /// Supprimer un reconditionnement par son identifiant à son fournisseur 'réconditionnement'.
        /// </summary>
        /// <param name="reconditionnementId">l'identifiant du reconditionnement à supprimer.</param>
        /// <returns>Retourne le BusinessResult à supprimer par identifiant.</returns>
        public BusinessResult SupprimerParId(Guid reconditionnementId)
        {
            BusinessResult renvoyer = new BusinessResult();

            //Charger le reconditionnement pour avoir les ids des parents
            BusinessResult<Reconditionnement> brCharge = ChargerParId(reconditionnementId);
            renvoyer.Merge(brCharge);

            // An unknown id is not an error: the result stays successful and nothing is deleted.
            if (renvoyer.IsSuccess && brCharge.Value != null)
            {
                using (GCDataAccessSession session = new GCDataAccessSession(renvoyer,
                    typeof(ReconditionnementService)))
                {
                    MvtStockService mvtStockService = new MvtStockService();
                    MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                    InventaireServices inventaireServices = new InventaireServices();

                    //Commencer la recalculation des inventaires
                    bool recalcIventaire = false;
                    // Later inventories are prepared before anything is deleted, because this step
                    // reads the stock and accounting movements that are removed further down.
                    recalcIventaire = inventaireServices.PreparerGestionInventairesPosterieurs(brCharge.Value.MvtStockId, brCharge.Value.MvtComptaMatId
                        , InventaireServices.ContexteSaisieEnum.Suppression, renvoyer);

                    //Charger l'objet mvt stock métier avant de le supprimer (pour envoyer la requete)
                    MvtStock mvtStock = null;
                    if (renvoyer.IsSuccess)
                    {
                        // The stock movement is loaded while it still exists so its details can
                        // drive the external effects once the rows are gone.
                        mvtStock = mvtStockService.ChargerMvtStock(brCharge.Value.MvtStockId, out BusinessResult brChargerMvt);
                        renvoyer.Merge(brChargerMvt);
                    }

                    //Supprimer le reconditionnement lui meme
                    if (renvoyer.IsSuccess)
                    {
                        // Each deletion runs only if every previous step succeeded; without
                        // session.Complete, the session is not committed.
                        BusinessResult brSuppr = ReconditionnementDAL.SupprimerParId(reconditionnementId);
                        renvoyer.Merge(brSuppr);
                    }

                    //Supprimer la piece mvtstock
                    if (renvoyer.IsSuccess)
                    {
                        mvtStockService.SupprimerParId(brCharge.Value.MvtStockId, out BusinessResult brMvtStock);
                        renvoyer.Merge(brMvtStock);
                    }

                    //Supprimer la piece mvt compta matière
                    if (renvoyer.IsSuccess)
                    {
                        mvtComptaMatService.Supprimer(brCharge.Value.MvtComptaMatId, out BusinessResult brMvtComptaMat, false);
                        renvoyer.Merge(brMvtComptaMat);
                    }

                    //Faire les effets externes
                    if(renvoyer.IsSuccess && mvtStock != null)
                    {
                        // External effects are cancelled using the details captured earlier,
                        // because the movement itself has already been deleted at this point.
                        StockDAL.SupprimerExterne(mvtStock.MvtStockDetail, renvoyer, null);
                    }

                    //Recalcule des inventaires
                    if (renvoyer.IsSuccess && recalcIventaire)
                    {
                        // Null movements are passed because the deleted rows no longer exist; the
                        // recalculation relies on what was prepared earlier.
                        inventaireServices.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, renvoyer);
                    }

                    //Commit
                    if (renvoyer.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return renvoyer;
        }

        /// <summary>
        /// Charger un reconditionnement par son Id.
        /// </summary>
        /// <param name="reconditionnementId">l'identifiant du réconditionnement à charger.</param>
        /// <returns>Retourne le BusinessResult à charger par identifiant.</returns>
        public BusinessResult<Reconditionnement> ChargerParId(Guid reconditionnementId)
        {
            BusinessResult<Reconditionnement> brCharge = ReconditionnementDAL.ChargerParId(reconditionnementId);

            if (brCharge.IsSuccess && brCharge.Value != null)
            {
                // The destination product takes its stock unit and holding right from the origin
                // product, so both sides of a loaded operation always share these two values.
                brCharge.Value.ProduitDestination.UniteStockId = brCharge.Value.ProduitOrigine.UniteStockId;
                brCharge.Value.ProduitDestination.DetentionDroitId = brCharge.Value.ProduitOrigine.DetentionDroitId;
            }

            return brCharge;
        }

        #endregion

        #region private

        /// <summary>
        /// Sauver un reconditionnement avec un exo fourni (quand l'objet reconditionnement est incomplet)
        /// </summary>
        /// <param name="unReconditionnement">le reconditionnement</param>
        /// <param name="estLogicielCuverie">Indique si l'utilisateur utilise le logiciel Cuverie</param>
        /// <param name="exoComptaSocieNegociant">le exo compta mat à utiliser</param>
        /// <param name="quantiteSeuil">Seuil à franchir pour le type de mouvement. Peut être null</param>
        /// <param name="quantiteDispo">Quantité disponible du produit. Peut être null</param>
        /// <param name="estContexteChampagne">Indique si la référence de pièce est celle du transvasage sur site</param>
        /// <returns></returns>
        private BusinessResult SauverReconditionnementAvecExo(Reconditionnement unReconditionnement, bool estLogicielCuverie,
            ExoComptaMat exoComptaSocieNegociant, double? quantiteSeuil, double? quantiteDispo, bool estContexteChampagne)
        {
            // The unit of work below is: fill in ids, build the data provider, validate, then
            // write inside a single session.
            Requires.NotNull(unReconditionnement, nameof(unReconditionnement));

            //Completer le guid
            CompleterReconditionnement(unReconditionnement);

            //Préparer le retour
            BusinessResult brRenvoyer = new BusinessResult();

            //Charger le fournisseur de données
            BusinessResult<FournisseurReconditionnementMvtComptaMat> brFournisseurDonnees = RenseignerFournisseurDonnees(unReconditionnement, exoComptaSocieNegociant, quantiteSeuil, quantiteDispo);
            // The data provider is built before validation because the rules check the operation
            // against the quantities and reference data it loads.
            brRenvoyer.Merge(brFournisseurDonnees);
            if (!brRenvoyer.IsSuccess)
            {
                return brRenvoyer;
            }

            FournisseurReconditionnementMvtComptaMat fournisseurDonnees = brFournisseurDonnees.Value;

            //Valider le reconditionnement
            brRenvoyer.Merge(ReconditionnementRules.ValiderReconditionnement(unReconditionnement, fournisseurDonnees, quantiteSeuil));
            if (!brRenvoyer.IsSuccess)
            {
                return brRenvoyer;
            }

            //Cohérence transactionnelle
            using (GCDataAccessSession session = new GCDataAccessSession(brRenvoyer, typeof(ReconditionnementService)))
            {
                //Gérer l'existence du mvt
                BusinessResult<bool> brExisteTransvasement = ReconditionnementDAL.ExisteReconditionnement(unReconditionnement.Id);
                // Existence decides between replacing and inserting; a lookup error blocks
                // numbering and saving but still reaches the commit check, which fails.
                brRenvoyer.Merge(brExisteTransvasement);

                //Si besoins lui donner un numéro de pièce
                if (brExisteTransvasement.IsSuccess && unReconditionnement.NrPiece == 0)
                {
                    // A piece number is taken only when NrPiece is 0, so an existing number is
                    // kept and the parameter counter is not advanced twice.
                    unReconditionnement.NrPiece = new ParamStockService().RenvoyerEtIncrementerNrPiece(unReconditionnement.NrPiece, out BusinessResult brRenvoyerEtIncrementerNrPiece);
                    brRenvoyer.Merge(brRenvoyerEtIncrementerNrPiece);
                    if (estContexteChampagne)
                    {
                        // The reference is rebuilt here because the provider formatted it earlier
                        // using the number before it was assigned.
                        fournisseurDonnees.PieceReference =
                            string.Format(CultureInfo.InvariantCulture,
                                ApplicationResources.Instance.GetString("ComptaMat.Declarations." + typeof(ComptaMat.Declarations.MvtComptaMat).Name + ".RefPieceTransvasageSurSite"),
                                unReconditionnement.NrPiece);
                    }
                    else
                    {
                        fournisseurDonnees.PieceReference =
                            string.Format(CultureInfo.InvariantCulture,
                                ApplicationResources.Instance.GetString("ComptaMat.Declarations." + typeof(ComptaMat.Declarations.MvtComptaMat).Name + ".RefPieceReconditionnement"),
                                unReconditionnement.NrPiece);
                    }
                }

                //Sauver en adaptant
                if (brRenvoyer.IsSuccess)
                {
                    // An existing operation is replaced by a delete followed by a fresh add, not
                    // updated in place.
                    if (brExisteTransvasement.Value)
                    {
                        brRenvoyer.Merge(this.Modifier(unReconditionnement, fournisseurDonnees, estLogicielCuverie));
                    }
                    else
                    {
                        brRenvoyer.Merge(Ajouter(unReconditionnement, fournisseurDonnees, estLogicielCuverie));
                    }
                }

                //commit
                if (brRenvoyer.IsSuccess)
                {
                    // Commits only if every step succeeded; the nested sessions in Modifier and
                    // Ajouter share this outcome.
                    session.Complete();
                }
            }

            return brRenvoyer;
        }

        /// <summary>
        /// Completer un reconditionnement avec les guids + set des dates
        /// </summary>
        /// <param name="unReconditionnement"></param>
        private static void CompleterReconditionnement(Reconditionnement unReconditionnement)
        {
            Requires.NotNull(unReconditionnement, nameof(unReconditionnement));

            //Écriture
            if (unReconditionnement.Id.IsNullOrEmpty())
            {
                // Ids are generated before existence is checked, so a new operation gets a fresh
                // id and is never reported as existing.
                unReconditionnement.Id = Guid.NewGuid();
            }
            foreach (ReconditionnementFourniture reconditionnementFourniture in unReconditionnement.ListeReconditionnementFourniture)
            {
                if(reconditionnementFourniture.Id.IsNullOrEmpty())
                {
                    reconditionnementFourniture.Id = Guid.NewGuid();
                }
            }

            //Date systeme
            if (DateHelper.ComparesDates(unReconditionnement.DtSysteme, DateTime.MinValue, DateComparisonType.Date) <= 0)
            {
                unReconditionnement.DtSysteme = DateTime.Now;
            }
        }

        /// <summary>
        /// Modifier un reconditionnement existant
        /// </summary>
        /// <param name="reconditionnement">le reconditionnement à modifier</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données</param>
        /// <param name="estLogicielCuverie">Indique si l'utilisateur utilise le logiciel Cuverie</param>
        /// <returns></returns>
        private BusinessResult Modifier(Reconditionnement reconditionnement, FournisseurReconditionnementMvtComptaMat fournisseurDonnees, bool estLogicielCuverie)
        {
            BusinessResult renvoyer = new BusinessResult();

            //Supprimer le réconditionnement
            using (GCDataAccessSession session = new GCDataAccessSession(renvoyer, typeof(ReconditionnementService)))
            {
                // Deleting first cancels the old stock effects and inventories, so the add starts
                // from a clean state; the add runs only if the delete succeeded.
                renvoyer.Merge(this.SupprimerParId(reconditionnement.Id));

                //Appeler le service d'ajout pour sauver le mvtComptaMat et mvt Stock 
                if (renvoyer.IsSuccess)
                {
                    renvoyer.Merge(Ajouter(reconditionnement, fournisseurDonnees, estLogicielCuverie));
                }

                //Commit
                if (renvoyer.IsSuccess)
                {
                    session.Complete();
                }
            }

            return renvoyer;
        }

        /// <summary>
        /// Ajouter un reconditionnement avec les nouvelles entités
        /// </summary>
        /// <param name="reconditionnement">le reconditionnement à ajouter.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données</param>
        /// <param name="estLogicielCuverie">Indique si l'utilisateur utilise le logiciel Cuverie</param>
        /// <returns>Retourne le BusinessResult du service.</returns>
        private static BusinessResult Ajouter(Reconditionnement reconditionnement, FournisseurReconditionnementMvtComptaMat fournisseurDonnees, bool estLogicielCuverie)
        {
            Requires.NotNull(reconditionnement, nameof(reconditionnement));
            Requires.NotNull(fournisseurDonnees, nameof(fournisseurDonnees));

            BusinessResult renvoyer = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(renvoyer, typeof(ReconditionnementService)))
            {
                //Préparer le mouvement de stock
                BusinessResult<MvtStock> brMvtStock = new BusinessResult<MvtStock>();
                // This placeholder result keeps brMvtStock non-null, so the later Value checks
                // work even when no accounting movement is produced.
                renvoyer.Merge(brMvtStock);

                // The accounting movement is created before the stock movement, because the stock
                // movement is built after MvtComptaMatId is set on the operation.
                BusinessResult<MvtComptaMat> brMvtComptaMat = ReconditionnementTransformation.VersMvtComptaMat(reconditionnement, fournisseurDonnees);
                renvoyer.Merge(brMvtComptaMat);
                if (!renvoyer.IsSuccess)
                {
                    return renvoyer;
                }

                // When no accounting movement is produced, no stock movement is written either,
                // and only the operation row is saved.
                if (brMvtComptaMat.Value != null)
                {
                    Guid reconditionnementId = Guid.Empty;
                    BusinessResult brSauverMvt = null;
                    new MvtComptaMatService().AjouterEcriture(brMvtComptaMat.Value, out reconditionnementId, out brSauverMvt);
                    renvoyer.Merge(brSauverMvt);
                    if (!renvoyer.IsSuccess)
                    {
                        return renvoyer;
                    }
                    reconditionnement.MvtComptaMatId = brMvtComptaMat.Value.Id;

                    brMvtStock = ReconditionnementTransformation.VersMvtStock(reconditionnement, fournisseurDonnees, estLogicielCuverie);
                    renvoyer.Merge(brMvtStock);
                    if (!renvoyer.IsSuccess)
                    {
                        return renvoyer;
                    }
                    
                    if (brMvtStock.Value != null)
                    {
                        Guid id;
                        new MvtStockService().SauverMvtStock(brMvtStock.Value, out id, out BusinessResult brMouvement);
                        renvoyer.Merge(brMouvement);
                        if (!brMouvement.IsSuccess)
                        {
                            return renvoyer;
                        }

                        //Service Métier :Faire le calcul du métier
                        renvoyer.Merge(AjouterMvtStockMetier(reconditionnement.Id));
                        if (!renvoyer.IsSuccess)
                        {
                            return renvoyer;
                        }

                        // MvtStockId is set before the operation row is saved, so the row points
                        // to both movements.
                        reconditionnement.MvtStockId = brMvtStock.Value.MvtStockId;
                    }
                }
                
                BusinessResult brSauverReconditionnement = ReconditionnementDAL.Sauver(reconditionnement);
                renvoyer.Merge(brSauverReconditionnement);
                if(!brSauverReconditionnement.IsSuccess)
                {
                    return renvoyer;
                }

                //Effets externes du mouvement de stock
                if(brMvtStock.Value != null)
                {
                    // On an add, the previous details are null and only the new ones are applied.
                    StockDAL.ModifierExterne(null, brMvtStock.Value?.MvtStockDetail, renvoyer, null);
                    if (!renvoyer.IsSuccess)
                    {
                        return renvoyer;
                    }
                }
                
                //Recalculer les inventaires
                if(brMvtStock.Value != null)
                {
                    InventaireServices inventaireServices = new InventaireServices();
                    // Recalculation happens last, after all writes, so later inventories see the
                    // new movement.
                    inventaireServices.GererInventairesPosterieurs(brMvtStock.Value, brMvtComptaMat.Value, InventaireServices.ContexteSaisieEnum.Ajout, renvoyer, fournisseurDonnees);
                }

                //Commit
                if (renvoyer.IsSuccess)
                {
                    session.Complete();
                }
            }

            return renvoyer;
        }

        /// <summary>
        /// Mettre en place le calcul du métier
        /// </summary>
        /// <param name="reconditionnementId">Id du reconditionnement</param>
        /// <returns>le résultat de l'opération</returns>
        private static BusinessResult AjouterMvtStockMetier(Guid reconditionnementId)
        {

            BusinessResult br = new BusinessResult();
            MvtStockMetierService service = new MvtStockMetierService();

            //Faire le métier
            br.Merge(service.SauverMvtStockMetierDetail(reconditionnementId));

            return br;
        }

        /// <summary>
        /// Renvoyer le reconditionnement en fournisseur de données
        /// </summary>
        /// <param name="unReconditionnement">Le reconditionnement</param>
        /// <param name="exoComptaMat">Le exocomptamat du negociant à utiliser</param>
        /// <param name="quantiteSeuil">Seuil à franchir pour le type de mouvement. Peut être null</param>
        /// <param name="quantiteDispo">Quantité disponible du produit. Peut être null</param>
        /// <returns>le reconditionnement sous forme de fournisseur de données</returns>
        private static BusinessResult<FournisseurReconditionnementMvtComptaMat> RenseignerFournisseurDonnees(Reconditionnement unReconditionnement, ExoComptaMat exoComptaMat, double? quantiteSeuil, double? quantiteDispo)
        {
            ReconditionnementVersMvtComptaMatTransformationBDD transformationBDD = new ReconditionnementVersMvtComptaMatTransformationBDD();
            return transformationBDD.AlimenterFournisseurDonnees(unReconditionnement, exoComptaMat, quantiteSeuil, quantiteDispo);
        }
        #endregion

        #region SP

        /// <summary>
        /// Purger des réconditionnements d'une entreprise pour une date de suppression.
        /// </summary>
        /// <param name="dtSuppression">La date de suppression.</param>
        /// <param name="entrepriseId">l'identifiant de l'entreprise</param>
        /// <returns>le BusinessResult du service</returns>
        public static BusinessResult<int> PurgerHistoriqueReconditionnement(DateTime dtSuppression, Guid entrepriseId)
        {
            BusinessResult<int> brNombreEnregistrementSuppr = new BusinessResult<int>();

            using (GCDataAccessSession session = new GCDataAccessSession(brNombreEnregistrementSuppr, typeof(ReconditionnementService)))
            {
                //Purger les fournitures
                brNombreEnregistrementSuppr.Merge(ReconditionnementDAL.PurgerHistoriqueReconditionnementFourniture(dtSuppression, entrepriseId));

                if (brNombreEnregistrementSuppr.IsSuccess)
                {
                    brNombreEnregistrementSuppr.Merge(ReconditionnementDAL.PurgerHistoriqueReconditionnementCommentaire(dtSuppression, entrepriseId));
                    if (brNombreEnregistrementSuppr.IsSuccess)
                    {
                        //Purger le réconditionnement
                        brNombreEnregistrementSuppr = ReconditionnementDAL.PurgerHistoriqueReconditionnement(dtSuppression, entrepriseId);
                    }
                }

                //Commit
                if (brNombreEnregistrementSuppr.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brNombreEnregistrementSuppr;
        }

        /// <summary>
        /// Charger le nombre d'enregistrement à supprimer de la table des réconditionnements.
        /// </summary>
        /// <param name="dtSuppression">La date de suppression.</param>
        /// <param name="entrepriseId">l'identifiant de l'entreprise</param>
        /// <returns>le BusinessResult du service</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            // Counts only, with the same date and company criteria as the purge, so it can be
            // shown before purging.
            return ReconditionnementDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
        #endregion
    }
}
