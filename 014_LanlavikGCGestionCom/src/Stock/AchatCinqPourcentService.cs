using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Transactions;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient.Exceptions;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.DAL;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service des Achats Cinq Pourcents.
    /// </summary>
    public class AchatCinqPourcentService : IAchatCinqPourcentService, IServiceBase
    {
        /// <summary>
        /// Charge un Achat cinq pourcent en fonction de son Identifiant.
        /// </summary>
        /// <param name="id">Identifiant de l'achat cinq pourcent recherché.</param>
        /// <returns>L'achat cinq pourcent trouvée, NULL sinon.</returns>
        public BusinessResult<AchatCinqPourcent> ChargerParId(Guid id)
        {
            return AchatCinqPourcentDAL.ChargerParId(id);
        }

        /// <summary>
        /// Méthode de sauvegarde Achat 5% (mode ajout ou modification).
        /// </summary>
        /// <param name="achatCinqPourcent">
        /// L'achat cinq pourcent à sauvegarder.
        /// </param>
        /// <returns>Le résultat de l'opération.</returns>
        public BusinessResult<AchatCinqPourcent> Sauver(AchatCinqPourcent achatCinqPourcent)
        {
            // Null is refused up front: every later step reads its Id, NrPiece, DepotId and
            // ListeDetails without checking.
            Requires.NotNull(achatCinqPourcent, "achatCinqPourcent");
            BusinessResult<AchatCinqPourcent> result = new BusinessResult<AchatCinqPourcent>();

            // This session wraps the whole save, and the add and modify helpers open nested
            // sessions of their own. Nothing is committed unless this outer session reaches
            // Complete, so any failure after this point undoes the stock, accounting and inventory
            // writes together.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AchatCinqPourcentDAL)))
            {
                // D'abord on regarde si on doit effectuer une création ou une modification
                BusinessResult<bool> existe = AchatCinqPourcentDAL.ExisteAchatCinqPourcent(achatCinqPourcent.Id);
                // The existence check decides between the add and modify paths. It runs before the
                // piece number is taken, so a failed lookup never consumes a number.
                result.Merge(existe);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Incrémenter le numéro de pièce renseigné.
                BusinessResult checkResult;
                // The returned number replaces the one sent by the caller, and the counter is
                // incremented as part of the same call. If a later step fails, the outer
                // transaction is not completed, so whether the increment survives depends on the
                // counter sharing that transaction.
                achatCinqPourcent.NrPiece = new ParamStockService().RenvoyerEtIncrementerNrPiece(achatCinqPourcent.NrPiece, out checkResult);
                result.Merge(checkResult);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // The supplier data is built once here and passed to both the accounting and the
                // stock transformations. Building it before the add or modify branch means a
                // missing product, packaging or vintage stops the save before anything is written.
                BusinessResult<FournisseurAchatCinqPourcentMvtComptaMat> fournisseurResult = RenseignerFournisseurDonnees(achatCinqPourcent);
                result.Merge(fournisseurResult);
                if (!result.IsSuccess)
                {
                    return result;
                }

                if (existe.Value)
                {
                    result.Merge(ModifierAchatCinqPourcent(achatCinqPourcent, fournisseurResult.Value));
                }
                else
                {
                    result.Merge(AjouterAchatCinqPourcent(achatCinqPourcent, fournisseurResult.Value));
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Recharger l'achat depuis la base pour le retourner.
                BusinessResult<AchatCinqPourcent> newResult = ChargerParId(achatCinqPourcent.Id);
                result.Merge(newResult);
                result.Value = newResult.Value;

                if (result.IsSuccess)
                {
                    // Valider les modifications dans la base.
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Ajoute un achat cinq pourcent.
        /// </summary>
        /// <param name="achatCinqPourcent">Achat cinq pourcent à ajouter.</param>
        private static BusinessResult AjouterAchatCinqPourcent(AchatCinqPourcent achatCinqPourcent, FournisseurAchatCinqPourcentMvtComptaMat fournisseurDonnees)
        {
            // L'OBJET QUI SERA RETOURNE
            BusinessResult result = new BusinessResult();            
            // L'INITIALISATION DE LA TRANSACTION
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AchatCinqPourcentService)))
            {
                // CONSTRUIRE MVT COMPTABILITE MATIERE
                BusinessResult<MvtComptaMat> mvtComptaMatResult = AchatCinqPourcentTransformation.VersMvtComptaMat(achatCinqPourcent, fournisseurDonnees);
                // From here on, each step runs only while result is still successful, so the first
                // failure skips all the later writes.
                result.Merge(mvtComptaMatResult);
                BusinessResult check = null;
                // This starts as an empty Guid and is filled through the ref parameter by
                // AjouterEcriture with the id of the new accounting entry.
                Guid mvtComptaMatId = new Guid();
                if (result.IsSuccess)
                {
                    MvtComptaMatService mvtComptaMatService = new MvtComptaMatService(); // en local
                    //AJOUTER L'ENTETE
                    mvtComptaMatService.AjouterEcriture(mvtComptaMatResult.Value, out mvtComptaMatId, out check);
                    result.Merge(check);
                    // The new accounting id is copied onto the entry because VersMvtStock below
                    // links the stock movement to it.
                    mvtComptaMatResult.Value.Id = mvtComptaMatId;
                }

                // CONSTRUIRE MVT STOCK
                BusinessResult<MvtStock> mvtStockResult = new BusinessResult<MvtStock>();
                if (result.IsSuccess)
                {
                    mvtStockResult = AchatCinqPourcentTransformation.VersMvtStock(mvtComptaMatResult.Value.Id, achatCinqPourcent,fournisseurDonnees);
                    result.Merge(mvtStockResult);
                    if (result.IsSuccess)
                    {
                        MvtStockService mvtStockService = new MvtStockService();
                        Guid nouvelId;
                        // AJOUTER L'ENTETE                        
                        mvtStockService.SauverMvtStock(mvtStockResult.Value, out nouvelId, out check);
                        
                        result.Merge(check);
                    }
                }

                if (result.IsSuccess)
                {
                    // LIER LES ID CREEES 
                    achatCinqPourcent.MvtComptaMatId = mvtComptaMatResult.Value.Id;
                    // Both ids must be set before the header row is inserted, so the stored
                    // purchase points at the movements just created.
                    achatCinqPourcent.MvtStockId = mvtStockResult.Value.MvtStockId;

                    // ENREGISTRER L'ENTETE DU NOUVEL ACHAT CINQ POURCENT
                    check = AchatCinqPourcentDAL.AjouterAchatCinqPourcent(achatCinqPourcent);
                    result.Merge(check);

                    // An early return leaves the using block without Complete, so this nested
                    // session does not commit and the failure reaches Sauver through result.
                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    // AJOUTER LES MOUVEMENTS STOCK EN DETAIL : DEGTAILS -> LOTS 
                    if (result.IsSuccess && mvtStockResult.Value != null &&
                        mvtStockResult.Value.MvtStockDetail != null)
                    {
                        // Stock detail lines are written only when the transformation produced
                        // them. A purchase with no details writes the header and movements but no
                        // lot lines.
                        StockDAL.AjouterExterne(mvtStockResult.Value.MvtStockDetail, result, fournisseurDonnees);
                    }

                    if (!result.IsSuccess)
                    {
                        return result;
                    }



                    InventaireServices inventaireService = new InventaireServices();
                    // Later inventories are updated last, once the movement and the accounting
                    // entry both exist with their final ids.
                    inventaireService.GererInventairesPosterieurs(mvtStockResult.Value, mvtComptaMatResult.Value,
                                                                  InventaireServices.ContexteSaisieEnum.Ajout,
                                                                  result, fournisseurDonnees);
                    if (result.IsSuccess)
                    {
                        // TOUT EST OK => VALIDER LES MODIFICATIONS ...
                        session.Complete();
                    }
                }
            }
            // ON RETOURNE L'OBJET
            return result;
        }

        /// <summary>
        /// Modifie un achat cinq pourcent.
        /// </summary>
        /// <param name="achatCinqPourcent">
        /// L'achat cinq pourcent.
        /// </param>
        private BusinessResult ModifierAchatCinqPourcent(AchatCinqPourcent achatCinqPourcent, FournisseurAchatCinqPourcentMvtComptaMat fournisseurDonnees)
        {
            // L'OBJET QUI SERA RETOURNE
            BusinessResult result = new BusinessResult();
            // L'INITIALISATION DE LA TRANSACTION
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AchatCinqPourcentService)))
            {
                // PHASE DE PRÉ-TRAITEMENT
                BusinessResult<AchatCinqPourcent> ancienAchat = ChargerParId(achatCinqPourcent.Id);                
                // The stored purchase is read before anything changes, because its old movement
                // ids are needed to prepare the inventories, reload the old stock and delete the
                // old accounting entry.
                result.Merge(ancienAchat);
                if (!result.IsSuccess)
                {
                    return result;
                }

                Guid mvtComptaMatId = Guid.Empty;
                Guid mvtStockId = Guid.Empty;
                // If no purchase is stored under this id, both ids stay Guid.Empty and the
                // following steps receive empty ids.
                if (ancienAchat.Value != null)
                {
                    mvtStockId = ancienAchat.Value.MvtStockId;
                    mvtComptaMatId = ancienAchat.Value.MvtComptaMatId;
                }
                InventaireServices inventaireService = new InventaireServices();
                // This must run before the movements change, since it works from the stored
                // movements. The returned flag decides whether later inventories are recomputed at
                // the end.
                bool inventaireModifie = inventaireService.PreparerGestionInventairesPosterieurs(mvtStockId, mvtComptaMatId, InventaireServices.ContexteSaisieEnum.Modification, result);
                if (!result.IsSuccess)
                {
                    return result;
                }

                
                
                MvtStockService mvtStockService = new MvtStockService();
                BusinessResult resultStock;
                // CHARGER LE MVT STOCK POUR INVENTAIRES;
                MvtStock mvtStockAvant = mvtStockService.ChargerMvtStock(mvtStockId,out resultStock);
                result.Merge(resultStock);
                if (!result.IsSuccess)
                {
                    return result;
                }
                
                // METTRE A JOUR LE MVT COMPTABILITE MATIERE
                BusinessResult<MvtComptaMat> mvtComptaMatResult = null;
                // A new accounting entry is created rather than edited in place. The old one,
                // whose id is held in mvtComptaMatId, is deleted further down, once the purchase
                // points at the new one.
                mvtComptaMatResult = ModifierComptaMat(achatCinqPourcent,fournisseurDonnees);                
                result.Merge(mvtComptaMatResult);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // EN FIN, ON MODIFIE LE MOUVEMENT STOCK
                BusinessResult<MvtStock> mouvementStockResult = ModifierStockMvt(achatCinqPourcent,mvtComptaMatResult.Value.Id,mvtStockId, fournisseurDonnees);
                result.Merge(mouvementStockResult);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // EN FIN : SAUVER L'ACHAT CINQ POURCENT
                achatCinqPourcent.MvtStockId = mouvementStockResult.Value.MvtStockId;
                achatCinqPourcent.MvtComptaMatId = mvtComptaMatResult.Value.Id;

                // ENREGISTRER L'ENTETE DE l'ACHAT CINQ POURCENT MODIFIE
                resultStock = AchatCinqPourcentDAL.ModifierAchatCinqPourcent(achatCinqPourcent);  
                result.Merge(resultStock);
                if (!result.IsSuccess)
                {
                    return result;
                }
                

                MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                // SUPPRESSION AVANT
                mvtComptaMatService.Supprimer(mvtComptaMatId, out resultStock,true);
                result.Merge(resultStock);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // les mouvements externe "précision"
                StockDAL.ModifierExterne(mvtStockAvant !=null ? mvtStockAvant.MvtStockDetail :null, mouvementStockResult.Value != null ? mouvementStockResult.Value.MvtStockDetail :null , result, null);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Inventories are recomputed only when the preparation step reported that some
                // were affected.
                if (inventaireModifie)
                {
                    inventaireService.GererInventairesPosterieurs(mouvementStockResult.Value, mvtComptaMatResult.Value,
                                                                  InventaireServices.ContexteSaisieEnum.Modification,
                                                                  result, fournisseurDonnees);
                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                }

                if (result.IsSuccess)
                {
                    // TOUT EST OK => VALIDER LES MODIFICATIONS ...
                    session.Complete();
                }

            }
            // ON RETOURNE L'OBJET
            return result;
        }

        /// <summary>
        /// Modifie l'écriture comptabilité matière entête et ses détails.
        /// </summary>
        /// <param name="achatCinqPourcent">
        /// L'achat cinq pourcent mère.
        /// </param>
        /// <returns>Le résultat.</returns>
        private static BusinessResult<MvtComptaMat> ModifierComptaMat(AchatCinqPourcent achatCinqPourcent, FournisseurAchatCinqPourcentMvtComptaMat fournisseurDonnees)
        {
            // Despite the name, this builds and inserts a whole new accounting entry. The caller
            // is responsible for deleting the old one.
            BusinessResult<MvtComptaMat> mvtComptaMatResult = AchatCinqPourcentTransformation.VersMvtComptaMat(achatCinqPourcent,fournisseurDonnees);

            Guid mvtComptaMatId = Guid.Empty;
            BusinessResult check = null;
            // AJOUTER L'ENTETE
            if (mvtComptaMatResult.IsSuccess)
            {
                MvtComptaMatService mvtComptaMatService = new MvtComptaMatService(); // en local
                //AJOUTER L'ENTETE
                mvtComptaMatService.AjouterEcriture(mvtComptaMatResult.Value, out mvtComptaMatId, out check);
                mvtComptaMatResult.Merge(check);
                // The id assigned by AjouterEcriture is written back onto the entry so the caller
                // can link the stock movement and the purchase to it.
                mvtComptaMatResult.Value.Id = mvtComptaMatId;
            }

            return mvtComptaMatResult;
        }

        /// <summary>
        /// Modifie un mouvement stock correspondant à l'achat cinq pourcent modifié dans le service. Les détails du mouvement stock sont aussi modifiés.
        /// </summary>
        /// <param name="achatCinqPourcent">Achat Cinq pourcent mère.</param>
        /// <param name="mvtComptaMatId">identiant du mvt compta mat.</param>
        /// <param name="ancienMvtStockId">ancienMvtStockId du mvt stock mère à modifier en DB.</param>
        /// <returns>Le résultat.</returns>
        private static BusinessResult<MvtStock> ModifierStockMvt(AchatCinqPourcent achatCinqPourcent, Guid mvtComptaMatId, Guid ancienMvtStockId, FournisseurAchatCinqPourcentMvtComptaMat fournisseurDonnees)
        {
            //reconstituer le mvtStock a partir du achat cinq et mettre l'id de la base.mvtStock
            achatCinqPourcent.MvtStockId = ancienMvtStockId;
            // The stored stock id is set on the purchase first, so the rebuilt movement carries
            // that id and can be updated in place.
            BusinessResult<MvtStock> mouvementStockResult = AchatCinqPourcentTransformation.VersMvtStock(mvtComptaMatId, achatCinqPourcent, fournisseurDonnees);
            
            // The update is skipped when the rebuilt movement has no id, for example when the
            // purchase had no stored stock movement. The rebuilt movement is still returned in
            // that case.
            if (mouvementStockResult.IsSuccess && !GuidHelper.IsNullOrEmpty(mouvementStockResult.Value.MvtStockId))
            {
                MvtStockService mvtStockService = new MvtStockService(); // en local 
                BusinessResult check;
                mvtStockService.ModifierMvtStock(mouvementStockResult.Value, out check);
                mouvementStockResult.Merge(check);
            }
            return mouvementStockResult;
        }

    	/// <summary>
    	/// Supprime un achat cinq pourcent et son mouvement stock, à partir de l'id de l'achat cinq pourcent.
    	/// </summary>
    	/// <param name="id">
    	/// L'identifiant de l'achat cinq pourcent.
    	/// </param>
    	/// <returns>
    	///  Le résultat de l'opération.
    	/// </returns>
    	public BusinessResult SupprimerParId(Guid id)
        {
            // L'OBJET QUI SERA RETOURNE
            BusinessResult resultRetour = new BusinessResult();
            // The purchase is read outside the transaction. An unknown id returns success without
            // deleting anything.
            BusinessResult<AchatCinqPourcent> resultAchatCinqPourcent = AchatCinqPourcentDAL.ChargerParId(id);
            resultRetour.Merge(resultAchatCinqPourcent);

            if (resultRetour.IsSuccess && resultAchatCinqPourcent.Value != null)
            {
                // L'INITIALISATION DE LA TRANSACTION
                using (GCDataAccessSession session = new GCDataAccessSession(resultRetour, typeof(AchatCinqPourcentService)))
                {
                    InventaireServices inventaireService = new InventaireServices();
                    MvtStockService mvtStockService = new MvtStockService();

                    bool inventairesModifies = false;
                    // Inventory preparation needs both movement ids. A purchase missing either one
                    // skips it, and then no inventory update runs at the end.
                    if (resultRetour.IsSuccess && !resultAchatCinqPourcent.Value.MvtStockId.IsNullOrEmpty() &&
                        !resultAchatCinqPourcent.Value.MvtComptaMatId.IsNullOrEmpty())
                    {
                        inventairesModifies = inventaireService.PreparerGestionInventairesPosterieurs(resultAchatCinqPourcent.Value.MvtStockId, resultAchatCinqPourcent.Value.MvtComptaMatId,
                                                                      InventaireServices.ContexteSaisieEnum.Suppression, resultRetour);
                    }

                    // LIRE LE MVT STOCK ?
                    MvtStock mvtStockAvant = null;
                    if (resultRetour.IsSuccess && !resultAchatCinqPourcent.Value.MvtStockId.IsNullOrEmpty())
                    {
                        BusinessResult resultStock;
                        // The stock movement is loaded before deletion because its detail lines
                        // are needed afterwards by SupprimerExterne.
                        mvtStockAvant = mvtStockService.ChargerMvtStock(resultAchatCinqPourcent.Value.MvtStockId, out resultStock);
                        resultRetour.Merge(resultStock);
                    }



                    // [RG_Hier_Inv_002]
                    // 2. Suppression du mouvement
                    // 2.1. On supprime l'achat cinq pourcent lui-même.
                    if (resultRetour.IsSuccess)
                    {
                        // The purchase row is deleted before its movements, so it never references
                        // a movement that no longer exists.
                        resultRetour.Merge(AchatCinqPourcentDAL.SupprimerParId(id));    
                    }

                    // 2.2. On supprime les mouvements stock et comptabilité matière.
                    if (resultRetour.IsSuccess)
                    {
                        resultRetour.Merge(SuppressionMvtStockEtComptaMat(resultAchatCinqPourcent.Value, mvtStockService));
                    }          
                       // 2.3 : les mouvements externe "précision"
                        if (resultRetour.IsSuccess && mvtStockAvant!=null)
                        {
                            // This uses the detail lines read before the deletion, because by now
                            // the movement is gone from the database.
                            StockDAL.SupprimerExterne(mvtStockAvant.MvtStockDetail, resultRetour, null);
                        }

                    // [RG_Hier_Inv_004]
                    // 3. Mise à jour des inventaires
                    if (resultRetour.IsSuccess & inventairesModifies)
                    {
                        // Null movements mark the deletion context, so the recomputation relies on
                        // what was prepared earlier rather than on any movement.
                        inventaireService.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, resultRetour, null);
                    }

                    // SAUVEGARDE MAINTENANT
                    if (resultRetour.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return resultRetour;
        }

        /// <summary>
        /// The stock movement is deleted first, and the accounting entry only if that succeeded. An
        /// empty id skips that part without raising an error.
        /// </summary>
        private static BusinessResult SuppressionMvtStockEtComptaMat(AchatCinqPourcent achatCinqPourcentASupprimmer,
            MvtStockService mvtStockService)
        {
            BusinessResult resultRetour = new BusinessResult();                      

            // Suppression dans MvtStock et MovtStockDetail et MouvementStockLot
            if (!achatCinqPourcentASupprimmer.MvtStockId.IsNullOrEmpty())
            {
                BusinessResult resultStock;
                mvtStockService.SupprimerParId(achatCinqPourcentASupprimmer.MvtStockId,
                                               out resultStock);
                resultRetour.Merge(resultStock);
            }

            // Suppression dans MvtComptaMat et MvtComptaMatDt
            if (resultRetour.IsSuccess)
            {
                MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                if (!achatCinqPourcentASupprimmer.MvtComptaMatId.IsNullOrEmpty())
                {
                    BusinessResult resultStock;
                    mvtComptaMatService.Supprimer(achatCinqPourcentASupprimmer.MvtComptaMatId,
                                                  out resultStock,false);
                    resultRetour.Merge(resultStock);
                }
            }

            return resultRetour;
        }

        /// <summary>
        /// Ajoute un élément à la liste.
        /// </summary>
        /// <param name="liste">Listede Guid.</param>
        /// <param name="nouvelId">Identifiant à ajouter à la liste Guid.</param>
        private static void AjouterElement(List<Guid> liste, Guid? nouvelId)
        {
            // Null and empty ids are ignored, and duplicates are added only once, so each list
            // holds distinct, non-empty ids.
            if (!GuidHelper.IsNullOrEmpty(nouvelId))
            {
                if (liste.IndexOf(nouvelId.Value) == -1)
                {
                    liste.Add(nouvelId.Value);
                }
            }
        }

        /// <summary>
        /// Prépare le fournisseur de donnnées pour les écritures comptablilité matière de l'achat cinq pourcent.
        /// </summary>
        /// <param name="achatCinqPourcent">
        /// L'achat cinq pourcent.
        /// </param>
        /// <returns>Le résultat.</returns>
        private static BusinessResult<FournisseurAchatCinqPourcentMvtComptaMat> RenseignerFournisseurDonnees(AchatCinqPourcent achatCinqPourcent)
        {
            BusinessResult<FournisseurAchatCinqPourcentMvtComptaMat> fournisseurResult = new BusinessResult<FournisseurAchatCinqPourcentMvtComptaMat>();
            AchatCinqPourcentTransformationBdd achatCinqPourcentTransformationBdd = new AchatCinqPourcentTransformationBdd();
            List<DepotSociete> listeDepotSociete =
                new List<DepotSociete>()
                {
                    new DepotSociete()
                        {
                            SocieteId = achatCinqPourcent.SocieteId,
                            DepotId = achatCinqPourcent.DepotId
                        }
                };

            // Extraire les ids des produits
            List<Guid> listProduitId = new List<Guid>();
            List<Guid> listLotId = new List<Guid>();
            // The same product or lot used on several lines appears once in the lists. An empty
            // ListeDetails gives empty lists.
            foreach (AchatCinqPourcentDetail detail in achatCinqPourcent.ListeDetails)
            {
                AjouterElement(listProduitId, detail.ProduitId);
                AjouterElement(listLotId, detail.LotId);
            }

            // Extraire les ids des stocks
            List<Guid> listDepotId = new List<Guid>();
            AjouterElement(listDepotId, achatCinqPourcent.DepotId);

            // Référence de pièce
            string pieceReference = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceAchat5PC"), achatCinqPourcent.NrPiece);

            List<ParametreCst.ProduitDerive> listeProduitDerive = new List<ParametreCst.ProduitDerive>()
                                                                      {
                                                                          ParametreCst.ProduitDerive.VINIFICATION         
                                                                      };

            // Extraire les ids des Condi
            ProduitService produitService = new ProduitService();
            BusinessResult crCode;
            // The result in crCode is never merged, and p is dereferenced directly.
            Produit p = produitService.ChargerProduitParCode(ProduitCst.CodeProduitCst.LIES, out crCode);
            // The lees product is added after the purchase's own products, so the supplier data
            // always covers it.
            listProduitId.Add(p.Id);

            BusinessResult crCodeCondi = new BusinessResult();
            List<Guid> listCondiId = new List<Guid>();
            // If the bulk packaging is not found, the list stays empty, and the lookup's failure
            // is still merged into fournisseurResult.
            Conditionnement c = ProduitDAL.ChargerConditionnementParCode(ProduitCst.CodeCondiCst.Vrac, crCodeCondi);
            fournisseurResult.Merge(crCodeCondi);
            if (c != null)
            {
                listCondiId.Add(c.Id);
            }

            // This assignment replaces fournisseurResult, so the packaging lookup's result is
            // merged again right after it.
            fournisseurResult = achatCinqPourcentTransformationBdd.AlimenterAchatCinqPourcentFournisseurDonnees(
                listProduitId,
                listLotId,
                listDepotId,
                listeDepotSociete,
                pieceReference,
                listCondiId,
                null);
            fournisseurResult.Merge(crCodeCondi);

            if (fournisseurResult.IsSuccess)
            {
                BusinessResult millesime;
                // The accounting data is completed for the purchase date Dt. Its failure is merged
                // into the returned result.
                achatCinqPourcentTransformationBdd.CompleterDonneesComptaMat(fournisseurResult.Value,
                                                                             listeDepotSociete, achatCinqPourcent.Dt,
                                                                             out millesime);
                fournisseurResult.Merge(millesime);
            }

            return fournisseurResult;
        }

        /// <summary>
        /// Supprimer ou purger les achats cinq pourcents en fonction de leurs dates dt &lt; dtSuppression pour une entreprise donnée.
        /// </summary>
        /// <param name="dtSuppression">Date de suppression.</param>
        /// <param name="entrepriseId">Id de l'entreprise en cours.</param>
        /// <returns>Le résultat de la suppression.</returns>
        public static BusinessResult<int> PurgerHistoriqueAchatCinqPourcent(DateTime dtSuppression, Guid entrepriseId)
        {
            // l'objet qui sera retourné
            BusinessResult<int> resultRetour = new BusinessResult<int>();

            // L'initialisation de la transaction
            using (GCDataAccessSession session = new GCDataAccessSession(resultRetour, typeof(AchatCinqPourcentService)))
            {
                // Detail rows are purged before the header rows, so no detail is left pointing at
                // a deleted purchase.
                resultRetour.Merge((AchatCinqPourcentDAL.PurgerHistoriqueAchatCinqPourcentDetail(dtSuppression, entrepriseId)));

                if (resultRetour.IsSuccess)
                {
                    // This assignment replaces resultRetour, so its value becomes the count
                    // returned by the header purge.
                    resultRetour = AchatCinqPourcentDAL.PurgerHistoriqueAchatCinqPourcent(dtSuppression, entrepriseId);
                }

                if (resultRetour.IsSuccess)
                {
                    // TOUT EST OK => VALIDER LES MODIFICATIONS ...
                    session.Complete();
                }
            }
            return resultRetour;
        }

        /// <summary>
        /// Compter le nombre d'achat cinq pourcent à supprimer en fonction de leurs dates dt &lt; dtSuppression pour une entreprise donnée.
        /// </summary>
        /// <param name="dtSuppression">Date de suppression.</param>
        /// <param name="entrepriseId">Id de l'entreprise en cours.</param>
        /// <returns>Le résultat de la suppression.</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            // This is read-only and opens no transaction. It is meant to give the count before
            // calling the purge.
            return AchatCinqPourcentDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
    }
}
