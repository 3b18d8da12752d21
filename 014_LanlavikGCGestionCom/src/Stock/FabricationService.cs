/*
 * Saves, loads and deletes fabrication records, each made of one produced item and the supply
 * lines it consumes, together with their stock movement and, for wine software, their
 * material-accounting movement. Sauver assigns the piece number, builds a data provider with
 * RenseignerFournisseurDonnees, and then calls Ajouter or Modifier depending on whether the id
 * already exists. Ajouter, Modifier and SupprimerParId each do all their writes inside one
 * GCDataAccessSession, which is completed only if the shared BusinessResult is still successful at
 * the end. Most steps check IsSuccess first, so an earlier error skips the writes that follow.
 * Stock levels and later inventories are adjusted after the movements are written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Comptabilisation;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.EDTAchat.Rules;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock.Rules;

namespace Lanlavik.GC.GestionCom.Stock
{

    public class FabricationService : ServiceBase, IFabricationService
    {
        /// <summary>
        /// One stock-movement service per FabricationService instance, shared by Ajouter, Modifier
        /// and SupprimerParId.
        /// </summary>
        private MvtStockService _mvtStockService = new MvtStockService();

        private MvtComptaMatService _mvtComptaMatService;
        /// <summary>
        /// Creates the accounting-movement service on first access and reuses it afterwards, so
        /// every call on one FabricationService instance goes through the same instance.
        /// </summary>
        public MvtComptaMatService MvtComptaMatService
        {
            get
            {
                if (_mvtComptaMatService == null)
                {
                    _mvtComptaMatService = new MvtComptaMatService();
                }
                return _mvtComptaMatService;
            }
        }

        /// <summary>
        /// Returns a new empty list and a fresh result without reading any data.
        /// </summary>
        public List<FabricationListe> ChargerFabricationListe(out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            return new List<FabricationListe>();

        }

        /// <summary>
        /// NrPiece is set as soon as numbering succeeds, so the caller can get a number even if the
        /// save fails later. If the existence check fails, nothing else runs and NrPiece stays 0.
        /// </summary>
        public void Sauver(Fabrication fabrication, ExoComptaMat exoComptaSocieNegociant, bool estLogicielViticole, out int NrPiece, out BusinessResult gestionErreurs)
        {
            Requires.NotNull(fabrication, "fabrication");

            gestionErreurs = new BusinessResult();
            NrPiece = 0;

            bool exist = FabricationDAL.ExisterFabrication(fabrication.Id, gestionErreurs);
            if (gestionErreurs.IsSuccess)
            {
                //Génération du NrPiece
                BusinessResult businessResult;
                // The number is assigned before RenseignerFournisseurDonnees runs because that
                // method builds the piece reference from fabrication.NrPiece. It is assigned
                // whether the fabrication is new or already exists.
                fabrication.NrPiece = new ParamStockService().RenvoyerEtIncrementerNrPiece(fabrication.NrPiece, out businessResult);
                NrPiece = fabrication.NrPiece;
                
                // Only a result with violations is merged, so a clean numbering result leaves
                // gestionErreurs as it is.
                if (businessResult.HasViolations())
                {
                    gestionErreurs.Merge(businessResult);
                }

                if (gestionErreurs.IsSuccess)
                {
                    FournisseurFabricationMvtComptaMat fournisseurFabricationMvtComptaMat = null;
                    // The provider is built once here and passed to both the accounting and the
                    // stock transformations, so both work from the same loaded products, lots,
                    // depots and packaging.
                    fournisseurFabricationMvtComptaMat = RenseignerFournisseurDonnees(fabrication, exoComptaSocieNegociant, gestionErreurs);

                    if (gestionErreurs.IsSuccess)
                    {
                        BusinessResult gestionErreursSauvegarde;
                        // The exist flag comes from the check made before numbering, so one Sauver
                        // call either adds or modifies.
                        if (exist)
                        {
                            Modifier(fabrication, estLogicielViticole, fournisseurFabricationMvtComptaMat,
                                out gestionErreursSauvegarde);
                        }
                        else
                        {
                            Ajouter(fabrication, estLogicielViticole, fournisseurFabricationMvtComptaMat, out gestionErreursSauvegarde);
                        }

                        // Errors from the add or modify step end up in the caller's result
                        // together with any earlier ones.
                        gestionErreurs.Merge(gestionErreursSauvegarde);
                    }
                }
            }
        }

        /// <summary>
        /// Writes in this order: accounting movement (wine software only), stock movement,
        /// fabrication row, stock levels, synchronisation state, then later inventories. Each id
        /// produced is stored on the next record before that record is written.
        /// </summary>
        private void Ajouter(Fabrication fabrication, bool estLogicielViticole, FournisseurFabricationMvtComptaMat fournisseurFabricationMvtComptaMat, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            Guid mvtStockId = Guid.Empty;
            Guid mvtComptaMatId = Guid.Empty;
            MvtComptaMat mvtComptaMat = null;
            // All writes below share this session, and they are kept only when Complete is reached
            // at the end.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(FabricationService)))
            {
                // Si Logiciel viticole seulement
                if (estLogicielViticole)
                {
                    BusinessResult transformationGestionErreurs;
                    // On génère le mouvement compta à partir de la fabrication

                    mvtComptaMat = FabricationTransformation.VersMvtComptaMat(fabrication,
                        fournisseurFabricationMvtComptaMat, out transformationGestionErreurs);
                    // The accounting movement is written only if it has detail lines. Otherwise
                    // mvtComptaMatId stays Guid.Empty and the stock movement is not linked to one.
                    gestionErreurs.Merge(transformationGestionErreurs);

                    // On sauvegarde le mvt compta uniquement s'il a des lignes de détails.
                    if (gestionErreurs.IsSuccess && mvtComptaMat.Details.Count > 0)
                    {
                        BusinessResult mvtComptaGestionErreurs;
                        MvtComptaMatService.AjouterEcriture(mvtComptaMat, out mvtComptaMatId, out mvtComptaGestionErreurs);
                        gestionErreurs.Merge(mvtComptaGestionErreurs);
                    }
                }


                //Mise à jour des mvs de stock
                MvtStock mvtStock = null;
                if (gestionErreurs.IsSuccess)
                {
                    // The stock movement is built with the accounting id obtained above, which is
                    // Guid.Empty when no accounting movement was written.
                    FabricationTransformation.VersMvtStock(out mvtStock, mvtComptaMatId, fabrication, fournisseurFabricationMvtComptaMat, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    BusinessResult mvtStockGestionErreurs;
                    // Guid.Empty means no accounting movement was written, so the link is cleared
                    // to null instead of holding an empty Guid.
                    if (mvtStock.MvtComptaMatId == Guid.Empty)
                    {
                        mvtStock.MvtComptaMatId = null;
                    }
                    // mvtStockId receives the id of the saved stock movement, which is stored on
                    // the fabrication below.
                    _mvtStockService.SauverMvtStock(mvtStock, out mvtStockId, out mvtStockGestionErreurs);
                    gestionErreurs.Merge(mvtStockGestionErreurs);
                }

                //Lancement de la sauvegarde de la fabrication
                if (gestionErreurs.IsSuccess)
                {
                    // Both links are set only now, after the movements exist, so the fabrication
                    // row points at ids that have actually been written.
                    fabrication.MvtComptaMatId = mvtComptaMatId;
                    fabrication.MvtStockId = mvtStockId;
                    FabricationDAL.Ajouter(fabrication, gestionErreurs);

                    if (gestionErreurs.IsSuccess)
                    {
                        // Stock levels are changed from the movement's detail lines, and the
                        // movement's synchronisation state is updated only after that change
                        // succeeds.
                        if (mvtStock != null && mvtStock.MvtStockDetail != null)
                        {
                            // Mise à jour du stock
                            StockDAL.AjouterExterne(mvtStock.MvtStockDetail, gestionErreurs, fournisseurFabricationMvtComptaMat);
                            // MAJ de l'Etat Synchro = ANSync du MvtStock
                            if (gestionErreurs.IsSuccess && !mvtStock.MvtStockId.IsNullOrEmpty())
                            {
                                gestionErreurs.Merge(MvtStockDAL.MAJEtatSynchroIdANSync(mvtStock.MvtStockId));
                            }
                        }
                    }

                    // gérer inventaires
                    if (gestionErreurs.IsSuccess)
                    {
                        InventaireServices invServices = new InventaireServices();
                        // Runs last so that later inventories see the new stock movement and
                        // accounting movement (the accounting one is null when the software is not
                        // wine software).
                        invServices.GererInventairesPosterieurs(mvtStock, mvtComptaMat, InventaireServices.ContexteSaisieEnum.Ajout, gestionErreurs, fournisseurFabricationMvtComptaMat);
                    }
                }

                if (gestionErreurs.IsSuccess)
                {
                    // Without this call, the session ends without being completed.
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Replaces the movements of an existing fabrication. It reads the ids already linked,
        /// records the inventory state, loads the old stock movement, writes a new accounting
        /// movement, updates the stock movement, saves the fabrication, deletes the previous
        /// accounting movement, and then adjusts stock from the old and new detail lines.
        /// </summary>
        private void Modifier(Fabrication fabrication, bool estLogicielViticole, FournisseurFabricationMvtComptaMat fournisseurFabricationMvtComptaMat, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            Guid mvtStockId = Guid.Empty;
            MvtComptaMat mvtComptaMat = null;
            BusinessResult businessResult;
            // The loaded list is not kept; only its errors are merged into gestionErreurs.
            new ProduitService().ChargerListeConditionnement(out businessResult);
            gestionErreurs.Merge(businessResult);
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(FabricationService)))
            {
                //Récupération des id des mouvements associés
                Guid? mvtComptaMatIdPrecedent = FabricationDAL.RenvoyerIdMvtComptaMat(fabrication.Id,
                    businessResult);
                // mvtComptaMatIdPrecedent is the accounting movement linked before this change; it
                // is deleted further down once the new one is saved.
                gestionErreurs.Merge(businessResult);

                // The stock movement linked in the database takes priority over the one carried by
                // the incoming fabrication. It is also reused further down so that the existing
                // movement is updated rather than replaced.
                Guid? mvtStockId2 = FabricationDAL.RenvoyerIdMvtStock(fabrication.Id, businessResult);
                if (gestionErreurs.IsSuccess && !mvtStockId2.IsNullOrEmpty())
                {
                    fabrication.MvtStockId = mvtStockId2.Value;
                }
                gestionErreurs.Merge(businessResult);

                // Defaults to Guid.Empty, so the inventory preparation always gets a value even
                // when no accounting movement was linked.
                Guid? oldMvtComptaMat = new Guid?(Guid.Empty);
                if (mvtComptaMatIdPrecedent.HasValue)
                {
                    oldMvtComptaMat = new Guid?(mvtComptaMatIdPrecedent.Value);
                }
                // Saisie inventaires postérieurs
                InventaireServices invServices = new InventaireServices();
                // The return value of the preparation step decides whether
                // GererInventairesPosterieurs runs at the end.
                bool verifStockNegative = false;
                // gérer Contrôles Inventaires Postérieurs 
                if (gestionErreurs.IsSuccess)
                {
                    verifStockNegative = invServices.PreparerGestionInventairesPosterieurs(fabrication.MvtStockId,
                        oldMvtComptaMat.HasValue ? oldMvtComptaMat.Value : Guid.Empty,
                        InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs);
                }

                //Mvt stock modifié pour stocker l'ancienne version afin de connaitre l'ancien produit fabriqué
                MvtStock oldMvtStock = null;
                if (gestionErreurs.IsSuccess)
                {
                    // The stock movement is loaded before it is modified so that its old detail
                    // lines can be passed to ModifierExterne, which then has both the old and the
                    // new version.
                    oldMvtStock = _mvtStockService.ChargerMvtStock(fabrication.MvtStockId, out businessResult);
                    gestionErreurs.Merge(businessResult);
                }
                //Mise à jour de MvtComptaMat si logiciel viticole
                if (estLogicielViticole)
                {
                    BusinessResult transformationGestionErreurs;
                    // On génère le mouvement compta à partir de la fabrication

                    mvtComptaMat = FabricationTransformation.VersMvtComptaMat(fabrication,
                        fournisseurFabricationMvtComptaMat, out transformationGestionErreurs);
                    gestionErreurs.Merge(transformationGestionErreurs);

                    // On sauvegarde le mvt compta uniquement s'il a des lignes de détails.
                    if (gestionErreurs.IsSuccess && mvtComptaMat.Details.Count > 0)
                    {
                        BusinessResult mvtComptaGestionErreurs;
                        // Despite its name, mvtStockId receives the new accounting movement's id
                        // here. It is then used as the accounting id for the stock movement and
                        // for fabrication.MvtComptaMatId.
                        MvtComptaMatService.AjouterEcriture(mvtComptaMat, out mvtStockId, out mvtComptaGestionErreurs);
                        gestionErreurs.Merge(mvtComptaGestionErreurs);
                    }

                }

                //Mise à jour du MvtStock
                MvtStock mvtStock = null;
                if (gestionErreurs.IsSuccess)
                {
                    // mvtStockId is still Guid.Empty here when no accounting movement was written.
                    FabricationTransformation.VersMvtStock(out mvtStock, mvtStockId, fabrication, fournisseurFabricationMvtComptaMat, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    BusinessResult mvtStockGestionErreurs;
                    // No new accounting movement means the stock movement is saved with no
                    // accounting link.
                    if (mvtStockId.IsNullOrEmpty())
                    {
                        mvtStock.MvtComptaMatId = null;
                    }

                    // Keeps the existing stock movement's id, so ModifierMvtStock updates that
                    // row.
                    if (!mvtStockId2.IsNullOrEmpty())
                    {
                        mvtStock.MvtStockId = mvtStockId2.Value;
                    }

                    _mvtStockService.ModifierMvtStock(mvtStock, out mvtStockGestionErreurs);
                    gestionErreurs.Merge(mvtStockGestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    fabrication.MvtStockId = mvtStock.MvtStockId;
                    // Stores the new accounting id, or Guid.Empty if none was written.
                    fabrication.MvtComptaMatId = mvtStockId;
                    FabricationDAL.Modifier(fabrication, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    if (mvtComptaMatIdPrecedent.HasValue)
                    {
                        BusinessResult gestionErreurs2;
                        // The previous accounting movement is deleted only after the fabrication
                        // points to its replacement.
                        MvtComptaMatService.Supprimer(mvtComptaMatIdPrecedent.Value, out gestionErreurs2, true);
                        gestionErreurs.Merge(gestionErreurs2);
                    }
                }

                // Mise à jour du stock
                if (gestionErreurs.IsSuccess)
                {
                    // Passes the old and the new detail lines, with null for whichever movement is
                    // missing.
                    StockDAL.ModifierExterne(oldMvtStock != null ? oldMvtStock.MvtStockDetail : (List<MvtStockDetail>)null, mvtStock != null ? mvtStock.MvtStockDetail : (List<MvtStockDetail>)null, gestionErreurs);
                }

                // MAJ de l'Eta Synchro - MvtStock
                if (gestionErreurs.IsSuccess && mvtStock != null && !mvtStock.MvtStockId.IsNullOrEmpty())
                {
                    gestionErreurs.Merge(MvtStockDAL.MAJEtatSynchroIdANSync(mvtStock.MvtStockId));
                }
                // gérer Contrôles Inventaires Postérieurs
                if (gestionErreurs.IsSuccess & verifStockNegative)
                {
                    // Runs only if the preparation step earlier in this method returned true.
                    invServices.GererInventairesPosterieurs(mvtStock, mvtComptaMat, InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs, fournisseurFabricationMvtComptaMat);
                }

                if (gestionErreurs.IsSuccess)
                {
                    // The session is completed only when every step above succeeded.
                    dataAccessSession.Complete();
                }
            }
        }

        public Fabrication ChargerParId(Guid idACharger, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            return FabricationDAL.ChargerParId(idACharger, gestionErreurs);
        }

        /// <summary>
        /// Méthode permettant de supprimer un mouvement de fabrication de grappe
        /// </summary>
        /// <param name="fabricationId">Id de la fabrication à supprimer</param>
        public void SupprimerParId(Guid fabricationId, out BusinessResult gestionErreurs)
        {
            // Deletes the fabrication row, then its stock movement, then its accounting movement,
            // then updates stock and later inventories, all inside one session.
            gestionErreurs = new BusinessResult();
            BusinessResult businessResult;
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(FabricationService)))
            {
                //Récupération des id des mouvements associés
                Guid? mvtStockId = FabricationDAL.RenvoyerIdMvtStock(fabricationId, gestionErreurs);
                // Stays without a value if reading the stock movement id failed, so no accounting
                // movement is looked up or deleted.
                Guid? mvtComptaMatId = new Guid?();
                if (gestionErreurs.IsSuccess)
                {
                    mvtComptaMatId = FabricationDAL.RenvoyerIdMvtComptaMat(fabricationId, gestionErreurs);
                }

                // Saisie inventaires postérieurs
                InventaireServices invServices = new InventaireServices();
                bool verifStockNegative = false;

                // gérer Contrôles Inventaires Postérieurs 
                if (gestionErreurs.IsSuccess && mvtStockId.HasValue)
                {
                    // Skipped when the fabrication has no stock movement. In that case
                    // verifStockNegative stays false and no inventory handling runs at the end.
                    verifStockNegative = invServices.PreparerGestionInventairesPosterieurs(mvtStockId.Value,
                        mvtComptaMatId.HasValue ? mvtComptaMatId.Value : Guid.Empty,
                        InventaireServices.ContexteSaisieEnum.Suppression, gestionErreurs);
                }

                // récupérer MvtStock avant la suppression pour avoir le stock
                MvtStock mvtStock = null;
                if (gestionErreurs.IsSuccess && mvtStockId.HasValue)
                {
                    // Loaded before anything is deleted, because its detail lines are needed
                    // afterwards to take the quantities back out of stock.
                    mvtStock = _mvtStockService.ChargerMvtStock(mvtStockId.Value, out businessResult);
                    gestionErreurs.Merge(businessResult);
                }

                if (gestionErreurs.IsSuccess)
                {
                    // The fabrication row is removed before the movements it points to.
                    FabricationDAL.SupprimerParId(fabricationId, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    if (!mvtStockId.IsNullOrEmpty())
                    {
                        BusinessResult gestionErreurs2;
                        _mvtStockService.SupprimerParId(mvtStockId.Value, out gestionErreurs2);
                        gestionErreurs.Merge(gestionErreurs2);
                    }
                }

                if (gestionErreurs.IsSuccess)
                {
                    if (!mvtComptaMatId.IsNullOrEmpty())
                    {
                        BusinessResult gestionErreurs2;
                        // The false flag differs from the true passed in Modifier, which deletes
                        // the replaced accounting movement.
                        MvtComptaMatService.Supprimer(mvtComptaMatId.Value, out gestionErreurs2, false);
                        gestionErreurs.Merge(gestionErreurs2);
                    }
                }

                // Mise à jour du stock
                if (gestionErreurs.IsSuccess && mvtStock != null)
                {
                    // Uses the detail lines loaded before the deletion; nothing is changed when
                    // the fabrication had no stock movement.
                    StockDAL.SupprimerExterne(mvtStock.MvtStockDetail, gestionErreurs, null);
                }

                // gérer Contrôles Inventaires Postérieurs 
                if (gestionErreurs.IsSuccess & verifStockNegative)
                {
                    // No movement or provider is passed because both have been deleted.
                    invServices.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, gestionErreurs, null);
                }

                if (gestionErreurs.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Collects, without duplicates, the product, lot, packaging and depot ids used by the
        /// fabrication and its supply lines, and loads them into a provider together with the piece
        /// reference. It then lists the extra depots whose accounting data must be completed, and
        /// fills them in only if no error has been recorded.
        /// </summary>
        private static FournisseurFabricationMvtComptaMat RenseignerFournisseurDonnees(Fabrication fabrication, ExoComptaMat exoComptaSocieNegociant, BusinessResult gestionErreurs)
        {
            FabricationVersMvtComptaMatTransformationBDD versMvtComptaMatTransformationBDD =
                new FabricationVersMvtComptaMatTransformationBDD();

            List<Guid> listProduitId = new List<Guid>();
            List<Guid> listLotId = new List<Guid>();
            List<Guid> listCondiId = new List<Guid>();
            List<Guid> listEmbalId = new List<Guid>();
            List<Guid> listDepotId = new List<Guid>();
            // The fabrication's own depot is always first; supply depots are added only if not
            // already present.
            listDepotId.Add(fabrication.DepotId);

            // The bulk packaging is added before the others, so if the produced item's packaging
            // is the same one, the check below finds it and the list keeps one entry.
            Conditionnement cond = ProduitDAL.ChargerConditionnementParCode(ProduitCst.CodeCondiCst.Vrac, gestionErreurs);
            if (cond != null)
            {
                listCondiId.Add(cond.Id);
            }

            // The produced item is first in the product list, so the supply loop adds only
            // products not seen before.
            listProduitId.Add(fabrication.ProduitFabrique.Id);

            if (!fabrication.ProduitFabrique.CondiId.IsNullOrEmpty() && listCondiId.IndexOf(fabrication.ProduitFabrique.CondiId) == -1)
            {
                listCondiId.Add(fabrication.ProduitFabrique.CondiId);
            }

            if (!fabrication.ProduitFabrique.LotId.IsNullOrEmpty())
            {
                listLotId.Add(fabrication.ProduitFabrique.LotId.Value);
            }

            // Each supply line adds its product, packaging, lot and depot when they are set and
            // not already listed. For example, two lines with the same product in different depots
            // add one product and two depots.
            foreach (FabricationFourniture ligneDetail in fabrication.Fourniture)
            {
                if (listProduitId.IndexOf(ligneDetail.ProduitId) == -1)
                {
                    listProduitId.Add(ligneDetail.ProduitId);
                }

                if (!ligneDetail.CondiId.IsNullOrEmpty() && listCondiId.IndexOf(ligneDetail.CondiId.Value) == -1)
                {
                    listCondiId.Add(ligneDetail.CondiId.Value);
                }


                if (!ligneDetail.LotId.IsNullOrEmpty() && listLotId.IndexOf(ligneDetail.LotId.Value) == -1)
                {
                    listLotId.Add(ligneDetail.LotId.Value);
                }

                if (listDepotId.IndexOf(ligneDetail.DepotId) == -1)
                {
                    listDepotId.Add(ligneDetail.DepotId);
                }
            }

            // The piece number is inserted into a format read from the application resources,
            // using invariant culture.
            string refPiece = String.Format(CultureInfo.InvariantCulture,
                ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceFabrication"),
                fabrication.NrPiece);

            // listEmbalId is still empty at this point, because nothing above adds to it.
            FournisseurFabricationMvtComptaMat fournisseurFabricationMvtComptaMat =
                versMvtComptaMatTransformationBDD.AlimenterFabricationFournisseurDonnees(exoComptaSocieNegociant,
                    listProduitId, listLotId, listCondiId, listEmbalId, listDepotId, fabrication.DepotId,
                    fabrication.SocieteId, fabrication.Dt, refPiece,
                    gestionErreurs);

            //Dépôt associé au produit mais n'appartenant pas au produit vendu, qu'il faut ajouter à la liste des dépôts à vérifier
            List<DepotSociete> listeDepotSocieteSupp = new List<DepotSociete>();

            //Ajout du dépôt du produit fabriqué s'il s'agissait d'un produit viticole ou d'un produit contenant du vin
            Produit prodFabLie = fournisseurFabricationMvtComptaMat.ProduitUtilise(fabrication.ProduitFabrique.Id);
            FamArt famArtProd = null;
            if (prodFabLie != null)
            {
                // The fabrication depot is added to the extra list when the produced item's family
                // has a VinAlcId.
                famArtProd = fournisseurFabricationMvtComptaMat.FamArtUtilise(prodFabLie.FamPdtId);
                if (famArtProd != null && !famArtProd.VinAlcId.IsNullOrEmpty())
                {
                    listeDepotSocieteSupp.Add(new DepotSociete()
                    {
                        SocieteId = fabrication.SocieteId,
                        DepotId = fabrication.DepotId
                    });
                }
            }

            //Ajout du dépôt pour les fournitures dont le produit est viticole
            foreach (var ligneDetail in fabrication.Fourniture)
            {
                // Supply depots are checked one by one; a company and depot pair already in the
                // list is not added again.
                if (listeDepotSocieteSupp.Find((DepotSociete ds) => fabrication.SocieteId.IsEqual(ds.SocieteId) && ligneDetail.DepotId.IsEqual(ds.DepotId)) == null)
                {
                    Produit prodFourn = fournisseurFabricationMvtComptaMat.ProduitUtilise(ligneDetail.ProduitId);
                    if (prodFourn != null)
                    {
                        VinAlc prA =
                            fournisseurFabricationMvtComptaMat.VinAlcUtiliseDuProduit(ligneDetail.ProduitId);
                        // The depot is added for a capsule product, a bulk wine or alcohol
                        // product, or any product that has VinAlc data.
                        if (String.Equals(prodFourn.TypeProduitId, ProduitCst.TypeProduit.CAPSULE,
                                StringComparison.OrdinalIgnoreCase) ||
                            String.Equals(prodFourn.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC,
                                StringComparison.OrdinalIgnoreCase) || prA != null)
                        {
                            //il faut vérifier le dépôt associé au produit
                            listeDepotSocieteSupp.Add(new DepotSociete()
                            {
                                SocieteId = fabrication.SocieteId,
                                DepotId = ligneDetail.DepotId
                            });
                        }
                    }
                }
            }

            // Completion is skipped once an error has been recorded, but the provider is still
            // returned to the caller.
            if (gestionErreurs.IsSuccess)
            {
                BusinessResult completionGestionErreurs;
                versMvtComptaMatTransformationBDD.CompleterDonneesComptaMat(fournisseurFabricationMvtComptaMat,
                    listeDepotSocieteSupp, fabrication.Dt, out completionGestionErreurs);
                gestionErreurs.Merge(completionGestionErreurs);
            }

            return fournisseurFabricationMvtComptaMat;
        }

        /// <summary>
        /// The supply rows are purged before the fabrication rows, in one session that is completed
        /// only if both purges succeed.
        /// </summary>
        public static BusinessResult<int> PurgerHistoriqueFabrication(DateTime dtSuppression, Guid entrepriseId)
        {
            BusinessResult<int> result = new BusinessResult<int>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(FabricationService)))
            {

                result.Merge(FabricationDAL.PurgerHistoriqueFabricationFourniture(dtSuppression, entrepriseId));

                if (result.IsSuccess)
                {
                    // The result is replaced by the fabrication purge's result, so the value
                    // returned comes from that call and not from the supply-row purge.
                    result = FabricationDAL.PurgerHistoriqueFabrication(dtSuppression, entrepriseId);
                }

                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Counts through the data layer, with the same date and enterprise arguments as the purge,
        /// without opening a session.
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            return FabricationDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
    }


}
