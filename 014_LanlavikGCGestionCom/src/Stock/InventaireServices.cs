/*
 * Saves, deletes, lists and proposes stock inventories, passing every outcome through
 * BusinessResult objects that are merged step by step. Saving checks the lines, opens a data
 * session, picks add or modify by whether the id is already stored, then writes the stock movement
 * and its external stock, the accounting movement, the inventory rows and the business movement
 * rows, and handles later inventories and commercial-stock transfers. A uniqueness check runs
 * before the session is completed, and PMPA valuation runs only after the session has closed.
 * Deletion removes the same records, and proposals turn computed stock results into inventory
 * lines grouped and sorted by depot.
 */
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock.DAL;
using GuidHelper = Lanlavik.GuidHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using Requires = Lanlavik.Requires;

namespace Lanlavik.GC.GestionCom.Stock {

    public partial class InventaireServices : ServiceBase, IInventaireServices {

        private MvtStock _ancienMvtStock;
        private MvtComptaMat _ancienMvtComptaMat;

        /// <summary>
        /// Méthode permettant la sauvegarde d'un inventaire, quelle que soit son état initial (création, modification) : méthode utilisée par l'Agent Gamma quand besoin
        /// </summary>
        /// <param name="inventaire">Inventaire non null</param>
        /// <param name="exoComptaSociete">Exercice de la société pour la comptaMat</param>
        /// <param name="nrPiece">Nr de pièce généré (ou récupéré si inventaire existe déjà)</param>
        /// <param name="idInventaireFinCpg">Id de l'inventaire fin de campagne généré</param>
        /// <param name="br">BusinessResult pour la remontée des erreurs</param>
        public void Sauver(Inventaire inventaire, ExoComptaMat exoComptaSociete, out int? nrPiece, out Guid? idMvtStock, out Guid? idMvtComptaMat, out Guid? idInventaireFinCpg, out BusinessResult br) {
            // All out values start as null, so a caller that gets an early return sees null ids
            // and the violations in br.
            br = new BusinessResult();
            idMvtStock = null;
            idMvtComptaMat = null;
            idInventaireFinCpg = null;
            nrPiece = null;

            // Lines holding unusable articles are rejected at Error level before any data session
            // is opened.
            VerifierPresenceArticlesInutilisables(inventaire.Details, BusinessViolationLevel.Error, br);
            if (!br.IsSuccess) { return; }

            using (GCDataAccessSession transaction = new GCDataAccessSession(br, typeof(InventaireServices))) {
                // An empty id is replaced by a new Guid, so the existence test below returns false
                // and the inventory goes down the Ajouter path with that id.
                if (GuidHelper.IsNullOrEmpty(inventaire.Id)) {
                    inventaire.Id = Guid.NewGuid();
                }

                //Determiner si ajout ou modif d'inventaire
                bool estModif = InventaireDAL.ExisteInventaire(inventaire.Id, br);
                if (!br.IsSuccess) { return; }

                // The data provider is built once here and shared by Ajouter or Modifier and by
                // the uniqueness check below.
                var fournisseurDonnees = RenseignerFournisseurDonnees(inventaire, exoComptaSociete, br);
                if (!br.IsSuccess) { return; }

                if (estModif) {
                    // A modification keeps the piece number the inventory already carries; only
                    // Ajouter draws a new one from the counter.
                    nrPiece = inventaire.NrPiece;
                    Modifier(inventaire, out idMvtStock, out idMvtComptaMat, out idInventaireFinCpg, fournisseurDonnees, br);
                }
                else {
                    Ajouter(inventaire, out nrPiece, out idMvtStock, out idMvtComptaMat, out idInventaireFinCpg, fournisseurDonnees, br);
                }

                // Ajouter and Modifier open their own sessions inside this one and report through
                // br, so a failure there also stops this session from being completed.
                if (!br.IsSuccess) { return; }

                // On vérifie l'unicité sur l'article puis l'unicité sur le lot si l'info est saisie
                HashSet<Guid> articleIds = new HashSet<Guid>(inventaire.Details.Where(ligne => !GuidHelper.IsNullOrEmpty(ligne.DepotId)).Select(ligne => ligne.DepotId));
                // This runs after the write, inside the same session. It asks whether stored
                // details exist for the same Dt, TypeArtInventaireId, DetentionDroitId, SocieteId
                // and those ids, and passes the inventory's own id as the first argument.
                bool estRecuperationDetails = ExisteInventaire(new Guid?(inventaire.Id), null, inventaire.Dt, inventaire.TypeArtInventaireId, inventaire.DetentionDroitId, inventaire.SocieteId, articleIds.ToList(), out BusinessResult infoRecuperationDetails);
                br.Merge(infoRecuperationDetails);
                if (!br.IsSuccess) {
                    return;
                }
                // Stored details are loaded and checked against this inventory only when the call
                // above reports that some exist; a uniqueness violation leaves br failed, so
                // Complete is skipped.
                if (estRecuperationDetails) {
                    var recuperationDetails = InventaireDAL.DonnerListeInventaireDetail(inventaire.Dt, inventaire.TypeArtInventaireId, inventaire.SocieteId, articleIds.ToList(), inventaire.DetentionDroitId, inventaire.Id, br);
                    br.Merge(InventaireRules.ControlerUniciteListeInventaireDetail(recuperationDetails, inventaire, fournisseurDonnees));
                }

                if (br.IsSuccess) {
                    transaction.Complete();
                }
            }

            // Valuation runs after the using block has been disposed, so it happens outside the
            // save session and only when the save succeeded and the inventory asks for PMPA
            // valuation.
            if (br.IsSuccess && inventaire.EstValorisationPmpa) {
                var pmpaService = new PmpaService();
                BusinessResult<ValorisationResult> resultValorisation;
                // Tant que la valorisation n'est pas terminée, on appelle pmpaService.ValoriserStock()
                do {
                    // Each call does one valuation pass. A failed pass is not turned into errors:
                    // its violations are copied into br as warnings with their kind and message.
                    resultValorisation = pmpaService.ValoriserStock();
                    if (!resultValorisation.IsSuccess) {
                        // On ne remonte pas d'erreur critique, on met juste un message dans le businessResult pour que le client soit au courant
                        foreach (BusinessViolation violation in resultValorisation.Violations) {
                            br.AddWarning(violation.ErrorKind, violation.Message);
                        }
                    }
                }
                while (br.IsSuccess && !resultValorisation.Value.EstTermine);
            }
        }

        /// <summary>
        /// Creates every record of a new inventory inside its own session, and fills the out values
        /// only once all writes up to the accounting step have succeeded.
        /// </summary>
        private void Ajouter(Inventaire inventaire, out int? nrPiece, out Guid? idMvtStock, out Guid? idMvtComptaMat, out Guid? idInventaireFinCpg, FournisseurInventaire fournisseurDonnees, BusinessResult br) {
            nrPiece = null;
            idMvtStock = null;
            idMvtComptaMat = null;
            idInventaireFinCpg = null;
            MvtComptaMat mvtComptaMat = null;
            // The incoming fin-de-campagne id is kept here because GererEcrituresComptaMat
            // overwrites InventaireFinCpgId further down, and the old record is deleted
            // afterwards.
            Guid? originalInventaireFinCpgId = inventaire.InventaireFinCpgId;

            //Contrôles
            br.Merge(InventaireRules.ControlerInventaire(inventaire));
            if (!br.IsSuccess) { return; }

            using (GCDataAccessSession transaction = new GCDataAccessSession(br, typeof(InventaireServices))) {
                BusinessResult infoRenvoyerEtIncrementerNrPiece;
                // The piece number is taken and the counter advanced inside the session, before
                // any movement is written, so later steps such as the stock movement can carry it.
                inventaire.NrPiece = new ParamStockService().RenvoyerEtIncrementerNrPiece(0, out infoRenvoyerEtIncrementerNrPiece);
                br.Merge(infoRenvoyerEtIncrementerNrPiece);
                if (!infoRenvoyerEtIncrementerNrPiece.IsSuccess) { return; }


                #region Ajout MvtStockMetier
                //ajout dans MvtStockMetier avec type déclaration "Inventaire initial" si dans detailLigne DepotId et EprojetId sont remplis (n°Lots)
                br.Merge(AjouterMvtStockMetierDetail(inventaire.Details));
                if (!br.IsSuccess) { return; }
                #endregion

                //Creation du mvtStock / MvtStockDetail
                MvtStock mvtStock = InventaireTransformation.InventaireVersMvtStock(inventaire, fournisseurDonnees, br);
                if (!br.IsSuccess) { return; }

                //Sauvegarde du mouvement stock
                BusinessResult infoSauvMvtStock;
                Guid idMvtStock2;
                new MvtStockService().SauverMvtStock(mvtStock, out idMvtStock2, out infoSauvMvtStock);
                br.Merge(infoSauvMvtStock);
                if (!br.IsSuccess) { return; }

                //Sauvegarde du détail du mouvement stock
                if (mvtStock?.MvtStockDetail != null) {
                    // Detail lines go to external stock only when the movement has a detail list;
                    // a null movement or null list skips this step.
                    br.Merge(AjouterMvtStockDetail(mvtStock, fournisseurDonnees));
                }

                if (!br.IsSuccess) { return; }

                // Everything after this depends on the id returned by the save. If it is empty, no
                // accounting, inventory row or later-inventory handling is written, and the
                // session still completes when br is successful.
                if (!GuidHelper.IsNullOrEmpty(idMvtStock2)) {
                    mvtStock.MvtStockId = idMvtStock2;
                    inventaire.MvtStockId = idMvtStock2;

                    Guid? idMvtComptaMat2 = null;
                    Guid? idInventaireFinCpg2 = null;
                    bool estValorisationStock;
                    var infoGererEcrituresComptaMat = new BusinessResult();
                    // Produces the accounting movement and reports whether stock valuation
                    // applies, the new accounting id and any generated fin-de-campagne inventory
                    // id. The returned movement and flag drive the later-inventory and transfer
                    // steps.
                    mvtComptaMat = GererEcrituresComptaMat(inventaire, fournisseurDonnees, ContexteSaisieEnum.Ajout, out estValorisationStock, out idMvtComptaMat2, out idInventaireFinCpg2, infoGererEcrituresComptaMat);
                    br.Merge(infoGererEcrituresComptaMat);
                    if (!br.IsSuccess) { return; }
                    inventaire.InventaireFinCpgId = idInventaireFinCpg2; // si l'inventaire est au 31/08, il faut générer auto un inventaire fin de campagne ; et c'est lui qui a un comptaMatId
                    // The accounting id is written onto both the inventory and the stored stock
                    // movement only when one was created. Otherwise both keep whatever they
                    // already held.
                    if (!GuidHelper.IsNullOrEmpty(idMvtComptaMat2)) {
                        inventaire.MvtComptaMatId = idMvtComptaMat2;
                        mvtStock.MvtComptaMatId = idMvtComptaMat2;
                        MvtStockDAL.MAJMvtComptaMatId(mvtStock.MvtStockId, mvtStock.MvtComptaMatId, br);
                    }
                    if (!br.IsSuccess) { return; }

                    // The inventory row is inserted only after MvtStockId, MvtComptaMatId and
                    // InventaireFinCpgId are set on it, so the stored row references them.
                    br.Merge(AjouterInventaire(inventaire)); // ajout dans Inventaire
                    if (!br.IsSuccess) { return; }

                    // Suppression du InventaireFinCpg en base s'il existait avant la sauvegarde
                    if (!GuidHelper.IsNullOrEmpty(originalInventaireFinCpgId)) {
                        BusinessResult infoSupprimerInventaireFinCpg;
                        new InventaireFinCpgService().SupprimerInventaireFinCpg(originalInventaireFinCpgId.Value, out infoSupprimerInventaireFinCpg);
                        br.Merge(infoSupprimerInventaireFinCpg);
                    }
                    if (!br.IsSuccess) { return; }

                    nrPiece = inventaire.NrPiece;
                    idMvtStock = inventaire.MvtStockId;
                    idMvtComptaMat = inventaire.MvtComptaMatId;
                    idInventaireFinCpg = inventaire.InventaireFinCpgId;

                    // Gestion des inventaires postérieurs
                    GererInventairesPosterieurs(mvtStock, mvtComptaMat, ContexteSaisieEnum.Ajout, br, fournisseurDonnees);
                    if (!br.IsSuccess) {
                        return;
                    }

                    // Gestion des transferts de stock commercialisable
                    if (estValorisationStock) {
                        br.Merge(TransfertStockCommercialisableService.TraiterTransfertsStockCommercialiablePostInventaire(inventaire.Dt));
                    }
                }

                if (br.IsSuccess) {
                    transaction.Complete();
                }

            }
        }

        /// <summary>
        /// Writes the movement's detail lines to external stock, then marks the movement's sync
        /// state. The second step runs only if the first succeeded, and the combined result is
        /// returned.
        /// </summary>
        private static BusinessResult AjouterMvtStockDetail(MvtStock mvtStock, FournisseurInventaire fournisseurDonnees) {
            var infoSauvMvtStock = new BusinessResult();

            StockDAL.AjouterExterne(mvtStock.MvtStockDetail, infoSauvMvtStock, fournisseurDonnees);

            if (infoSauvMvtStock.IsSuccess) {
                infoSauvMvtStock.Merge(MvtStockDAL.MAJEtatSynchroIdANSync(mvtStock.MvtStockId));
            }

            return infoSauvMvtStock;
        }

        /// <summary>
        /// Inserts the inventory header, then its detail lines, then the business stock movement
        /// detail rows for those detail ids. Each step runs only if the previous one succeeded, and
        /// the HashSet drops duplicate detail ids.
        /// </summary>
        private static BusinessResult AjouterInventaire(Inventaire inventaire) {
            BusinessResult br = new BusinessResult();

            InventaireDAL.Ajouter(inventaire, br);
            if (br.IsSuccess) {
                //Ajout du détail de l'inventaire            
                br.Merge(InventaireDAL.AjouterListeInventaireDetail(inventaire, inventaire.Details));
                if (br.IsSuccess) {
                    HashSet<Guid> detailsIds = new HashSet<Guid>(inventaire.Details.Select(inventaireDetail => inventaireDetail.Id));
                    br.Merge(MvtStockMetierService.AjouterListeMvtStockMetierDetail(detailsIds));
                }
            }

            return br;
        }

        /// <summary>
        /// Rewrites an existing inventory: it replaces business rows, the stock movement, external
        /// stock and accounting entries, then updates the inventory and its details, all in one
        /// session that completes only on full success.
        /// </summary>
        private void Modifier(Inventaire inventaire, out Guid? idMvtStock, out Guid? idMvtComptaMat, out Guid? idInventaireFinCpg, FournisseurInventaire fournisseurDonnees, BusinessResult br) {
            idMvtStock = null;
            idMvtComptaMat = null;
            idInventaireFinCpg = null;
            MvtComptaMat mvtComptaMat = null;
            // Kept before the accounting step replaces InventaireFinCpgId, so
            // SupprimerMvtComptaMat can remove the old fin-de-campagne record.
            Guid? originalInventaireFinCpgId = inventaire.InventaireFinCpgId;

            //Controle
            br.Merge(InventaireRules.ControlerInventaire(inventaire));
            if (!br.IsSuccess) { return; }

            // On supprime les MvtStockMetier existants associés à l'inventaire AVANT la suppression de l'inventaire, car une fois supprimé on n'aura plus d'id d'inventaire associé dans le d/MvtStockMetier
            using (GCDataAccessSession transaction = new GCDataAccessSession(br, typeof(InventaireServices))) {
                // The re-add runs only if the delete succeeded, but both results are merged into
                // br, and the early return comes only after the modifiability check.
                br.Merge(SupprimerMvtStockMetierDetail(inventaire, false));
                if (br.IsSuccess) {
                    br.Merge(AjouterMvtStockMetierDetail(inventaire.Details));
                }

                // The modifiability check comes after the business rows have been rewritten. If it
                // fails, the method returns before Complete, so the session is disposed without
                // being completed.
                br.Merge(InventaireRules.EstInventaireModifiable(inventaire, ParamStockDAL.ChargerParamStock));
                if (!br.IsSuccess) { return; }

                // The stored stock movement id is used in place of the client value when one
                // exists, because the original movement is loaded and replaced by that id.
                Guid? idMvt = InventaireDAL.RenvoyerIdMvtStock(inventaire.Id, br);
                if (!br.IsSuccess) { return; }
                if (!GuidHelper.IsNullOrEmpty(idMvt)) {
                    inventaire.MvtStockId = idMvt.Value;
                }

                // Déterminer si les inventaires postérieurs doivent être gérés ou non
                BusinessResult<bool> infoTestGestionInventairePosterieurs = EstGestionInventairePosterieurs(inventaire);
                br.Merge(infoTestGestionInventairePosterieurs);
                if (!br.IsSuccess) {
                    return;
                }

                //Chargement du mvtStock
                MvtStock mvtStockOriginal = null;
                if (!GuidHelper.IsNullOrEmpty(inventaire.MvtStockId)) {
                    var mvtStockService = new MvtStockService();
                    BusinessResult infoRecupMvtStock;
                    mvtStockOriginal = mvtStockService.ChargerMvtStock(inventaire.MvtStockId.Value, out infoRecupMvtStock);
                    br.Merge(infoRecupMvtStock);
                }
                if (!br.IsSuccess) { return; }

                //Suppression préalable FK MvtStockDetailId dans inventaireDetail
                InventaireDAL.SupprimerFKMvtStockDetailId(inventaire.Id, br);
                if (!br.IsSuccess) {
                    return;
                }

                //Creation du mvtStock / MvtStockDetail
                MvtStock mvtStock = null;
                mvtStock = InventaireTransformation.InventaireVersMvtStock(inventaire, fournisseurDonnees, br);
                if (!br.IsSuccess) { return; }
                // The rebuilt movement is saved with no accounting id, since the old accounting
                // movement is deleted below. The new id is written back after
                // GererEcrituresComptaMat.
                mvtStock.MvtComptaMatId = null;

                //Modification du MvtStock                         
                BusinessResult infoModifMvtStock;
                new MvtStockService().ModifierMvtStock(mvtStock, out infoModifMvtStock);
                br.Merge(infoModifMvtStock);
                if (!br.IsSuccess) { return; }
                // External stock is updated from the old detail list to the new one, with the
                // provider deciding how the stock is stored.
                StockDAL.ModifierExterne(mvtStockOriginal?.MvtStockDetail, mvtStock?.MvtStockDetail, br, fournisseurDonnees);
                if (!br.IsSuccess) { return; }
                br.Merge(MvtStockDAL.MAJEtatSynchroIdANSync(mvtStock.MvtStockId));
                if (!br.IsSuccess) { return; }

                BusinessResult infoRenvoyerIdMvtComptaMat = new BusinessResult();
                // The accounting id is read back from storage so that the stored accounting
                // movement is the one deleted, whatever the incoming inventory held.
                Guid? idMvt2 = InventaireDAL.RenvoyerIdMvtComptaMat(inventaire.Id, infoRenvoyerIdMvtComptaMat);
                br.Merge(infoRenvoyerIdMvtComptaMat);
                if (!br.IsSuccess) { return; }
                inventaire.MvtComptaMatId = idMvt2;
                // Deletes the old accounting movement and, if one existed before this save, the
                // old fin-de-campagne inventory. This is skipped when no accounting id is stored.
                br.Merge(SupprimerMvtComptaMat(inventaire, originalInventaireFinCpgId));
                if (!br.IsSuccess) { return; }

                Guid? idMvtComptMat2 = null;
                Guid? idInventaireFinCpg2 = null;
                bool estValorisationStock;
                var infoGererEcrituresComptaMat = new BusinessResult();
                mvtComptaMat = GererEcrituresComptaMat(inventaire, fournisseurDonnees, ContexteSaisieEnum.Modification, out estValorisationStock, out idMvtComptMat2, out idInventaireFinCpg2, infoGererEcrituresComptaMat);
                br.Merge(infoGererEcrituresComptaMat);
                if (!br.IsSuccess) { return; }
                // The new accounting id replaces the old one on the inventory and the movement
                // even when it is null. The stored movement is updated only when the id is
                // non-empty.
                inventaire.MvtComptaMatId = idMvtComptMat2;
                mvtStock.MvtComptaMatId = idMvtComptMat2;
                inventaire.InventaireFinCpgId = idInventaireFinCpg2;
                if (!GuidHelper.IsNullOrEmpty(idMvtComptMat2)) {
                    MvtStockDAL.MAJMvtComptaMatId(mvtStock.MvtStockId, mvtStock.MvtComptaMatId, br);
                }
                if (!br.IsSuccess) { return; }

                //Modification Inventaire
                InventaireDAL.Modifier(inventaire, br);
                if (!br.IsSuccess) { return; }

                //Modification InventaireDetail
                br.Merge(InventaireDAL.ModifierListeInventaireDetail(inventaire, inventaire.Details));
                if (!br.IsSuccess) { return; }

                // Business movement detail rows are added again for the current detail ids after
                // the inventory details are updated. The HashSet drops duplicate ids.
                HashSet<Guid> detailsIds = new HashSet<Guid>(inventaire.Details.Select(inventaireDetail => inventaireDetail.Id));
                br.Merge(MvtStockMetierService.AjouterListeMvtStockMetierDetail(detailsIds));
                if (!br.IsSuccess) {
                    return;
                }

                idMvtStock = inventaire.MvtStockId;
                idMvtComptaMat = inventaire.MvtComptaMatId;
                idInventaireFinCpg = inventaire.InventaireFinCpgId;

                // Gestion des inventaires postérieurs
                if (infoTestGestionInventairePosterieurs.Value) {
                    GererInventairesPosterieurs(mvtStock, mvtComptaMat, ContexteSaisieEnum.Modification, br, fournisseurDonnees);
                }
                if (!br.IsSuccess) {
                    return;
                }

                // Gestion des transferts de stock commercialisable
                if (estValorisationStock) {
                    br.Merge(TransfertStockCommercialisableService.TraiterTransfertsStockCommercialiablePostInventaire(inventaire.Dt));
                }
                if (br.IsSuccess) {
                    transaction.Complete();
                }
            }
        }

        /// <summary>
        /// Defaults to true, so an inventory with no stock movement yet always has its later
        /// inventories handled. Otherwise the preparation step decides, with Guid.Empty standing in
        /// for a missing accounting id.
        /// </summary>
        private BusinessResult<bool> EstGestionInventairePosterieurs(Inventaire inventaire) {
            var br = new BusinessResult<bool>();
            br.Value = true;

            if (!GuidHelper.IsNullOrEmpty(inventaire.MvtStockId)) {
                var resultatEstInventairePosterieurMaj = new BusinessResult();

                br.Value = PreparerGestionInventairesPosterieurs(inventaire.MvtStockId.Value, inventaire.MvtComptaMatId.HasValue ? inventaire.MvtComptaMatId.Value : Guid.Empty, ContexteSaisieEnum.Modification, resultatEstInventairePosterieurMaj); // inventaire rejoué depuis les mvt d'entrée
                br.Merge(resultatEstInventairePosterieurMaj);
            }

            return br;
        }

        /// <summary>
        /// Deletes the accounting entries only when the inventory carries a non-empty
        /// MvtComptaMatId. The overload below reads .Value, and this check means a value is
        /// present.
        /// </summary>
        private static BusinessResult SupprimerMvtComptaMat(Inventaire inventaire, Guid? idInventaireFinCpgASupprimer) {
            BusinessResult br = new BusinessResult();
            if (!GuidHelper.IsNullOrEmpty(inventaire.MvtComptaMatId)) {
                SupprimerMvtComptaMat(inventaire, idInventaireFinCpgASupprimer, br);
            }
            return br;
        }

        /// <summary>
        /// Order matters: the inventory's link to the accounting movement is cleared before that
        /// movement is deleted, and the fin-de-campagne link is cleared before that record is
        /// deleted. Each step stops on the first failure.
        /// </summary>
        private static void SupprimerMvtComptaMat(Inventaire inventaire, Guid? idInventaireFinCpgASupprimer, BusinessResult br) {
            //Suppression préalable des FK dans Inventaire
            InventaireDAL.SupprimerFKMvtComptaMatId(inventaire, br);
            if (!br.IsSuccess) {
                return;
            }

            BusinessResult infoSuppressionMvtComptaMat;
            new MvtComptaMatService().Supprimer(inventaire.MvtComptaMatId.Value, out infoSuppressionMvtComptaMat, true);
            br.Merge(infoSuppressionMvtComptaMat);
            if (!br.IsSuccess) { return; }

            if (!GuidHelper.IsNullOrEmpty(idInventaireFinCpgASupprimer)) {
                InventaireDAL.SupprimerFKInventaireFinCampagne(inventaire, br);
                if (!br.IsSuccess) {
                    return;
                }

                BusinessResult infoSuppressionInventaireFinCpg;
                new InventaireFinCpgService().SupprimerInventaireFinCpg(idInventaireFinCpgASupprimer.Value, out infoSuppressionInventaireFinCpg);
                br.Merge(infoSuppressionInventaireFinCpg);
            }
        }

        /// <summary>
        /// Supprime un inventaire (et son stock, les détails de son stock, ses mvtComptaMat associés...) en fonction de son id
        /// </summary>
        public void SupprimerParId(Guid id, out BusinessResult br) {
            // An id with no stored inventory leaves br successful and does nothing.
            br = new BusinessResult();

            BusinessResult infoChargerInventaire;
            Inventaire inventaire = InventaireDAL.ChargerParId(id, br);
            if (br.IsSuccess && inventaire != null) {

                BusinessResult infoEstPossibleSupression;
                // Only a failing check result is merged. A plain false with a successful result
                // skips deletion without adding any violation.
                bool possibleSuppressionInventaire = EstPossibleSupprimerInventaire(inventaire, out infoEstPossibleSupression);
                if (!infoEstPossibleSupression.IsSuccess) {
                    br.Merge(infoEstPossibleSupression);
                }

                if (possibleSuppressionInventaire && br.IsSuccess) {
                    using (GCDataAccessSession transaction = new GCDataAccessSession(br, typeof(InventaireServices))) {
                        // Gestion des inventaires postérieurs                        
                        bool gestionInventairesPosterieurs = PreparerGestionInventairesPosterieurs(inventaire.MvtStockId.Value, inventaire.MvtComptaMatId.HasValue ? inventaire.MvtComptaMatId.Value : Guid.Empty, ContexteSaisieEnum.Suppression, br);
                        MvtStock mvtStock = null;
                        if (br.IsSuccess) {
                            //Recupération du mvt stock en vue d'un mise à jour des OF si besoin
                            var mvtStockService = new MvtStockService();
                            // The stock movement is loaded before deletion because its detail
                            // lines are needed later to remove external stock.
                            mvtStock = mvtStockService.ChargerMvtStock(inventaire.MvtStockId.Value, out infoChargerInventaire);
                            br.Merge(infoChargerInventaire);
                        }

                        if (br.IsSuccess) {
                            // The inventory row goes first, then its stock movement, the
                            // fin-de-campagne inventory and the accounting movement, each only
                            // while br stays successful.
                            InventaireDAL.SupprimerParId(id, br);
                        }

                        //Suppression du Mvt stock et comptaMat
                        if (br.IsSuccess) {
                            if (!GuidHelper.IsNullOrEmpty(inventaire.MvtStockId)) {
                                var mvtStockService = new MvtStockService();
                                BusinessResult infoSupprMvtStock;
                                mvtStockService.SupprimerParId(inventaire.MvtStockId.Value, out infoSupprMvtStock);
                                if (!infoSupprMvtStock.IsSuccess) { br.Merge(infoSupprMvtStock); }
                            }
                            if (br.IsSuccess && !GuidHelper.IsNullOrEmpty(inventaire.InventaireFinCpgId)) {
                                var inventaireFinCpgService = new InventaireFinCpgService();
                                BusinessResult infoSuppressionInventaireFinCpg;
                                inventaireFinCpgService.SupprimerInventaireFinCpg(inventaire.InventaireFinCpgId.Value, out infoSuppressionInventaireFinCpg);
                                br.Merge(infoSuppressionInventaireFinCpg);
                            }
                            if (br.IsSuccess && !GuidHelper.IsNullOrEmpty(inventaire.MvtComptaMatId)) {
                                var mvtComptaMatService = new MvtComptaMatService();
                                BusinessResult infoSuppressionMvtComptaMat;
                                mvtComptaMatService.Supprimer(inventaire.MvtComptaMatId.Value, out infoSuppressionMvtComptaMat, false);
                                if (!infoSuppressionMvtComptaMat.IsSuccess) { br.Merge(infoSuppressionMvtComptaMat); }
                            }
                        }

                        FournisseurInventaire fournisseurDonnees = null;
                        if (br.IsSuccess && mvtStock != null) {
                            BusinessResult infoRenseignerFournisseurDonnees = new BusinessResult();
                            // The provider is built with a new ExoComptaMat, as this method
                            // receives no exercise. On failure the method returns inside the using
                            // block, so Complete is skipped.
                            fournisseurDonnees = RenseignerFournisseurDonnees(inventaire, new ExoComptaMat(), infoRenseignerFournisseurDonnees);
                            br.Merge(infoRenseignerFournisseurDonnees);
                            if (!br.IsSuccess) { return; }
                            StockDAL.SupprimerExterne(mvtStock.MvtStockDetail, br, fournisseurDonnees);
                        }

                        if (br.IsSuccess && gestionInventairesPosterieurs) {
                            // Later inventories are handled with null movements, since in deletion
                            // there is no new stock or accounting movement to apply.
                            GererInventairesPosterieurs(null, null, ContexteSaisieEnum.Suppression, br, fournisseurDonnees);
                        }

                        // Suppression des MvtStockMetier dont le InventaireDetailId est dans la liste des id
                        // + Suppression des lignes de MvtStockMetierSynchro associées
                        if (br.IsSuccess) {
                            // The true flag here differs from Modifier's false. Per the comment
                            // above, this also removes the linked synchronisation rows.
                            br.Merge(SupprimerMvtStockMetierDetail(inventaire, true));
                        }

                        //Gestion des transferts de stock commercialisable si nécessaire
                        if (br.IsSuccess && fournisseurDonnees != null) {
                            // In deletion, transfers are reprocessed only when a cave register
                            // module is active, because the valuation flag that Ajouter and
                            // Modifier use is not computed here.
                            if (fournisseurDonnees.EstModuleRegistreDeCaveActif || fournisseurDonnees.EstModuleRegistreDeCaveAutonomeActif) {
                                br.Merge(TransfertStockCommercialisableService.TraiterTransfertsStockCommercialiablePostInventaire(inventaire.Dt));
                            }
                        }
                        if (br.IsSuccess) {
                            transaction.Complete();
                        }
                    }

                    // Notes techniques :
                    // - pour l'instant il n'est pas possible de savoir si l'inventaire était valorisé ou non 
                    // - et le process de valorisation cumulée peut se corriger tout seul si l'inventaire supprimé était bien valorisé
                    // => il n'est donc pas nécessaire de prévoir un appel à valoriserPMPA tous les N jours comme à la fermeture des entrées
                }
            }
        }

        /// <summary>
        /// Retourne un liste d'inventaire
        /// </summary>
        /// <param name="typeInventaire">null = tous les inventaires / TypeInventaireEnum = inventaires ayant ce type</param>
        /// <param name="br">Le businessResult levant des flags d'erreurs techniques</param>
        /// <returns>Une liste d'InventaireListe</returns>
        public List<InventaireListe> ChargerListe(StockCst.TypeInventaireEnum typeInventaire, out BusinessResult br) {
            br = new BusinessResult();
            // The call returns the list straight from the data layer; br starts new and only
            // collects that layer's violations.
            return InventaireDAL.ChargerListe(typeInventaire, br);
        }

        /// <summary>
        /// Retourne une liste de InventaireDetail
        /// </summary>
        /// <param name="typeInventaire">Type d'inventaire de la proposition générée (ex : 4 pour Magasin)</param>
        /// <param name="options">Options de recherche pour la proposition. (date fin, depots, articles...)
        /// NB :  le tri n'est pas pris en compte</param>
        /// <param name="idInvEnCours">Si non null, ne remonte pas les articles déjà proposés dans l'inventaire passé en paramètres</param>
        public BusinessResult<List<InventaireDetail>> ChargerPropositionInventaireDetail(StockCst.TypeInventaireEnum typeInventaire, CalculStockOptions options, Guid? idInvEnCours, bool valorisationPmpa) {
            // options is changed in place, so setting ArtNonVisibles for the four inventory types
            // below is also visible to the caller.
            Requires.NotNull(options, "options");

            var br = new BusinessResult<List<InventaireDetail>>();

            // On remonte les articles non visibles pour certains types d'inventaire
            switch (typeInventaire) {
                case StockCst.TypeInventaireEnum.MarchandiseCommercialiser:
                case StockCst.TypeInventaireEnum.PhysiqueFinAvanceeSemi:
                case StockCst.TypeInventaireEnum.PhysiqueFinAvancee:
                case StockCst.TypeInventaireEnum.Magasin:
                    options.ArtNonVisibles = true;
                    break;
            }

            // The proposal provider is shared state: the steps below fill its
            // DicoResultatParProduit and lot data before the lines are built from it.
            var resChargerFournisseurPropositionInventaire = ChargerFournisseurPropositionInventaire(options, idInvEnCours);
            br.Merge(resChargerFournisseurPropositionInventaire);
            if (!br.IsSuccess) {
                return br;
            }

            var resChargerDicoEntrFiscParDepot = ChargerDicoEntrFiscParDepot(options);
            br.Merge(resChargerDicoEntrFiscParDepot);
            if (!br.IsSuccess) {
                return br;
            }

            // This step fills the provider's per-product dictionary from computed stock results,
            // using the fiscal entries per depot loaded above.
            br.Merge(ChargerListeCalculStockResultat(typeInventaire, options, resChargerDicoEntrFiscParDepot.Value, resChargerFournisseurPropositionInventaire.Value));
            if (!br.IsSuccess) {
                return br;
            }

            br.Merge(ChargerDicoLot(resChargerFournisseurPropositionInventaire.Value));
            if (!br.IsSuccess) {
                return br;
            }

            //On construit le converter CalculStockResultatEnInventaireDetail
            Dictionary<Guid, List<InventaireDetail>> inventaireDetailParDepot = new Dictionary<Guid, List<InventaireDetail>>();
            // Each kept result becomes one line dated at the filter end date and is grouped by
            // DepotId. For example, results for depots A, A and B give A with two lines and B with
            // one.
            foreach (var depotAndCalculs in resChargerFournisseurPropositionInventaire.Value.DicoResultatParProduit) {
                foreach (CalculStockResultat res in depotAndCalculs.Value) {
                    //Gestion des effets de bord des règles de tri
                    if (InventaireRules.EstLigneInventaireAProposer(res, typeInventaire, options, resChargerFournisseurPropositionInventaire.Value)) {
                        InventaireRules.ModifierEtatFiscalLoge(res, resChargerDicoEntrFiscParDepot.Value, resChargerFournisseurPropositionInventaire.Value);
                        InventaireDetail inventaireDetail = InventaireTransformation.CalculStockResultatVersInventaireDetail(res);
                        inventaireDetail.Dt = options.Filtres.DtFin;

                        List<InventaireDetail> inventaireDetails;
                        if (inventaireDetailParDepot.TryGetValue(res.DepotId, out inventaireDetails)) {
                            inventaireDetails.Add(inventaireDetail);
                        }
                        else {
                            inventaireDetailParDepot.Add(res.DepotId, new List<InventaireDetail> { inventaireDetail });
                        }
                    }
                }
            }

            //On fait le tri pour reconstituer l'arbo dans le bon ordre
            var depotServices = new DepotService();
            var resChargerListeDepotParId = depotServices.ChargerListeDepotParId(options.Filtres.Depots);
            br.Merge(resChargerListeDepotParId);
            if (!br.IsSuccess) {
                return br;
            }

            // Lines are ordered by depot using the loaded depot list and the first society of the
            // filters, so Societes must hold at least one entry.
            br.Value = InventaireRules.TrierListeDetailParDepot(inventaireDetailParDepot, resChargerListeDepotParId.Value.ToList(), options.Filtres.Societes[0]);

            // PMPA valuation result is merged last and not checked, so its violations reach the
            // caller together with the sorted value.
            br.Merge(ValoriserPmpa(br.Value, valorisationPmpa, resChargerFournisseurPropositionInventaire.Value));
            return br;
        }

        /// <summary>
        /// Fills the provider's per-product dictionary in three steps: stock computed from the
        /// filters, stock from the accounting side for four inventory types, then results added
        /// since the last integration.
        /// </summary>
        private static BusinessResult ChargerListeCalculStockResultat(StockCst.TypeInventaireEnum typeInventaire, CalculStockOptions options, Dictionary<Guid, EntrFisc> dicoEntrFiscParDepot, FournisseurPropositionInventaire fournisseur) {
            var br = new BusinessResult();
            //Charger la liste des CalculStockResultat en fonction des filtres
            var calculStockServices = new CalculStockServices();
            List<CalculStockResultat> resultats = calculStockServices.CalculerStockPourInventaire(options, out var resCalculerStockParProduitId);
            br.Merge(resCalculerStockParProduitId);
            if (!br.IsSuccess) {
                return br;
            }

            //Ranger les lots/ articles dans le DicoResultatParProduit
            InventaireRules.AlimenterDicoResultatParProduitId(resultats, fournisseur.DicoResultatParProduit);

            //Charger la liste des CalculStockResultat à partir du stock comptaMat si nécessaire
            switch (typeInventaire) {
                case StockCst.TypeInventaireEnum.MarchandiseCommercialiser:
                case StockCst.TypeInventaireEnum.PhysiqueFinAvanceeSemi:
                case StockCst.TypeInventaireEnum.PhysiqueFinAvancee:
                case StockCst.TypeInventaireEnum.Magasin:
                    br.Merge(ChargerListeCalculStockResultatComptaMat(typeInventaire, options, dicoEntrFiscParDepot, fournisseur));
                    if (!br.IsSuccess) {
                        return br;
                    }
                    break;
            }

            //Charger la liste des CalculStockResultat depuis la dernière intégration
            br.Merge(ChargerListeCalculStockResultatSupplementaire(options, fournisseur));
            return br;
        }
    }
}
