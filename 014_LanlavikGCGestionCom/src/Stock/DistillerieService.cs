/*
 * Creates, replaces, deletes and purges distillery entries, each backed by one MvtComptaMat
 * accounting entry and one MvtStock stock movement whose ids are stored on the distillery row.
 * SauverDistillerie resolves the depot's company, its fiscal entity and the matching accounting
 * period. SauverDistillerieAvecExo then builds a data provider and either adds the entry or, when
 * the id already exists, deletes everything through SupprimerDistillerieParId and adds it again.
 * Each write runs inside a GCDataAccessSession tied to a BusinessResult and is completed only
 * while that result is a success. Later inventories are handled around both deletion and addition.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.Parametre.DAL;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Stock.DAL;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Service de gestion des distilleries (extérieures)
    /// </summary>
    public class DistillerieService : ServiceBase, IDistillerieService
    {
        /// <summary>
        /// Charger la distillerie ayant cet id
        /// </summary>
        /// <param name="distillerieId">le distillerieId</param>
        /// <returns>La distillerie</returns>
        public BusinessResult<Distillerie> ChargerDistillerieParId(System.Guid distillerieId)
        {
            return DistillerieDAL.ChargerDistillerieParId(distillerieId);
        }

        /// <summary>
        /// Supprimer la distillerie voulue
        /// </summary>
        /// <param name="distillerieId">Id de la distillerie</param>
        /// <returns>Code erreur</returns>
        public BusinessResult SupprimerDistillerieParId(System.Guid distillerieId)
        {
            BusinessResult results = new BusinessResult();

            BusinessResult<Distillerie> resultCharger = this.ChargerDistillerieParId(distillerieId);
            results.Merge(resultCharger);

            // A successful load with no value means the id is unknown, and the method then returns
            // success without deleting anything.
            if (results.IsSuccess && resultCharger.Value != null)
            {
                using (GCDataAccessSession trans = new GCDataAccessSession(results, typeof(DistillerieService)))
                {
                    MvtStockService mvtService = new MvtStockService();
                    MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                    InventaireServices inventaireService = new InventaireServices();
                    bool isExisteInventaire = false;

                    if (results.IsSuccess)
                    {
                        // This runs while the movements still exist, so the later inventories they
                        // affect can be identified. Its return value decides whether those
                        // inventories are handled once deletion is done.
                        isExisteInventaire = inventaireService.PreparerGestionInventairesPosterieurs(resultCharger.Value.MvtStockId, resultCharger.Value.MvtComptaMatId, InventaireServices.ContexteSaisieEnum.Suppression, results);
                    }

                    // charger le mvtStock, pour récupérer le détail
                    MvtStock mvtStock = null;
                    if (results.IsSuccess)
                    {
                        BusinessResult resultCharger2;
                        // The movement is loaded before it is deleted because its MvtStockDetail
                        // is needed afterwards to remove the stock lines.
                        mvtStock = mvtService.ChargerMvtStock(resultCharger.Value.MvtStockId, out resultCharger2);
                        results.Merge(resultCharger2);
                    }

                    // spécifique aux distilleries, le supprimer
                    if (results.IsSuccess)
                    {
                        // The distillery row is removed first, then the shared MvtStock and
                        // MvtComptaMat it references, each step only if every earlier one
                        // succeeded.
                        results.Merge(DistillerieDAL.Supprimer(distillerieId));
                    }

                    // supprimer les données "communes" MvtStock et MvtComptaMat
                    if (results.IsSuccess)
                    {
                        BusinessResult resultSupprimer;
                        mvtService.SupprimerParId(resultCharger.Value.MvtStockId, out resultSupprimer);
                        results.Merge(resultSupprimer);
                    }
                    if (results.IsSuccess)
                    {
                        BusinessResult resultSupprimer;
                        mvtComptaMatService.Supprimer(resultCharger.Value.MvtComptaMatId, out resultSupprimer, false);
                        results.Merge(resultSupprimer);
                    }

                    // supprimer le détail (supprimer Stock)
                    if (results.IsSuccess && mvtStock != null)
                    {
                        // This uses the detail captured before deletion. If the movement came back
                        // null, the step is skipped.
                        StockDAL.SupprimerExterne(mvtStock.MvtStockDetail, results, null);
                    }

                    if (results.IsSuccess && isExisteInventaire)
                    {
                        // No movement or accounting entry is passed because both are already
                        // deleted. This only runs when the preparation step reported later
                        // inventories.
                        inventaireService.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, results);
                    }

                    if (results.IsSuccess)
                    {
                        // This is reached only if every step succeeded. Any failure leaves the
                        // session uncompleted when it is disposed.
                        trans.Complete();
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Sauver la distillerie
        /// </summary>
        /// <param name="uneDistillerie">La distillerie</param>
        /// <returns>Code erreur</returns>
        public BusinessResult<Distillerie> SauverDistillerie(Distillerie uneDistillerie)
        {
            Requires.NotNull(uneDistillerie, "uneDistillerie");
            BusinessResult<Distillerie> results = new BusinessResult<Distillerie>();

            // Récupérer la société du dépôt
            var uneSociete = new DepotService().ChargerDepotSociete(uneDistillerie.DepotId, uneDistillerie.SocieteId, out BusinessResult resultChargerSociete);
            results.Merge(resultChargerSociete);

            // A missing company, or a company with no fiscal entity, ends the save here. The
            // result may then be a success that carries no distillery value.
            if (!results.IsSuccess || uneSociete == null || GuidHelper.IsNullOrEmpty(uneSociete.EntrFiscId))
            {
                return results;
            }

            // Récupérer l'EntrFisc de la société négociant du dépôt saisi
            var uneEntrFisc = new EntrFiscService().ChargerEntrFiscParId(uneSociete.EntrFiscId.Value, out BusinessResult resultEntrFisc);
            results.Merge(resultEntrFisc);

            if (!results.IsSuccess || uneEntrFisc == null)
            {
                return results;
            }

            // Récupèrer l'Exo Mat liée à la société négociants, dans laquelle on va écrire le MvtComptaMat
            var resultExoComptaSocieNegociant = ExerciceService.DonnerExoComptaNegociant(uneEntrFisc, uneDistillerie.SocieteId, uneDistillerie.Dt);
            // The accounting period is chosen from the fiscal entity, the distillery's SocieteId
            // and its date Dt. Any failure stops the save before anything is written.
            results.Merge(resultExoComptaSocieNegociant);
            if (!results.IsSuccess)
            {
                return results;
            }

            // Saisir l'entrée avec l'ExoMat
            var resultatSauvegarde = this.SauverDistillerieAvecExo(uneDistillerie, ExoComptaMatRules.TransformerExoComptaSocie(resultExoComptaSocieNegociant.Value));
            // The value is copied only on success, so a failed save returns no distillery.
            results.Merge(resultatSauvegarde);

            if (results.IsSuccess)
            {
                results.Value = resultatSauvegarde.Value;
            }

            return results;
        }

        /// <summary>
        /// Sauvegarder la distillerie avec l'exercice correspondant à sa société négociant
        /// </summary>
        /// <param name="uneDistillerie">La distillerie</param>
        /// <param name="exoComptaSocieNegociant">L'exercice correspondant à la société négociant</param>
        /// <returns>Code erreur</returns>
        private BusinessResult<Distillerie> SauverDistillerieAvecExo(Distillerie uneDistillerie, ExoComptaMat exoComptaSocieNegociant)
        {
            BusinessResult<Distillerie> results = new BusinessResult<Distillerie>();

            // A single session wraps the existence check, the numbering and the write. It is
            // completed only if all of them succeed.
            using (GCDataAccessSession trans = new GCDataAccessSession(results, typeof(DistillerieService)))
            {
                // Existence is checked with the incoming id before any change, because a new entry
                // gets its id replaced further down.
                BusinessResult<bool> resultMod = DistillerieDAL.ExisterDistillerie(uneDistillerie.Id);
                results.Merge(resultMod);

                // A piece number of 0 means none was given, so one is requested from the stock
                // parameters. For example, a new entry with NrPiece 0 takes the returned number,
                // while NrPiece 12 is kept unchanged.
                if (results.IsSuccess && uneDistillerie.NrPiece == 0)
                {
                    BusinessResult resultNrPiece;
                    uneDistillerie.NrPiece = new ParamStockService().RenvoyerEtIncrementerNrPiece(uneDistillerie.NrPiece, out resultNrPiece);
                    results.Merge(resultNrPiece);
                }

                if (results.IsSuccess)
                {
                    // The provider gathers the product, bulk packaging, depot and reference data
                    // that the transformations in Ajouter read.
                    var resultFournisseurDonnees = RenseignerFournisseurDonnees(uneDistillerie, exoComptaSocieNegociant);
                    results.Merge(resultFournisseurDonnees);
                    if (results.IsSuccess)
                    {
                        // An existing id goes through Modifier, which deletes everything and adds
                        // it again. Otherwise a fresh Guid is set first, because Ajouter uses Id
                        // for the métier detail and for the saved row.
                        if (resultMod.Value)
                        {
                            results.Merge(Modifier(uneDistillerie, resultFournisseurDonnees.Value));
                        }
                        else
                        {
                            uneDistillerie.Id = System.Guid.NewGuid();
                            results.Merge(Ajouter(uneDistillerie, resultFournisseurDonnees.Value));
                        }
                    }
                }

                if (results.IsSuccess)
                {
                    results.Value = uneDistillerie;
                    trans.Complete();
                }
            }

            return results;
        }

        /// <summary>
        /// Modifier la Distillerie
        /// </summary>
        /// <param name="uneDistillerie">La Distillerie</param>
        /// <param name="fournisseurDonnees">fournisseur de données</param>
        /// <returns>Code erreur</returns>
        private BusinessResult Modifier(Distillerie uneDistillerie, FournisseurDistillerieMvtComptaMat fournisseurDonnees)
        {
            BusinessResult resultat = new BusinessResult();
            using (GCDataAccessSession trans = new GCDataAccessSession(resultat, typeof(DistillerieService)))
            {
                // Modifying is a full delete followed by an add that keeps the same Id, inside one
                // session. If the re-add fails, the session is not completed.
                resultat.Merge(this.SupprimerDistillerieParId(uneDistillerie.Id));
                if (resultat.IsSuccess)
                {
                    resultat.Merge(Ajouter(uneDistillerie, fournisseurDonnees));
                }

                if (resultat.IsSuccess)
                {
                    trans.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Ajoute une nouvelle Distillerie
        /// </summary>
        /// <param name="uneDistillerie">La Distillerie</param>
        /// <param name="fournisseurDonnees">fournisseur de données</param>
        /// <returns>Code erreur</returns>
        private static BusinessResult Ajouter(Distillerie uneDistillerie, FournisseurDistillerieMvtComptaMat fournisseurDonnees)
        {
            BusinessResult resultat = new BusinessResult();
            using (GCDataAccessSession trans = new GCDataAccessSession(resultat, typeof(DistillerieService)))
            {
                // The accounting entry is built and written first because its Id is needed to
                // build the stock movement.
                BusinessResult<MvtComptaMat> resultObtenir = DistillerieTransformation.VersMvtComptaMat(uneDistillerie, fournisseurDonnees);
                resultat.Merge(resultObtenir);
                if (!resultat.IsSuccess)
                {
                    // Every early return leaves the using block without Complete, so the session
                    // is disposed uncompleted.
                    return resultat;
                }

                System.Guid id;
                BusinessResult resultEcriture;
                new MvtComptaMatService().AjouterEcriture(resultObtenir.Value, out id, out resultEcriture);
                resultat.Merge(resultEcriture);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                // The stock movement is built from the accounting entry's Id, which links the two
                // records.
                BusinessResult<MvtStock> resultMvtStock = DistillerieTransformation.VersMvtStock(resultObtenir.Value.Id, uneDistillerie, fournisseurDonnees);
                resultat.Merge(resultMvtStock);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                System.Guid mvtStockId;
                BusinessResult resultEcritureMvtStock;
                new MvtStockService().SauverMvtStock(resultMvtStock.Value, out mvtStockId, out resultEcritureMvtStock);
                resultat.Merge(resultEcritureMvtStock);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                // The métier detail is saved by distillery Id, so Id must already be set when
                // Ajouter is called.
                resultat.Merge(AjouterMvtStockMetier(uneDistillerie));
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                // The two new ids are stored on the distillery only now, and the row is then saved
                // with them.
                uneDistillerie.MvtComptaMatId = resultObtenir.Value.Id;
                uneDistillerie.MvtStockId = resultMvtStock.Value.MvtStockId;
                resultat.Merge(DistillerieDAL.SauverDistillerie(uneDistillerie));
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                // Stock quantities are updated from the new movement's detail, and null is passed
                // in place of a previous detail.
                StockDAL.ModifierExterne(null, resultMvtStock.Value?.MvtStockDetail, resultat, null);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                // Gestion des inventaires postérieurs : recalcul du stock après ajout d'un mouvement
                var inventaireService = new InventaireServices();
                // This runs last, so later inventories are handled with the movement and the
                // accounting entry already written. The provider is passed along as well.
                inventaireService.GererInventairesPosterieurs(resultMvtStock.Value, resultObtenir.Value, InventaireServices.ContexteSaisieEnum.Ajout, resultat, fournisseurDonnees);

                if (resultat.IsSuccess)
                {
                    trans.Complete();
                }
            }
            
            return resultat;
        }

        /// <summary>
        /// Renseigne le fournisseur de données, utilisé dans la transformation Distillerie vers MvtComptaMat
        /// </summary>
        /// <param name="uneDistillerie">La distillerie</param>
        /// <param name="exoComptaSocieNegociant">L'exercice de la société négociant</param>
        /// <returns>Fournisseur de données renseigné et code erreur</returns>
        private static BusinessResult<FournisseurDistillerieMvtComptaMat> RenseignerFournisseurDonnees(Distillerie uneDistillerie, ExoComptaMat exoComptaSocieNegociant)
        {
            var transformationBdd = new DistillerieVersMvtComptaMatTransformationBDD();
            return transformationBdd.AlimenterFournisseurDonnees(uneDistillerie, exoComptaSocieNegociant);
        }

        /// <summary>
        /// Sauvegarder les lignes du mouvement stock pour métier
        /// </summary>
        /// <param name="uneDistillerie">La Distillerie</param>
        /// <returns>Code erreur</returns>
        private static BusinessResult AjouterMvtStockMetier(Distillerie uneDistillerie)
        {
            BusinessResult resultat = new BusinessResult();
            MvtStockMetierService mvtStockMerierService = new MvtStockMetierService();
            resultat.Merge(mvtStockMerierService.SauverMvtStockMetierDetail(uneDistillerie.Id));
            return resultat;
        }

        //// Gestion de la purge en masse des tables libres
        /// <summary>
        /// Permet de purger l'historique des Distilleries.
        /// </summary>
        /// <param name="dtSuppression">Suppression des mouvement antérieurs </param>
        /// <param name="entrepriseId">Id de l'entreprise</param>
        /// <returns>Code erreur</returns>
        public static BusinessResult<int> PurgerHistoriqueDistillerie(System.DateTime dtSuppression, System.Guid entrepriseId)
        {
            BusinessResult<int> resultat = new BusinessResult<int>();
            using (GCDataAccessSession trans = new GCDataAccessSession(resultat, typeof(DistillerieService)))
            {
                // Comments are purged before the distilleries themselves, for the same cut-off
                // date and company.
                resultat.Merge(DistillerieDAL.PurgerHistoriqueDistillerieCommentaire(dtSuppression, entrepriseId));
                if (resultat.IsSuccess)
                {
                    // The result is replaced here rather than merged, so the count returned is the
                    // one from the distillery purge.
                    resultat = DistillerieDAL.PurgerHistoriqueDistillerie(dtSuppression, entrepriseId);
                }

                if (resultat.IsSuccess)
                {
                    trans.Complete();
                }
            }

            return resultat;
        }
        
        /// <summary>
        /// Permet de purger les nombre des DO à historiser des Distilleries.
        /// </summary>
        /// <param name="dtSuppression">Suppression des mouvement antérieurs </param>
        /// <param name="entrepriseId">Id de l'entreprise</param>
        /// <returns>Code erreur</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(System.DateTime dtSuppression, System.Guid entrepriseId)
        {
            // The count uses the same cut-off date and company as the purge.
            return DistillerieDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
    }
}
