/*
 * Records, modifies, deletes and purges "autre article" purchase receptions. Each change keeps the
 * reception's stock movement, its material-accounting entry, stock quantities and later
 * inventories in step with it. Every writing method opens a GCDataAccessSession over one shared
 * BusinessResult, checks IsSuccess after each merged step, and calls Complete only when all steps
 * succeeded. Before any write, RenseignerFournisseurDonnees builds the supplier data.
 * AchatAutreArticleTransformation uses that data to derive the stock movement and, when the depot
 * has a fiscal warehouse, the accounting entry.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Transactions;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Services;
using Lanlavik.GC.GestionCom.Produits;
using System.Data.SqlClient;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class AchatAutreArticleService : ServiceBase, IAchatAutreArticleService
    {
        /// <summary>
        /// Ajouter une réception autre article comptable matière
        /// </summary>
        /// <param name="achatAutreArticle">Réception à ajouter</param>
        /// <param name="exoComptaSocieNegociant">exercice comptable social du négociant</param>
        /// <param name="achatAutreArticleId">Guid de l'achatAutreArticle généré</param>
        /// <param name="mvtStockId">Guid du mouvement conservé</param>
        /// <param name="nrPiece">Pièce enregistrée</param>
        /// <param name="gestionErreurs">Erreurs</param>
        public void Ajouter(AchatAutreArticle achatAutreArticle, ExoComptaMat exoComptaSocieNegociant, out Guid achatAutreArticleId, out Guid mvtStockId, out int nrPiece, out BusinessResult gestionErreurs)
        {
            Requires.NotNull(achatAutreArticle, "achatAutreArticle");
            gestionErreurs = new BusinessResult();
            // The out ids start empty, so a caller sees Guid.Empty for any id whose step was never
            // reached or failed.
            achatAutreArticleId = Guid.Empty;
            mvtStockId = Guid.Empty;

            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(AchatAutreArticleService)))
            {
                BusinessResult br;
                // The piece number is taken and incremented first and written back on the
                // reception. RenseignerFournisseurDonnees builds its piece reference from NrPiece,
                // and the saved row also carries it.
                nrPiece = new ParamStockService().RenvoyerEtIncrementerNrPiece(achatAutreArticle.NrPiece, out br);
                gestionErreurs.Merge(br);
                achatAutreArticle.NrPiece = nrPiece;
                FournisseurAchatAutreArticle fournisseurDonnees = null;

                // Nothing has been written yet, so returning here leaves the session without
                // Complete.
                if (!gestionErreurs.IsSuccess)
                {
                    return;
                }
                fournisseurDonnees = RenseignerFournisseurDonnees(achatAutreArticle, exoComptaSocieNegociant, gestionErreurs);
                // A null supplier data set also stops the method even if no error was recorded,
                // because every later transformation needs it.
                if (!gestionErreurs.IsSuccess || fournisseurDonnees == null)
                {
                    return;
                }
                MvtStock mvtStock = null;
                if (gestionErreurs.IsSuccess)
                {
                    AchatAutreArticleTransformation.VersMvtStock(out mvtStock, achatAutreArticle, fournisseurDonnees, gestionErreurs);
                }
                if (gestionErreurs.IsSuccess)
                {
                    // The accounting entry is written only when the reception's depot and company
                    // resolve to a fiscal warehouse; otherwise only stock is touched.
                    if (fournisseurDonnees.GetEntrepotFiscal(achatAutreArticle.DepotId, achatAutreArticle.SocieteId) != null)
                    {
                        // This must run before SauverMvtStock because it sets
                        // mvtStock.MvtComptaMatId, which the saved movement then carries.
                        gestionErreurs.Merge(SauvegardeMvtComptaMat(achatAutreArticle, fournisseurDonnees, mvtStock));
                    }
                    if (gestionErreurs.IsSuccess)
                    {
                        BusinessResult brSav;
                        new MvtStockService().SauverMvtStock(mvtStock, out mvtStockId, out brSav);
                        gestionErreurs.Merge(brSav);
                    }

                    // Assigned even when the stock save failed, in which case it is Guid.Empty and
                    // the insert below is skipped.
                    achatAutreArticle.MvtStockId = mvtStockId;
                    if (gestionErreurs.IsSuccess)
                    {
                        // The reception row is inserted after the movement exists so it can hold
                        // that movement's id.
                        AchatAutreArticleDAL.Ajouter(achatAutreArticle, out achatAutreArticleId, gestionErreurs);
                    }

                    if (gestionErreurs.IsSuccess)
                    {
                        if (mvtStock != null)
                        {
                            // The stock update works from the derived movement's detail lines, not
                            // from the reception's own details.
                            StockDAL.AjouterExterne(mvtStock.MvtStockDetail, gestionErreurs, fournisseurDonnees);
                        }
                    }

                    if (gestionErreurs.IsSuccess)
                    {
                        InventaireServices invServ = new InventaireServices();
                        // The new movement is passed with no previous movement (null) and the
                        // Ajout context.
                        invServ.GererInventairesPosterieurs(mvtStock, null, InventaireServices.ContexteSaisieEnum.Ajout, gestionErreurs, fournisseurDonnees);
                    }

                    if (gestionErreurs.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
        }

        /// <summary>
        /// Sauvegarde le mouvement de stock dans la comptabilité matière
        /// </summary>
        /// <param name="achatAutreArticle"></param>
        /// <param name="fournisseurDonnees"></param>
        /// <param name="mvtStock"></param>
        /// <returns></returns>
        private static BusinessResult SauvegardeMvtComptaMat(AchatAutreArticle achatAutreArticle, FournisseurAchatAutreArticle fournisseurDonnees, MvtStock mvtStock)
        {
            // Builds the accounting entry from the reception and saves it only when it has at
            // least one detail line. A null or empty entry returns success and leaves
            // MvtComptaMatId unchanged on both objects.
            BusinessResult gestionErreurs = new BusinessResult();
            BusinessResult<MvtComptaMat> resParam = AchatAutreArticleTransformation.VersMvtComptaMatOpOeno(achatAutreArticle, fournisseurDonnees);

            gestionErreurs.Merge(resParam);

            Guid mvtComptaMatId;
            BusinessResult resMvtComptaMat;
            if (gestionErreurs.IsSuccess && (resParam.Value != null) && resParam.Value.Details.Count > 0)
            {
                new MvtComptaMatService().AjouterEcriture(resParam.Value, out mvtComptaMatId, out resMvtComptaMat);
                gestionErreurs.Merge(resMvtComptaMat);
                // The new id goes on both the movement and the reception so each refers to the
                // same entry.
                mvtStock.MvtComptaMatId = mvtComptaMatId;
                achatAutreArticle.MvtComptaMatId = mvtComptaMatId;
            }
            return gestionErreurs;
        }

        /// <summary>
        /// Modifier une réception autre article comptable matière
        /// </summary>
        /// <param name="achatAutreArticle">Réception à modifier</param>
        /// <param name="exoComptaSocieNegociant">exercice comptable social du négociant</param>
        /// <param name="gestionErreurs">Erreurs</param>
        public void Modifier(AchatAutreArticle achatAutreArticle, ExoComptaMat exoComptaSocieNegociant, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(AchatAutreArticleService)))
            {
                // Order matters here. The method re-reads the stored ids, prepares inventory
                // handling against the old movement, and writes a new accounting entry. It then
                // replaces the movement and updates the reception. Only after that does it delete
                // the old entry and adjust stock from the old detail lines to the new ones.
                FournisseurAchatAutreArticle fournisseurDonnees = RenseignerFournisseurDonnees(achatAutreArticle, exoComptaSocieNegociant, gestionErreurs);
                if (!gestionErreurs.IsSuccess)
                {
                    return;
                }

                // The stored movement id replaces the one the caller sent, unless none is stored.
                Guid? mvtStockId = AchatAutreArticleDAL.RenvoyerIdMvtStock(achatAutreArticle.Id, gestionErreurs);
                if (!gestionErreurs.IsSuccess)
                {
                    return;
                }

                if (!GuidHelper.IsNullOrEmpty(mvtStockId))
                {
                    achatAutreArticle.MvtStockId = mvtStockId.Value;
                }

                // The old accounting entry id is kept aside; that entry is deleted only after the
                // new entry and the reception are saved.
                Guid? mvtComptaMatId = AchatAutreArticleDAL.RenvoyerIdMvtComptaMat(achatAutreArticle.Id, gestionErreurs);
                if (!gestionErreurs.IsSuccess)
                {
                    return;
                }

                InventaireServices invServ = new InventaireServices();
                bool rechercheInventaire = false;
                // Runs while the existing movement is still stored. Its result decides whether
                // GererInventairesPosterieurs runs at the end.
                rechercheInventaire = invServ.PreparerGestionInventairesPosterieurs(achatAutreArticle.MvtStockId, Guid.Empty, InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs);
                if (!gestionErreurs.IsSuccess)
                {
                    return;
                }

                // Stays Guid.Empty when there is no fiscal warehouse or the entry has no lines,
                // and then MvtComptaMatId is cleared to null below.
                Guid mvtComptaMatModifOperationId = Guid.Empty;
                if (fournisseurDonnees.GetEntrepotFiscal(achatAutreArticle.DepotId, achatAutreArticle.SocieteId) != null)
                {
                    BusinessResult<MvtComptaMat> resParam = AchatAutreArticleTransformation.VersMvtComptaMatOpOeno(achatAutreArticle, fournisseurDonnees);

                    gestionErreurs.Merge(resParam);
                    if (!gestionErreurs.IsSuccess)
                    {
                        return;
                    }
                    if (resParam.Value.Details.Count > 0)
                    {
                        BusinessResult resMvtComptaMat;
                        // A new entry is written rather than the old one being edited; the old one
                        // is removed further down.
                        new MvtComptaMatService().AjouterEcriture(resParam.Value, out mvtComptaMatModifOperationId, out resMvtComptaMat);
                        gestionErreurs.Merge(resMvtComptaMat);
                        if (!gestionErreurs.IsSuccess)
                        {
                            return;
                        }
                    }
                }

                MvtStockService mvtStockService = new MvtStockService();
                BusinessResult brMvtStock;
                // The movement as stored before the change is loaded so StockDAL.ModifierExterne
                // can receive both the old and the new detail lines.
                MvtStock mvtStockAvant = mvtStockService.ChargerMvtStock(achatAutreArticle.MvtStockId, out brMvtStock);
                gestionErreurs.Merge(brMvtStock);
                if (!gestionErreurs.IsSuccess)
                {
                    return;
                }
                MvtStock mvtStockApres = null;

                AchatAutreArticleTransformation.VersMvtStock(out mvtStockApres, achatAutreArticle, fournisseurDonnees, gestionErreurs);

                if (!gestionErreurs.IsSuccess)
                {
                    return;
                }

                if (mvtStockApres != null)
                {
                    // An empty id is stored as null so the movement refers to no accounting entry.
                    if (GuidHelper.IsNullOrEmpty(mvtComptaMatModifOperationId))
                    {
                        mvtStockApres.MvtComptaMatId = null;
                    }
                    else
                    {
                        mvtStockApres.MvtComptaMatId = mvtComptaMatModifOperationId;
                    }

                    // Skipped when the transformation produced no movement; the stored movement
                    // then stays as it was.
                    mvtStockService.ModifierMvtStock(mvtStockApres, out brMvtStock);
                    gestionErreurs.Merge(brMvtStock);
                    if (!gestionErreurs.IsSuccess)
                    {
                        return;
                    }
                }

                if (GuidHelper.IsNullOrEmpty(mvtComptaMatModifOperationId))
                {
                    achatAutreArticle.MvtComptaMatId = null;
                }
                else
                {
                    achatAutreArticle.MvtComptaMatId = mvtComptaMatModifOperationId;
                }
                AchatAutreArticleDAL.Modifier(achatAutreArticle, gestionErreurs);
                if (!gestionErreurs.IsSuccess)
                {
                    return;
                }

                // Deleted only now, after the movement and reception no longer refer to it.
                if (!GuidHelper.IsNullOrEmpty(mvtComptaMatId))
                {
                    BusinessResult resModif;
                    new MvtComptaMatService().Supprimer((Guid)mvtComptaMatId, out resModif,false);
                    gestionErreurs.Merge(resModif);
                    if (!gestionErreurs.IsSuccess)
                    {
                        return;
                    }
                }

                // Either side may be null when a movement is missing; null is passed for that
                // side.
                StockDAL.ModifierExterne(mvtStockAvant == null ? null : mvtStockAvant.MvtStockDetail, mvtStockApres == null ? null : mvtStockApres.MvtStockDetail, gestionErreurs);
                if (!gestionErreurs.IsSuccess)
                {
                    return;
                }
                if (rechercheInventaire)
                {
                    invServ.GererInventairesPosterieurs(mvtStockApres, null, InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs, fournisseurDonnees);
                }

                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Charge une réception autre article comptable matière
        /// </summary>
        /// <param name="achatAutreArticleId">Id de la réception à charger</param>
        /// <param name="gestionErreurs">Erreurs</param>
        /// <returns>La réception autre article lue</returns>
        public AchatAutreArticle ChargerParId(Guid achatAutreArticleId, out BusinessResult gestionErreurs)
        {
            // No session is opened; the DAL call reads with the fresh result object.
            gestionErreurs = new BusinessResult();
            return AchatAutreArticleDAL.ChargerParId(achatAutreArticleId, gestionErreurs);
        }

        /// <summary>
        /// Suppression d'une réception d'achat autre article
        /// </summary>
        /// <param name="achatAutreArticleId">Guid de la réception autre article à supprimer</param>
        /// <param name="gestionErreur">Erreurs</param>
        public void SupprimerParId(Guid achatAutreArticleId, out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(AchatAutreArticleService)))
            {
                // The movement id, accounting id, inventory preparation and movement details are
                // all gathered before anything is deleted, because they cannot be read afterwards.
                Guid? idStock = AchatAutreArticleDAL.RenvoyerIdMvtStock(achatAutreArticleId, gestionErreur);
                Guid? idCompta;
                idCompta = null;
                if (idStock.HasValue)
                {
                    idCompta = AchatAutreArticleDAL.RenvoyerIdMvtComptaMat(idStock.Value, gestionErreur);
                }
                InventaireServices invServ = new InventaireServices();
                bool rechercheInventaire = false;
                if (gestionErreur.IsSuccess && idStock.HasValue)
                {
                    rechercheInventaire = invServ.PreparerGestionInventairesPosterieurs(idStock.Value, Guid.Empty, InventaireServices.ContexteSaisieEnum.Suppression, gestionErreur);
                }
                MvtStock mvtStock = null;
                MvtStockService svcStock = new MvtStockService();
                if (gestionErreur.IsSuccess && idStock.HasValue)
                {
                    BusinessResult gestionErreurStockCharg;
                    mvtStock = svcStock.ChargerMvtStock(idStock.Value, out gestionErreurStockCharg);
                    gestionErreur.Merge(gestionErreurStockCharg);
                }

                // The reception row is removed before the movement and accounting entry it refers
                // to.
                AchatAutreArticleDAL.SupprimerParId(achatAutreArticleId, gestionErreur);
                if (gestionErreur.IsSuccess && idStock.HasValue)
                {
                    BusinessResult gestionErreurStockSuppr;
                    svcStock.SupprimerParId(idStock.Value, out gestionErreurStockSuppr);
                    gestionErreur.Merge(gestionErreurStockSuppr);
                }

                if (gestionErreur.IsSuccess && idCompta.HasValue)
                {
                    BusinessResult gestionErreurComptaSuppr;
                    new MvtComptaMatService().Supprimer((Guid)idCompta, out gestionErreurComptaSuppr, false);
                    gestionErreur.Merge(gestionErreurComptaSuppr);
                }

                if (gestionErreur.IsSuccess && mvtStock != null)
                {
                    // Uses the detail lines loaded before the movement was deleted.
                    StockDAL.SupprimerExterne(mvtStock.MvtStockDetail, gestionErreur);
                }

                if (gestionErreur.IsSuccess && rechercheInventaire)
                {
                    // Null movements are passed because nothing remains after deletion.
                    invServ.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, gestionErreur);
                }

                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Renvoie le dernier fournisseur de mouvement à utiliser dans l'écran
        /// </summary>
        /// <param name="produitId">Identifiant du produit</param>
        /// <param name="dernierFournisseurId">Dernier fournisseur</param>
        /// <param name="gestionErreur">Erreurs</param>
        public void RecupererParamVisuel(Guid produitId, out Guid? dernierFournisseurId, out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();
            // The DAL assigns its own BusinessResult through the out parameter, replacing the one
            // created just above.
            AchatAutreArticleDAL.RecupererParamVisuel(produitId, out dernierFournisseurId, out gestionErreur);
        }

        #region Méthodes privées

        /// <summary>
        /// Gathers each distinct product id, plus each distinct non-empty packaging and lot id,
        /// from the detail lines. For example, two lines of the same product with lots L1 and L2
        /// yield one product id and two lot ids.
        /// </summary>
        private static FournisseurAchatAutreArticle RenseignerFournisseurDonnees(AchatAutreArticle achatAutreArticle, ExoComptaMat exoComptaSocieNegociant, BusinessResult gestionErreurs)
        {
            AchatAutreArticleTransformationBDD transfoBdd = new AchatAutreArticleTransformationBDD();
            List<Guid> listProduitId = new System.Collections.Generic.List<Guid>();
            List<Guid> listLotId = new List<Guid>();
            List<Guid> listCondiId = new List<Guid>();
            foreach (AchatAutreArticleDetail achatDetail in achatAutreArticle.Details)
            {
                if (listProduitId.IndexOf(achatDetail.Produit.Id) == -1)
                {
                    listProduitId.Add(achatDetail.Produit.Id);
                }
                if (!GuidHelper.IsNullOrEmpty(achatDetail.Produit.CondiId))
                {
                    if (listCondiId.IndexOf(achatDetail.Produit.CondiId) == -1)
                    {
                        listCondiId.Add(achatDetail.Produit.CondiId);
                    }
                }
                if (!GuidHelper.IsNullOrEmpty(achatDetail.Produit.LotId))
                {
                    if (listLotId.IndexOf(achatDetail.Produit.LotId.Value) == -1)
                    {
                        listLotId.Add(achatDetail.Produit.LotId.Value);
                    }
                }
            }
            // The piece reference comes from a resource format string filled with NrPiece under
            // invariant culture, so NrPiece must already be set.
            String pieceReference = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefReceptionFour"), achatAutreArticle.NrPiece);
            return transfoBdd.AlimenterAchatAutreArticleFournisseurDonnees(exoComptaSocieNegociant,
                listProduitId, listLotId, listCondiId, achatAutreArticle.DepotId, achatAutreArticle.SocieteId,
                achatAutreArticle.Dt, pieceReference, gestionErreurs);
        }

        /// <summary>
        /// Purger l'historique des réceptions d'achat autre article
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="entrepriseId">Guid de l'entreprise</param>
        /// <returns>Le nombre de lignes supprimées</returns>
        public static BusinessResult<int> PurgerHistoriqueAchatAutreArticle(DateTime dtSuppression, Guid entrepriseId)
        {
            // Detail rows are purged before header rows, both inside one session that is completed
            // only if both succeed.
            BusinessResult<int> gestionErreurs = new BusinessResult<int>();
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(AchatAutreArticleService)))
            {
                gestionErreurs.Merge(AchatAutreArticleDAL.PurgerHistoriqueAchatAutreArticleDetail(dtSuppression, entrepriseId));
                if (gestionErreurs.IsSuccess)
                {
                    // The result is replaced by the header purge result, whose value is the count
                    // returned.
                    gestionErreurs = AchatAutreArticleDAL.PurgerHistoriqueAchatAutreArticle(dtSuppression, entrepriseId);
                }

                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
            return gestionErreurs;
        }

        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            // Counts without opening a session.
            return AchatAutreArticleDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
        #endregion
    }
}
