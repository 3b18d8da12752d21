using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Configuration;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Rules;
using System.Transactions;
using IC = Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.Common.Saisie;
using Lanlavik.Data.SqlClient;
using Lanlavik.General;
using Lanlavik.General.Formatter;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Stock.Rules;
using Lanlavik.GC.GestionCom.Stock.DAL;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service that saves, deletes and purges blends; each public operation runs its writes in a
    /// data session and calls Complete only when every step succeeded, so a failure leaves stock,
    /// material accounting, container links and inventories unchanged.
    /// </summary>
    public class CoupageService : ServiceModel.ServiceBase, ICoupageService
    {
        #region Variable locale

        #region service

        IC.MvtComptaMatService _mvtComptaMatService;
        MvtStockService _mvtStockService;
        #endregion
        #endregion

        #region Service locale

        /// <summary>
        /// Obtient le service des écritures comptabilités matiéres
        /// </summary>
        public IC.MvtComptaMatService MvtComptaMatService
        {
            // Created on first use and then reused for the life of this service instance.
            get { return _mvtComptaMatService ?? (_mvtComptaMatService = new IC.MvtComptaMatService()); }
        }

        /// <summary>
        /// Obtient le services des écritures de stock
        /// </summary>
        public MvtStockService MvtStockService
        {
            get { return _mvtStockService ?? (_mvtStockService = new MvtStockService()); }
        }

        #endregion

        #region Sauver

        /// <summary>
        /// Methode pour sauvegarder un coupage
        /// </summary>
        /// <param name="coupage">Coupage à sauvegarder</param>
        /// <param name="exoComptaSocieNegociant">Exo comptabilité matières de la société chargée</param>
        /// <returns>Coupage crée</returns>
        public BusinessResult<Coupage> Sauver(Coupage coupage, ExoComptaMat exoComptaSocieNegociant)
        {
            // A null blend is rejected before any session is opened.
            Requires.NotNull(coupage, "coupage");
            BusinessResult<Coupage> result = new BusinessResult<Coupage>();
            using (GCDataAccessSession dataContext = new GCDataAccessSession(result, typeof(CoupageService)))
            {
                // A zero or negative piece number means none was assigned yet, so the next number
                // is taken from the stock parameters and the counter is advanced.
                if (coupage.NrPiece <= 0)
                {
                    BusinessResult resultatNrPiece = null;
                    coupage.NrPiece = new ParamStockService().RenvoyerEtIncrementerNrPiece(coupage.NrPiece, out resultatNrPiece);
                    result.Merge(resultatNrPiece);
                }
                // The data provider is built before any write, because both the accounting entry
                // and the stock movement are derived from it; if it fails nothing is saved.
                BusinessResult<FournisseurCoupageMvtComptaMat> resultat = RenseignerFournisseurDonnees(coupage, exoComptaSocieNegociant);
                result.Merge(resultat);
                if (result.IsSuccess)
                {
                    result.Merge(Sauver(coupage, resultat.Value));
                }
                if (result.IsSuccess)
                {
                    // The blend is reloaded after saving so the caller gets the stored state,
                    // including the movement ids set during the save.
                    BusinessResult<Coupage> resultCoupage = ChargerCoupageParId(coupage.Id);
                    result.Merge(resultCoupage);
                    result.Value = resultCoupage.Value;
                }
                if (result.IsSuccess)
                {
                    // Complete is reached only if numbering, saving and reloading all succeeded;
                    // otherwise the session ends without committing.
                    dataContext.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Methode pour sauvegarder un coupage
        /// </summary>
        /// <param name="coupage">Coupage à sauvegarder</param>
        /// <param name="fournisseurCoupageMvtComptaMat">Fournisseur de données pour le dépôt de la comptabilité matiére</param>
        /// <returns>Coupage enregistré</returns>
        internal BusinessResult Sauver(Coupage coupage, FournisseurCoupageMvtComptaMat fournisseurCoupageMvtComptaMat)
        {
            BusinessResult result = new BusinessResult();

            //Modification ou Ajout
            BusinessResult<bool> resultatExiste = CoupageDAL.ExisterCoupage(coupage.Id);
            result.Merge(resultatExiste);
            if (result.IsSuccess)
            {
                // An existing id goes through Modifier, which replaces the old accounting entry; a
                // new id goes through Ajouter.
                if (resultatExiste.Value)
                {
                    result.Merge(Modifier(coupage, fournisseurCoupageMvtComptaMat));
                }
                else
                {
                    result.Merge(Ajouter(coupage, fournisseurCoupageMvtComptaMat));
                }
            }
            return result;

        }

        #endregion

        #region Charger

        /// <summary>
        /// Charge l'objet coupage par rapport à son identifiant
        /// </summary>
        /// <param name="coupageId">Identifiant</param>
        /// <returns>Coupage trouvé</returns>
        public BusinessResult<Coupage> ChargerCoupageParId(Guid coupageId)
        {
            return CoupageDAL.ChargerCoupageParId(coupageId);
        }

        #endregion

        #region Supprimer

        /// <summary>
        /// Méthode pour supprimer un coupage
        /// </summary>
        /// <param name="coupageId">Id du coupage à supprimer</param>
        /// <returns>Résultat de l'opération</returns>
        public BusinessResult SupprimerCoupageParId(Guid coupageId)
        {
            BusinessResult result = new BusinessResult();
            BusinessResult<Coupage> resultatCoupage = ChargerCoupageParId(coupageId);
            result.Merge(resultatCoupage);

            // An unknown id is not an error: nothing is deleted and the result stays successful.
            if (result.IsSuccess && resultatCoupage.Value != null)
            {
                BusinessResult resultat;
                using (GCDataAccessSession datatContexte = new GCDataAccessSession(result, typeof(CoupageService)))
                {
                    InventaireServices inventaireServices = new InventaireServices();
                    //Vérification existance d'inventaire
                    bool existeInventairePosterieur = false;
                    if (result.IsSuccess)
                    {
                        // This must run before anything is deleted, while the old stock and
                        // accounting movements still exist, so the later inventories that depend
                        // on them can be found.
                        existeInventairePosterieur = inventaireServices.PreparerGestionInventairesPosterieurs(resultatCoupage.Value.MvtStockId, resultatCoupage.Value.MvtComptaMatId, InventaireServices.ContexteSaisieEnum.Suppression, result);
                    }

                    MvtStock ancienMvtStock = null;
                    //Charger la ligne de stock qui s'appelle : AncienmouvementStock
                    if (result.IsSuccess)
                    {
                        // The old stock movement is loaded before deletion because its details are
                        // needed afterwards to remove the external records.
                        ancienMvtStock = this.MvtStockService.ChargerMvtStock(resultatCoupage.Value.MvtStockId, out resultat);
                        result.Merge(resultat);
                    }

                    //Supprimer un mouvement de coupage
                    if (result.IsSuccess)
                    {
                        result.Merge(CoupageDAL.SupprimerCoupage(coupageId));
                    }
                    //Supprimer un mouvement metier
                    if (result.IsSuccess)
                    {
                        // Only the header and the lines that have containers have stock-business
                        // links, so only those ids are removed.
                        List<Guid> listeStockMetierId = DonnerListeStockMetierId(resultatCoupage.Value);
                        result.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(listeStockMetierId));
                    }

                    //Supprimer un mouvement de stock
                    if (result.IsSuccess)
                    {
                        BusinessResult resultat2;
                        this.MvtStockService.SupprimerParId(resultatCoupage.Value.MvtStockId, out resultat2);
                        result.Merge(resultat2);
                    }

                    //Supprimer un mouvement de compta mat
                    if (result.IsSuccess)
                    {
                        BusinessResult resultat3;
                        MvtComptaMatService.Supprimer(resultatCoupage.Value.MvtComptaMatId, out resultat3, false);
                        result.Merge(resultat3);
                    }

                    // Supprimer Externe
                    if (result.IsSuccess && ancienMvtStock != null)
                    {
                        // Runs after the stock movement is deleted, using the copy loaded earlier.
                        StockDAL.SupprimerExterne(ancienMvtStock.MvtStockDetail, result);
                    }

                    //Actualisations des inventaires postérieurs
                    if (result.IsSuccess && existeInventairePosterieur)
                    {
                        // In the delete case the later inventories are recomputed without a new
                        // stock or accounting movement.
                        inventaireServices.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, result, null);
                    }

                    if (result.IsSuccess)
                    {
                        datatContexte.Complete();
                    }
                }
            }
            return result;
        }

        #endregion

        #region Méthodes privées

        #region Modifier

        /// <summary>
        /// Méthode privée pour modifier les écritures comptamatéries
        /// </summary>
        /// <param name="coupage">Coupage modifié</param>
        /// <param name="fournisseurDonnee">Fournisseur de données pour les écritures comptabilité matières</param>
        /// <returns>Objet du mouvement de comptabilité matiére</returns>
        private BusinessResult<IC.MvtComptaMat> ModifierComptaMat(Coupage coupage, FournisseurCoupageMvtComptaMat fournisseurDonnee)
        {
            BusinessResult<IC.MvtComptaMat> result;
            result = CoupageTransformation.VersMvtComptaMat(coupage, fournisseurDonnee);
            // An accounting entry with no detail lines is not written; its id is still passed on
            // to the stock movement.
            if (result.IsSuccess && result.Value.Details.Count > 0)
            {
                BusinessResult ignored;
                Guid blank;
                MvtComptaMatService.AjouterEcriture(result.Value, out blank, out ignored);
                result.Merge(ignored);
            }
            return result;
        }

        /// <summary>
        /// Méthode privé pour la modification de stock d'un coupage
        /// </summary>
        /// <param name="coupage">Coupage en cours de modification</param>
        /// <param name="mvtComptaMatId">Identifiant de MvtComptaMat crée</param>
        /// <param name="ancienMvtStockId">Ancien identifiant de MvtStock du coupage</param>
        /// <param name="fournisseurDonnee">Fournisseur de donnée pour le mécanisme d'inventaire</param>
        /// <returns>Mouvement de stock</returns>
        private BusinessResult<MvtStock> ModifierStockCoupage(Coupage coupage, Guid mvtComptaMatId, Guid ancienMvtStockId, FournisseurCoupageMvtComptaMat fournisseurDonnee)
        {
            // The new stock movement reuses the blend's old stock movement id, so the existing
            // movement is updated rather than a second one created.
            coupage.MvtStockId = ancienMvtStockId;
            BusinessResult<MvtStock> result = CoupageTransformation.VersMvtStock(mvtComptaMatId, coupage, fournisseurDonnee);
            if (result.IsSuccess)
            {
                // An empty accounting id is stored as null so the stock movement is not linked to
                // an accounting entry.
                if (mvtComptaMatId.IsNullOrEmpty())
                {
                    result.Value.MvtComptaMatId = null;
                }
                // With no existing stock movement id nothing is written here.
                if (!(result.Value.MvtStockId.IsNullOrEmpty()))
                {
                    BusinessResult resultat;
                    this.MvtStockService.ModifierMvtStock(result.Value, out resultat);
                    result.Merge(resultat);
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode privé de modification d'un coupage
        /// </summary>
        /// <param name="coupage">le coupage à enregistrer</param>
        /// <param name="fournisseurDonnee">Fournisseur de données pour le mécanisme d'inventaire</param>
        /// <returns>Résultat de l'opération</returns>
        private BusinessResult Modifier(Coupage coupage, FournisseurCoupageMvtComptaMat fournisseurDonnee)
        {
            // Update order: load the old blend, prepare later inventories, write the new
            // accounting entry, update the stock movement, rebuild container links, update the
            // header, then delete the old accounting entry and adjust external records. Any
            // failure returns early without Complete, so nothing is committed.
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession datatContexte = new GCDataAccessSession(result, typeof(CoupageService)))
            {
                //recupere le coupage existant
                BusinessResult<Coupage> resultatAncientcoupage = ChargerCoupageParId(coupage.Id);
                result.Merge(resultatAncientcoupage);
                if (!result.IsSuccess)
                    return result;

                Guid ancienMvtComptaMatId = Guid.Empty;
                Guid ancienMvtStockId = Guid.Empty;

                // If the old blend is not found both old ids stay empty, so later steps have no
                // old movement to work from.
                if (resultatAncientcoupage.Value != null)
                {
                    ancienMvtStockId = resultatAncientcoupage.Value.MvtStockId;
                    ancienMvtComptaMatId = resultatAncientcoupage.Value.MvtComptaMatId;
                }

                InventaireServices inventaireServices = new InventaireServices();
                //Vérification existance d'inventaire
                bool existeInventairePosterieur = inventaireServices.PreparerGestionInventairesPosterieurs(ancienMvtStockId, ancienMvtComptaMatId, InventaireServices.ContexteSaisieEnum.Modification, result);
                if (!result.IsSuccess)
                    return result;

                //Charger la ligne de stock qui s'appelle : AncienmouvementStock
                BusinessResult resultat;
                MvtStock ancienMvtStock = this.MvtStockService.ChargerMvtStock(ancienMvtStockId, out resultat);
                result.Merge(resultat);

                if (!result.IsSuccess)
                    return result;

                //mise à jour du flux comptable matiere
                BusinessResult<IC.MvtComptaMat> resultatComptaMat = null;
                // A new accounting entry is always written; the old one is deleted only near the
                // end, once every other step has succeeded.
                resultatComptaMat = ModifierComptaMat(coupage, fournisseurDonnee);
                result.Merge(resultatComptaMat);
                if (!result.IsSuccess)
                    return result;

                //Mise à jour du flux de stock
                BusinessResult<MvtStock> resultatMvtStock = ModifierStockCoupage(coupage, resultatComptaMat.Value.Id, ancienMvtStockId, fournisseurDonnee);
                result.Merge(resultatMvtStock);
                if (!result.IsSuccess)
                    return result;

                //Suppression des liens aux Stock Metier devenus inutiles
                List<Guid> listeStockMetierId = DonnerListeStockMetierId(resultatAncientcoupage.Value);
                // All old links are removed before the current containers are saved, so a
                // container taken off the blend does not keep a link.
                result.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(listeStockMetierId, null, false));
                if (!result.IsSuccess)
                    return result;

                // Ajout des éventuels nouveaux liens Stock Métier
                result.Merge(AjouterMvtStockMetier(coupage));
                if (!result.IsSuccess)
                    return result;

                //Mise à jour des id dans Coupage
                coupage.MvtStockId = resultatMvtStock.Value.MvtStockId;
                coupage.MvtComptaMatId = resultatComptaMat.Value.Id;
                result.Merge(CoupageDAL.ModifierEntete(coupage));

                if (!result.IsSuccess)
                    return result;

                //Appel à la procédure de nettoyage des liens stock métier périmés 
                List<Guid> listeIdCoupageDetail = DonnerListeIdMvtProduitOenoDetail(coupage.Lignes);
                listeIdCoupageDetail.Add(coupage.Id);
                // Ids of the header and of lines still present in the blend are removed from the
                // list, so only links of lines that were dropped get the full deletion. Example:
                // old link ids {H, L1, L2} and current lines {L1, L3} leave {L2}.
                listeStockMetierId.RemoveAll(delegate(Guid d) { return listeIdCoupageDetail.IndexOf(d) != -1; });
                if (listeStockMetierId.Count > 0)
                {
                    result.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(listeStockMetierId));
                    if (!result.IsSuccess)
                        return result;
                }

                //Supprimer l'ancienne compta mat
                if (!ancienMvtComptaMatId.IsNullOrEmpty())
                {
                    // Deleted only after the header points to the new accounting entry.
                    MvtComptaMatService.Supprimer(ancienMvtComptaMatId, out resultat, true);
                    result.Merge(resultat);
                    if (!result.IsSuccess)
                        return result;
                }

                //Modifier Externe
                StockDAL.ModifierExterne(ancienMvtStock != null ? ancienMvtStock.MvtStockDetail : null, resultatMvtStock.Value != null ? resultatMvtStock.Value.MvtStockDetail : null, result);
                if (!result.IsSuccess)
                    return result;

                //Actualisations des inventaires postérieurs
                if (existeInventairePosterieur)
                {
                    inventaireServices.GererInventairesPosterieurs(resultatMvtStock.Value, resultatComptaMat.Value, InventaireServices.ContexteSaisieEnum.Modification, result, fournisseurDonnee);
                    if (!result.IsSuccess)
                        return result;
                }

                if (result.IsSuccess)
                {
                    datatContexte.Complete();
                }
            }

            return result;
        }

        #endregion

        #region Ajouter

        /// <summary>
        /// Méthode privée d'ajout d'un coupage
        /// </summary>
        /// <param name="coupage">Coupage à ajouter</param>
        /// <param name="fournisseurDonnee">Fournisseur de données pour le mécanisme d'inventaire</param>
        /// <returns>Résultat de l'opération</returns>
        private BusinessResult Ajouter(Coupage coupage, FournisseurCoupageMvtComptaMat fournisseurDonnee)
        {
            BusinessResult result = new BusinessResult();
            BusinessResult resultat;
            // Creation order: accounting entry, then the stock movement that references its id,
            // then container links, header and external records; later inventories are updated
            // last.
            using (GCDataAccessSession dataContext = new GCDataAccessSession(result, typeof(CoupageService)))
            {
                BusinessResult<IC.MvtComptaMat> resultatcomptaMat = CoupageTransformation.VersMvtComptaMat(coupage, fournisseurDonnee);
                result.Merge(resultatcomptaMat);
                if (result.IsSuccess)
                {
                    Guid bidon;
                    MvtComptaMatService.AjouterEcriture(resultatcomptaMat.Value, out bidon, out resultat);
                    result.Merge(resultat);
                }
                // Création et sauvegarde du mouvement de stock
                BusinessResult<MvtStock> resultatMvtStock = null;
                if (result.IsSuccess)
                {
                    // The stock movement needs the id of the accounting entry written just above.
                    resultatMvtStock = CoupageTransformation.VersMvtStock(resultatcomptaMat.Value.Id, coupage, fournisseurDonnee);
                    result.Merge(resultatMvtStock);
                    if (result.IsSuccess)
                    {
                        Guid bidon;
                        this.MvtStockService.SauverMvtStock(resultatMvtStock.Value, out bidon, out resultat);
                        result.Merge(resultat);
                    }
                }

                // Sauvegarde des mouvements de stock métier
                if (result.IsSuccess)
                {
                    result.Merge(AjouterMvtStockMetier(coupage));
                }

                //Sauvegarder l’entête du coupage
                if (result.IsSuccess)
                {
                    // The header is saved only after both movements exist, so it always stores
                    // their ids.
                    coupage.MvtComptaMatId = resultatcomptaMat.Value.Id;
                    coupage.MvtStockId = resultatMvtStock.Value.MvtStockId;
                    resultat = CoupageDAL.Ajouter(coupage);
                    result.Merge(resultat);
                }
                //Sauvegarder Externe
                if (result.IsSuccess)
                {
                    // A new blend has no previous stock details, so null is passed as the old
                    // side.
                    StockDAL.ModifierExterne(null, resultatMvtStock.Value != null ? resultatMvtStock.Value.MvtStockDetail : null, result);
                }

                if (!result.IsSuccess)
                    return result;

                // Gestion des inventaires postérieurs
                InventaireServices inventaireServices = new InventaireServices();
                // Runs after the early return, so it only happens once every write has succeeded.
                inventaireServices.GererInventairesPosterieurs(resultatMvtStock.Value, resultatcomptaMat.Value, InventaireServices.ContexteSaisieEnum.Ajout, result, fournisseurDonnee);

                if (result.IsSuccess)
                {
                    dataContext.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Methode privée pour l'ajout des mvt de stock métier
        /// </summary>
        /// <param name="coupage">L'objet du coupage</param>
        /// <returns>Résultat de l'opération</returns>
        private static BusinessResult AjouterMvtStockMetier(Coupage coupage)
        {
            BusinessResult result = new BusinessResult();
            MvtStockMetierService dal = new MvtStockMetierService();

            //EnteteCoupage
            result.Merge(dal.SauverMvtStockMetierDetail(coupage.Id));
            MvtStockMetierDetailContenant contenant;
            foreach (Guid ContenantId in coupage.ProduitDetail.ListeContenantId)
            {
                contenant = new MvtStockMetierDetailContenant();
                contenant.MvtStockMetierDetailId = coupage.Id;
                contenant.ContenantId = ContenantId;
                result.Merge(dal.SauverMvtStockMetierDetailContenant(contenant));
                if (!result.IsSuccess)
                    break;
            }

            //Lignes
            if (result.IsSuccess)
            {
                foreach (CoupageDetail ligne in coupage.Lignes)
                {
                    result.Merge(dal.SauverMvtStockMetierDetail(ligne.Id));
                    if (!result.IsSuccess)
                        break;
                    foreach (Guid ContenantId in ligne.ProduitDetail.ListeContenantId)
                    {
                        contenant = new MvtStockMetierDetailContenant();
                        contenant.MvtStockMetierDetailId = ligne.Id;
                        contenant.ContenantId = ContenantId;
                        result.Merge(dal.SauverMvtStockMetierDetailContenant(contenant));
                        if (!result.IsSuccess)
                            break;
                    }
                }
            }
            return result;
        }

        #endregion

        #region Méthodes outils

        //Retourne la liste des ident des liens mvtstkmet pour le coupage passé en paramètre
        private static List<Guid> DonnerListeStockMetierId(Coupage coupage)
        {
            List<Guid> listStockMetierId = new List<Guid>();
            if (coupage.ProduitDetail.ListeContenantId.Count > 0)
            {
                listStockMetierId.Add(coupage.Id);
            }
            foreach (CoupageDetail detail in coupage.Lignes)
            {
                if (detail.ProduitDetail.ListeContenantId.Count > 0)
                {
                    listStockMetierId.Add(detail.Id);
                }
            }
            return listStockMetierId;
        }

        //Donne la liste des ids des lignes de coupage
        private static List<Guid> DonnerListeIdMvtProduitOenoDetail(List<CoupageDetail> listeCoupageDetail)
        {
            List<Guid> listeContenantId = new List<Guid>();
            foreach (CoupageDetail detail in listeCoupageDetail)
            {
                listeContenantId.Add(detail.Id);
            }
            return listeContenantId;
        }

        #endregion

        #endregion

        #region Transformation

        #region Méthodes outils

        private static BusinessResult<FournisseurCoupageMvtComptaMat> RenseignerFournisseurDonnees(Coupage coupage, ExoComptaMat exoComptaSocieNegociant)
        {
            CoupageVersMvtComptaMatTransformationBDD transformationBDD = new CoupageVersMvtComptaMatTransformationBDD();
            return transformationBDD.AlimenterFournisseurDonnees(coupage, exoComptaSocieNegociant);
        }

        #endregion

        #endregion

        #region Purge

        /// <summary>
        /// Méthode pour purger les historiques de coupage (entête, détail et commentaire)
        /// </summary>
        /// <param name="dtSuppression">la date de suppression</param>
        /// <param name="entrepriseId">l'identifiant de l'entreprise</param>      
        /// <returns>Nombre d'enregistrements purgés</returns>
        public static BusinessResult<int> PurgerHistoriqueCoupage(DateTime dtSuppression, Guid entrepriseId)
        {
            BusinessResult<int> result = new BusinessResult<int>();
            using (GCDataAccessSession dataContext = new GCDataAccessSession(result, typeof(CoupageService)))
            {
                //récupérer les ids des coupageDetail.
                BusinessResult<List<Guid>> resultatListeCoupageDetailId = CoupageDAL.ChargerCoupageDetailIdAPurger(dtSuppression, entrepriseId);
                result.Merge(resultatListeCoupageDetailId);

                if (result.IsSuccess)
                {
                    result.Merge(CoupageDAL.PurgerHistoriqueCoupageDetail(dtSuppression, entrepriseId));
                    if (result.IsSuccess)
                    {
                        result.Merge(CoupageDAL.PurgerHistoriqueCoupageCommentaire(dtSuppression, entrepriseId));
                        if (result.IsSuccess)
                        {
                            // This replaces the merged result rather than merging into it, so the
                            // returned count is the number of headers purged.
                            result = CoupageDAL.PurgerHistoriqueCoupage(dtSuppression, entrepriseId);
                            if (result.IsSuccess)
                            {
                                result.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(resultatListeCoupageDetailId.Value));
                            }
                        }
                    }
                    if (result.IsSuccess)
                    {
                        dataContext.Complete();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode pour compter le nombre d'enregistrements dans la table Coupage inférieurs à la date donnée
        /// </summary>
        /// <param name="dtSuppression">date de purge</param>
        /// <param name="entrepriseId">Id de l'entreprise</param>
        /// <returns>Résultat de l'opération</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            return CoupageDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
        #endregion
    }
}
