/*
 * Records capsule purchases and keeps the stock movement and ComptaMat movement linked to each
 * purchase in step with it. Saving builds supplier data from the purchase's distinct lots and
 * capsules. It turns the purchase into a ComptaMat movement and a stock movement, stores the
 * purchase row with both ids, and then updates external rows and later inventories. Deletion
 * undoes the same chain. Each write runs inside one GCDataAccessSession, and every step is gated
 * on a BusinessResult that collects errors. The session is completed only when that result is
 * still successful.
 */
using CO = CO.ExternalContracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.Produits;
using Lanlavik.GC.ComptaMat.Contracts;
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Stateless apart from three helper services that are created once per instance and shared by
    /// all of its methods.
    /// </summary>
    public class CapsuleAchatService : Lanlavik.ServiceModel.ServiceBase ,ICapsuleAchatService
    {
        /// <summary>
        /// Saving uses all three services. Deletion uses only the stock and ComptaMat services, and
        /// the loading methods use none of them.
        /// </summary>
        private ParamStockService _paramStockService = new ParamStockService();
        private MvtStockService _mvtStockService = new MvtStockService();
        private MvtComptaMatService _mvtComptaMatService = new MvtComptaMatService();

        /// <summary>
        /// Chooses between creation and modification by whether a purchase with this Id is already
        /// stored. Both paths follow the same order: supplier data, ComptaMat movement, stock
        /// movement, purchase row, then external rows and inventories. The caller reads the outcome
        /// from gestionErreur instead of an exception.
        /// </summary>
        public void SauverCapsuleAchat(CapsuleAchat capsuleAchatASauver, ExoComptaMat exoComptaMatNegociant, out BusinessResult gestionErreur)
        {
            Requires.NotNull(capsuleAchatASauver, "capsuleAchatASauver");
            gestionErreur = new BusinessResult();
            // This local result is reused as the out target of several calls. Each time it is
            // merged into gestionErreur, so the first failure makes every later IsSuccess check
            // false and skips the remaining writes.
            BusinessResult gestionErreurLocale;
            CapsuleAchatVersMvtComptaMatTransformationBDD transformationBDD = new CapsuleAchatVersMvtComptaMatTransformationBDD();
            // These lists are filled once and then passed to the supplier data loader in both
            // branches.
            List<Guid> ListLotId = new List<Guid>();
            List<Guid> ListCapsuId = new List<Guid>();

            //charger les lots et capsules du mvt
            foreach (CapsuleAchatDetail detailCapsuleAchat in capsuleAchatASauver.Details)
            {
                // The Exists check keeps the ids distinct. For example, details with lots A, A, B
                // give [A, B], and details without a lot are skipped. CapsuleId is handled the
                // same way, but it is used directly rather than through Value.
                if (!GuidHelper.IsNullOrEmpty(detailCapsuleAchat.LotId)
                    && !ListLotId.Exists(id => GuidHelper.IsEqual(id, detailCapsuleAchat.LotId.Value)))
                {
                    ListLotId.Add(detailCapsuleAchat.LotId.Value);
                }
                if (!GuidHelper.IsNullOrEmpty(detailCapsuleAchat.CapsuleId)
                    && !ListCapsuId.Exists(id => GuidHelper.IsEqual(id, detailCapsuleAchat.CapsuleId)))
                {
                    ListCapsuId.Add(detailCapsuleAchat.CapsuleId);
                }
            }


            // A purchase Id that is not yet stored takes the creation path. Any other Id takes the
            // modification path further down.
            if(!CapsuleAchatDAL.ExisterCapsuleAchat(capsuleAchatASauver.Id, gestionErreur))
            {

                // Every write below runs inside this session. Complete is called only when
                // gestionErreur is still successful at the end of the block.
                using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(CapsuleAchatService)))
                {
                    if (gestionErreur.IsSuccess)
                    {
                        // A new piece number is drawn only on creation; the modification path
                        // keeps the existing NrPiece. The current NrPiece is handed to
                        // RenvoyerEtIncrementerNrPiece, and the number it returns replaces it.
                        capsuleAchatASauver.NrPiece = _paramStockService.RenvoyerEtIncrementerNrPiece(capsuleAchatASauver.NrPiece, out gestionErreurLocale);
                        gestionErreur.Merge(gestionErreurLocale);
                    }

                    if (gestionErreur.IsSuccess)
                    {
                        // The reference text is built from a resource format string and the piece
                        // number. Using the invariant culture keeps the number's formatting
                        // independent of the current thread culture.
                        string RefPieceReceptionCapsule = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                                                        ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceReceptionCapsule"),
                                                                        capsuleAchatASauver.NrPiece);


                        #region Sauvegarde de l'achat des capsules en mouvement ComptaMat


                        // Loads the supplier data used by both transformations. It receives the
                        // distinct lots and capsules, the purchase's depot, company, date,
                        // reference and title type, and reports errors straight into
                        // gestionErreur.
                        FournisseurCapsuleAchatMvtComptaMat fc = transformationBDD.AlimenterCapsuleAchatFournisseurDonnees(exoComptaMatNegociant, ListLotId
                                                                                                                  , ListCapsuId
                                                                                                                  , capsuleAchatASauver.DepotId
                                                                                                                  , capsuleAchatASauver.SocieteId
                                                                                                                  , capsuleAchatASauver.Dt
                                                                                                                  , RefPieceReceptionCapsule
                                                                                                                  , capsuleAchatASauver.TypeTitreMvtsId
                                                                                                                  , gestionErreur);


                        if (gestionErreur.IsSuccess)
                        {
                            //Dépôt pour capsule CRD en plus du dépôt de la capsule
                            List<DepotSociete> listDepotAdd = new List<DepotSociete>();
                            // The loop stops at the first detail whose capsule is CRD. So at most
                            // one DepotSociete is added, holding the purchase's own company and
                            // depot, however many CRD details there are. If no detail is CRD, the
                            // list stays empty.
                            foreach (var detail in capsuleAchatASauver.Details)
                            {
                                var capsule = fc.CapsuleUtilise(detail.CapsuleId);
                                if (capsule != null && Produits.CapsuleRules.EstCapsuleCRD(capsule.TypeDeCapsule))
                                {
                                    listDepotAdd.Add(new DepotSociete { SocieteId = capsuleAchatASauver.SocieteId, DepotId = capsuleAchatASauver.DepotId });
                                    break;
                                }
                            }

                            // The extra depot list, possibly empty, is handed over together with
                            // the supplier data and the purchase date.
                            transformationBDD.CompleterDonneesComptaMat(fc, listDepotAdd, capsuleAchatASauver.Dt, out gestionErreurLocale);
                            gestionErreur.Merge(gestionErreurLocale);
                        }


                        // This stays Guid.Empty when no ComptaMat movement is produced or saved.
                        // In that case the stock movement and the purchase both store a null link.
                        Guid mvtComptaMatId = Guid.Empty;
                        MvtComptaMat mouvementComptaMat = null;
                        if (gestionErreur.IsSuccess)
                        {
                            mouvementComptaMat = CapsuleAchatTransformation.VersMvtComptaMat(capsuleAchatASauver, fc, gestionErreur);
                        }

                        // A null movement from VersMvtComptaMat means nothing is written to
                        // ComptaMat for this purchase, and the stock part still goes ahead.
                        if (gestionErreur.IsSuccess
                            && mouvementComptaMat
                            != null)
                        {
                            // Sauver returns the new movement id through mvtComptaMatId, and the
                            // stock movement and the purchase row then point to it.
                            _mvtComptaMatService.Sauver(mouvementComptaMat, Guid.Empty, out mvtComptaMatId, out gestionErreurLocale);
                            gestionErreur.Merge(gestionErreurLocale);
                        }

                        #endregion

                        #region Créer mouvement stock d'achat de capsule

                        // VersMvtStock fills this variable through its out parameter, from the
                        // purchase and the same supplier data.
                        MvtStock mvtStock = null;
                        if (gestionErreur.IsSuccess)
                        {
                            //creer mouvement Stock d'achat de capsules
                            CapsuleAchatTransformation.VersMvtStock(out mvtStock, capsuleAchatASauver, fc, gestionErreur);
                        }
                        // An empty ComptaMat id is turned into null, so the stored link is absent
                        // rather than an empty Guid.
                        if (gestionErreur.IsSuccess)
                        {
                            //Donne l'Id du mouvement
                            if (!GuidHelper.IsNullOrEmpty(mvtComptaMatId))
                            {
                                mvtStock.MvtComptaMatId = mvtComptaMatId; 
                            }
                            else
                            {
                                mvtStock.MvtComptaMatId = null;
                            }
                            Guid idMvtStock;
                            _mvtStockService.SauverMvtStock(mvtStock, out idMvtStock, out gestionErreurLocale);
                            gestionErreur.Merge(gestionErreurLocale);
                            // The new stock movement id is copied onto the purchase before its row
                            // is saved, so the row references the movement.
                            capsuleAchatASauver.MvtStockId = idMvtStock;

                            if (gestionErreur.IsSuccess)
                            {

                                // The purchase gets the same ComptaMat link as its stock movement,
                                // with the same rule of null for an empty id.
                                if (!GuidHelper.IsNullOrEmpty(mvtComptaMatId))
                                {
                                    capsuleAchatASauver.MvtComptaMatId = mvtComptaMatId; 
                                }
                                else
                                {
                                    capsuleAchatASauver.MvtComptaMatId = null;
                                }

                                //Enregistrement mouvement Capsule
                                CapsuleAchatDAL.SauverCapsuleAchat(capsuleAchatASauver, gestionErreur);

                                // Mise à jour de la table de répartition analytique produits externes
                                if (gestionErreur.IsSuccess && mvtStock != null && mvtStock.MvtStockDetail != null)
                                {
                                    // External breakdown rows are added from the new stock
                                    // movement's details, using the supplier data already loaded.
                                    StockDAL.AjouterExterne(mvtStock.MvtStockDetail, gestionErreur, fc);
                                }

                                //Gestion des inventaires postérieurs
                                if (gestionErreur.IsSuccess)
                                {
                                    // Later inventories are handled in the Ajout context, with the
                                    // newly created stock and ComptaMat movements.
                                    var inventaireServices = new InventaireServices();
                                    inventaireServices.GererInventairesPosterieurs(mvtStock, mouvementComptaMat, InventaireServices.ContexteSaisieEnum.Ajout, gestionErreur, fc);
                                }

                            }
                        }



                        #endregion
                    }

                    //valider la transaction
                    if (gestionErreur.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            else
            {
         

                // On modification the piece number is not renewed. The reference and supplier data
                // are rebuilt exactly as on creation, from the existing NrPiece.
                using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(CapsuleAchatService)))
                {

                    #region Sauvegarde de l'achat des capsules en mouvement ComptaMat


                    string RefPieceReceptionCapsule = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                                                ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceReceptionCapsule"),
                                                                capsuleAchatASauver.NrPiece);

                    FournisseurCapsuleAchatMvtComptaMat fc = transformationBDD.AlimenterCapsuleAchatFournisseurDonnees(exoComptaMatNegociant, ListLotId
                                                                                                              , ListCapsuId
                                                                                                              , capsuleAchatASauver.DepotId
                                                                                                              , capsuleAchatASauver.SocieteId
                                                                                                              , capsuleAchatASauver.Dt
                                                                                                              , RefPieceReceptionCapsule
                                                                                                              , capsuleAchatASauver.TypeTitreMvtsId
                                                                                                              , gestionErreur);

                    // The CRD depot rule is the same as on creation: at most one extra depot,
                    // taken from the purchase itself.
                    if (gestionErreur.IsSuccess)
                    {
                        //Dépôt pour capsule CRD en plus du dépôt de la capsule
                        List<DepotSociete> listDepotAdd = new List<DepotSociete>();
                        foreach (var detail in capsuleAchatASauver.Details)
                        {
                            var capsule = fc.CapsuleUtilise(detail.CapsuleId);
                            if (capsule != null && Produits.CapsuleRules.EstCapsuleCRD(capsule.TypeDeCapsule))
                            {
                                listDepotAdd.Add(new DepotSociete { SocieteId = capsuleAchatASauver.SocieteId, DepotId = capsuleAchatASauver.DepotId });
                                break;
                            }
                        }

                        transformationBDD.CompleterDonneesComptaMat(fc, listDepotAdd, capsuleAchatASauver.Dt, out gestionErreurLocale);
                        gestionErreur.Merge(gestionErreurLocale);
                    }

                    #endregion

                    #region "Les Ids Liés dans les mouvements"

                    //toujours chercher les mouvements liés pour éviter les états fantomes
                    BusinessResult<Dictionary<Guid?, Guid?>> mvtIds = CapsuleAchatDAL.RenvoyerIdsMvtsStockMvtComptaMat(capsuleAchatASauver.Id);
                    // The ids linked to the purchase are read back from storage rather than taken
                    // from the object the caller passed in.
                    gestionErreur.Merge(mvtIds);
                    Guid MvtComptaMatIdOld = Guid.Empty;
                    // Only the first dictionary entry is used, with the key taken as the stock
                    // movement id and the value as the old ComptaMat id. For example, {S: C} sets
                    // MvtStockId to S and MvtComptaMatIdOld to C. An empty result leaves
                    // MvtComptaMatIdOld at Guid.Empty and MvtStockId unchanged.
                    if (!EnumerableHelper.IsNullOrEmpty(mvtIds.Value))
                    {
                        if (mvtIds.Value.First().Value != null)
                        {
                            if (mvtIds.Value.First().Value.HasValue)                            
                                MvtComptaMatIdOld = mvtIds.Value.First().Value.Value;
                        }
                        if (mvtIds.Value.First().Key != null)
                        {
                            if (mvtIds.Value.First().Key.HasValue)
                                capsuleAchatASauver.MvtStockId = mvtIds.Value.First().Key.Value;
                        }
                    }


                    #endregion

                    //Anciennes versions du document et du stock
                    var inventaireServices = new InventaireServices();
                    // Stays false unless the preparation below says later inventories must be
                    // handled. It gates the last inventory step of this branch.
                    bool isGestionInventairesPosterieurs = false;
                    if (gestionErreur.IsSuccess)
                    {
                        // Preparation runs with the old movement ids, in the Modification context,
                        // before any movement is changed.
                        isGestionInventairesPosterieurs = inventaireServices.PreparerGestionInventairesPosterieurs(capsuleAchatASauver.MvtStockId, MvtComptaMatIdOld, InventaireServices.ContexteSaisieEnum.Modification, gestionErreur);
                    }

                    MvtStock mvtStockOld = null;
                    if (gestionErreur.IsSuccess)
                    {
                        // The stock movement is loaded before it is modified. This keeps its old
                        // details available for the external row update further down.
                        mvtStockOld = _mvtStockService.ChargerMvtStock(capsuleAchatASauver.MvtStockId, out gestionErreurLocale);
                        gestionErreur.Merge(gestionErreurLocale);
                    }


                    Guid mvtComptaMatId = Guid.Empty;
                    MvtComptaMat mouvementComptaMat = null;
                    if (gestionErreur.IsSuccess)
                    {
                        // The new ComptaMat movement is built from the purchase as it is now.
                        mouvementComptaMat = CapsuleAchatTransformation.VersMvtComptaMat(capsuleAchatASauver, fc, gestionErreur);

                    }


                    // When no ComptaMat movement is produced, mvtComptaMatId stays empty and the
                    // links become null below.
                    if (gestionErreur.IsSuccess
                            && mouvementComptaMat != null) //Si c'est un achat
                    {
                        // On modification a new ComptaMat entry is added rather than the old one
                        // being changed. The old entry, if any, is deleted only after the purchase
                        // row points to the new one.
                        _mvtComptaMatService.AjouterEcriture(mouvementComptaMat, out mvtComptaMatId, out gestionErreur);
                    }

                    #region Modification de l'achat de capsule


                    MvtStock mvtStock = null;
                    if (gestionErreur.IsSuccess)
                    {
                        //creer mouvement Stock d'achat de capsules
                        CapsuleAchatTransformation.VersMvtStock(out mvtStock, capsuleAchatASauver, fc, gestionErreur);
                    }
                    // The new stock movement gets the new ComptaMat link, with empty mapped to
                    // null as on creation.
                    if (gestionErreur.IsSuccess)
                    {
						//Donne l'Id du mouvement
                        if (!GuidHelper.IsNullOrEmpty(mvtComptaMatId))
                        {
                            mvtStock.MvtComptaMatId = mvtComptaMatId;
                        }
                        else
                        {
                            mvtStock.MvtComptaMatId = null;
                        }
                        BusinessResult result;
                        // The existing stock movement is modified in place, and no new stock
                        // movement id is produced.
                        _mvtStockService.ModifierMvtStock(mvtStock, out result);
                        gestionErreur.Merge(result);

                        if (gestionErreur.IsSuccess)
                        {

                            if (!GuidHelper.IsNullOrEmpty(mvtComptaMatId))
                            {
                                capsuleAchatASauver.MvtComptaMatId = mvtComptaMatId;
                            }
                            else
                            {
                                capsuleAchatASauver.MvtComptaMatId = null;
                            }


                            // The purchase row is updated with the new ComptaMat link before the
                            // old entry is removed.
                            CapsuleAchatDAL.ModifierCapsuleAchat(capsuleAchatASauver, gestionErreur);

                            // Suppression de l'ancien mouvement comptamat si besoin
                            if (gestionErreur.IsSuccess && !GuidHelper.IsNullOrEmpty(MvtComptaMatIdOld))
                            {
                                // Runs only when a previous ComptaMat movement was found. The
                                // third argument is true here, while the deletion path below
                                // passes false.
                                _mvtComptaMatService.Supprimer(MvtComptaMatIdOld, out gestionErreur, true);
                            }
                        }

                    }

                    //Gestion du stock externe du mouvement de stock
                    if (gestionErreur.IsSuccess)
                    {
                        // Old and new stock details are both passed so the external rows can be
                        // brought in line. The null-conditional operator passes null when either
                        // movement is missing.
                        StockDAL.ModifierExterne(mvtStockOld?.MvtStockDetail, mvtStock?.MvtStockDetail, gestionErreur);
                    }

                    //Gestion des inventaires postérieurs
                    if (gestionErreur.IsSuccess && isGestionInventairesPosterieurs)
                    {
                        // Runs only when the earlier preparation asked for it, with the new
                        // movements and the supplier data.
                        inventaireServices.GererInventairesPosterieurs(mvtStock, mouvementComptaMat, InventaireServices.ContexteSaisieEnum.Modification, gestionErreur, fc);
                    }

                    //valider la transaction
                    if (gestionErreur.IsSuccess)
                    {
                        session.Complete();
                    }



                    #endregion
                }
            }


        }


        /// <summary>
        /// If the purchase cannot be loaded, nothing is deleted and gestionErreur holds whatever
        /// the load reported. Otherwise the purchase row is deleted before its stock movement and
        /// ComptaMat movement, and then the external rows and later inventories are handled, all in
        /// one session.
        /// </summary>
        public void SupprimerCapsuleAchatParId(Guid Id, out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();

            //Charger pour récupérer l'Id du mouvement Stock
            CapsuleAchat capSuppr = CapsuleAchatDAL.ChargerParId(Id, gestionErreur);
            if (capSuppr != null)
            {
                using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(CapsuleAchatService)))
                {
                    //Gestion des inventaires postérieurs
                    var inventaireServices = new InventaireServices();
                    bool isGestionInventairesPosterieurs = false;
                    if (gestionErreur.IsSuccess)
                    {
                        // A purchase without a ComptaMat link is passed as Guid.Empty, the same
                        // value the save path uses for "no old movement".
                        isGestionInventairesPosterieurs = inventaireServices.PreparerGestionInventairesPosterieurs(capSuppr.MvtStockId, capSuppr.MvtComptaMatId ?? Guid.Empty, InventaireServices.ContexteSaisieEnum.Suppression, gestionErreur);
                    }

                    //On recupère le mouvement de stock avant suppression pour le supprimer en externe
                    MvtStock mvtstock = null;
                    if (gestionErreur.IsSuccess)
                    {
                        BusinessResult result;
                        // The stock movement is loaded before it is deleted so that its details
                        // are still available for removing the external rows.
                        mvtstock = _mvtStockService.ChargerMvtStock(capSuppr.MvtStockId, out result);
                        gestionErreur.Merge(result);
                    }

                    //Suppression du mouvement capsule
                    if (gestionErreur.IsSuccess)
                    {
                        // The purchase row goes first, before the movements it references.
                        CapsuleAchatDAL.SupprimerParId(Id, gestionErreur);
                    }


                    //Suppresion du mouvement de stock
                    if (gestionErreur.IsSuccess
                        && !GuidHelper.IsNullOrEmpty(capSuppr.MvtStockId))
                    {
                        BusinessResult result;
                        _mvtStockService.SupprimerParId(capSuppr.MvtStockId, out result);
                        gestionErreur.Merge(result);
                    }

                    //Suppression du mouvement ComptaMat
                    if (gestionErreur.IsSuccess
                        && !GuidHelper.IsNullOrEmpty(capSuppr.MvtComptaMatId))
                    {
                        BusinessResult result;
                        // A null or empty ComptaMat link skips this step, so Value is read only
                        // when an id is present.
                        _mvtComptaMatService.Supprimer(capSuppr.MvtComptaMatId.Value, out result, false);
                        gestionErreur.Merge(result);
                    }


                    // Supression de la table de répartition analytique produits externes
                    if (gestionErreur.IsSuccess && mvtstock != null)
                    {
                        // Runs only when a stock movement was actually loaded.
                        StockDAL.SupprimerExterne(mvtstock.MvtStockDetail, gestionErreur);
                    }

                    //Gestion des inventaires postérieurs
                    if (gestionErreur.IsSuccess && isGestionInventairesPosterieurs)
                    {
                        // No movements remain after deletion, so null is passed for both movements
                        // and no supplier data is given.
                        inventaireServices.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, gestionErreur);
                    }

                    if (gestionErreur.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

        }

        /// <summary>
        /// Each call starts a fresh result, and the loaded purchase, or whatever the data layer
        /// returns, is passed straight through.
        /// </summary>
        public CapsuleAchat ChargerCapsuleAchatParId(Guid Id, out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();
            return CapsuleAchatDAL.ChargerParId(Id, gestionErreur);
        }

        /// <summary>
        /// Renvoit l'id du dernier fournisseur dont il y a eu un mouvement d'achat de capsules.
        /// </summary>
        /// <param name="gestionErreur"></param>
        /// <returns></returns>
        public Guid? DerniereCapsuleAchatFournisseurId(out BusinessResult gestionErreur)
        {
            // A fresh result is created and filled by the data layer, which also supplies the
            // returned id.
            gestionErreur = new BusinessResult();
            return CapsuleAchatDAL.DerniereCapsuleAchatFournisseurId(gestionErreur);
        }

        /// <summary>
        /// Supprime les anciens enregistrements
        /// </summary>
        /// <param name="dtSuppression">date limite des enregistrements</param>
        /// <returns>nombre d'enregistrements supprimés</returns>
        public static BusinessResult<Int32> PurgerHistoriqueAchatCapsule(DateTime dtSuppression, Guid entrepriseId)
        {
            // Detail rows are purged before the purchase rows, within one session, and the purge
            // is committed only if both succeed.
            BusinessResult<Int32> result = new BusinessResult<Int32>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AchatCinqPourcentService)))
            {
                result.Merge(CapsuleAchatDAL.PurgerHistoriqueAchatCapsuleDetail(dtSuppression, entrepriseId));

                if (result.IsSuccess)
                {
                    // The result is replaced by the purchase row purge, so the returned count
                    // comes from that second call only.
                    result = CapsuleAchatDAL.PurgerHistoriqueAchatCapsule(dtSuppression, entrepriseId);
                }

                // valider la transaction
                if (result.IsSuccess)
                {
                    session.Complete();

                }
            }

            return result;
        }


        /// <summary>
        /// Uses the same date limit and company as the purge and returns the data layer's count
        /// without deleting anything.
        /// </summary>
        public static BusinessResult<Int32> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            return CapsuleAchatDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }


        #region Classe de transformation 

        /// <summary>
        /// Classe de transformation des données des capsules en achat en nouveau mouvement comptamat
        /// </summary>
        public class CapsuleAchatVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
        {
            /// <summary>
            /// Builds the supplier data object for a capsule purchase. The product list is always
            /// empty, and the depot list holds at most the given depot. Everything else is passed
            /// to the inherited AlimenterFournisseurDonnees, and the title label is added when a
            /// title type id is given.
            /// </summary>
            public FournisseurCapsuleAchatMvtComptaMat AlimenterCapsuleAchatFournisseurDonnees(ExoComptaMat exoComptaSocieNegociant, List<Guid> ListLotId, List<Guid> ListCapsuId,
                                                                                      Guid DepotId, Guid SocieteId, DateTime DateMvt,
                                                                                      String PieceReference, String typeTitreMvtId, BusinessResult gestionErreur)
            {
                FournisseurCapsuleAchatMvtComptaMat FourPC = new FournisseurCapsuleAchatMvtComptaMat();
                List<Guid> listeProduitsId = new List<Guid>();

                // The exercise passed in by the caller is stored first, so it is available to the
                // loader call below.
                FourPC.ExoComptaSocieNegociant = exoComptaSocieNegociant;                 // exo comptamat s'il est different d'ou ce param. Source : service..                                
                List<Guid> ListDepotId = new List<Guid>();
                // An empty depot id gives an empty depot list, while DepotId itself is still
                // passed separately to the loader.
                if (!GuidHelper.IsNullOrEmpty(DepotId))
                {
                    ListDepotId.Add(DepotId);
                }


                // Errors from the inherited loader go into gestionErreur, but the title label
                // lookup below runs regardless of them.
                this.AlimenterFournisseurDonnees(FourPC, listeProduitsId, ListLotId, ListDepotId, DepotId, SocieteId, DateMvt,
                                                 PieceReference, null, ListCapsuId, null, null, null, gestionErreur);

                //valeur du titre mvt

                if (!string.IsNullOrEmpty(typeTitreMvtId))
                {
                    // Without a title type id no lookup is made and LibelleTitreMvt keeps its
                    // default value.
                    TitreMouvementService titreMouvService = new TitreMouvementService();
                    BusinessResult bResult;
                    List<TypeTitreMouvement> onesListTitMvt = titreMouvService.ChargerListeTypeTitreMvt(out bResult);
                    gestionErreur.Merge(bResult);
                    // The id must match exactly, with ordinal and case-sensitive comparison. If no
                    // type matches, or the list fails to load, the label is left unset and only
                    // the load error is merged.
                    if (bResult.IsSuccess
                        && onesListTitMvt != null
                        && onesListTitMvt.Find(t => String.Equals(t.Id, typeTitreMvtId, StringComparison.Ordinal)) != null)
                        FourPC.LibelleTitreMvt = onesListTitMvt.Find(t => String.Equals(t.Id, typeTitreMvtId, StringComparison.Ordinal)).Libelle;
                }

                // The caller receives the filled object even when gestionErreur reports a failure,
                // and it checks IsSuccess before using it.
                return FourPC;
            }
        }

        #endregion
    }
}
