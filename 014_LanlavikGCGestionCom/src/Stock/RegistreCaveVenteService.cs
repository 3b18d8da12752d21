using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.Xml;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;
using LanlavikWorkFlow.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using System.Transactions;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// service de traitement des Ventes Registre Cave
    /// </summary>
    public class RegistreCaveVenteService : IRegistreCaveVenteService, IServiceBase
    {
        /// <summary>
        /// charger les entêtes par Id passé en paramètre
        /// </summary>
        /// <param name="id">Id Registre</param>
        /// <returns>le résultat suivant si la requête a bien abouti :
        /// <list type="number">
        ///     <item>
        ///         <description>l'entête Registre Cave Vente</description>
        ///     </item>
        /// </list>
        /// </returns>
        public BusinessResult<RegistreCaveVente> ChargerParId(Guid id)
        {
            return RegistreCaveVenteDAL.ChargerParId(id);
        }

        /// <summary>
        /// sauver un registre de cave vente
        /// </summary>
        /// <param name="registreCaveVente">le registre à sauver</param>
        /// <returns>succès ou échec</returns>
        public BusinessResult<RegistreCaveVente> Sauver(RegistreCaveVente registreCaveVente)
        {
            // Each step merges its result into this one object, and the session's completion
            // depends on IsSuccess staying true through every step. A null register returns this
            // empty result without opening a session.
            BusinessResult<RegistreCaveVente> brSauvegarde = new BusinessResult<RegistreCaveVente>();
            if (registreCaveVente != null)
            {
                // The session is opened before the piece number is drawn. If the save later fails,
                // the session is never completed, so the number increment can roll back with it.
                using (GCDataAccessSession session = new GCDataAccessSession(brSauvegarde, typeof(RegistreCaveVenteService)))
                {
                    //Traiter N° Pièce

                    if (registreCaveVente.NrPiece <= 0)
                    {
                        //Mise à jour du numéro de pièce dans le fournisseur de données
                        //pour la création d'une écriture comptaMat et de mouvement de stock
                        BusinessResult brLecturePieceSuivante;
                        ParamStockService paramStockService = new ParamStockService();
                        // The number must be set before RenseignerFournisseurDonnees runs, because
                        // the compta-mat piece reference is formatted from NrPiece.
                        registreCaveVente.NrPiece = paramStockService.RenvoyerEtIncrementerNrPiece(registreCaveVente.NrPiece, out brLecturePieceSuivante);
                        brSauvegarde.Merge(brLecturePieceSuivante);
                    }

                    if (!brSauvegarde.IsSuccess)
                    {
                        return brSauvegarde;
                    }


                    //créer le fournisseurDonnées commun aux mouvements comptaMat et stock
                    BusinessResult<FournisseurAchatVenteMvtComptaMat> fournisseurDonnees = RenseignerFournisseurDonnees(registreCaveVente);

                    brSauvegarde.Merge(fournisseurDonnees);
                    if (!brSauvegarde.IsSuccess)
                    {
                        return brSauvegarde;
                    }

                    //recharger le registre de cave ancienne version
                    BusinessResult<RegistreCaveVente> brChargementRegistreCave = RegistreCaveVenteDAL.ChargerParId(registreCaveVente.Id);
                    brSauvegarde.Merge(brChargementRegistreCave);
                    if (!brSauvegarde.IsSuccess)
                    {
                        return brSauvegarde;
                    }

                    // A successful load with a null value is the only sign that the register is
                    // new.
                    if (brChargementRegistreCave.Value != null)
                    {
                        //modification d'un registre de cave 
                        brSauvegarde.Merge(ModifierMvtStockComptaMat(registreCaveVente, brChargementRegistreCave.Value, fournisseurDonnees.Value));

                    }
                    else
                    {
                        brSauvegarde.Merge(AjouterMvtStockComptaMat(registreCaveVente, fournisseurDonnees.Value));
                    }

                    // The register rows are written only after the compta-mat and stock movements
                    // succeed. Those movements set MvtComptaMatId and MvtStockId on the register,
                    // and the header must persist those ids.
                    if (brSauvegarde.IsSuccess)
                    {
                        //Sauvegarde registreCave dans sa table. 
                        //Suppression des anciennes versions puis création des nouvelles versions
                        SauverRegistreCaveEtDetailsApresComptaMat(registreCaveVente, brSauvegarde);

                        //Complétion du data access session si tout a bien fonctionné
                        if (brSauvegarde.IsSuccess)
                        {
                            // Complete is reached only when every step succeeded. Any early return
                            // leaves the session uncompleted, so all work done inside it can be
                            // undone together.
                            session.Complete();
                            // Value is set only on success. A failed save returns a result with no
                            // register.
                            brSauvegarde.Value = registreCaveVente;
                        }
                    }

                }
            }

            return brSauvegarde;
        }

        /// <summary>
        /// Sauvegarde d'un registre cave Vente et de ses détails dans la base de données
        /// a effectuer à l'intérieur d'une transaction
        /// ATTENTION !! la transaction doit être déclarée à l'extérieur
        /// </summary>
        /// <param name="registreCaveVente">le model registre cave Vente</param>
        /// <param name="brSauvegarde">Succès ou échec apres que les sauvegardes sont faites</param>
        private static void SauverRegistreCaveEtDetailsApresComptaMat(RegistreCaveVente registreCaveVente, BusinessResult<RegistreCaveVente> brSauvegarde)
        {
            //sauvegarder l'entête du registre cave
            brSauvegarde.Merge(RegistreCaveVenteDAL.Sauver(registreCaveVente));

            //supprimer les détails du registre cave (en cas de modification)
            if (brSauvegarde.IsSuccess)
            {
                // Details and containers are deleted and then fully rewritten instead of merged.
                // The containers go first, ahead of the details they belong to.
                brSauvegarde.Merge(RegistreCaveVenteDAL.SupprimerListeContenantParRegistreCaveVenteId(registreCaveVente.Id));
            }

            if (brSauvegarde.IsSuccess)
            {
                brSauvegarde.Merge(RegistreCaveVenteDAL.SupprimerListeDetailParRegistreCaveVenteId(registreCaveVente.Id));
            }

            //sauvegarder les details du registre cave
            if (brSauvegarde.IsSuccess)
            {
                // Details are written before containers, the reverse of the deletion order, so
                // each container is saved after the detail it is attached to.
                brSauvegarde.Merge(RegistreCaveVenteDAL.SauverListeDetail(registreCaveVente.ListeVenteRegistreCaveDetail, registreCaveVente.Id));
            }

            if (brSauvegarde.IsSuccess)
            {
                brSauvegarde.Merge(RegistreCaveVenteDAL.SauverListeContenant(registreCaveVente.ListeVenteRegistreCaveDetail));
            }
        }

        /// <summary>
        /// Modifier les enregistrements comptaMat et stock suite à une modification du registre de cave
        /// </summary>
        /// <remarks>
        /// comme modifie en interne les tables gc_cotat et gc_ecritures, nécessiter d'être dans une transaction
        /// </remarks>
        /// <param name="nouveauRegistreCave">le nouveau registre de cave</param>
        /// <param name="ancienRegistreCave">l'ancien registre de cave à partir duquel on fait une modification</param>
        /// <param name="fournisseurDonnees">le fournisseur de données</param>
        /// <returns>idem au résultat métier d'une méthode (Success ou Failed)</returns>
        private static BusinessResult ModifierMvtStockComptaMat(RegistreCaveVente nouveauRegistreCave, RegistreCaveVente ancienRegistreCave, FournisseurAchatVenteMvtComptaMat fournisseurDonnees)
        {
            BusinessResult brSauvegarde = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(brSauvegarde, typeof(RegistreCaveVenteService)))
            {
                // Guid.Empty stands for "no previous movement". Every later step tests for
                // emptiness before touching an old id.
                Guid idAncienMvtComptaMat = Guid.Empty;
                Guid idAncienMvtStock = Guid.Empty;
                if (ancienRegistreCave != null)
                {
                    if (!ancienRegistreCave.MvtStockId.IsNullOrEmpty())
                    {
                        idAncienMvtStock = ancienRegistreCave.MvtStockId;
                    }
                    if (!ancienRegistreCave.MvtComptaMatId.IsNullOrEmpty())
                    {
                        idAncienMvtComptaMat = ancienRegistreCave.MvtComptaMatId;
                    }
                }

                //test conditions pour inventaires postérieurs
                InventaireServices inventairesService = new InventaireServices();
                // The inventory preparation has to run while the old movements still exist,
                // because they are deleted further down.
                bool bGestionInventaire = inventairesService.PreparerGestionInventairesPosterieurs(idAncienMvtStock, idAncienMvtComptaMat, InventaireServices.ContexteSaisieEnum.Modification, brSauvegarde);
                if (!brSauvegarde.IsSuccess)
                {
                    return brSauvegarde;
                }

                BusinessResult brService;


                MvtStockService mvtStockService = new MvtStockService();
                // The old movement starts as an empty object, not null. When there is no old stock
                // id, the external stock update still receives a detail collection from an empty
                // movement.
                MvtStock ancienMvsStock = new MvtStock();
                if (!idAncienMvtStock.IsNullOrEmpty())
                {
                    ancienMvsStock = mvtStockService.ChargerMvtStock(idAncienMvtStock, out brService);
                    brSauvegarde.Merge(brService);
                }

                if (!brSauvegarde.IsSuccess)
                {
                    return brSauvegarde;
                }

                BusinessResult<MvtComptaMat> brEcritureComptaMat = null;
                // A new compta-mat entry is always built, even in modification mode. The old one
                // is deleted only after the register rows have been repointed to the new id.
                brEcritureComptaMat = EnregistrerComptaMat(nouveauRegistreCave, fournisseurDonnees);
                brSauvegarde.Merge(brEcritureComptaMat);
                if (!brSauvegarde.IsSuccess)
                {
                    return brSauvegarde;
                }

                //fournisseur de données mvt déclaration : mise à jour du BToBAId, il existe maintenant
                nouveauRegistreCave.MvtComptaMatId = brEcritureComptaMat.Value.Id;

                //mise à jour mvt stock
                //Remarque : il va gérer : passation du mvtComptaMatAncienId au lieu du nouveauId
                //         + il prend le Guid passé en paramètre au lieu de de le créer à chaque fois même si on est en modification
                BusinessResult<MvtStock> brMvtStock = ModifierStockMvtAchatVente(nouveauRegistreCave, brEcritureComptaMat.Value.Id, idAncienMvtStock, fournisseurDonnees);
                brSauvegarde.Merge(brMvtStock);
                if (!brSauvegarde.IsSuccess)
                {
                    return brSauvegarde;
                }


                //une fois les nouveau mvts sauvegardés, on met à jour les mvtsID du registre cave et suppression des anciens
                if (!idAncienMvtComptaMat.IsNullOrEmpty())
                {
                    // Rows that still reference the old compta-mat id are moved to the new id
                    // before the old entry is deleted.
                    brSauvegarde.Merge(RegistreCaveVenteDAL.MettreAJourAncienMvtComptaMatId(idAncienMvtComptaMat, nouveauRegistreCave.MvtComptaMatId));
                    if (!brSauvegarde.IsSuccess)
                    {
                        return brSauvegarde;
                    }

                    MvtComptaMatService compta = new MvtComptaMatService();
                    // The third argument here is true, while the plain deletion in SupprimerMvt
                    // passes false.
                    compta.Supprimer(idAncienMvtComptaMat, out brService, true);

                    brSauvegarde.Merge(brService);
                    if (!brSauvegarde.IsSuccess)
                    {
                        return brSauvegarde;
                    }
                }


                //ici on met à jour les stock : 
                // on soustrait de nouvelles données les anciennes
                //NB : g_CCAStk ne contient pas de données de dépôts
                StockDAL.ModifierExterne(ancienMvsStock == null ? null : ancienMvsStock.MvtStockDetail, brMvtStock.Value == null ? null : brMvtStock.Value.MvtStockDetail, brSauvegarde, null);
                if (!brSauvegarde.IsSuccess)
                {
                    return brSauvegarde;
                }


                if (bGestionInventaire)
                {
                    // This call uses the rebuilt stock and compta-mat movements, and only when the
                    // preparation step allowed inventory handling.
                    inventairesService.GererInventairesPosterieurs(brMvtStock.Value, brEcritureComptaMat.Value, InventaireServices.ContexteSaisieEnum.Modification, brSauvegarde, fournisseurDonnees);
                    if (!brSauvegarde.IsSuccess)
                    {
                        return brSauvegarde;
                    }
                }

                if (brSauvegarde.IsSuccess)
                {
                    session.Complete();
                }
            }
            return brSauvegarde;
        }

        /// <summary>
        /// Ajouter les enregistrements comptaMat et stock suite à une création d'un nouveau registre de cave
        /// </summary>
        /// <remarks>
        /// comme ajoute aussi en interne les tables gc_cotat et gc_ecritures, nécessiter d'être dans une transaction
        /// </remarks>
        /// <param name="registreCave">le registre de cave</param>
        /// <param name="fournisseur">le fournisseur de données</param>
        /// <returns>idem au résultat métier d'une méthode (Success ou Failed)</returns>
        private static BusinessResult AjouterMvtStockComptaMat(RegistreCaveVente registreCave, FournisseurAchatVenteMvtComptaMat fournisseur)
        {
            BusinessResult brSauvegarde = new BusinessResult();
            BusinessResult br;
            using (GCDataAccessSession session = new GCDataAccessSession(brSauvegarde, typeof(RegistreCaveVenteService)))
            {
                //ECRITURE DECLARATION
                BusinessResult<MvtComptaMat> brEcritureComptaMat = EnregistrerComptaMat(registreCave, fournisseur);
                brSauvegarde.Merge(brEcritureComptaMat);


                //ECRITURE STOCK
                BusinessResult<MvtStock> brMvtStock = null;
                if (brSauvegarde.IsSuccess)
                {
                    // The stock movement is built with the id of the compta-mat entry that was
                    // just written, which links the two movements.
                    brMvtStock = RegistreCaveAchatVenteTransformation.VersMvtStock(brEcritureComptaMat.Value.Id, registreCave, fournisseur);
                    brSauvegarde.Merge(brMvtStock);

                    if (brSauvegarde.IsSuccess)
                    {
                        MvtStockService service = new MvtStockService();
                        Guid id;

                        service.SauverMvtStock(brMvtStock.Value, out id, out br);
                        brSauvegarde.Merge(br);
                    }
                    if (brSauvegarde.IsSuccess)
                    {
                        //fournisseur de données mvt déclaration : mise à jour du MvtComptaMatId
                        registreCave.MvtComptaMatId = brEcritureComptaMat.Value.Id;
                        // Both ids are copied to the register only after both movements are saved.
                        // The register header is written later in Sauver.
                        registreCave.MvtStockId = brMvtStock.Value.MvtStockId;
                    }

                    //cas de mouvement sans produit
                    if (brSauvegarde.IsSuccess && brMvtStock.Value != null && brMvtStock.Value.MvtStockDetail != null)
                    {
                        StockDAL.AjouterExterne(brMvtStock.Value.MvtStockDetail, brSauvegarde, fournisseur);
                    }
                    if (brSauvegarde.IsSuccess && brMvtStock.Value != null)
                    {
                        //gérer les inventaires postérieurs
                        InventaireServices inventairesService = new InventaireServices();
                        inventairesService.GererInventairesPosterieurs(brMvtStock.Value, brEcritureComptaMat.Value, InventaireServices.ContexteSaisieEnum.Ajout, brSauvegarde, fournisseur);

                    }

                }
                if (brSauvegarde.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brSauvegarde;
        }

        /// <summary>
        /// Méthode d'enregistrement dans la table gc_cotat
        /// </summary>
        private static BusinessResult<MvtComptaMat> EnregistrerComptaMat(RegistreCaveVente registreCaveVente, FournisseurAchatVenteMvtComptaMat fournisseurDonnees)
        {
            BusinessResult<MvtComptaMat> service = RegistreCaveAchatVenteTransformation.VersMvtComptaMat(registreCaveVente, fournisseurDonnees);
            BusinessResult br;
            // The entry is written only when there is at least one detail. Otherwise the
            // transformed movement is returned without being saved.
            if (service.IsSuccess && service.Value != null && service.Value.Details.IsNotNullOrEmpty() && service.Value.Details.Count > 0)
            {
                Guid idBToBA;
                MvtComptaMatService comptaService = new MvtComptaMatService();
                comptaService.AjouterEcriture(service.Value, out idBToBA, out br);
                service.Merge(br);
            }

            return service;
        }

        /// <summary>
        /// Modifier le mouvement de stock par rapport aux nouvelles valeurs du registre de cave
        /// </summary>
        /// <param name="registreCaveVente">le nouveau registre de cave</param>
        /// <param name="mvtComptaMatId">l'identifiant de la ligne gc_cotat à mettre à jour du nouveau registre de cave</param>
        /// <param name="ancienMvtStockId">l'id du mouvement de stock à mettre à jour (null si non existant)</param>
        /// <param name="fournisseurDonnees">le fournisseur de données commun aux mouvements comptaMat et stock</param>
        /// <returns>idem au résultat métier d'une méthode (Success ou Failed)</returns>
        private static BusinessResult<MvtStock> ModifierStockMvtAchatVente(RegistreCaveVente registreCaveVente, Guid mvtComptaMatId, Guid ancienMvtStockId, FournisseurAchatVenteMvtComptaMat fournisseurDonnees)
        {
            if (!ancienMvtStockId.IsNullOrEmpty())
            {
                // Reusing the old stock id makes the transformation produce a movement with the
                // same id. That movement is then modified rather than created again.
                registreCaveVente.MvtStockId = ancienMvtStockId;
            }

            BusinessResult<MvtStock> brMvtStockCreationCommande = RegistreCaveAchatVenteTransformation.VersMvtStock(mvtComptaMatId, registreCaveVente, fournisseurDonnees);
            if (brMvtStockCreationCommande.IsSuccess)
            {
                // An empty compta-mat id is stored as null instead of Guid.Empty.
                if (mvtComptaMatId.IsNullOrEmpty())
                {
                    brMvtStockCreationCommande.Value.MvtComptaMatId = null;
                }

                // The update happens only when the movement carries an id. A movement with no id
                // is returned without being saved.
                if (!brMvtStockCreationCommande.Value.MvtStockId.IsNullOrEmpty())
                {
                    //Existe :Suppression mouvement de stock pour pouvoir le re-créer : 
                    //Car registre de cave achat peut avoir 100 lignes de produits alors que bon externe stock achat peut en détenir 50,
                    //Lors de la modification après coup on risque de rajouter 50 lignes et donc ne jamrais pouvoir mettre à jour les lignes
                    MvtStockService stockService = new MvtStockService();
                    BusinessResult br;
                    stockService.ModifierMvtStock(brMvtStockCreationCommande.Value, out br);
                    brMvtStockCreationCommande.Merge(br);
                }
            }

            return brMvtStockCreationCommande;
        }

        /// <summary>
        /// Supprimer un registre de cave par id
        /// </summary>
        /// <param name="id">l'id du registre de cave à supprimer</param>
        /// <returns>Success ou échec</returns>
        public BusinessResult SupprimerParId(Guid id)
        {
            BusinessResult brSuppression = new BusinessResult();
            // Every deletion below runs in a single session, so the register, its movements,
            // external stock and inventories are removed together or not at all.
            using (GCDataAccessSession session = new GCDataAccessSession(brSuppression, typeof(RegistreCaveVenteService)))
            {
                //recharger le registre de cave ancienne version
                BusinessResult<RegistreCaveVente> brChargementRegistreCave = ChargerParId(id);
                brSuppression.Merge(brChargementRegistreCave);

                if (!brSuppression.IsSuccess || brChargementRegistreCave.Value == null)
                {
                    return brSuppression;
                }

                //valeur par défaut
                InventaireServices inventairesService = new InventaireServices();
                MvtStockService stockService = new MvtStockService();
                bool bGestionInventraires = false;
                //si des liaisons mvt stocks + mvt comptaMat sont bien renseignés, il n'y a aucun pb pour prévoir les modifications d'inventaire
                if (!brChargementRegistreCave.Value.MvtStockId.IsNullOrEmpty() && !brChargementRegistreCave.Value.MvtComptaMatId.IsNullOrEmpty())
                {
                    bGestionInventraires = inventairesService.PreparerGestionInventairesPosterieurs(brChargementRegistreCave.Value.MvtStockId, brChargementRegistreCave.Value.MvtComptaMatId, InventaireServices.ContexteSaisieEnum.Suppression, brSuppression);

                }

                // The stock movement is loaded before it is deleted because its details are still
                // needed afterwards to remove the external stock.
                MvtStock mvtStock = null;
                if (brSuppression.IsSuccess && !brChargementRegistreCave.Value.MvtStockId.IsNullOrEmpty())
                {
                    BusinessResult br;
                    mvtStock = stockService.ChargerMvtStock(brChargementRegistreCave.Value.MvtStockId, out br);
                    brSuppression.Merge(br);

                }

                if (brSuppression.IsSuccess)
                {
                    // Containers are removed first, then details, then the header, before the
                    // movements linked to it.
                    brSuppression.Merge(RegistreCaveVenteDAL.SupprimerListeContenantParRegistreCaveVenteId(id));
                }

                if (brSuppression.IsSuccess)
                {
                    brSuppression.Merge(RegistreCaveVenteDAL.SupprimerListeDetailParRegistreCaveVenteId(id));
                }

                if (brSuppression.IsSuccess)
                {
                    brSuppression.Merge(RegistreCaveVenteDAL.SupprimerParId(id));
                }

                //supprimer mvt stock et comptaMat
                if (brSuppression.IsSuccess)
                {
                    brSuppression.Merge(SupprimerMvt(brChargementRegistreCave.Value));
                }

                //supprimer les données externes
                if (brSuppression.IsSuccess && mvtStock != null)
                {
                    brSuppression.Merge(StockService.SupprimerExterne(mvtStock.MvtStockDetail, null));
                }

                //gérer les mise à jour des inventaires
                if (brSuppression.IsSuccess && bGestionInventraires)
                {
                    // The inventory update gets no movements here; it relies on the state prepared
                    // before the deletions.
                    inventairesService.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, brSuppression, null);
                }

                //complétion de session si tout bon
                if (brSuppression.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brSuppression;
        }

        /// <summary>
        /// Supprimer les mouvements de stock et comptaMat à partir du registre de cave
        /// </summary>
        /// <remarks>
        /// comme modifie en interne les tables gc_cotat et gc_ecritures, nécessiter d'être dans une transaction
        /// </remarks>
        /// <returns>idem au résultat métier d'une méthode (Success ou Failed)</returns>
        private static BusinessResult SupprimerMvt(RegistreCaveVente registreCaveVente)
        {
            BusinessResult brSuppression = new BusinessResult();
            BusinessResult br;

            //Suppression mvt stock
            if (!registreCaveVente.MvtStockId.IsNullOrEmpty())
            {
                // The stock movement is deleted before the compta-mat entry, and the compta-mat
                // entry is skipped if the stock deletion fails.
                new MvtStockService().SupprimerParId(registreCaveVente.MvtStockId, out br);
                brSuppression.Merge(br);
            }

            //Suppression mvt compta
            if (brSuppression.IsSuccess)
            {
                MvtComptaMatService compta = new MvtComptaMatService();

                if (!registreCaveVente.MvtComptaMatId.IsNullOrEmpty())
                {
                    compta.Supprimer(registreCaveVente.MvtComptaMatId, out br, false);
                    brSuppression.Merge(br);
                }
            }

            return brSuppression;
        }

        /// <summary>
        /// renseigner les données communes aux écritures de comptaMat et mouvements de stock
        /// </summary>
        /// <param name="registreCaveVente">le registre de cave avec toutes les propriétés nécessaires à la construction du fournisseur de données</param>
        private static BusinessResult<FournisseurAchatVenteMvtComptaMat> RenseignerFournisseurDonnees(RegistreCaveVente registreCaveVente)
        {
            RegistreCaveVenteTransformationBDD transfo = new RegistreCaveVenteTransformationBDD();
            //collecter les Ids dans les détails du registre de cave
            List<Guid> listProduitId = new List<Guid>();
            List<Guid> listLotId = new List<Guid>();
            List<Guid> listCondiId = new List<Guid>();
            List<Guid> listDepotId = new List<Guid>();
            List<Guid> listContenantId = new List<Guid>();
            List<Guid> listeCapsuleId = new List<Guid>();
            List<DepotSociete> listeDepotSociete = new List<DepotSociete>();
            // The lists hold unique ids taken from all detail lines, so that reference data is
            // loaded once per id.
            foreach (RegistreCaveVenteDetail detail in registreCaveVente.ListeVenteRegistreCaveDetail)
            {
                AjouterElement(listProduitId, detail.ProduitDetail.Id);
                AjouterElement(listCondiId, detail.ProduitDetail.CondiId);
                AjouterElement(listLotId, detail.ProduitDetail.LotId);
                AjouterElement(listDepotId, detail.DepotId);
                AjouterElement(listeCapsuleId, detail.CapsuleId);
                // Each company/depot pair is added only once per line's depot.
                if (listeDepotSociete.Find((DepotSociete ds) => registreCaveVente.SocieteId.IsEqual(ds.SocieteId) && detail.DepotId.IsEqual(ds.DepotId)) == null)
                {
                    listeDepotSociete.Add(new DepotSociete()
                    {
                        SocieteId = registreCaveVente.SocieteId,
                        DepotId = detail.DepotId
                    });
                }
                if (detail.ProduitDetail.ListeContenantId.Count > 0)
                {
                    foreach (Guid contenantId in detail.ProduitDetail.ListeContenantId)
                    {
                        if (listContenantId.IndexOf(contenantId) == -1)
                        {
                            listContenantId.Add(contenantId);
                        }
                    }
                }
            }

            // The register's own depot is added too, even when none of its lines use it.
            if (listeDepotSociete.Find((DepotSociete ds) => registreCaveVente.SocieteId.IsEqual(ds.SocieteId) && registreCaveVente.DepotId.IsEqual(ds.DepotId)) == null)
            {
                listeDepotSociete.Add(new DepotSociete()
                {
                    SocieteId = registreCaveVente.SocieteId,
                    DepotId = registreCaveVente.DepotId
                });
            }

            //La référence de pièce comptaMat
            string pieceReference = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceVente"), registreCaveVente.NrPiece);

            //alimenter le fournisseur de données avec les infos nécessaires
            BusinessResult<FournisseurAchatVenteMvtComptaMat> brTransfoFournisseur = transfo.AlimenterMvtAchatVenteFournisseurDonnees(listProduitId, listLotId, listCondiId,
                                                                                                                                      listDepotId, listeDepotSociete, listeCapsuleId, pieceReference);

            //récupérer le dictionnaire des codes contenants en BDD
            if (brTransfoFournisseur.IsSuccess)
            {
                BusinessResult<Dictionary<Guid, string>> brCodeContenant = SharedServiceProviderHelper<IContenantService>.Instance
                                                                           .ChargerCodesContenantsDepuisListeId(listContenantId);

                brTransfoFournisseur.Merge(brCodeContenant);

                if (brTransfoFournisseur.IsSuccess && brCodeContenant.Value != null)
                {
                    foreach (KeyValuePair<Guid, string> pair in brCodeContenant.Value)
                    {
                        // Dictionary.Add throws if the key is already present, so
                        // ListeCodeContenant must not already hold these container ids.
                        brTransfoFournisseur.Value.ListeCodeContenant.Add(pair.Key, pair.Value);
                    }
                }
            }


            //recompléter les informations sur les sites depuis la séquence (navigation) : sites/dépôts
            if (brTransfoFournisseur.IsSuccess)
            {
                BusinessResult br;
                transfo.CompleterDonneesComptaMat(brTransfoFournisseur.Value, listeDepotSociete, registreCaveVente.Dt, out br);
                brTransfoFournisseur.Merge(br);
            }

            return brTransfoFournisseur;
        }

        /// <summary>
        /// ajouter un identifiant à la liste si il n'existe pas déjà
        /// </summary>
        /// <param name="liste">liste dans laquelle on ajoute l'id</param>
        /// <param name="nouvelId">identifiant à ajouter</param>
        private static void AjouterElement(List<Guid> liste, Guid? nouvelId)
        {
            // Null and empty ids are skipped, and duplicates are ignored. For example, lines with
            // lots A, A and null give a list containing only A.
            if (!nouvelId.IsNullOrEmpty() && liste.IndexOf(nouvelId.Value) == -1)
            {
                liste.Add(nouvelId.Value);
            }
        }

        /// <summary>
        /// effectuer la suppression des registres et de leurs détails trop anciens
        /// </summary>
        public static BusinessResult<int> PurgerHistoriqueVenteRegistreCave(DateTime dtSuppression, Guid entrepriseId)
        {
            BusinessResult<int> brPurgeHistoriqueRegistreCaveVente = new BusinessResult<int>();
            using (GCDataAccessSession session = new GCDataAccessSession(brPurgeHistoriqueRegistreCaveVente, typeof(RegistreCaveVenteService)))
            {
                //supprimer en premier les les têtes de contenants liés aux registres de caves concernés par la purge
                brPurgeHistoriqueRegistreCaveVente.Merge(RegistreCaveVenteDAL.PurgerHistoriqueVenteRegistreCaveDetailContenant(dtSuppression, entrepriseId));

                //supprimer ensuite les détails liés aux registres de caves concernés par la purge
                if (brPurgeHistoriqueRegistreCaveVente.IsSuccess)
                {
                    brPurgeHistoriqueRegistreCaveVente.Merge(RegistreCaveVenteDAL.PurgerHistoriqueVenteRegistreCaveDetail(dtSuppression, entrepriseId));

                    if (brPurgeHistoriqueRegistreCaveVente.IsSuccess)
                    {
                        //supprimer ensuite les en-têtes des registres de caves concernés par la purge
                        brPurgeHistoriqueRegistreCaveVente = RegistreCaveVenteDAL.PurgerHistoriqueVenteRegistreCave(dtSuppression, entrepriseId);
                    }

                }

                //complétion de session si tout bon
                if (brPurgeHistoriqueRegistreCaveVente.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brPurgeHistoriqueRegistreCaveVente;
        }

        /// <summary>
        /// effectuer le compte du nombre d'enregistrement à purger
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            // The count is read directly, with no session.
            return RegistreCaveVenteDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
    }
}
