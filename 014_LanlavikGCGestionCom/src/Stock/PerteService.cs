/*
 * Saves, deletes, loads and purges stock losses, keeping the stock movement, the
 * material-accounting entry, the business movement details, the stock-level records and later
 * inventories consistent with each loss. Sauver gives the loss a new piece number, then builds one
 * data provider that is shared by the accounting transformation, the stock transformation and the
 * degree update. It then sends the loss to either the add path or the modify path, each wrapped in
 * its own data-access session. The bottling (MiseBt) and disgorging (Degorgement) entry points
 * delete every loss already linked to their source and then save the new ones, so their losses
 * always mirror the source. Every step reports through a BusinessResult and runs only while
 * earlier steps have succeeded; a session is completed only when the whole sequence succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe d'implémentation des services des Pertes
    /// </summary>
    public class PerteService : ServiceBase, IPerteService
    {
        /// <summary>
        /// Created eagerly and used for all stock-movement reads and writes, including the snapshot
        /// of the old movement taken before a modify or delete.
        /// </summary>
        private MvtStockService _mvtStockService = new MvtStockService();

        /// <summary>
        /// Created lazily by the MvtComptaMatService property below, so a service instance that
        /// never writes accounting entries never builds one.
        /// </summary>
        private MvtComptaMatService _mvtComptaMatService;

        /// <summary>
        /// Recupère la propriété MvtComptaMatService.
        /// </summary>
        public MvtComptaMatService MvtComptaMatService
        {
            get
            {
                // The instance is created on first access and then reused for the rest of this
                // service's lifetime.
                if (_mvtComptaMatService == null)
                {
                    _mvtComptaMatService = new MvtComptaMatService();
                }
                return _mvtComptaMatService;
            }
        }

        /// <summary>
        /// Sauvegarde la perte 
        /// </summary>
        /// <param name="perteASauver">une perte</param>
        /// <param name="exoComptaSocieNegociant"></param>
        /// <param name="NrPiece">nrPiece</param>
        /// <param name="modificationDepuisMiseBt">permet de savoir si le traitement a ete appele depuis le services MiseBtService</param>
        /// <param name="modificationDepuisDegorgement">permet de savoir si le traitement a ete appele depuis le services DegorgementService</param>
        /// <param name="estASynchroniser">est a synchroniser</param>
        /// <param name="gestionErreurs"></param>
        public void Sauver(Perte perteASauver, ExoComptaMat exoComptaSocieNegociant, out int NrPiece, bool modificationDepuisMiseBt, bool modificationDepuisDegorgement, bool estASynchroniser, out BusinessResult gestionErreurs)
        {
            // The loss is required, but exoComptaSocieNegociant is passed through without a check
            // to the data-provider build.
            Requires.NotNull(perteASauver, "perteASauver");
            gestionErreurs = new BusinessResult();
            NrPiece = 0;
            // A true result means a loss with this Id is already stored, so it goes to Modifier
            // below; false sends it to Ajouter.
            bool estNouveau = Lanlavik.GC.GestionCom.Stock.DAL.PerteDAL.ExisterPerte(perteASauver.Id, gestionErreurs);
            if (gestionErreurs.IsSuccess)
            {
                //---- Nouveau numéro de pièce
                NrPiece = new ParamStockService().RenvoyerEtIncrementerNrPiece(perteASauver.NrPiece, out BusinessResult gestionErreursNrPiece);
                perteASauver.NrPiece = NrPiece;

                // Errors from the numbering call are kept in their own result and merged only when
                // there are violations, so a clean numbering call adds nothing to gestionErreurs.
                if (gestionErreursNrPiece.HasViolations())
                {
                    gestionErreurs.Merge(gestionErreursNrPiece);
                }

                //RenseignerFournisseurDonnees de MvtStockService
                if (gestionErreurs.IsSuccess)
                {
                    // The provider is built once here and handed to the save path and to
                    // MiseAJourDegre, so all of them work from the same loaded products, families
                    // and accounting data.
                    FournisseurPerteMvtComptaMat fournisseurPerteMvtComptaMat = RenseignerFournisseurDonnees(perteASauver, exoComptaSocieNegociant, gestionErreurs);

                    //Sauvegarde de la Perte
                    if (gestionErreurs.IsSuccess)
                    {
                        if (estNouveau)
                        {
                            // Modifier and Ajouter assign a new BusinessResult to gestionErreurs
                            // through their out parameter, so from here on the result only holds
                            // what the save path reported.
                            Modifier(perteASauver, fournisseurPerteMvtComptaMat, modificationDepuisMiseBt, modificationDepuisDegorgement, estASynchroniser, out gestionErreurs);
                        }
                        else
                        {
                            Ajouter(perteASauver, fournisseurPerteMvtComptaMat, estASynchroniser, out gestionErreurs);
                        }
                    }

                    // This check runs on both paths, including the one where the save was skipped
                    // and gestionErreurs is still the object created at the start of the method.
                    Requires.NotNull(gestionErreurs, "gestionErreurs");
                    if (gestionErreurs.IsSuccess)
                    {
                        // The degree update runs after the save session has closed, so it is not
                        // inside the transaction that wrote the loss.
                        gestionErreurs.Merge(MiseAJourDegre(perteASauver, fournisseurPerteMvtComptaMat));
                    }
                }
            }
        }

        /// <summary>
        /// Gathers one entry per (VinAlcId, MillesimeId) pair from the loss details and saves the
        /// degrees in a single call. Details with no degree or a zero degree are skipped, as are
        /// details whose product is not in the provider, has no family, or whose family is not
        /// found. When two details share a pair, the later one wins. For example, 12.5 followed by
        /// 13 for the same wine/vintage leaves one entry with Degre 13. The save call is made even
        /// when the list ends up empty.
        /// </summary>
        private static BusinessResult MiseAJourDegre(Perte perteASauver, FournisseurPerteMvtComptaMat fournisseurPerteMvtComptaMat)
        {
            BusinessResult gestionErreurs = new BusinessResult();
            List<VinAlcMillesime> liste = new List<VinAlcMillesime>();
            foreach (var perteDetail in perteASauver.Details)
            {
                if (perteDetail.ProduitDetail.Degre.HasValue && perteDetail.ProduitDetail.Degre != 0)
                {
                    Produit produit = fournisseurPerteMvtComptaMat.ProduitUtilise(perteDetail.ProduitDetail.Id);
                    if (produit != null && !GuidHelper.IsNullOrEmpty(produit.FamPdtId))
                    {
                        FamArt famArt = fournisseurPerteMvtComptaMat.FamArtUtilise(produit.FamPdtId);
                        if (famArt != null)
                        {
                            //on met à jour uniquement les bilans qui doivent l'être
                            VinAlcMillesime existe = liste.FirstOrDefault(v => GuidHelper.IsEqual(v.VinAlcId, famArt.VinAlcId) && GuidHelper.IsEqual(v.MillesimeId, perteDetail.ProduitDetail.MillesimeId));
                            if (existe != null)
                            {
                                existe.Degre = perteDetail.ProduitDetail.Degre.Value;
                            }
                            else
                            {
                                liste.Add(new VinAlcMillesime { VinAlcId = famArt.VinAlcId, MillesimeId = perteDetail.ProduitDetail.MillesimeId, Degre = perteDetail.ProduitDetail.Degre.Value });
                            }
                        }
                    }
                }
            }
            gestionErreurs.Merge(VinAlcService.EnregistrerListeDegreVinAlcMillesime(liste));
            return gestionErreurs;
        }

        /// <summary>
        /// Rewrites an existing loss in this order: origin checks, snapshot of the stored ids and
        /// old movement, new accounting entry, rebuilt business details, stock movement update,
        /// loss row update, removal of the old accounting entry, stock-level delta and later
        /// inventories. The new accounting entry is written before the old one is deleted, so the
        /// new id is known when the loss row is updated.
        /// </summary>
        private void Modifier(Perte perte, FournisseurPerteMvtComptaMat fournisseurPerteMvtComptaMat, bool modificationDepuisMiseBt, bool modificationDepuisDegorgement, bool estASynchroniser, out BusinessResult gestionErreurs)
        {
            Guid mvtComptaMatId = Guid.Empty;
            MvtComptaMat mvtComptaMat = null;
            gestionErreurs = new BusinessResult();

            using (GCDataAccessSession sessionPerte = new GCDataAccessSession(gestionErreurs, typeof(PerteService)))
            {
                // A loss created by a bottling can only be changed when the call comes from that
                // flow, and the same holds for disgorging; in either case the method returns
                // before any write.
                if (!GuidHelper.IsNullOrEmpty(perte.MiseBtId) && !modificationDepuisMiseBt)
                {
                    gestionErreurs.AddError(BusinessErrorKindsGestionCom.Perte.PerteIssueMiseBtNonSupprimable, BusinessErrorResGestionCom.Perte.PerteIssueMiseBtNonSupprimable);
                    return;
                }
                else if (!GuidHelper.IsNullOrEmpty(perte.DegorgementId) && !modificationDepuisDegorgement)
                {
                    gestionErreurs.AddError(BusinessErrorKindsGestionCom.Perte.PerteIssueDegorgementNonSupprimable, BusinessErrorResGestionCom.Perte.PerteIssueDegorgementNonSupprimable);
                    return;
                }

                //-------------- Snapshot des infos avant la modification de la perte -----------------

                // Préparation de la gestion des inventaires postérieurs
                PreparerModificationPerte(perte, gestionErreurs, out BusinessResult brTemp, out Guid ancienMvtComptaMatId, out InventaireServices invServ, out bool gererInvPosterieur, out MvtStock mvtStockAncien);

                //-------------- Fin de Snapshot des infos avant la modification de la perte -----------------

                //Gestion des MvtComptaMat de Stock
                if (gestionErreurs.IsSuccess)
                {
                    mvtComptaMat = PerteTransformation.VersMvtComptaMat(perte, fournisseurPerteMvtComptaMat, out BusinessResult gestionErreursTransformation);
                    gestionErreurs.Merge(gestionErreursTransformation);
                    // No accounting entry is written when the transformation produces no detail
                    // lines; mvtComptaMatId then stays Guid.Empty.
                    if (gestionErreurs.IsSuccess && mvtComptaMat.Details.Count > 0)
                    {
                        MvtComptaMatService.AjouterEcriture(mvtComptaMat, out mvtComptaMatId, out brTemp);
                        gestionErreurs.Merge(brTemp);
                    }
                }

                //Gestion des MvtStockMetier de Perte
                if (gestionErreurs.IsSuccess)
                {
                    // The existing business details are deleted in non-delete mode and then
                    // recreated from the current details, so lines removed or changed in the loss
                    // do not remain.
                    gestionErreurs.Merge(SupprimerMvtStockMetierDetail(perte, enModeSuppression: false));
                    if (gestionErreurs.IsSuccess)
                    {
                        gestionErreurs.Merge(AjouterMvtStockMetierDetail(perte.Details));
                    }
                }

                // Gestion du MvtStock
                MvtStock unMvtStock = null;

                if (gestionErreurs.IsSuccess)
                {
                    PerteTransformation.VersMvtStock(out unMvtStock, mvtComptaMatId, perte, fournisseurPerteMvtComptaMat, estASynchroniser, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    // An empty accounting id means no entry was written above, so the movement
                    // stores null instead of Guid.Empty.
                    if (GuidHelper.IsNullOrEmpty(mvtComptaMatId))
                    {
                        unMvtStock.MvtComptaMatId = null;
                    }
                    if (gestionErreurs.IsSuccess)
                    {
                        _mvtStockService.ModifierMvtStock(unMvtStock, out BusinessResult businessResult);
                        gestionErreurs.Merge(businessResult);
                    }
                }

                //Sauvegarde de la Perte
                if (gestionErreurs.IsSuccess)
                {
                    // When the stock step fails, this block is skipped, so unMvtStock is only
                    // dereferenced here after VersMvtStock and ModifierMvtStock have succeeded.
                    perte.MvtStockId = unMvtStock.MvtStockId;
                    perte.MvtComptaMatId = mvtComptaMatId;

                    Lanlavik.GC.GestionCom.Stock.DAL.PerteDAL.Modifier(perte, gestionErreurs);
                }

                //Suppression de l'angien MvtComptaMat
                if (gestionErreurs.IsSuccess && !GuidHelper.IsNullOrEmpty(ancienMvtComptaMatId))
                {
                    // The old entry is removed only after the loss row points to the new one; the
                    // call passes enModeSuppression as true, while SupprimerParId passes false for
                    // the same call.
                    MvtComptaMatService.Supprimer(ancienMvtComptaMatId, out BusinessResult businessResult, enModeSuppression: true);
                    gestionErreurs.Merge(businessResult);
                }

                if (gestionErreurs.IsSuccess)
                {
                    // The old and new movement details are both passed so the stock-level records
                    // are adjusted by the difference between them instead of being rebuilt.
                    StockDAL.ModifierExterne(
                        mvtStockAncien?.MvtStockDetail,
                        unMvtStock?.MvtStockDetail,
                        gestionErreurs, null);
                }

                // Gestion des inventaires postérieurs si le mouvement de stock à été inséré en saisie différé à la date passée (va déclencher la création des inventaires postérieurs)
                if (gestionErreurs.IsSuccess & gererInvPosterieur)
                {
                    // Runs only when the preparation step reported that the movement affects
                    // inventories dated after it, and uses the new movement and accounting entry.
                    invServ.GererInventairesPosterieurs(unMvtStock, mvtComptaMat, InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs, fournisseurPerteMvtComptaMat);
                }

                if (gestionErreurs.IsSuccess)
                {
                    // The session is completed only on full success, including every early-return
                    // path above.
                    sessionPerte.Complete();
                }
            }
        }

        /// <summary>
        /// Takes the snapshot needed by Modifier before anything is written. Only the first entry
        /// of the id dictionary is used. Its value becomes the old accounting id and its key
        /// overwrites perte.MvtStockId. When the dictionary is empty, the old accounting id is
        /// Guid.Empty and the loss keeps its own MvtStockId. The inventory preparation and the
        /// loading of the old movement both use that MvtStockId, so the overwrite must happen
        /// first.
        /// </summary>
        private void PreparerModificationPerte(Perte perte, BusinessResult gestionErreurs,
            out BusinessResult brTemp, out Guid ancienMvtComptaMatId, out InventaireServices invServ, out bool gererInvPosterieur, out MvtStock mvtStockAncien)
        {
            // brTemp is returned to Modifier, which reuses it as the out result of
            // AjouterEcriture.
            brTemp = new BusinessResult();
            BusinessResult<Dictionary<Guid?, Guid?>> mvtsStockMvtComptaPerte = Lanlavik.GC.GestionCom.Stock.DAL.PerteDAL.RenvoyerIdsMvtsStockMvtComptaMat(perte.Id);
            gestionErreurs.Merge(mvtsStockMvtComptaPerte);
            ancienMvtComptaMatId = Guid.Empty;

            if (!EnumerableHelper.IsNullOrEmpty(mvtsStockMvtComptaPerte.Value))
            {
                if (mvtsStockMvtComptaPerte.Value.First().Value.HasValue)
                {
                    ancienMvtComptaMatId = mvtsStockMvtComptaPerte.Value.First().Value.Value;
                }
                if (mvtsStockMvtComptaPerte.Value.First().Key.HasValue)
                {
                    perte.MvtStockId = mvtsStockMvtComptaPerte.Value.First().Key.Value;
                }
            }

            // On prépare la gestion si on est en insertion différée (la gestion sera lancée dans la méthode appelante après la sauvegarde du mvt)
            invServ = new InventaireServices();
            // When the id lookup fails, no later inventory handling is prepared or run.
            gererInvPosterieur = false;
            if (gestionErreurs.IsSuccess)
            {
                gererInvPosterieur = invServ.PreparerGestionInventairesPosterieurs(perte.MvtStockId, ancienMvtComptaMatId, InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs);
            }

            // On récupère le mvt stock en l'état en bd avant modification pour gérer après sauvegarde les ajustements des SIP liés au mvt (une notion de delta) 
            mvtStockAncien = null;
            if (gestionErreurs.IsSuccess)
            {
                // The movement is loaded from the database before any change, so it reflects the
                // stored state that the stock-level delta in Modifier compares against.
                mvtStockAncien = this._mvtStockService.ChargerMvtStock(perte.MvtStockId, out brTemp);
                gestionErreurs.Merge(brTemp);
            }
        }

        /// <summary>
        /// Insert la perte en mode Ajouter
        /// </summary>
        /// <param name="perte">La perte à Ajouter</param>
        /// <param name="estASynchroniser">est a synchroniser</param>
        /// <param name="gestionErreurs">GestionErreurs contenant le résultat de l'ajout</param>
        private void Ajouter(Perte perte, FournisseurPerteMvtComptaMat fournisseurPerteMvtComptaMat, bool estASynchroniser, out BusinessResult gestionErreurs)
        {
            // Builds the rows in this order: business details, accounting entry, stock movement,
            // loss row, stock-level records and later inventories. The accounting id is needed by
            // the stock transformation, and both ids are stored on the loss row, which is why that
            // row comes after them.
            gestionErreurs = new BusinessResult();
            Guid mvtStockId = Guid.Empty;
            Guid mvtComptaMatId = Guid.Empty;
            MvtComptaMat mvtComptaMat = null;
            using (GCDataAccessSession sessionPerte = new GCDataAccessSession(gestionErreurs, typeof(PerteService)))
            {
                //Gestion des MvtStockMetier de Perte
                if (gestionErreurs.IsSuccess)
                {
                    gestionErreurs.Merge(AjouterMvtStockMetierDetail(perte.Details));
                }

                //Gestion des MvtComptaMat de Stock
                if (gestionErreurs.IsSuccess)
                {
                    mvtComptaMat = PerteTransformation.VersMvtComptaMat(perte, fournisseurPerteMvtComptaMat, out BusinessResult gestionErreursTransformation);
                    gestionErreurs.Merge(gestionErreursTransformation);
                    // As in Modifier, an accounting entry is written only when the transformation
                    // produced detail lines.
                    if (gestionErreurs.IsSuccess && mvtComptaMat.Details.Count > 0)
                    {
                        BusinessResult gestionErreursEcriture = null;
                        MvtComptaMatService.AjouterEcriture(mvtComptaMat, out mvtComptaMatId, out gestionErreursEcriture);
                        gestionErreurs.Merge(gestionErreursEcriture);
                    }
                }

                // Gestion du MvtStockService
                MvtStock unMvtStock = null;
                if (gestionErreurs.IsSuccess)
                {
                    PerteTransformation.VersMvtStock(out unMvtStock, mvtComptaMatId, perte, fournisseurPerteMvtComptaMat, estASynchroniser, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    // Unlike Modifier, this checks the id already set on the movement by the
                    // transformation instead of the local mvtComptaMatId.
                    if (GuidHelper.IsNullOrEmpty(unMvtStock.MvtComptaMatId))
                    {
                        unMvtStock.MvtComptaMatId = null;
                    }

                    // SauverMvtStock returns the new movement id, which is stored on the loss
                    // below.
                    _mvtStockService.SauverMvtStock(unMvtStock, out mvtStockId, out BusinessResult businessResult);
                    gestionErreurs.Merge(businessResult);
                }

                //Sauvegarde de la Perte
                if (gestionErreurs.IsSuccess)
                {
                    perte.MvtComptaMatId = mvtComptaMatId;
                    perte.MvtStockId = mvtStockId;

                    Lanlavik.GC.GestionCom.Stock.DAL.PerteDAL.Ajouter(perte, gestionErreurs);

                    //Maj des SIPS
                    if (gestionErreurs.IsSuccess)
                    {
                        // Stock-level records are added only when the movement and its detail list
                        // exist.
                        if (unMvtStock != null && unMvtStock.MvtStockDetail != null)
                        {
                            StockDAL.AjouterExterne(unMvtStock.MvtStockDetail, gestionErreurs, fournisseurPerteMvtComptaMat);
                        }
                    }

                    // Gestion des inventaires postérieurs si le mouvement de stock à été inséré en saisie différé à la date passée (va déclencher la création des inventaires postérieurs)
                    if (gestionErreurs.IsSuccess)
                    {
                        // Later inventories are always handled in the add path, in Ajout context;
                        // there is no preparation step as in Modifier or SupprimerParId.
                        InventaireServices invServ = new InventaireServices();
                        invServ.GererInventairesPosterieurs(unMvtStock, mvtComptaMat, InventaireServices.ContexteSaisieEnum.Ajout, gestionErreurs, fournisseurPerteMvtComptaMat);
                    }
                }
                if (gestionErreurs.IsSuccess)
                {
                    sessionPerte.Complete();
                }
            }
        }

        /// <summary>
        /// Charge la perte par id
        /// </summary>
        /// <param name="perteId">perte id</param>
        /// <param name="gestionErreurs">resultat avec des info sur le chargement</param>
        /// <returns>une perte</returns>
        public Perte ChargerParId(Guid perteId, out BusinessResult gestionErreurs)
        {
            // A fresh result is returned for each load, and the DAL reports into it.
            gestionErreurs = new BusinessResult();
            return Lanlavik.GC.GestionCom.Stock.DAL.PerteDAL.ChargerParId(perteId, gestionErreurs);
        }

        /// <summary>
        /// Supprime la perte par id 
        /// </summary>
        /// <param name="perteId">perte id</param>
        /// <param name="suppressionDepuisMiseBt">permet de savoir si le traitement a ete appele depuis le services MiseBtService</param>
        /// <param name="suppressionDepuisDegorgement">permet de savoir si le traitement a ete appele depuis le services DegorgementService</param>
        /// <param name="gestionErreurs">resultat avec des info sur la suppression</param>
        public void SupprimerParId(Guid perteId, bool suppressionDepuisMiseBt, bool suppressionDepuisDegorgement, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            BusinessResult brMvtStock;
            //Recherche des ids de la perte
            Perte perteASupprimer = Lanlavik.GC.GestionCom.Stock.DAL.PerteDAL.ChargerParId(perteId, gestionErreurs);

            //Si la perte est en issue de mise bt, on interdit la suppression directe
            if (!GuidHelper.IsNullOrEmpty(perteASupprimer.MiseBtId) && !suppressionDepuisMiseBt)
            {
                gestionErreurs.AddError(BusinessErrorKindsGestionCom.Perte.PerteIssueMiseBtNonSupprimable, BusinessErrorResGestionCom.Perte.PerteIssueMiseBtNonSupprimable);
                return;
            }
            else if (!GuidHelper.IsNullOrEmpty(perteASupprimer.DegorgementId) && !suppressionDepuisDegorgement)
            {
                gestionErreurs.AddError(BusinessErrorKindsGestionCom.Perte.PerteIssueDegorgementNonSupprimable, BusinessErrorResGestionCom.Perte.PerteIssueDegorgementNonSupprimable);
                return;
            }

            //Recherche des ids
            BusinessResult<Dictionary<Guid?, Guid?>> mvtsStockMvtComptaPerte = Lanlavik.GC.GestionCom.Stock.DAL.PerteDAL.RenvoyerIdsMvtsStockMvtComptaMat(perteId);
            gestionErreurs.Merge(mvtsStockMvtComptaPerte);

            if (gestionErreurs.IsSuccess)
            {
                Guid? mvtStockId = null;
                Guid mvtComptaMatId = Guid.Empty;

                // Only the first entry is used; the movement id may stay null, in which case only
                // the loss row is deleted inside the session.
                if (!EnumerableHelper.IsNullOrEmpty(mvtsStockMvtComptaPerte.Value))
                {
                    mvtStockId = mvtsStockMvtComptaPerte.Value.First().Key;
                    if (mvtsStockMvtComptaPerte.Value.First().Value.HasValue)
                    {
                        mvtComptaMatId = mvtsStockMvtComptaPerte.Value.First().Value.Value;
                    }
                }

                using (GCDataAccessSession sessionPerte = new GCDataAccessSession(gestionErreurs, typeof(PerteService)))
                {
                    //Mise a jour des sips
                    InventaireServices invServ = new InventaireServices();

                    bool gererInvPosterieur = false;
                    // Inventory preparation must run before the movement is deleted, while its
                    // data is still stored.
                    if (gestionErreurs.IsSuccess && (mvtStockId.HasValue))
                    {
                        gererInvPosterieur = invServ.PreparerGestionInventairesPosterieurs(mvtStockId.Value, mvtComptaMatId, InventaireServices.ContexteSaisieEnum.Suppression, gestionErreurs);
                    }

                    //Récupération du mvt stock en base avant suppression
                    MvtStock unMvtStockSupprime = null;
                    if (gestionErreurs.IsSuccess && mvtStockId.HasValue)
                    {
                        // The old movement is kept in memory so its details can still be passed to
                        // the stock-level removal after the row itself is gone.
                        unMvtStockSupprime = this._mvtStockService.ChargerMvtStock(mvtStockId.Value, out brMvtStock);
                        gestionErreurs.Merge(brMvtStock);
                    }

                    //suppression de la perte
                    if (gestionErreurs.IsSuccess)
                    {
                        // The loss row is deleted before its movement and accounting entry.
                        Lanlavik.GC.GestionCom.Stock.DAL.PerteDAL.SupprimerParId(perteId, gestionErreurs);
                    }

                    // suppression du MvtStock
                    if (gestionErreurs.IsSuccess && (mvtStockId.HasValue))
                    {
                        this._mvtStockService.SupprimerParId(mvtStockId.Value, out BusinessResult unBR);
                        gestionErreurs.Merge(unBR);

                        //Suppression de la liste des mvtComptaMat
                        if (gestionErreurs.IsSuccess && !GuidHelper.IsNullOrEmpty(mvtComptaMatId))
                        {
                            // The accounting entry is removed only when the movement removal
                            // succeeded and an accounting id was stored.
                            MvtComptaMatService.Supprimer(mvtComptaMatId, out BusinessResult businessResult, false);
                            gestionErreurs.Merge(businessResult);
                        }

                        if (gestionErreurs.IsSuccess && unMvtStockSupprime != null)
                        {
                            StockDAL.SupprimerExterne(unMvtStockSupprime.MvtStockDetail, gestionErreurs, null);
                        }

                        // Gestion des inventaires postérieurs si le mouvement de stock à été inséré en saisie différé à la date passée (va déclencher la création des inventaires postérieurs)
                        if (gestionErreurs.IsSuccess & gererInvPosterieur)
                        {
                            // No movement or accounting entry is passed, because both have already
                            // been deleted; the preparation done above carries the needed context.
                            invServ.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, gestionErreurs, null);
                        }

                        if (gestionErreurs.IsSuccess)
                        {
                            // The business details are removed last, in delete mode, using the
                            // loss loaded at the start, which still holds its detail list and
                            // MvtStockId.
                            gestionErreurs.Merge(SupprimerMvtStockMetierDetail(perteASupprimer, enModeSuppression: true));
                        }
                    }

                    if (gestionErreurs.IsSuccess)
                    {
                        sessionPerte.Complete();
                    }
                }
            }
        }

        /// <summary>
        /// Renseigne les valeures du FournisseurPerteMvtComptaMat
        /// </summary>
        /// <param name="perte">La perte</param>
        /// <param name="exoComptaSocieNegociant"></param>
        /// <param name="gestionErreurs">Gestion Erreurs</param>
        /// <returns>Le Fournisseur de donnée</returns>
        private static FournisseurPerteMvtComptaMat RenseignerFournisseurDonnees(Perte perte, ExoComptaMat exoComptaSocieNegociant, BusinessResult gestionErreurs)
        {
            // Collects the distinct product, lot, conditioning and container ids used by the loss
            // and has the transformation layer load them once into a provider. It then completes
            // the accounting data for the loss's single depot and company at its date. The Vrac
            // conditioning is added first whenever it is found, and the LIES product is added for
            // a lies-type loss, whether or not a detail uses them.
            PerteVersMvtComptaMatTransformationBDD perteVersMvtComptaMatTransformationBDD = new PerteVersMvtComptaMatTransformationBDD();

            List<Guid> produitIds = new List<Guid>();
            List<Guid> lotIds = new List<Guid>();
            List<Guid> condIds = new List<Guid>();
            List<Guid> contenantIds = new List<Guid>();

            //recuperation du l'id du conditionnement produit
            Conditionnement condVrac = Lanlavik.GC.GestionCom.Produits.DAL.ProduitDAL.ChargerConditionnementParCode(ProduitCst.CodeCondiCst.Vrac, gestionErreurs);
            if (condVrac != null)
            {
                condIds.Add(condVrac.Id);
            }

            if (perte.TypePerte == StockCst.TypePerteEnum.LIES)
            {
                //recuperation du l'id du produit Lies vrac de perte
                Guid idProdLiesVrac = Lanlavik.GC.GestionCom.Produits.DAL.ProduitDAL.RenvoyerIdTechniqueParCode(ProduitCst.CodeProduitCst.LIES, gestionErreurs);
                if (!GuidHelper.IsNullOrEmpty(idProdLiesVrac))
                {
                    produitIds.Add(idProdLiesVrac);
                }
            }

            foreach (PerteDetail detail in perte.Details)
            {
                // IndexOf checks keep each id once in each list. For example, three details of the
                // same product in two lots give one product id and two lot ids.
                if (produitIds.IndexOf(detail.ProduitDetail.Id) == -1)
                {
                    produitIds.Add(detail.ProduitDetail.Id);
                }
                // Empty conditioning, lot and container ids are skipped, while the product id is
                // added without an empty check.
                if (!GuidHelper.IsNullOrEmpty(detail.ProduitDetail.CondiId) && condIds.IndexOf(detail.ProduitDetail.CondiId) == -1)
                {
                    condIds.Add(detail.ProduitDetail.CondiId);
                }
                if (!GuidHelper.IsNullOrEmpty(detail.ProduitDetail.LotId))
                {
                    if (lotIds.IndexOf(detail.ProduitDetail.LotId.Value) == -1)
                    {
                        lotIds.Add(detail.ProduitDetail.LotId.Value);
                    }
                }
                foreach (Guid contenantId in detail.ProduitDetail.ListeContenantId)
                {

                    if (!GuidHelper.IsNullOrEmpty(contenantId) && contenantIds.IndexOf(contenantId) == -1)
                    {
                        contenantIds.Add(contenantId);
                    }
                }
            }

            // The reference label is the resource format filled with the piece number that Sauver
            // has just set, using invariant culture.
            string libelle = string.Format(System.Globalization.CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPiecePerte"), perte.NrPiece);

            FournisseurPerteMvtComptaMat FournisseurPerteMvtComptaMat = perteVersMvtComptaMatTransformationBDD.AlimenterPerteFournisseurDonnees(exoComptaSocieNegociant, produitIds, lotIds, condIds, perte.DepotId, perte.SocieteId, perte.Dt, libelle, contenantIds, gestionErreurs);

            //Completion des donnees
            if (gestionErreurs.IsSuccess)
            {
                List<DepotSociete> listeDepotsSocietes = new List<DepotSociete>();

                // Only the loss's own depot/company pair is passed, since a loss concerns a single
                // depot.
                listeDepotsSocietes.Add(new DepotSociete() { DepotId = perte.DepotId, SocieteId = perte.SocieteId });

                //recuperation des donnees comptamat
                perteVersMvtComptaMatTransformationBDD.CompleterDonneesComptaMat(FournisseurPerteMvtComptaMat, listeDepotsSocietes, perte.Dt, out BusinessResult brDonneesComptaMat);
                gestionErreurs.Merge(brDonneesComptaMat);
            }

            return FournisseurPerteMvtComptaMat;
        }

        #region MvtStockMetier

        /// <summary>
        /// Ajoute une liste de mvtStockMetierDetail à partir de la liste de PerteDetail
        /// </summary>
        /// <param name="listePerteDetail">Liste des détails de la perte</param>
        /// <returns>Result</returns>
        private static BusinessResult AjouterMvtStockMetierDetail(List<PerteDetail> listePerteDetail)
        {
            // For each loss detail, a business detail is saved with the same Id as the
            // PerteDetail, followed by one container row per container id. Each container row gets
            // the full detail volume, so two containers on a 100-unit detail each record 100.
            // Errors build up across details: once any save fails, later details are still saved
            // but their containers are skipped.
            BusinessResult gestionErreurs = new BusinessResult();

            foreach (PerteDetail unPerteDetail in listePerteDetail)
            {
                gestionErreurs.Merge(new MvtStockMetierService().SauverMvtStockMetierDetail(unPerteDetail.Id));
                if (gestionErreurs.IsSuccess)
                {
                    //Sauvegarde des contenant + numeroSerie
                    foreach (Guid contenantId in unPerteDetail.ProduitDetail.ListeContenantId)
                    {
                        MvtStockMetierDetailContenant mvtStockMetierDetailContenant = new MvtStockMetierDetailContenant()
                        {
                            MvtStockMetierDetailId = unPerteDetail.Id,
                            ContenantId = contenantId,
                            Volume = (decimal?)unPerteDetail.Volume,
                        };
                        gestionErreurs.Merge(new MvtStockMetierService().SauverMvtStockMetierDetailContenant(mvtStockMetierDetailContenant));
                    }
                }
            }

            return gestionErreurs;
        }

        /// <summary>
        /// Supprime une liste de mvtStockMetierDetail à partir de la liste de PerteDetail
        /// </summary>
        /// <param name="unePerte">Perte</param>
        /// <returns>Result</returns>
        private static BusinessResult SupprimerMvtStockMetierDetail(Perte unePerte, bool enModeSuppression)
        {
            // Deletes the business detail of each loss detail, using the loss's MvtStockId and the
            // given mode, and keeps going after errors, merging every result.
            BusinessResult gestionErreurs = new BusinessResult();

            foreach (PerteDetail unPerteDetail in unePerte.Details)
            {
                gestionErreurs.Merge(new MvtStockMetierService().SupprimerMvtStockMetierDetail(unPerteDetail.Id, unePerte.MvtStockId, enModeSuppression));
            }

            return gestionErreurs;
        }

        #endregion

        //Methodes pour l'integration des services de MisesBt
        #region MisesBt

        public BusinessResult SauverPerteIssueMiseBt(MisesBt miseBt, ExoComptaMat exoComptaSocieNegociant)
        {
            // Losses already linked to this bottling are deleted before the new set is built, so
            // saving again replaces the losses instead of adding to them.
            Requires.NotNull(miseBt, "miseBt");

            //suppression des pertes de mises bt additionnelles
            BusinessResult gestionErreurs = SupprimerPertesIssuesMiseBt(miseBt);
            if (!gestionErreurs.IsSuccess)
            {
                return gestionErreurs;
            }

            ProduitService produitService = new ProduitService();
            BusinessResult brProduit;
            // The used product is loaded once and shared by every loss the transformation builds
            // from the bottling.
            Produit produit = produitService.ChargerProduitParId(miseBt.ProduitUtiliseId, out brProduit);
            gestionErreurs.Merge(brProduit);
            if (!gestionErreurs.IsSuccess)
            {
                return gestionErreurs;
            }

            foreach (Perte perteASauver in PerteTransformation.MisesBtVersPerte(miseBt, produit))
            {
                int NrPiece = 0;
                // Each loss goes through Sauver with the bottling flag set, so the origin check in
                // Modifier lets it through; the returned piece number is not used here.
                Sauver(perteASauver, exoComptaSocieNegociant, out NrPiece, modificationDepuisMiseBt: true, modificationDepuisDegorgement: false, estASynchroniser: false, gestionErreurs: out BusinessResult brSauvegarde);
                gestionErreurs.Merge(brSauvegarde);
                // Stops at the first failed loss; losses saved before it stay saved, since each
                // one ran in its own session.
                if (!gestionErreurs.IsSuccess)
                {
                    return gestionErreurs;
                }
            }

            return gestionErreurs;
        }

        public BusinessResult SupprimerPertesIssuesMiseBt(MisesBt miseBt)
        {
            // Deletes every loss linked to the bottling through SupprimerParId with the bottling
            // flag and stops at the first failure.
            BusinessResult gestionErreurs = new BusinessResult();

            BusinessResult<List<Guid>> listePertesMiseBt = Lanlavik.GC.GestionCom.Stock.DAL.PerteDAL.DonnerPerteIdPourMiseBtId(miseBt.Id);
            gestionErreurs.Merge(listePertesMiseBt);
            if (!gestionErreurs.IsSuccess)
            {
                return gestionErreurs;
            }

            foreach (Guid perteMiseBtId in listePertesMiseBt.Value)
            {
                SupprimerParId(perteMiseBtId, suppressionDepuisMiseBt: true, suppressionDepuisDegorgement: false, gestionErreurs: out BusinessResult brSuppression);
                gestionErreurs.Merge(brSuppression);
                if (!gestionErreurs.IsSuccess)
                {
                    return gestionErreurs;
                }
            }

            return gestionErreurs;
        }

        #endregion

        //Methodes pour l'integration des services de Degorgement
        #region Degorgement

        public BusinessResult SauverPerteIssueDegorgement(Degorgement degorgement, ExoComptaMat exoComptaSocieNegociant)
        {
            // Existing losses of the disgorging are always deleted first, so a volume of zero or
            // less only removes them and creates nothing.
            BusinessResult gestionErreurs = SupprimerPertesIssuesDegorgement(degorgement.Id);
            if (!gestionErreurs.IsSuccess)
            {
                return gestionErreurs;
            }

            //cas où il y a une perte 
            if (degorgement.VolumePerte > 0m)
            {
                ProduitService produitService = new ProduitService();
                BusinessResult brProduit;
                Produit produit = produitService.ChargerProduitParId(degorgement.Produit.Id, out brProduit);
                gestionErreurs.Merge(brProduit);
                if (!gestionErreurs.IsSuccess)
                {
                    return gestionErreurs;
                }

                Perte perteASauver = PerteTransformation.DegorgementVersPerte(degorgement, produit);

                int NrPiece = 0;
                // The disgorging produces one loss, saved with the disgorging flag so the origin
                // checks allow it.
                Sauver(perteASauver, exoComptaSocieNegociant, out NrPiece, modificationDepuisMiseBt: false, modificationDepuisDegorgement: true, estASynchroniser: false, gestionErreurs: out BusinessResult brSauvegarde);
                gestionErreurs.Merge(brSauvegarde);
            }

            return gestionErreurs;
        }

        public BusinessResult SupprimerPertesIssuesDegorgement(Guid degorgementId)
        {
            // Mirrors SupprimerPertesIssuesMiseBt for disgorging: each linked loss is deleted with
            // the disgorging flag, stopping at the first failure.
            BusinessResult gestionErreurs = new BusinessResult();

            //Recherche des ids de la perte
            BusinessResult<List<Guid>> listePertesDegorgement = Lanlavik.GC.GestionCom.Stock.DAL.PerteDAL.DonnerPerteIdPourDegorgementId(degorgementId);
            gestionErreurs.Merge(listePertesDegorgement);
            if (!gestionErreurs.IsSuccess)
            {
                return gestionErreurs;
            }

            foreach (Guid perteDegorgementId in listePertesDegorgement.Value)
            {
                SupprimerParId(perteDegorgementId, suppressionDepuisMiseBt: false, suppressionDepuisDegorgement: true, gestionErreurs: out BusinessResult brSuppression);
                gestionErreurs.Merge(brSuppression);
                if (!gestionErreurs.IsSuccess)
                {
                    return gestionErreurs;
                }
            }

            return gestionErreurs;
        }

        #endregion

        /// <summary>
        /// Charge la liste des pertes
        /// </summary>
        /// <returns>résultat du chargement</returns>
        public BusinessResult<List<Perte>> ChargerPertes()
        {
            // Delegates straight to the DAL and returns its result unchanged.
            return PerteDAL.ChargerPertes();
        }

        /// <summary>
        /// Purger l'historique de perte
        /// </summary>
        /// <param name="dtSuppression">date de suppression</param>
        /// <param name="entrepriseId">id de l'entreprise</param>
        /// <returns>résultat avec des info sur la purge</returns>
        public static BusinessResult<int> PurgerHistoriquePerte(DateTime dtSuppression, Guid entrepriseId)
        {
            // Purges in a fixed order inside one session: collect the detail ids to purge, delete
            // the detail rows, delete the business details for those ids, then delete the loss
            // rows. The ids are read first because the business-detail deletion needs them after
            // the detail rows are gone.
            BusinessResult<int> resultAvecNombreLignes = new BusinessResult<int>();

            using (GCDataAccessSession session = new GCDataAccessSession(resultAvecNombreLignes, typeof(PerteService)))
            {
                //on va d'abord chercher les pertesDetaildId
                var resultAvecNombreLignesEtIdASuppr = PerteDAL.ChargerPerteDetailIdAPurger(dtSuppression, entrepriseId);
                resultAvecNombreLignes.Merge(resultAvecNombreLignesEtIdASuppr);

                if (resultAvecNombreLignes.IsSuccess)
                {
                    //on purge les enregistrements de PERTE_DETAIL 
                    resultAvecNombreLignes.Merge(PerteDAL.PurgerHistoriquePerteDetail(dtSuppression, entrepriseId));

                    if (resultAvecNombreLignes.IsSuccess)
                    {
                        //On supprime les enregistrements de MVT_STOCK_METIER_DETAIL associés au PerteDetailId
                        resultAvecNombreLignes.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(resultAvecNombreLignesEtIdASuppr.Value, null, enModeSuppression: true));

                        if (resultAvecNombreLignes.IsSuccess)
                        {
                            //on purge les enregistrements de PERTE
                            resultAvecNombreLignes = PerteDAL.PurgerHistoriquePerte(dtSuppression, entrepriseId);
                        }
                    }
                }

                if (resultAvecNombreLignes.IsSuccess)
                {
                    // All deletions are completed together only when every step succeeded.
                    session.Complete();
                }
            }

            return resultAvecNombreLignes;
        }

        /// <summary>
        /// Retourne le nombre d' enregistrement dans les pertes
        /// </summary>
        /// <param name="dtSuppression">date de suppression</param>
        /// <param name="entrepriseId">id de l'entreprise</param>
        /// <returns>resultat avec le nombre d'enregistrement dans la table pertes</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            // Counts the loss rows for the given date and company through the DAL, using the same
            // parameters as the purge.
            return Lanlavik.GC.GestionCom.Stock.DAL.PerteDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
    }
}
