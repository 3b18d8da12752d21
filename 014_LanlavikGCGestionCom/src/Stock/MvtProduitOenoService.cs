namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;  
    using Lanlavik.ServiceModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common; 

    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.Cuverie.Parametres;

    using Lanlavik.GC.GestionCom.Stock.DAL;

    public class MvtProduitOenoService : ServiceBase, IMvtProduitOenoService
    {
        #region Méthodes publiques

        /// <summary>
        /// Charger en fonction de l'id du mouvement de douane
        /// </summary>
        /// <param name="mvtProduitOenoId">L'id du MvtProduitOeno à charger</param>
        /// <returns> DomainObject du MvtProduitOeno</returns>
        public BusinessResult<MvtProduitOeno> ChargerMvtProduitOenoParId(Guid mvtProduitOenoId)
        {
            return MvtProduitOenoDAL.ChargerMvtProduitOenoParId(mvtProduitOenoId, false);  
        }

        /// <summary>
        /// Charger en fonction du critere du filtre
        /// </summary>
        /// <param name="filtre">Filtre MvtProduitOeno</param>
        /// <returns>Renvoie la liste du résultat</returns>
        public BusinessResult<List<MvtProduitOeno>> ChargerMvtProduitOenoAvecFiltre(MvtProduitOenoFiltre filtre)
        {
            return MvtProduitOenoDAL.ChargerMvtProduitOenoAvecFiltre(filtre);
        }

        /// <summary>
        /// Supprimer un mouvement de produit oenologique
        /// </summary>
        /// <param name="mvtProduitOenoId">L'Id du mouvement de produit Oenologique à supprimer</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult SupprimerMvtProduitOenoParId(Guid mvtProduitOenoId)
        {
            BusinessResult valRet = new BusinessResult();
            BusinessResult<MvtProduitOeno> mvtProduitOenoResult = ChargerMvtProduitOenoParId(mvtProduitOenoId);
            valRet.Merge(mvtProduitOenoResult);
           
            // A missing movement is not an error: when the load succeeds with a null value,
            // nothing is deleted and a successful result is returned.
            if ((valRet.IsSuccess) && (mvtProduitOenoResult.Value != null))
            {
                using (GCDataAccessSession session = new GCDataAccessSession(valRet, typeof(MvtProduitOenoService)))
                {
                    // cas gestion des inventaires posterieurs
                    BusinessResult<bool> gererInvPosterieurResult = new BusinessResult<bool>();
                    if (valRet.IsSuccess)
                    {
                        // This must run before anything is deleted, because the preparation reads
                        // the stock movement and the accounting entry that the later steps remove.
                        // The flag it returns is passed on to SupprimerMvtStockEtComptaMat.
                        gererInvPosterieurResult = PreparerMajInventairesPosterieursEnContexteSuppression(mvtProduitOenoResult.Value);
                        valRet.Merge(gererInvPosterieurResult);
                    }

                    // recuperation du mvt de stock à supprimer
                    BusinessResult<MvtStock> mvtStockAsupprimerResult = new BusinessResult<MvtStock>();
                    if (valRet.IsSuccess)
                    {
                        // The stock movement is loaded before deletion so that its details can
                        // still be given to StockDAL.SupprimerExterne once the row itself is gone.
                        // When MvtStockId is null the value stays null and the external removal is
                        // skipped.
                        mvtStockAsupprimerResult = ChargerMvtStock(mvtProduitOenoResult.Value.MvtStockId);
                        valRet.Merge(mvtStockAsupprimerResult);
                    }

                    // Suppression de l'entité 
                    if (valRet.IsSuccess)
                    {
                        valRet.Merge(MvtProduitOenoDAL.SupprimerMvtProduitOenoParId(mvtProduitOenoId));
                    }

                    if (valRet.IsSuccess)
                    {
                        // Only details whose product carries at least one container have
                        // traceability rows, so only their ids are listed here.
                        List<Guid> listeStockMetierId = DonnerListeStockMetierId(mvtProduitOenoResult.Value);
                        valRet.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(listeStockMetierId, null, true));
                    }

                    if (valRet.IsSuccess)
                    {
                        // Stock and accounting records are removed after the movement itself and
                        // its traceability rows. The inventory flag and the stock movement come
                        // from the steps taken before the deletion.
                        valRet.Merge(SupprimerMvtStockEtComptaMat(mvtProduitOenoResult.Value, gererInvPosterieurResult.Value, mvtStockAsupprimerResult.Value));
                    }

                    if (valRet.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return valRet;
        }

        /// <summary>
        /// Enregistrer un mouvement de produit oenologique
        /// </summary>
        /// <param name="mvtProduitOeno">Le mouvement de produit oenologique</param>
        /// <returns>le mouvement de produit oenologique enregistré</returns>
        public BusinessResult<MvtProduitOeno> SauverMvtProduitOeno(MvtProduitOeno mvtProduitOeno)
        {
            BusinessResult<MvtProduitOeno> valRet = new BusinessResult<MvtProduitOeno>();

            if (mvtProduitOeno == null)
            {
                // A null movement throws instead of returning a failed result, so callers see an
                // exception rather than a BusinessResult.
                throw new ArgumentNullException("mvtProduitOeno");
            }

            using (GCDataAccessSession session = new GCDataAccessSession(valRet, typeof(MvtProduitOenoService)))
            {
                // Verification: la pièce de mvt existe deja?
                BusinessResult<bool> mvtProduitOenoExiste = MvtProduitOenoDAL.ExisterMvtProduitOeno(mvtProduitOeno.Id);
                valRet.Merge(mvtProduitOenoExiste);
                if (valRet.IsSuccess == false)
                {
                    return valRet;
                }

                // Recupération du prochain numero de piece.
                if (mvtProduitOeno.NrPiece <= 0)
                {
                    ParamStockService paramStockService = new ParamStockService();
                    // The number is taken and the counter incremented inside this session. If a
                    // later step fails and the session does not complete, the increment goes back
                    // with the rest, provided the parameter service joins the same session.
                    mvtProduitOeno.NrPiece = paramStockService.RenvoyerEtIncrementerNrPiece(mvtProduitOeno.NrPiece, out var innerFault);
                    valRet.Merge(innerFault);
                    if (valRet.IsSuccess == false)
                    {
                        return valRet;
                    }
                }

                // Récupération des données fournisseurs
                BusinessResult<FournisseurProduitOenoMvtComptaMat> fournisseurDonneesResult = RenseignerFournisseurDonnees(mvtProduitOeno);
                valRet.Merge(fournisseurDonneesResult);
                if (valRet.IsSuccess == false)
                {
                    return valRet;
                }

                // Récupération des Pdts Oeno
                List<PdtOeno> listeProduitOeno = new List<PdtOeno>();

                // Products are loaded in the same order as the details, so listeProduitOeno lines
                // up with Details by index. The first failed load stops the save before anything
                // is written.
                foreach (MvtProduitOenoDetail detail in mvtProduitOeno.Details)
                {
                    PdtOeno pdtOeno = SharedServiceProviderHelper<IProduitOenologiqueService>.Instance
                                                .ChargerProduitOenologiqueParId(detail.ProduitOenoId, out var innerFault);
                    listeProduitOeno.Add(pdtOeno);
                    valRet.Merge(innerFault);
                    if (valRet.IsSuccess == false)
                    {
                        return valRet;
                    }
                }

                // Ajout / Modification
                if (mvtProduitOenoExiste.Value)
                {
                    valRet.Merge(ModifierMvtsProduitOeno(mvtProduitOeno, fournisseurDonneesResult.Value, listeProduitOeno));
                }
                else
                {
                    valRet.Merge(AjouterMvtProduitOeno(mvtProduitOeno, fournisseurDonneesResult.Value, listeProduitOeno));
                }

                if (valRet.IsSuccess == false)
                {
                    return valRet;
                }

                // Renvoyer le mvt produit Oeno enregistrer
                BusinessResult<MvtProduitOeno> mvtProduitOenoEn = ChargerMvtProduitOenoParId(mvtProduitOeno.Id);
                valRet.Merge(mvtProduitOenoEn);
                valRet.Value = mvtProduitOenoEn.Value;

                if (valRet.IsSuccess)
                {
                    session.Complete();
                }
            }

            return valRet;
        }

        /// <summary>
        /// Prépare l'info a passer au service de gestion dde Inventaire posteieur pour les mvt produtis oeno
        /// </summary>
        /// <param name="mvtProduitOeno">mvtProduitOeno a supprimer</param>
        /// <returns>une valeur a true si le service doit efectivement être appelé</returns>
        private static BusinessResult<bool> PreparerMajInventairesPosterieursEnContexteSuppression(MvtProduitOeno mvtProduitOeno)
        {
            var valret = new BusinessResult();
            bool gererInvPosterieur = false;
            InventaireServices invService = new InventaireServices();
            BusinessResult<bool> valret2 = new BusinessResult<bool>();

            // The inventory service is asked only when the movement has both a stock movement and
            // an accounting entry. Otherwise the result is false with no error, and later
            // inventories are not corrected.
            if (mvtProduitOeno.MvtStockId != null)
            {
                if (mvtProduitOeno.MvtComptaMatId != null)
                {
                    gererInvPosterieur = invService.PreparerGestionInventairesPosterieurs(
                                mvtProduitOeno.MvtStockId.Value, mvtProduitOeno.MvtComptaMatId.Value,
                                InventaireServices.ContexteSaisieEnum.Suppression, valret);
                    valret2.Merge(valret);
                }
            }
            valret2.Value = gererInvPosterieur;

            return valret2;
        }

        /// <summary>
        /// Charger un mouvement de stock
        /// </summary>
        /// <param name="mvtStockId">Id du mouvement de stock</param>
        /// <returns>Le mouvement de stock</returns>
        private static BusinessResult<MvtStock> ChargerMvtStock(Guid? mvtStockId)
        {
            var valret = new BusinessResult<MvtStock>();
            using (GCDataAccessSession session = new GCDataAccessSession(valret, typeof(MvtProduitOenoService)))
            {
                if (mvtStockId != null)
                {
                    MvtStockService mvtStockService = new MvtStockService();
                    MvtStock mvtStockASupprimer = mvtStockService.ChargerMvtStock(mvtStockId.Value, out var innerFault);
                    valret.Merge(innerFault);
                    valret.Value = mvtStockASupprimer;
                }

                if (valret.IsSuccess)
                {
                    session.Complete();
                }
            }

            return valret;
        }

        /// <summary>
        /// Supprimer les mouvement de stock et de comptamat
        /// </summary>
        /// <param name="mvtProduitOeno">le mouvement de produit oenologique a supprimer</param>
        /// <param name="gererInvPosterieur">Gestion du service d'inventaire posterieur</param>
        /// <param name="mvtStockASupprimer">Le mouvement de stock a suppimrer</param>
        /// <returns>Le BusinessResult</returns>
        private static BusinessResult SupprimerMvtStockEtComptaMat(MvtProduitOeno mvtProduitOeno, bool gererInvPosterieur, MvtStock mvtStockASupprimer)
        {
            var valret = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(valret, typeof(MvtProduitOenoService)))
            {
                # region Initialisation des services requis
                InventaireServices invService = new InventaireServices();
                MvtStockService mvtStockService = new MvtStockService();
                # endregion


                if (mvtProduitOeno.MvtStockId != null)
                {
                    mvtStockService.SupprimerParId(mvtProduitOeno.MvtStockId.Value, out var innerFault);
                    valret.Merge(innerFault);
                }

                if (valret.IsSuccess)
                {
                    MvtComptaMatService mvtCompta = new MvtComptaMatService();
                    if (mvtProduitOeno.MvtComptaMatId != null)
                    {
                        // False is passed here, while MiseEnCoherenceDesDonnees passes true when
                        // it replaces an older entry. The two deletion paths are meant to behave
                        // differently.
                        mvtCompta.Supprimer(mvtProduitOeno.MvtComptaMatId.Value, out var innerFault, false);
                        valret.Merge(innerFault);
                    }
                }

                if (valret.IsSuccess && mvtStockASupprimer != null)
                {
                    StockDAL.SupprimerExterne(mvtStockASupprimer.MvtStockDetail, valret);
                }

                // Appel du service d'inventaire posterieur
                if (valret.IsSuccess && gererInvPosterieur)
                {
                    // The inventory data was captured by PreparerGestionInventairesPosterieurs
                    // before the deletions, which is why null movements are passed here.
                    invService.GererInventairesPosterieurs(null, null,
                     InventaireServices.ContexteSaisieEnum.Suppression, valret);
                }

                if (valret.IsSuccess)
                {
                    session.Complete();
                }
            }

            return valret;
        }

        /// <summary>
        /// Modifier mouvement de produit oenologique
        /// </summary>
        /// <param name="mvtProduitOeno">Mouvement de produit oenologique a modifier</param>
        /// <param name="fournisseurDonnees">FournisseurProduitOenoMvtComptaMat alimenté</param>
        /// <param name="listeProduitOeno">Liste des produits oeno du mvtProduitOeno</param>
        /// <returns>Résultat de l'opération</returns>
        private BusinessResult ModifierMvtsProduitOeno(MvtProduitOeno mvtProduitOeno, FournisseurProduitOenoMvtComptaMat fournisseurDonnees, List<PdtOeno> listeProduitOeno)
        {
            var valret = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(valret, typeof(MvtProduitOenoService)))
            {
                // Récupération des id de mouvement antérieurs
                BusinessResult<MvtProduitOeno> ancienMvtProduitOenoResult = ChargerMvtProduitOenoParId(mvtProduitOeno.Id);
                valret.Merge(ancienMvtProduitOenoResult);
                if (valret.IsSuccess == false)
                {
                    return valret;
                }

                Guid ancienMvtComptaMatId = Guid.Empty;
                Guid ancienMvtStockId = Guid.Empty;

                if (ancienMvtProduitOenoResult.Value != null)
                {
                    ancienMvtComptaMatId = RechercherAncienMvtComptaMatId(ancienMvtProduitOenoResult.Value);
                    ancienMvtStockId = RechercherAncienMvtStockId(ancienMvtProduitOenoResult.Value);
                }

                // Gérer inventaires postérieurs
                InventaireServices invService = new InventaireServices();
                bool gererInvPosterieur = false;

                // on teste si un des pdt oeno est géré en stock. Meme s'il a été dévalidé pour éviter une aberration
                // Exemple : SO2 a été dévalidé. Si on analyse pas la liste de produit oeno on recréé le MVT de stock à vide
                if (listeProduitOeno.Find(x => x.GestionStock == true) != null)
                {
                    gererInvPosterieur = invService.PreparerGestionInventairesPosterieurs(
                        ancienMvtStockId, ancienMvtComptaMatId,
                        InventaireServices.ContexteSaisieEnum.Modification, valret);
                }
                else if (ancienMvtProduitOenoResult.Value != null && !GuidHelper.IsNullOrEmpty(ancienMvtStockId) && valret.IsSuccess)
                {
                    BusinessResult<bool> gererInvPosterieurResult = PreparerMajInventairesPosterieursEnContexteSuppression(ancienMvtProduitOenoResult.Value);
                    gererInvPosterieur = gererInvPosterieurResult.Value;
                    valret.Merge(gererInvPosterieurResult);
                }

                if (valret.IsSuccess == false)
                {
                    return valret;
                }

                // Charger l'ancien mvt de stock, autrement dit le mvt antérieur.
                BusinessResult<MvtStock> ancienMvtStockResult = new BusinessResult<MvtStock>();

                if (GuidHelper.IsNullOrEmpty(ancienMvtStockId) == false)
                {
                    // The old stock movement is loaded before ModifierStockMvtProduitOeno
                    // overwrites it, so that MiseEnCoherenceDesDonnees can compare the old lines
                    // with the new ones.
                    ancienMvtStockResult = ChargerMvtStock(ancienMvtStockId);
                    valret.Merge(ancienMvtStockResult);
                }
                
                if (valret.IsSuccess == false)
                {
                    return valret;
                }

                // Modification comptamat
                BusinessResult<MvtComptaMat> ecritureComptaMatResult = null;
                // A new accounting entry is written here. The old one is deleted only later, in
                // MiseEnCoherenceDesDonnees, and only if the new entry has details.
                ecritureComptaMatResult = EnregistrerComptaMat(mvtProduitOeno, fournisseurDonnees);
                valret.Merge(ecritureComptaMatResult);
                if (valret.IsSuccess == false)
                {
                    return valret;
                }

                // Modification mvt de stock
                BusinessResult<MvtStock> modifStockResult = ModifierStockMvtProduitOeno(mvtProduitOeno, ecritureComptaMatResult.Value.Id, ancienMvtStockId, fournisseurDonnees, listeProduitOeno);
                valret.Merge(modifStockResult);

                if (valret.IsSuccess == false)
                {
                    return valret;
                }

                // Returns the ids of the old details that had traceability rows.
                // SupprimerStockMetierDetail then removes those whose detail no longer exists.
                BusinessResult<List<Guid>> listeStockMetierIdAncienMvtProduitOenoResult = MAJStocksMetier(ancienMvtProduitOenoResult.Value, mvtProduitOeno);

                valret.Merge(listeStockMetierIdAncienMvtProduitOenoResult);

                if (valret.IsSuccess == false)
                {
                    return valret;
                }

                // Modifier le mouvement de produit Oenologique
                valret.Merge(ModifierMvtProduitOeno(modifStockResult.Value, mvtProduitOeno));

                if (valret.IsSuccess == false)
                {
                    return valret;
                }

                    // Supprimer les AncienMvtProduitOenoDetail
                valret.Merge(SupprimerStockMetierDetail(mvtProduitOeno,  listeStockMetierIdAncienMvtProduitOenoResult.Value));
               

                if (valret.IsSuccess == false)
                {
                    return valret;
                }

                // Supprimer le mouvement de stock injustifié
                if (
                    (listeProduitOeno.Find(x => x.GestionStock == true) == null) &&
                    (ancienMvtProduitOenoResult.Value != null) &&
                    !GuidHelper.IsNullOrEmpty(ancienMvtProduitOenoResult.Value.MvtStockId)  
                    && valret.IsSuccess)
                {
                    // Removes the stock movement and accounting entry that are left without a
                    // stock-managed product. The inventory flag comes from the deletion-context
                    // preparation above.
                    valret.Merge( SupprimerMvtStockEtComptaMat(ancienMvtProduitOenoResult.Value, gererInvPosterieur, ancienMvtStockResult.Value));
                }

                // MAJ de l'ancien mvt comptamat dont devient le nouveau mvt comptamat...
                // ...en spécifiant le nouveau flux du migratool de mini stock ( bloquéer le mini stock vers compmat sauf pour le mvt d'inventaire)
                // ...en réalisant l'appel au gestion d'inventaire posterieur si nécessaire
                valret.Merge(MiseEnCoherenceDesDonnees(ancienMvtComptaMatId, ancienMvtStockResult.Value, modifStockResult.Value, ecritureComptaMatResult.Value, fournisseurDonnees, gererInvPosterieur));

                if (valret.IsSuccess)
                {
                    session.Complete();
                }
            }

            return valret;
        }

        /// <summary>
        /// Rechercher l'id de l'ancien Id mvt comptamat
        /// </summary>
        /// <param name="ancienMvtProduitOeno">Ancien mvt produit oeno</param>
        /// <returns>Id de l'ancien mvt comptamat</returns>
        private static Guid RechercherAncienMvtComptaMatId(MvtProduitOeno ancienMvtProduitOeno)
        {
            Guid ancienMvtComptaMatId = Guid.Empty;
            if (!GuidHelper.IsNullOrEmpty(ancienMvtProduitOeno.MvtComptaMatId))
            {
                if (ancienMvtProduitOeno.MvtComptaMatId != null)
                {
                    ancienMvtComptaMatId = ancienMvtProduitOeno.MvtComptaMatId.Value;
                }
            }

            return ancienMvtComptaMatId;
        }

        /// <summary>
        /// Rechercher l'id de l'ancien Id mvt stock
        /// </summary>
        /// <param name="ancienMvtProduitOeno">Ancien mvt produit oeno</param>
        /// <returns>Id de l'ancien mvt stock</returns>
        private static Guid RechercherAncienMvtStockId(MvtProduitOeno ancienMvtProduitOeno)
        {
            Guid ancienMvtStockId = Guid.Empty;
            if (!GuidHelper.IsNullOrEmpty(ancienMvtProduitOeno.MvtStockId))
            {
                if (ancienMvtProduitOeno.MvtStockId != null)
                {
                    ancienMvtStockId = ancienMvtProduitOeno.MvtStockId.Value;
                }
            }

            return ancienMvtStockId;
        }

        /// <summary>
        /// Toutes les modifications de données sur la source d'origine
        /// </summary>
        /// <param name="ancienMvtComptaMatId">Id de l'ancien mvt comptaMat</param>
        /// <param name="ancienMvtStock">Ancien mvt de stock</param>
        /// <param name="mvtStock">Nouveau mvt de stock</param>
        /// <param name="mvtComptaMat">Nouveau mvt comptaMat</param>
        /// <param name="fournisseurDonnees">Fourisseur de donnée</param>
        /// <param name="gererInvPosterieur">Gestioon de l'inventaire posterieur</param>
        /// <returns>résultat de l'opétaion</returns>
        private static BusinessResult MiseEnCoherenceDesDonnees(
            Guid ancienMvtComptaMatId,
            MvtStock ancienMvtStock, MvtStock mvtStock,
            MvtComptaMat mvtComptaMat,
            FournisseurProduitOenoMvtComptaMat fournisseurDonnees,
            bool gererInvPosterieur)
        {
            var valret = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(valret, typeof(MvtProduitOenoService)))
            {
                var invService = new InventaireServices();

                // Suppression de l'ancienne écriture
                if ((mvtComptaMat.Details.Count != 0) && (ancienMvtComptaMatId != Guid.Empty))
                {
                    MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                    mvtComptaMatService.Supprimer(ancienMvtComptaMatId, out var innerFault, true);
                    valret.Merge(innerFault);
                    if (valret.IsSuccess == false)
                    {
                        return valret;
                    }
                }

                if (mvtStock.MvtStockDetail.Count != 0)
                {
                    List<MvtStockDetail> listAncienMvtStockDetail = null;
                    if(ancienMvtStock != null)
                    {
                        listAncienMvtStockDetail = ancienMvtStock.MvtStockDetail;
                    }
                    // A null old list is passed when there was no earlier stock movement, which
                    // lets the external update treat every line as new.
                    StockDAL.ModifierExterne(listAncienMvtStockDetail, mvtStock.MvtStockDetail, valret);
                    if (valret.IsSuccess == false)
                    {
                        return valret;
                    }

                    // Appel du service d'inventaire posterieur
                    if (gererInvPosterieur)
                    {
                        invService.GererInventairesPosterieurs(mvtStock, mvtComptaMat, InventaireServices.ContexteSaisieEnum.Modification, valret, fournisseurDonnees);


                        if (valret.IsSuccess == false)
                        {
                            return valret;
                        }
                    }
                }
                if (valret.IsSuccess)
                {
                    session.Complete();
                }
            }

            return valret;
        }

        /// <summary>
        /// Modifier mouvement de produit oenologique
        /// </summary>
        /// <param name="mvtStock">Mouvement de stock de mouvement de produit oenologique</param>
        /// <param name="mvtProduitOeno">Mouvement de produit oenologique a modifier</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult ModifierMvtProduitOeno(MvtStock mvtStock, MvtProduitOeno mvtProduitOeno)
        {
            var valret = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(valret, typeof(MvtProduitOenoService)))
            {

                if (mvtStock.MvtStockDetail.Count != 0)
                {
                    mvtProduitOeno.MvtStockId = mvtStock.MvtStockId;
                    mvtProduitOeno.MvtComptaMatId = mvtStock.MvtComptaMatId;
                }
                else
                {
                    mvtProduitOeno.MvtStockId = null;
                    mvtProduitOeno.MvtComptaMatId = null;
                }

                valret.Merge(MvtProduitOenoDAL.ModifierMvtProduitOeno(mvtProduitOeno));
                if (valret.IsSuccess)
                {
                    session.Complete();
                }
            }

            return valret;
        }

        /// <summary>
        ///  Met a jour des stocks metiers
        /// </summary>
        /// <param name="ancienMvtProduitOen">L'ancien mvtProduitOeno avant modification</param>
        /// <param name="mvtProduitOeno">le nouveau mvt de produit oeno modifié</param>
        /// <returns>un objet busniessresult contenant la liste des ids de stockmetier supprimés qui n'étaient pas présent dans le ancienProduitOeno</returns>
        private static BusinessResult<List<Guid>> MAJStocksMetier(MvtProduitOeno ancienMvtProduitOen, MvtProduitOeno mvtProduitOeno)
        {
            BusinessResult<List<Guid>> valret = new BusinessResult<List<Guid>>();
            using (GCDataAccessSession sessionMajFiches = new GCDataAccessSession(valret, typeof(MvtProduitOenoService)))
            {

                List<Guid> listeStockMetierId = DonnerListeStockMetierId(ancienMvtProduitOen);
                valret.Value = listeStockMetierId;

                // False is passed here, while SupprimerStockMetierDetail passes true for ids that
                // belong to no current detail.
                valret.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(listeStockMetierId, null, false));
                if (valret.IsSuccess == false)
                {
                    return valret;
                }

                valret.Merge(AjouterMvtStockMetier(mvtProduitOeno));
                if (valret.IsSuccess == false)
                {
                    return valret;
                }


                if (valret.IsSuccess)
                {
                    sessionMajFiches.Complete();
                }
            }

            return valret;
        }

        /// <summary>
        /// Supprimer le stockMetier des fiches détail
        /// </summary>
        /// <param name="mvtProduitOeno">Le mouvement de produit oenologique contenant les nouvelles infos</param>
        /// <param name="listeStockMetierIdAncienMvtProduitOeno">La liste des StockMetierId de l'ancien mvt de produit oenologique</param>
        /// <returns>BusniessResult</returns>
        private static BusinessResult SupprimerStockMetierDetail(MvtProduitOeno mvtProduitOeno, List<Guid> listeStockMetierIdAncienMvtProduitOeno)
        {
            BusinessResult valret = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(valret, typeof(MvtProduitOenoService)))
            {
                List<Guid>  listeIdMvtProduitOenoDetail = DonnerListeIdMvtProduitOenoDetail(mvtProduitOeno.Details);
                listeStockMetierIdAncienMvtProduitOeno.RemoveAll(d => listeIdMvtProduitOenoDetail.IndexOf(d) != -1);

                if (listeStockMetierIdAncienMvtProduitOeno.Count > 0)
                {
                    // The list is assigned rather than merged, so this result replaces the default
                    // one.
                    valret = MvtStockMetierService.SupprimerListeMvtStockMetierDetail(listeStockMetierIdAncienMvtProduitOeno, null, true);
                }

                if (valret.IsSuccess)
                {
                    session.Complete();
                }
            }

            return valret;
        }

        /// <summary>
        /// Ajouter mouvement de produit oenologique
        /// </summary>
        /// <param name="mvtProduitOeno">Mouvement de produit oenologique d'aimentation</param>
        /// <param name="fournisseurDonnees">FournisseurProduitOenoMvtComptaMat alimenté</param>
        /// <param name="listeProduitOeno">Liste des produits oeno du mvtProduitOeno</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult AjouterMvtProduitOeno(MvtProduitOeno mvtProduitOeno, FournisseurProduitOenoMvtComptaMat fournisseurDonnees, List<PdtOeno> listeProduitOeno)
        {
            var valret = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(valret, typeof(MvtProduitOenoService)))
            {
                // Enregistrement de l'écriture de compta matière prête à saisir.
                BusinessResult<MvtComptaMat> ecritureComptaMatResult = EnregistrerComptaMat(mvtProduitOeno, fournisseurDonnees);
                valret.Merge(ecritureComptaMatResult);
                if (valret.IsSuccess == false)
                {
                    return valret;
                }

                // Transformer le mouvement de produit oenologique en mouvement de stock
                BusinessResult<MvtStock> mvtStockResult = MvtProduitOenoTransformation.VersMvtStock(ecritureComptaMatResult.Value.Id, mvtProduitOeno, fournisseurDonnees, listeProduitOeno);
                valret.Merge(mvtStockResult);

                // Enregistrer le produit Oeno en mvtStock
                if (valret.IsSuccess && mvtStockResult.Value.MvtStockDetail.Count != 0)
                {
                    // An empty accounting id is stored as null rather than Guid.Empty, so the
                    // stock movement does not point to a non-existent entry.
                    if (GuidHelper.IsNullOrEmpty(mvtStockResult.Value.MvtComptaMatId))
                    {
                        mvtStockResult.Value.MvtComptaMatId = null;
                    }
                    MvtStockService mvtStockService = new MvtStockService();
                    mvtStockService.SauverMvtStock(mvtStockResult.Value, out var mnewMvtStockId, out var innerFault);
                    valret.Merge(innerFault);
                }

                if (valret.IsSuccess)
                {
                    valret.Merge(AjouterMvtStockMetier(mvtProduitOeno));
                }

                if (valret.IsSuccess == false)
                {
                    return valret;
                }

                // Ajouter un mouvement de produit Oenologique
                if (mvtStockResult.Value.MvtStockDetail.Count != 0)
                {
                    if (GuidHelper.IsNullOrEmpty(mvtStockResult.Value.MvtComptaMatId))
                    {
                        mvtProduitOeno.MvtComptaMatId = null;
                    }
                    else
                    {
                        mvtProduitOeno.MvtComptaMatId = ecritureComptaMatResult.Value.Id;
                    }

                    mvtProduitOeno.MvtStockId = mvtStockResult.Value.MvtStockId;
                }

                valret.Merge(MvtProduitOenoDAL.AjouterMvtProduitOeno(mvtProduitOeno));

                if (valret.IsSuccess && mvtStockResult.Value!= null && mvtStockResult.Value.MvtStockDetail != null)
                {
                    StockDAL.AjouterExterne(mvtStockResult.Value.MvtStockDetail, valret, fournisseurDonnees);
                }

                if (valret.IsSuccess == false)
                {
                    return valret;
                }

                // Appel du service d'inventaire posterieur
                InventaireServices invService = new InventaireServices();
                // This runs even when no stock movement was saved. It is given the transformed
                // stock movement and the accounting entry as they stand.
                invService.GererInventairesPosterieurs(mvtStockResult.Value, ecritureComptaMatResult.Value,
                 InventaireServices.ContexteSaisieEnum.Ajout, valret, fournisseurDonnees);

                if (valret.IsSuccess)
                {
                    session.Complete();
                }
            }

            return valret;
        }

        /// <summary>
        /// Modifier stock de mouvement de produit oenologique
        /// </summary>
        /// <param name="mvtProduitOeno">Mouvement de produit oenologique a modifier</param>
        /// <param name="mvtComptaMatId">Id du mvt comptamat</param>
        /// <param name="ancienMvtStockId">Ancien Id mvt de stock</param>
        /// <param name="fournisseurDonnees">FournisseurProduitOenoMvtComptaMat alimenté</param>
        /// <param name="listeProduitOeno">Liste des produits oeno du mvtProduitOeno</param>
        /// <returns> Résultat de l'opération</returns>
        private static BusinessResult<MvtStock> ModifierStockMvtProduitOeno(MvtProduitOeno mvtProduitOeno, Guid mvtComptaMatId, Guid ancienMvtStockId, FournisseurProduitOenoMvtComptaMat fournisseurDonnees, List<PdtOeno> listeProduitOeno)
        {
            if (!GuidHelper.IsNullOrEmpty(ancienMvtStockId))
            {
                mvtProduitOeno.MvtStockId = ancienMvtStockId;
            }

            // Récupérer les données antérieures avant la modification et transformer le mouvement de produit oenologique en mouvement de stock
            BusinessResult<MvtStock> mvtStockResult = MvtProduitOenoTransformation.VersMvtStock(mvtComptaMatId, mvtProduitOeno, fournisseurDonnees, listeProduitOeno);
            // An empty accounting id, meaning the entry had no details, is stored as null on the
            // stock movement.
            if (GuidHelper.IsNullOrEmpty(mvtComptaMatId))
            {
                mvtStockResult.Value.MvtComptaMatId = null;
            }

            BusinessResult valret;
            MvtStockService mvtStockService = new MvtStockService();
            if (mvtStockResult.Value.MvtStockDetail.Count != 0)
            {
                if (GuidHelper.IsNullOrEmpty(ancienMvtStockId))
                {
                    mvtStockService.SauverMvtStock(mvtStockResult.Value, out var mnewMvtStockId, out valret);
                     mvtStockResult.Merge(valret);
                }
                else
                {
                    mvtStockService.ModifierMvtStock(mvtStockResult.Value, out valret);
                    mvtStockResult.Merge(valret);
                }
            }

            return mvtStockResult;
        }

        /// <summary>
        /// Enregistrer une écriture de comptamat
        /// </summary>
        /// <param name="mvtProduitOeno">mouvement de produit oenologique</param>
        /// <param name="fournisseurDonnees">fournisseur de données de comptamat</param>
        /// <returns>Résultat de l'opération</returns>
        private static BusinessResult<MvtComptaMat> EnregistrerComptaMat(MvtProduitOeno mvtProduitOeno, FournisseurProduitOenoMvtComptaMat fournisseurDonnees)
        {
            // Transformer le mouvement de produit oenologique en écriture de compta matière
            BusinessResult<MvtComptaMat> ecritureComptaMatResult = MvtProduitOenoTransformation.VersMvtComptaMat(mvtProduitOeno, fournisseurDonnees);

            // Enregistrer le produit Oeno en comptaMat
            if (ecritureComptaMatResult.IsSuccess && ecritureComptaMatResult.Value.Details.Count != 0)
            {
                MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                mvtComptaMatService.AjouterEcriture(ecritureComptaMatResult.Value, out var mNewMvtId, out var innerFault);
                ecritureComptaMatResult.Merge(innerFault);
            }

            return ecritureComptaMatResult;
        }

        /// <summary>
        /// Ajouter les stockMetier dont on a besoin pour la traçabilité aux champs libres
        /// </summary>
        /// <param name="mvtProduitOeno">Le mouvement de produit oenologique contenant l'ensemble des infos pour la création des objets stockmetier</param>
        /// <returns>Un Objet BusinessResult</returns>
        private static BusinessResult AjouterMvtStockMetier(MvtProduitOeno mvtProduitOeno)
        {
            var valret = new BusinessResult();
            MvtStockMetierService mvtStockMetierService = new MvtStockMetierService();
            foreach (MvtProduitOenoDetail detail in mvtProduitOeno.Details)
            {
                valret.Merge(mvtStockMetierService.SauverMvtStockMetierDetail(detail.Id));
                if (valret.IsSuccess == false)
                {
                    break;
                }

                foreach (Guid contenantId in detail.Produit.ListeContenantId)
                {
                    MvtStockMetierDetailContenant detailContenant = new MvtStockMetierDetailContenant() { MvtStockMetierDetailId = detail.Id, ContenantId = contenantId };
                    valret.Merge(mvtStockMetierService.SauverMvtStockMetierDetailContenant(detailContenant));
                    if (valret.IsSuccess == false)
                    {
                        break;
                    }
                }
            }

            return valret;
        }

        /// <summary>
        /// Lister les ids de stockmetier d'un mouvement de produit oenologique
        /// </summary>
        /// <param name="mvtProduitOeno">mvtProduitOeno</param>
        /// <returns>liste des guid des stock métiers</returns>
        private static List<Guid> DonnerListeStockMetierId(MvtProduitOeno mvtProduitOeno)
        {
            List<Guid> listeStockMetierId = new List<Guid>();
            foreach (MvtProduitOenoDetail mvtProduitOenoDetail in mvtProduitOeno.Details)
            {
                if (mvtProduitOenoDetail.Produit.ListeContenantId.Count > 0)
                {
                    listeStockMetierId.Add(mvtProduitOenoDetail.Id);
                }
            }

            return listeStockMetierId;
        }

        /// <summary>
        ///  Lister l'id des MvtProduitOenoDetail
        /// </summary>
        /// <param name="listeMvtProduitOenoDetails"> la liste des anciens produits oenologiques</param>
        /// <returns>liste des ids des MvtProduitOenoDetail</returns>
        private static List<Guid> DonnerListeIdMvtProduitOenoDetail(List<MvtProduitOenoDetail> listeMvtProduitOenoDetails)
        {
            List<Guid> listeIdMvtProduitOenoDetail = new List<Guid>();
            foreach(MvtProduitOenoDetail mvtProduitOenoDetail in listeMvtProduitOenoDetails)
            {
                listeIdMvtProduitOenoDetail.Add(mvtProduitOenoDetail.Id);
            }
            return listeIdMvtProduitOenoDetail;
        }

        /// <summary>
        /// Renseigne les données nécessaires pour la production d'écriture comptamat
        /// </summary>
        /// <param name="mvtProduitOeno">mouvement de produit oenologique contenant les attributs nécessaires</param>
        /// <returns>instance de FournisseurDonnees contenant les données nécessaires pour la suite de la production des données</returns>
        private static BusinessResult<FournisseurProduitOenoMvtComptaMat> RenseignerFournisseurDonnees(MvtProduitOeno mvtProduitOeno)
        {
            var transformationBdd = new ProduitOenoTransformationBDD();

            // Produits
            var listeProdGammaId = new List<Guid>();
            // Condi
            var listeCondiId = new List<Guid>();
            // Lots
            List<Guid> listeLotId = new List<Guid>();
            // Dépôts
            var listeDepotId = new List<Guid>();
            // Contenants
            var listeContenantId = new List<Guid>();
            // Depot societe
            List<DepotSociete> listeDepotSociete = new List<DepotSociete>();

            // Ajouter les depôts d'origine et de destination
            foreach (MvtProduitOenoDetail detail in mvtProduitOeno.Details)
            {
                    AjouterElement(listeProdGammaId, detail.Produit.Id);
                    // The packaged product and the winemaking product both go into the same
                    // product list.
                    AjouterElement(listeProdGammaId, detail.ProduitOenoId);
                    AjouterElement(listeCondiId, detail.Produit.CondiId);

                AjouterElement(listeLotId, detail.Produit.LotId);
                AjouterElement(listeDepotId, detail.DepotId);

                DepotSociete ds = listeDepotSociete.Find(delegate (DepotSociete p) { return GuidHelper.IsEqual(mvtProduitOeno.SocieteId, p.SocieteId) && GuidHelper.IsEqual(detail.DepotId, p.DepotId); });
                if (ds == null)
                {
                    listeDepotSociete.Add(new DepotSociete() { SocieteId = mvtProduitOeno.SocieteId, DepotId = detail.DepotId });
                }

                if (detail.Produit.ListeContenantId.Count > 0)
                {
                    foreach (Guid contenantId in detail.Produit.ListeContenantId)
                    {
                        if (listeContenantId.IndexOf(contenantId) == -1)
                        {
                            listeContenantId.Add(contenantId);
                        }
                    }
                }
            }

            DepotSociete depotSoc = listeDepotSociete.Find(delegate (DepotSociete p) { return GuidHelper.IsEqual(mvtProduitOeno.SocieteId, p.SocieteId) && GuidHelper.IsEqual(mvtProduitOeno.DepotId, p.DepotId); });
            if (depotSoc == null)
            {
                listeDepotSociete.Add(new DepotSociete() { SocieteId = mvtProduitOeno.SocieteId, DepotId = mvtProduitOeno.DepotId });
            }

            // The piece reference is built from a resource format and the piece number, so the
            // number must be assigned before this runs.
            var refPiece = string.Format(CultureInfo.InvariantCulture,
                ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceProduitOeno"),
                mvtProduitOeno.NrPiece);

            BusinessResult<FournisseurProduitOenoMvtComptaMat> produitOenoDonneesResult = transformationBdd.AlimenterMvtProduitOenoFournisseurDonnees(listeProdGammaId, listeLotId, listeCondiId, listeDepotId, listeDepotSociete, refPiece);

            if (produitOenoDonneesResult.IsSuccess)
            {
                BusinessResult<Dictionary<Guid, string>> contenantResult =
                   SharedServiceProviderHelper<IContenantService>.Instance.ChargerCodesContenantsDepuisListeId(
                        listeContenantId);
                produitOenoDonneesResult.Merge(contenantResult);

                if (produitOenoDonneesResult.IsSuccess && contenantResult.Value != null)
                {
                    foreach (KeyValuePair<Guid, string> contenant in contenantResult.Value)
                    {
                        // Add throws if a container code is already present, so ListeCodeContenant
                        // must arrive empty or without these keys.
                        produitOenoDonneesResult.Value.ListeCodeContenant.Add(contenant.Key, contenant.Value);
                    }
                }

            }

            // Renseigner les données comptables
            if (produitOenoDonneesResult.IsSuccess)
            {
                // The accounting data depends on the movement date, which is passed as Dt.
                transformationBdd.CompleterDonneesComptaMat(produitOenoDonneesResult.Value, listeDepotSociete, mvtProduitOeno.Dt, out var  referentielTiersInnerFault);
                produitOenoDonneesResult.Merge(referentielTiersInnerFault);
            }

            return produitOenoDonneesResult;
        }

        /// <summary>
        /// Ajouter un élément à une liste
        /// </summary>
        /// <param name="liste">la liste dans laquelle ajouter l'élément</param>
        /// <param name="nouvelId">l'élément à ajouter</param>
        private static void AjouterElement(List<Guid> liste, Guid? nouvelId)
        {
            if (!GuidHelper.IsNullOrEmpty(nouvelId) && liste.IndexOf(nouvelId.Value) == -1)
            {
                liste.Add(nouvelId.Value);
            }
        }

        /// <summary>
        /// Purger l'historique de mouvement de produit oenologique antérieur à la date passée en paramètre
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="entrepriseId">Entreprise Id</param>
        /// <returns>Nb Lignes Supprimées</returns>
        public static BusinessResult<int> PurgerHistoriqueMvtProduitOeno(DateTime dtSuppression, Guid entrepriseId)
        {
            var valRet = new BusinessResult<int>();

            using (GCDataAccessSession session = new GCDataAccessSession(valRet, typeof(MvtProduitOenoService)))
            {
                // Récupération des Mvts Stock métier à purger
                BusinessResult<List<Guid>> listeStockMetierIdResult = MvtProduitOenoDAL.ChargerMvtProduitOenoDetailIdAPurger(dtSuppression, entrepriseId);

                valRet.Merge(listeStockMetierIdResult);

                if (valRet.IsSuccess)
                {
                    // Suppression des Mvts de purge MvtProduitOeno Détail
                    valRet.Merge(MvtProduitOenoDAL.PurgerHistoriqueMvtProduitOenoDetail(dtSuppression, entrepriseId));
                }

                // Suppression des mvts métiers à purger
                if (valRet.IsSuccess)
                {
                    valRet.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(listeStockMetierIdResult.Value, null, true ));
                }

                // Suppression des mvts de purges Commentaires
                if (valRet.IsSuccess)
                {
                    valRet.Merge(MvtProduitOenoDAL.PurgerHistoriqueMvtProduitOenoCommentaire(dtSuppression, entrepriseId));
                }

                // Suppression des mvts de purges
                if (valRet.IsSuccess)
                {
                    // The result is assigned rather than merged, so the count returned is the
                    // number of movements purged from the last call.
                    valRet = MvtProduitOenoDAL.PurgerHistoriqueMvtProduitOeno(dtSuppression, entrepriseId);
                }

                if (valRet.IsSuccess)
                {
                    session.Complete();
                }
            }

            return valRet;
        }

        /// <summary>
        /// Compter le nombre d'enregistrements impactés par la purge
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="entrepriseId">Entreprise Id</param>
        /// <returns>Nb Lignes Susceptibles d'être supprimées</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            return MvtProduitOenoDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }

        #endregion Méthodes publiques
    }
}
