/*
 * Loads, saves, deletes and purges habillage records, and keeps each one in line with its stock
 * movement, its material-accounting movement and any linked production order. Sauver first gathers
 * every id the habillage refers to into a data provider, then validates it. Inside one data-access
 * session it writes the stock instructions, the accounting and stock movements, the habillage row,
 * the external stock export, later inventories and the production order. After the session it
 * checks available stock and records degrees. Errors gather in one BusinessResult, and each step
 * runs only while IsSuccess still holds, so the first failure stops every later write. The helper
 * services are created on first use and then reused by this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Serialization;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe de type Service associée à l'entité : HABILLAGE
    /// </summary>
    public class HabillageService : ServiceBase, IHabillageService
    {
        #region Membres Privées

        /// <summary>
        /// Backing fields for the helper services below; each stays null until its property is
        /// first read.
        /// </summary>
        private MvtStockService _mvtStockService;
        private ProduitService _produitService;        
        private MvtComptaMatService _mvtComptaMatService;
        private CampagneService _campagneService;
        private ParamRegionService _paramRegionService;
        private DepotService _depotService;

        /// <summary>
        /// Production-order helpers; only OrdreFabricationService is read by the methods here.
        /// </summary>
        private OrdreFabricationStreamingService _ordreFabricationStreamingService;
        private OrdreFabricationService _ordreFabricationService;

        /// <summary>
        /// Each helper property follows the same pattern: it creates the service on the first read,
        /// keeps it in the field, and returns that same instance on every later read.
        /// </summary>
        public MvtStockService MvtStockService
        {
            get
            {
                if (_mvtStockService == null)
                {
                    _mvtStockService = new MvtStockService();
                }
                return _mvtStockService;
            }
        }
        public ProduitService ProduitService
        {
            get
            {
                if (_produitService == null)
                {
                    _produitService = new ProduitService();
                }
                return _produitService;
            }
        }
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
        public CampagneService CampagneService
        {
            get
            {
                if (_campagneService == null)
                {
                    _campagneService = new CampagneService();
                }
                return _campagneService;
            }
        }
        public ParamRegionService ParamRegionService
        {
            get
            {
                if (_paramRegionService == null)
                {
                    _paramRegionService = new ParamRegionService();
                }
                return _paramRegionService;
            }
        }
        public DepotService DepotService
        {
            get
            {
                if (_depotService == null)
                {
                    _depotService = new DepotService();
                }
                return _depotService;
            }
        }
        public OrdreFabricationStreamingService OrdreFabricationStreamingService
        {
            get
            {
                if (_ordreFabricationStreamingService == null)
                {
                    _ordreFabricationStreamingService = new OrdreFabricationStreamingService();
                }
                return _ordreFabricationStreamingService;
            }
        }
        public OrdreFabricationService OrdreFabricationService
        {
            get
            {
                if (_ordreFabricationService == null)
                {
                    _ordreFabricationService = new OrdreFabricationService();
                }
                return _ordreFabricationService;
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// Renvoi de l'habillage en fonction de l'identifiant transmis.
        /// </summary>
        /// <param name="id">Identifiant du habillage.</param>
        /// <param name="gestionErreurs">Gestion d'erreurs</param>
        /// <returns>Instance d'habillage</returns>
        [OperationBehavior(TransactionScopeRequired = true, ValidationMode = System.ServiceModel.ClientValidationMode.Manual)]
        public Habillage ChargerParId(Guid id, out BusinessResult gestionErreurs)
        {
            // A fresh result is created for each call; the DAL records any load error in it, and
            // the caller must check it before using the returned habillage.
            gestionErreurs = new BusinessResult();
            return HabillageDAL.ChargerParId(id, gestionErreurs);
        }

        #region Renseigner Fournisseur

        /// <summary>
        /// Renseigne <see cref="FournisseurHabillageMvtComptaMat"/> en fonction des données de l'habillage à sauver.
        /// </summary>
        /// <param name="habillage">L'habillage à sauver.</param>
        /// <param name="exoComptaSocieNegociant"> Exercice comptable sur la société négociant. </param>
        /// <param name="gestionErreurs">La gestion d'erreurs.</param>
        /// <returns>Le fournisseur d'habillage pour mvtComptaMat.</returns>
        private static FournisseurHabillageMvtComptaMat RenseignerFournisseurDonnees(Habillage habillage, ExoComptaMat exoComptaSocieNegociant, BusinessResult gestionErreurs)
        {
            // Gathers, without duplicates, the ids that the habillage and its details refer to, so
            // the transformation can load every referenced entity in one call instead of one per
            // detail.
            var transfo = new HabillageVersMvtComptaMatTransformationBDD();

            // These lists keep first-seen order; the IndexOf checks below skip an id already
            // present, so two details using the same product add it only once.
            List<Guid> idsProdUtiliseAverifier = new List<Guid>(); 
            List<Guid> idsLotAverifier = new List<Guid>();
            List<Guid> idsCapsAverifier = new List<Guid>();
            List<Guid> idsCondiAverifier = new List<Guid>();

            List<Guid> idsDepotAverifier = new List<Guid>();

            // The habillage's own depot goes first; supply depots are added after it when they
            // differ.
            idsDepotAverifier.Add(habillage.DepotId);

            foreach (HabillageDetail detail in habillage.Detail)
            {
                // Used and habilled products share one list. Unlike the packaging and lot ids
                // below, they are added even when empty.
                if (idsProdUtiliseAverifier.IndexOf(detail.ProduitUtiliseId) == -1)
                    idsProdUtiliseAverifier.Add(detail.ProduitUtiliseId);

                if (idsProdUtiliseAverifier.IndexOf(detail.ProduitHabilleId) == -1)
                    idsProdUtiliseAverifier.Add(detail.ProduitHabilleId);

                // Empty packaging ids are skipped, so a detail without packaging adds nothing to
                // this list.
                if (!GuidHelper.IsNullOrEmpty(detail.CondiUtiliseId) && idsCondiAverifier.IndexOf(detail.CondiUtiliseId) == -1)
                    idsCondiAverifier.Add(detail.CondiUtiliseId);

                if (!GuidHelper.IsNullOrEmpty(detail.CondiHabilleId) && idsCondiAverifier.IndexOf(detail.CondiHabilleId) == -1)
                    idsCondiAverifier.Add(detail.CondiHabilleId);
  
                // Lot ids are nullable, so the value is read only after the null-or-empty check.
                if (!GuidHelper.IsNullOrEmpty(detail.LotHabilleId))
                {
                    if (idsLotAverifier.IndexOf(detail.LotHabilleId.Value) == -1)
                    {
                        idsLotAverifier.Add(detail.LotHabilleId.Value);
                    }
                }

                if (!GuidHelper.IsNullOrEmpty(detail.LotUtiliseId))
                {
                    if (idsLotAverifier.IndexOf(detail.LotUtiliseId.Value) == -1)
                    {
                        idsLotAverifier.Add(detail.LotUtiliseId.Value);
                    }
                }

                // Capsule ids are collected so the provider can return the Capsule used later for
                // CRD apposition details.
                if (!GuidHelper.IsNullOrEmpty(detail.CapsuleId))
                {
                    if (idsCapsAverifier.IndexOf(detail.CapsuleId.Value) == -1)
                    {
                        idsCapsAverifier.Add(detail.CapsuleId.Value);
                    }
                }

                // Each supply line can come from another depot; those depots are also needed to
                // resolve stock and capsule payment.
                foreach (HabillageFourniture habillageFourniture in detail.Fourniture)
                {
                    if (idsDepotAverifier.IndexOf(habillageFourniture.DepotId) == -1)
                        idsDepotAverifier.Add(habillageFourniture.DepotId);
                }
            }

            // The piece reference is built with the current NrPiece, which can still be 0 for a
            // new habillage; Sauver resets it once a number has been allocated.
            String refPiece = String.Format(System.Globalization.CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceHabillageApposition"), habillage.NrPiece);

            // renseigne le fournisseur de données
            FournisseurHabillageMvtComptaMat fournisseurHabillageMvtComptaMat = transfo.AlimenterHabillageFournisseurDonnees(
                exoComptaSocieNegociant,
                idsProdUtiliseAverifier,
                idsLotAverifier,
                idsCondiAverifier,
                idsCapsAverifier,
                idsDepotAverifier,
                habillage.DepotId,
                habillage.SocieteId,
                habillage.Dt,
                refPiece,
                gestionErreurs);

            // Complete les données du fournisseurs
            // Depot societe pour connaitre les depots concernés pr les paiements capsules
            List<DepotSociete> listDepos = new List<DepotSociete>();
            // Depot/company pairs for the capsule payment computation start with the habillage's
            // own depot.
            listDepos.Add(new DepotSociete { SocieteId = habillage.SocieteId, DepotId = habillage.DepotId });
            // on cherche tous les depots concernes
            foreach (HabillageDetail detail in habillage.Detail)
            {
                // Only details in CRD apposition mode can add another depot; every other mode
                // keeps the list as it is.
                if (detail.AppositionModeId == StockCst.AppositionModeCode.CRD)
                {
                    // The capsule comes from the provider's loaded data; if it cannot be found,
                    // the detail adds no depot.
                    Capsule capsule = fournisseurHabillageMvtComptaMat.CapsuleUtilise(detail.CapsuleId);
                    if (capsule != null)
                    {
                        // The payment mode depends on the capsule type and the provider's fiscal
                        // warehouse; a null result means no payment mode applies, and nothing is
                        // added.
                        ParametreCst.ModePaieCapsEnum? ModePaiementCapsule = EntrFiscRules.PaiementCapsule(capsule.TypeDeCapsule, fournisseurHabillageMvtComptaMat.EntrepotFiscal);
                        if (ModePaiementCapsule.HasValue)
                        {
                            // Only the AppliqueSurCRDAutre mode makes the capsule's supply depot
                            // take part in the payment.
                            if (ModePaiementCapsule == ParametreCst.ModePaieCapsEnum.AppliqueSurCRDAutre)
                            {
                                // on recherche dans la liste des fournitures la captule pour trouver le depot
                                HabillageFourniture fourni = detail.Fourniture.Find(delegate(HabillageFourniture f)
                                {
                                    // The first supply line whose product is the capsule gives the
                                    // depot it was drawn from.
                                    return GuidHelper.IsEqual(f.ProduitId, capsule.Id);
                                });
                                if (fourni != null)
                                {
                                    // The pair is added only once; for example, two CRD details
                                    // drawing capsules from the same depot add a single entry.
                                    DepotSociete depoSoc = listDepos.Find(delegate(DepotSociete ds)
                                    {
                                        return GuidHelper.IsEqual(habillage.SocieteId, ds.SocieteId) && GuidHelper.IsEqual(fourni.DepotId, ds.DepotId);
                                    });
                                    if (depoSoc == null)
                                    {
                                        listDepos.Add(new DepotSociete { SocieteId = habillage.SocieteId, DepotId = fourni.DepotId });
                                    }
                                }
                            }
                        }
                    }                   
                }
            }

            // Completion runs only if loading the provider data succeeded, since it relies on that
            // data.
            if (gestionErreurs.IsSuccess)
            {
                BusinessResult result;
                // Its own result is merged, so completion errors reach the caller together with
                // the earlier ones.
                transfo.CompleterDonneesComptaMat(fournisseurHabillageMvtComptaMat, listDepos, habillage.Dt, out result);
                
                gestionErreurs.Merge(result);
            }

            // The provider is returned even on failure; callers must check the result before using
            // it.
            return fournisseurHabillageMvtComptaMat;
        }
        #endregion

        /// <summary>
        /// Ajouter un habillage.
        /// </summary>
        /// <param name="habillage">Instance d'habillage.</param>
        /// <param name="exoComptaSocieNegociant"> Exercice comptable sur la société négociant. </param>
        /// <param name="id">Identifiant du habillage.</param>
        /// <param name="gestionErreurs">Gestion d'erreurs.</param>
        [OperationBehavior(TransactionScopeRequired = true, ValidationMode = System.ServiceModel.ClientValidationMode.Manual)]
        public void Sauver(Habillage habillage, ExoComptaMat exoComptaSocieNegociant, out  Guid id, out  BusinessResult gestionErreurs)
        {
            // id stays Guid.Empty on every failure path; it receives the new or existing id only
            // when the add or update branch is reached.
            id = Guid.Empty;
            gestionErreurs = new BusinessResult();

            // renseigne le fournisseur de données
            FournisseurHabillageMvtComptaMat fournisseurHabillageMvtComptaMat = RenseignerFournisseurDonnees(habillage, exoComptaSocieNegociant, gestionErreurs);

            // controle de l'habillage
            if (gestionErreurs.IsSuccess)
                gestionErreurs.Merge(HabillageRules.ControlerHabillage(habillage, fournisseurHabillageMvtComptaMat));

            // si erreur on quitte
            if (!gestionErreurs.IsSuccess)
                return;

            // Every write below shares this session; it is completed only at the end if no error
            // was recorded.
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(FabricationService)))
            {
                // Whether the row already exists picks the branch: a new one creates movements, an
                // existing one replaces them.
                bool isUpdate = HabillageDAL.Exister(habillage.Id, gestionErreurs);

                ////  Sauvegarde des mvts stock instruction
                if (gestionErreurs.IsSuccess)
                {
                    // Stock instructions for every detail are saved before either branch, and
                    // their results are merged one by one.
                    foreach (HabillageDetail detailHabillage in habillage.Detail)
                    {
                        gestionErreurs.Merge(MvtStockInstructionService.SauverMvtStockInstruction(detailHabillage.MvtStockInstruction));
                    }

                    if (gestionErreurs.IsSuccess)
                    {
                        /// Ajout de l'habillage
                        if (!isUpdate)
                        {
                            // A zero piece number means none has been allocated yet; the next
                            // number is taken from the stock parameters. The provider's piece
                            // reference is reset because it was formatted with 0.
                            if (habillage.NrPiece == 0)
                            {
                                var paramStockService = new ParamStockService();
                                BusinessResult gestionErreursEtIncrementationNumerPiece;
                                habillage.NrPiece = paramStockService.RenvoyerEtIncrementerNrPiece(habillage.NrPiece, out gestionErreursEtIncrementationNumerPiece);
                                gestionErreurs.Merge(gestionErreursEtIncrementationNumerPiece);
                                fournisseurHabillageMvtComptaMat.SetPieceReferenceAsynchrone(ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceHabillageApposition"), habillage.NrPiece);
                            }

                            id = Guid.Empty;

                            #region Mvt compta matière
                            // The transformation can return no accounting movement; in that case
                            // no entry is written and MvtComptaMatId is cleared.
                            MvtComptaMat mvtComptaMat = null;
                            if (gestionErreurs.IsSuccess)
                            {
                                BusinessResult gestionErreursEtRenvoyerMvtComptaMatModifie;
                                mvtComptaMat = HabillageTransformation.HabillageVersMvtComptaMatTransformation(habillage, fournisseurHabillageMvtComptaMat, out gestionErreursEtRenvoyerMvtComptaMatModifie);
                                gestionErreurs.Merge(gestionErreursEtRenvoyerMvtComptaMatModifie);
                                if (mvtComptaMat != null && gestionErreurs.IsSuccess)
                                {
                                    //Ajouter l'écriture comptable
                                    Guid mvtComptaMatId;
                                    BusinessResult gestionErreursEtAjoutEcritureComptable;
                                    // The new entry's id is stored on the habillage so the stock
                                    // movement and the row can point to it.
                                    MvtComptaMatService.AjouterEcriture(mvtComptaMat, out  mvtComptaMatId, out gestionErreursEtAjoutEcritureComptable);

                                    habillage.MvtComptaMatId = mvtComptaMatId;
                                    gestionErreurs.Merge(gestionErreursEtAjoutEcritureComptable);
                                }
                                else
                                {
                                    habillage.MvtComptaMatId = null;
                                }
                            }
                            #endregion

                            /// Ajout de l'habillage
                            if (gestionErreurs.IsSuccess)
                            {
                                Guid mvtStockId = Guid.Empty;
                                // The stock movement is built with the accounting id set just
                                // above, which links the two movements.
                                MvtStock mvtStock = HabillageTransformation.HabillageVersMvtStockTransformation(habillage, fournisseurHabillageMvtComptaMat, habillage.MvtComptaMatId, gestionErreurs);
                                if (gestionErreurs.IsSuccess)
                                {
                                    BusinessResult gestionErreursBusinessResult;
                                    // The stock movement id is kept in mvtStockId and copied onto
                                    // the habillage only if this save succeeds.
                                    this.MvtStockService.SauverMvtStock(mvtStock, out mvtStockId, out gestionErreursBusinessResult);
                                    gestionErreurs.Merge(gestionErreursBusinessResult);
                                }
                                if (gestionErreurs.IsSuccess)
                                {
                                    habillage.MvtStockId = mvtStockId;
                                    // The accounting id is kept only when an accounting movement
                                    // was built; otherwise it is null.
                                    habillage.MvtComptaMatId = mvtComptaMat == null ? (Guid?)null : habillage.MvtComptaMatId;

                                    BusinessResult gestionErreursEtAjouterHabillage = new BusinessResult();
                                    // The habillage row is inserted only after both movements
                                    // exist, because it stores their ids.
                                    HabillageDAL.Ajouter(habillage, out id, gestionErreursEtAjouterHabillage);
                                    gestionErreurs.Merge(gestionErreursEtAjouterHabillage);

                                    // The external stock export gets the new movement's details
                                    // only when the movement and its details exist.
                                    if (gestionErreurs.IsSuccess && mvtStock != null && mvtStock.MvtStockDetail != null)
                                    {
                                        //Export : Mise à jour des Stocks de l'application externe
                                        StockDAL.AjouterExterne(mvtStock.MvtStockDetail, gestionErreurs, fournisseurHabillageMvtComptaMat);
                                    }
                                    if (gestionErreurs.IsSuccess)
                                    {
                                        // In the add case, later inventories are handled directly,
                                        // with no preparation step.
                                        InventaireServices inventaireServices = new InventaireServices();
                                        inventaireServices.GererInventairesPosterieurs(mvtStock,
                                            mvtComptaMat,
                                            InventaireServices.ContexteSaisieEnum.Ajout,
                                            gestionErreurs,
                                            fournisseurHabillageMvtComptaMat);
                                    }
                                }
                            }
                        }
                        else
                        {
                            //// Modification de l'habillage //////
                            id = habillage.Id;
                            MvtComptaMat mvtComptaMat = null;

                            Guid? MvtComptaMatIdBase;
                            Guid? MvtStockIdBase;
                            // For an update, the movement ids currently stored for this habillage
                            // are read back and replace the ones the caller sent.
                            HabillageDAL.RenvoyerIdMvt(habillage.Id, out  MvtStockIdBase, out  MvtComptaMatIdBase, gestionErreurs);

                            habillage.MvtComptaMatId = MvtComptaMatIdBase;
                            habillage.MvtStockId = MvtStockIdBase.Value;

                            InventaireServices inventaireServices = new InventaireServices();
                            bool aMntenirInventairesPosterieursSurMiseAJourPreparee = false;
                            if (gestionErreurs.IsSuccess)
                            {
                                // Later inventories are prepared while the old movements still
                                // exist; the returned flag decides whether they are handled once
                                // the update is done.
                                aMntenirInventairesPosterieursSurMiseAJourPreparee = inventaireServices.PreparerGestionInventairesPosterieurs(
                                    habillage.MvtStockId,
                                    habillage.MvtComptaMatId.HasValue ? habillage.MvtComptaMatId.Value : Guid.Empty,
                                    InventaireServices.ContexteSaisieEnum.Modification,
                                    gestionErreurs);
                            }

                            /// Récupération du mouvement Stock Existant                        
                            MvtStock mvtStockBase = null;
                            if (gestionErreurs.IsSuccess)
                            {
                                BusinessResult gestionErreurRecupStock = new BusinessResult();
                                // The old stock movement is loaded before it is changed, so the
                                // export can compare its old and new details.
                                mvtStockBase = this.MvtStockService.ChargerMvtStock(habillage.MvtStockId, out  gestionErreurRecupStock);
                                gestionErreurs.Merge(gestionErreurRecupStock);
                            }

                            #region Maj Mvt compta matière

                            if (gestionErreurs.IsSuccess)
                            {
                                BusinessResult gestionErreurMajMvtComptaMat = new BusinessResult();
                                // A new accounting movement is always built and added; the old one
                                // is deleted only after the habillage row points to the new one.
                                mvtComptaMat = HabillageTransformation.HabillageVersMvtComptaMatTransformation(habillage, fournisseurHabillageMvtComptaMat, out  gestionErreurMajMvtComptaMat);
                                gestionErreurs.Merge(gestionErreurMajMvtComptaMat);

                                if (mvtComptaMat != null && gestionErreurs.IsSuccess)
                                {
                                    //Ajouter l'écriture comptable
                                    Guid mvtComptaMatId;
                                    BusinessResult gestionErreursEtAjoutEcritureComptable;
                                    MvtComptaMatService.AjouterEcriture(mvtComptaMat, out  mvtComptaMatId, out gestionErreursEtAjoutEcritureComptable);

                                    habillage.MvtComptaMatId = mvtComptaMatId;
                                    gestionErreurs.Merge(gestionErreursEtAjoutEcritureComptable);
                                }
                                else
                                {
                                    habillage.MvtComptaMatId = null;
                                }
                            }
                            #endregion

                            MvtStock mvtStock = null;
                            if (gestionErreurs.IsSuccess)
                            {
                                mvtStock = HabillageTransformation.HabillageVersMvtStockTransformation(habillage, fournisseurHabillageMvtComptaMat, habillage.MvtComptaMatId, gestionErreurs);
                                if (gestionErreurs.IsSuccess)
                                {
                                    BusinessResult gestionErreurMajMvtStock;
                                    // The existing stock movement is modified in place, unlike the
                                    // accounting movement, which is replaced.
                                    this.MvtStockService.ModifierMvtStock(mvtStock, out  gestionErreurMajMvtStock);
                                    gestionErreurs.Merge(gestionErreurMajMvtStock);
                                }
                            }

                            /// Maj de l'habillage ////
                            if (gestionErreurs.IsSuccess)
                            {
                                habillage.MvtComptaMatId = mvtComptaMat == null ? (Guid?)null : habillage.MvtComptaMatId;
                                // The row keeps the id of the modified stock movement.
                                habillage.MvtStockId = mvtStock.MvtStockId;
                                HabillageDAL.Modifier(habillage, gestionErreurs);
                            }

                            /// Supression de l'ancien mouvement de compta matière
                            if (gestionErreurs.IsSuccess)
                            {
                                // The previous accounting movement, if there was one, is deleted
                                // only after the row no longer refers to it.
                                if (!GuidHelper.IsNullOrEmpty(MvtComptaMatIdBase))
                                {
                                    BusinessResult gestionErreursSupprMvtComptaMat;
                                    MvtComptaMatService.Supprimer(MvtComptaMatIdBase.Value, out gestionErreursSupprMvtComptaMat);
                                    gestionErreurs.Merge(gestionErreursSupprMvtComptaMat);
                                }
                            }

                            if (gestionErreurs.IsSuccess)
                            {
                                //Export : Mise à jour des Stocks de l'application externe
                                StockDAL.ModifierExterne(
                                    mvtStockBase == null ? null : mvtStockBase.MvtStockDetail,
                                    mvtStock == null ? null : mvtStock.MvtStockDetail,
                                    gestionErreurs);
                            }

                            // Later inventories are handled only if the preparation step asked for
                            // it.
                            if (gestionErreurs.IsSuccess && aMntenirInventairesPosterieursSurMiseAJourPreparee)
                            {
                                inventaireServices.GererInventairesPosterieurs(mvtStock,
                                    mvtComptaMat,
                                    InventaireServices.ContexteSaisieEnum.Modification,
                                    gestionErreurs,
                                    fournisseurHabillageMvtComptaMat);
                            }
                        }

                        // mise à jour de l'ordre de fabrication
                        if (gestionErreurs.IsSuccess && !GuidHelper.IsNullOrEmpty(habillage.OrdreFabricationId))
                        {
                            // A linked production order is marked as finished, with the first
                            // detail's habilled quantity as the quantity made.
                            var ordreFabricationSourceIdWrappee = habillage.OrdreFabricationId;
                            var ordreFabricationResultat = OrdreFabricationService.ChargerOrdreFabricationParId(ordreFabricationSourceIdWrappee.Value);
                            gestionErreurs.Merge(ordreFabricationResultat);
                            // On a load failure the method returns at once, so session.Complete is
                            // never reached for this session.
                            if (!gestionErreurs.IsSuccess)
                                return;

                            if (ordreFabricationResultat.Value != null)
                            {
                                var ordreFabrication = ordreFabricationResultat.Value;
                                // Only the first detail sets the quantity, converted to an integer
                                // with Convert.ToInt32.
                                ordreFabrication.QtFabriquee = Convert.ToInt32(habillage.Detail[0].QtHabille);
                                ordreFabrication.Etat = StockCst.EtatOrdreFabrication.Terminee;
                                gestionErreurs.Merge(OrdreFabricationService.SauverOrdreFabrication(ordreFabrication));
                            }
                        }
                    }
                }

                if (gestionErreurs.IsSuccess)
                {
                    // Completing the session is the last step inside it; any recorded error leaves
                    // it incomplete.
                    session.Complete();
                }
            }

            // Contrôler ce que nous avons pas impacter
            Depot depot = null;
            if (gestionErreurs.IsSuccess)
            {
                BusinessResult gestionErreursDepot;
                // The depot is loaded to find out whether it manages locations, which changes the
                // stock criteria below.
                depot = DepotService.ChargerParId(habillage.DepotId, out  gestionErreursDepot);
                gestionErreurs.Merge(gestionErreursDepot);
            }
            //**********************************
            // Contrôle de l'impact sur le stock physique
            //**********************************
            if (gestionErreurs.IsSuccess)
            {
                // This stock check runs after the session has been closed; it only adds Stopping
                // violations to the result and writes nothing.
                StockService stockService = new StockService();
                List<Guid> produitsEnErreur = new List<Guid>();

                foreach (HabillageDetail habillageDetail in habillage.Detail)
                {
                    Produit produitUtilise = fournisseurHabillageMvtComptaMat.ProduitUtilise(habillageDetail.ProduitUtiliseId);
                    FamArt famArt = produitUtilise == null ? null : fournisseurHabillageMvtComptaMat.FamArtUtilise(produitUtilise.FamPdtId);
                    VinAlc vinAlc = fournisseurHabillageMvtComptaMat.VinAlcUtiliseDuProduit(habillageDetail.ProduitUtiliseId);
                    Conditionnement conditionnement = fournisseurHabillageMvtComptaMat.CondiUtilise(habillageDetail.CondiUtiliseId);

                    // The stock criteria are built from a fictitious stock movement detail for the
                    // consumed product, so the lookup matches how that detail's stock is keyed.
                    Stock criterePourVerifStock = StockRules.DetermineCritereStock(HabillageTransformation.HabillageDetailVersMvtStockDetailFictif(habillageDetail, habillage.SocieteId, habillage.DepotId),
                        fournisseurHabillageMvtComptaMat.ParamStock,
                        produitUtilise,
                        famArt,
                        vinAlc,
                        conditionnement != null && conditionnement.Loge,
                        vinAlc != null,
                        depot.GestionEmplacement);

                    // on lit la quantité physique du eproduit consommé par la transformation.
                    BusinessResult<Stock> gestionErreursChargerStockHabillage = stockService.ChargerQuantiteStock(criterePourVerifStock);
                    gestionErreurs.Merge(gestionErreursChargerStockHabillage);
                    if (gestionErreursChargerStockHabillage.IsSuccess && (gestionErreursChargerStockHabillage.Value != null))
                    {
                        // Available stock is physical stock less sales order and delivery
                        // quantities; for example, 10 - (4 + 7) = -1 makes it insufficient.
                        if (gestionErreursChargerStockHabillage.Value.QtPhysique - (gestionErreursChargerStockHabillage.Value.QtBCVente + gestionErreursChargerStockHabillage.Value.QtBRVente) < 0)
                        {
                            // Only one violation per consumed product is reported, even if several
                            // details use it.
                            if (produitsEnErreur.IndexOf(habillageDetail.ProduitUtiliseId) == -1)
                            {
                            // The violation is attached to the detail's ProduitHabilleId property
                            // and formatted with the consumed product's code.
                            gestionErreurs.EntitiesRef[habillageDetail].PropertiesRef["ProduitHabilleId"].Violations.Add(BusinessErrorKindsGestionCom.Habillage.StockDisponibleInsuffisantFmt,
                                                                                                                    BusinessViolationLevel.Stopping,
                                                                                                                    BusinessErrorResGestionCom.Habillage.StockDisponibleInsuffisantFmt,
                                                                                                                    produitUtilise.Code);
                                produitsEnErreur.Add(habillageDetail.ProduitUtiliseId);
                            }
                        }
                    }
                }
            }

            // Mise a jour des degres
            if (gestionErreurs.IsSuccess)
            {
                // Degrees are recorded last, and only if every step before them succeeded.
                gestionErreurs.Merge(MiseAJourDegre(habillage, fournisseurHabillageMvtComptaMat));
            }
        }

        /// <summary>
        /// Mise a jour du degre
        /// </summary>
        /// <param name="habillageASauver">Habillage sauvegardé</param>
        /// <param name="fournisseurHabillageMvtComptaMat">Fournisseur de données de l'habillage</param>
        /// <returns>Gestion d'erreurs</returns>
        private static BusinessResult MiseAJourDegre(Habillage habillageASauver, FournisseurHabillageMvtComptaMat fournisseurHabillageMvtComptaMat)
        {
            // Builds one degree entry per wine/alcohol and vintage pair taken from the details,
            // then saves them in one call.
            BusinessResult businessResult = new BusinessResult();

            List<VinAlcMillesime> listeVinAlcMillesime = new List<VinAlcMillesime>();
            foreach (HabillageDetail habillageDetail in habillageASauver.Detail)
            {
                // Details with a null or zero degree are ignored.
                if (habillageDetail.Degre != null && habillageDetail.Degre != 0)
                {
                    Produit produit = fournisseurHabillageMvtComptaMat.ProduitUtilise(habillageDetail.ProduitUtiliseId);
                    // The wine/alcohol id comes from the product's family, so a product with no
                    // family adds no entry.
                    if (produit != null && !GuidHelper.IsNullOrEmpty(produit.FamPdtId))
                    {
                        FamArt famArt = fournisseurHabillageMvtComptaMat.FamArtUtilise(produit.FamPdtId);
                        if (famArt != null)
                        {
                            // If the pair is already in the list, the later detail's degree
                            // replaces the earlier one; for example, two details at 12 and 13 for
                            // the same pair leave 13.
                            VinAlcMillesime vinAlcMillesime = listeVinAlcMillesime.FirstOrDefault(v => GuidHelper.IsEqual(v.VinAlcId, famArt.VinAlcId) && GuidHelper.IsEqual(v.MillesimeId, habillageDetail.MillesimeUtiliseId));
                            if (vinAlcMillesime != null)
                            {
                                vinAlcMillesime.Degre = habillageDetail.Degre.Value;
                            }
                            else
                            {
                                listeVinAlcMillesime.Add(new VinAlcMillesime
                                {
                                    VinAlcId = famArt.VinAlcId,
                                    MillesimeId = habillageDetail.MillesimeUtiliseId,
                                    Degre = habillageDetail.Degre.Value
                                });
                            }
                        }
                    }
                }
            }

            // The save is called even when the list is empty.
            businessResult.Merge(VinAlcService.EnregistrerListeDegreVinAlcMillesime(listeVinAlcMillesime));

            return businessResult;        
        }

        /// <summary>
        /// Supprimer un habillage.
        /// </summary>
        /// <param name="habillage">Instance d'habillage.</param>
        /// <param name="gestionErreurs">Gestion d'erreurs</param>
        [OperationBehavior(TransactionScopeRequired = true, ValidationMode = System.ServiceModel.ClientValidationMode.Manual)]
        public void Supprimer(Habillage habillage, out BusinessResult gestionErreurs)
        {
            // Deletion undoes what Sauver wrote, inside one session that is completed only if
            // every step succeeds.
            gestionErreurs = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(HabillageService)))
            {

                /// Supression de l'habillage ///
                Guid? MvtComptaMatIdBase;
                Guid? MvtStockIdBase;
                // The stored movement ids are used rather than those on the passed habillage.
                HabillageDAL.RenvoyerIdMvt(habillage.Id, out  MvtStockIdBase, out  MvtComptaMatIdBase, gestionErreurs);

                habillage.MvtComptaMatId = MvtComptaMatIdBase;
                habillage.MvtStockId = MvtStockIdBase.Value;

                InventaireServices inventaireServices = new InventaireServices();
                bool aMntenirInventairesPosterieursSurMiseAJourPreparee = false;
                if (gestionErreurs.IsSuccess)
                {
                    // Later inventories are prepared before anything is deleted, since they need
                    // the movements that still exist.
                    aMntenirInventairesPosterieursSurMiseAJourPreparee = inventaireServices.PreparerGestionInventairesPosterieurs(
                        habillage.MvtStockId,
                        habillage.MvtComptaMatId.HasValue ? habillage.MvtComptaMatId.Value : Guid.Empty,
                        InventaireServices.ContexteSaisieEnum.Suppression,
                        gestionErreurs);
                }

                MvtStock mvtStockBase = null;
                if (gestionErreurs.IsSuccess)
                {
                    BusinessResult gestionErreurRecupStock;
                    // The stock movement is loaded before deletion so its details can later be
                    // sent to the external export.
                    mvtStockBase = this.MvtStockService.ChargerMvtStock(habillage.MvtStockId, out gestionErreurRecupStock);
                    gestionErreurs.Merge(gestionErreurRecupStock);
                }

                // mise à jour de l'ordre de fabrication
                if (gestionErreurs.IsSuccess && !GuidHelper.IsNullOrEmpty(habillage.OrdreFabricationId))
                {
                    // A linked production order is reset before the habillage is deleted.
                    gestionErreurs.Merge(OrdreFabricationService.ReinitialiserOrdreFabrication(habillage.OrdreFabricationId.Value));
                }

                //Suppression de l'habillage
                if (gestionErreurs.IsSuccess)
                {
                    // The habillage row is deleted before its instructions and movements.
                    HabillageDAL.Supprimer(habillage, gestionErreurs);
                }

                // Suppression des mvtStockInstruction
                if (gestionErreurs.IsSuccess)
                {
                    foreach (HabillageDetail detail in habillage.Detail)
                    {
                        if (detail.MvtStockInstruction != null)
                        {
                            // Details without a stock instruction are skipped.
                            gestionErreurs.Merge(MvtStockInstructionService.SupprimerMvtStockInstruction(detail.MvtStockInstruction.Id));
                        }
                    }
                }

                if (gestionErreurs.IsSuccess)
                {
                    BusinessResult gestionErreurSuppMvtStock;
                    this.MvtStockService.SupprimerParId(habillage.MvtStockId, out gestionErreurSuppMvtStock);
                    gestionErreurs.Merge(gestionErreurSuppMvtStock);
                }

                /// Supression de l'ancien mouvement de compta matière
                if (gestionErreurs.IsSuccess)
                {
                    if (!GuidHelper.IsNullOrEmpty(habillage.MvtComptaMatId))
                    {
                        BusinessResult gestionErreursSupprMvtComptaMat;
                        // The accounting movement is deleted only if one was linked.
                        MvtComptaMatService.Supprimer(habillage.MvtComptaMatId.Value, out gestionErreursSupprMvtComptaMat, false);
                        gestionErreurs.Merge(gestionErreursSupprMvtComptaMat);
                    }
                }

                // The export uses the details loaded before deletion; nothing is sent if that load
                // returned no movement.
                if (gestionErreurs.IsSuccess && mvtStockBase != null)
                {
                    //Export : Mise à jour des Stocks de l'application externe
                    StockDAL.SupprimerExterne(mvtStockBase.MvtStockDetail, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess && aMntenirInventairesPosterieursSurMiseAJourPreparee)
                {
                    // After deletion there is no movement left, so nulls are passed.
                    inventaireServices.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, gestionErreurs, null);
                }

                if (gestionErreurs.IsSuccess)
                {
                    // Without this call, none of the deletions above are kept in the session.
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Appel composant pour savoir si l'habillage a deja été sauvegardé en base
        /// </summary>
        /// <param name="id">identifiant de l'habillage</param>
        /// <param name="gestionErreurs">Gestion d'erreurs</param>
        /// <returns>True si l'habillage existe, false sinon</returns>
        [OperationBehavior(TransactionScopeRequired = true, ValidationMode = System.ServiceModel.ClientValidationMode.Manual)]
        public bool Exister(Guid id, out BusinessResult gestionErreurs)
        {
            // A fresh result is created; any lookup error is reported through it.
            gestionErreurs = new BusinessResult();
            return HabillageDAL.Exister(id, gestionErreurs);
        }

        /// <summary>
        /// Appel composant pour charger la liste des habillages
        /// </summary>
        /// <returns>Liste des habillages</returns>
        [OperationBehavior(TransactionScopeRequired = true, ValidationMode = System.ServiceModel.ClientValidationMode.Manual)]
        public BusinessResult<List<Habillage>> ChargerHabillages()
        {
            // The DAL's result is returned as is, with both the list and any errors.
            return HabillageDAL.ChargerHabillages();
        }

        /// <summary>
        /// Purge l'historique des habillages
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="entrepriseId">Identifiant de l'entreprise</param>
        /// <returns>Résultat de la purge</returns>
        [OperationBehavior(TransactionScopeRequired = true, ValidationMode = System.ServiceModel.ClientValidationMode.Manual)]
        public static BusinessResult<int> PurgerHistoriqueHabillage(DateTime dtSuppression, Guid entrepriseId)
        {
            // Purges fourniture rows, then detail rows, then habillage rows, each before the given
            // date for the given company, in one session.
            BusinessResult<int> gestionErreurs = new BusinessResult<int>();

            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(HabillageService)))
            {

                // Child tables go first so that no fourniture or detail row is left without its
                // parent.
                gestionErreurs.Merge(HabillageDAL.PurgerHistoriqueHabillageFourniture(dtSuppression, entrepriseId));
                if (gestionErreurs.IsSuccess)
                {
                    gestionErreurs.Merge(HabillageDAL.PurgerHistoriqueHabillageDetail(dtSuppression, entrepriseId));
                    if (gestionErreurs.IsSuccess)
                    {
                        // The last step's result replaces the accumulated one, so its count
                        // becomes the value returned.
                        gestionErreurs = HabillageDAL.PurgerHistoriqueHabillage(dtSuppression, entrepriseId);
                    }
                }

                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }

            // The result is returned whether or not the session was completed.
            return gestionErreurs;
        }

        /// <summary>
        /// Méthode qui compte le nombre d'habillages destinés à être supprimés
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="entrepriseId">Identifiant de l'entreprise</param>
        /// <returns>Nombre d'habillages</returns>
        [OperationBehavior(TransactionScopeRequired = true, ValidationMode = System.ServiceModel.ClientValidationMode.Manual)]
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            // Counts the habillages that a purge with the same date and company would remove,
            // without deleting anything.
            return HabillageDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }

        #endregion
	}
}
