/*
 * Records, edits and deletes wine harvest entries (récoltes) inside one data-access session each.
 * For a new or changed harvest, it gathers supplier data, then writes a material-accounting
 * movement, then a stock movement, then the blocked-wine records for each detail line. After that
 * it updates external stock, later inventories and the VCI uniqueness check. Steps pass one
 * BusinessResult along, and each step runs only while it still reports success, so the session is
 * completed only when the whole chain succeeded. The same services are shared through instance
 * fields, and the ids they return are written back onto the harvest and its details before the
 * harvest itself is saved.
 */
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat.Parametre;
using System.Transactions;
using System.Globalization;
using Lanlavik.GC.GestionCom.Processus.Services;
using Lanlavik.GC.ComptaMat.Parametre.Services;
using Lanlavik.GC.GestionCom.Produits.Services;
using Lanlavik.GC.ComptaMat.Declarations.Services;
using Lanlavik.GC.ComptaMat.Declarations.Rules;
using Lanlavik.GC.GestionCom.Body;
using Lanlavik.GC.GestionCom.Stock.Rules;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service behind IRecolteService; the public instance methods open their own
    /// GCDataAccessSession, while the private static helpers work inside the caller's session and
    /// report through the BusinessResult they are given or return.
    /// </summary>
    internal class RecolteService : ServiceBase, IRecolteService
    {
        #region Fields

        /// <summary>
        /// Created once per service instance and shared by the load, save, modify and delete paths
        /// for stock movements.
        /// </summary>
        private MvtStockService _mvtStockService = new MvtStockService();
        /// <summary>
        /// Used only when a new harvest needs its piece number.
        /// </summary>
        private ParamStockService _paramStockService = new ParamStockService();
        /// <summary>
        /// Used to write, add and delete the material-accounting movement linked to a harvest.
        /// </summary>
        private MvtComptaMatService _mvtComptaMatService = new MvtComptaMatService();

        #endregion Fields

        #region Constructors

        public RecolteService()
            : base()
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns null both when the load failed and when no harvest has this id; the caller tells
        /// the two apart through businessResult.
        /// </summary>
        public Recolte ChargerRecolteParId(Guid Id, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            Recolte recolteResult = RecolteDAL.ChargerParId(Id, businessResult);
            // Derived properties are filled only for a harvest that was really found, so a null
            // result never reaches CalculProprietes.
            if (businessResult.IsSuccess && recolteResult != null)
            {
                CalculProprietes(recolteResult);
                return recolteResult;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Replaces whatever Millesime the loaded harvest carries with a newly constructed
        /// instance.
        /// </summary>
        private static void CalculProprietes(Recolte recolteResult)
        {
            recolteResult.Millesime = new Millesime();
        }

        /// <summary>
        /// An id with no harvest behind it deletes nothing, and the session is still completed if
        /// the load itself reported no error.
        /// </summary>
        public void SupprimerRecolteParId(Guid Id, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RecolteService)))
            {
                // The harvest is read first because its stock movement, accounting movement and
                // detail-level blocked-wine ids drive every later deletion.
                Recolte recolteASupprimer = RecolteDAL.ChargerParId(Id, businessResult);
                if (recolteASupprimer != null)
                {
                    InventaireServices inventaireServices = new InventaireServices();
                    bool isBlocageServicePretPourGererInventairePosterieur = false;
                    // The inventory preparation runs before anything is removed, since it receives
                    // the ids of movements that are about to disappear; its return value decides
                    // later whether GererInventairesPosterieurs is called.
                    if (businessResult.IsSuccess)
                    {
                        isBlocageServicePretPourGererInventairePosterieur = inventaireServices.PreparerGestionInventairesPosterieurs(recolteASupprimer.MouvementStockId, recolteASupprimer.MvtComptaMatId, InventaireServices.ContexteSaisieEnum.Suppression, businessResult);
                    }
                    MvtStock mvtStockArecenser = null;
                    if (businessResult.IsSuccess)
                    {
                        BusinessResult br;
                        // The stock movement is loaded before it is deleted so that its detail
                        // lines are still available to StockDAL.SupprimerExterne once the movement
                        // itself is gone.
                        mvtStockArecenser = _mvtStockService.ChargerMvtStock(recolteASupprimer.MouvementStockId, out br);
                        businessResult.Merge(br);
                    }
                    //suppression des VCI et RESERVES liés à la récolte
                    //pour chaque détail de la récolte on regarde si un id est présent et dans ce cas on supprime le vin bloqué correspondant
                    if (businessResult.IsSuccess)
                    {
                        // Deletes the harvest record; the linked movements and blocked wines are
                        // removed by the following steps.
                        RecolteDAL.SupprimerParId(Id, businessResult);
                    }
                    // An empty MouvementStockId means the harvest never produced a stock movement,
                    // so there is nothing to delete.
                    if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(recolteASupprimer.MouvementStockId))
                    {
                        BusinessResult br;
                        _mvtStockService.SupprimerParId(recolteASupprimer.MouvementStockId, out br);
                        businessResult.Merge(br);
                    }
                    if (businessResult.IsSuccess)
                    {
                        BusinessResult br;
                        // Unlike the stock movement, the accounting movement id is passed without
                        // an emptiness check.
                        _mvtComptaMatService.Supprimer(recolteASupprimer.MvtComptaMatId, out br, false);
                        businessResult.Merge(br);
                    }

                    if (businessResult.IsSuccess)
                    {
                        BusinessResult br;
                        // Each detail can own up to two blocked wines, a revendication one and a
                        // reserve one; the first failed deletion stops the loop, and every later
                        // step then sees the failure and is skipped.
                        foreach (RecolteDetail detailPourSuppressionVinBloque in recolteASupprimer.Details)
                        {
                            if (!GuidHelper.IsNullOrEmpty(detailPourSuppressionVinBloque.RevendVinBloqueId))
                            {
                                new SaisieVinBloqueService().SupprimerParId(detailPourSuppressionVinBloque.RevendVinBloqueId.Value, out br);
                                businessResult.Merge(br);
                                if (!businessResult.IsSuccess)
                                {
                                    break;
                                }
                            }
                            if (!GuidHelper.IsNullOrEmpty(detailPourSuppressionVinBloque.ReserveVinBloqueId))
                            {
                                new SaisieVinBloqueService().SupprimerParId(detailPourSuppressionVinBloque.ReserveVinBloqueId.Value, out br);
                                businessResult.Merge(br);
                                if (!businessResult.IsSuccess)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // Reverses the external stock using the detail lines read before the deletion;
                    // skipped when no movement was loaded.
                    if (businessResult.IsSuccess && mvtStockArecenser != null)
                    {
                        StockDAL.SupprimerExterne(mvtStockArecenser.MvtStockDetail, businessResult, null);
                    }
                    // Runs only when the preparation step said it was ready, and with no movement,
                    // because in deletion mode there is no new movement to apply.
                    if (businessResult.IsSuccess && isBlocageServicePretPourGererInventairePosterieur)
                    {
                        inventaireServices.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, businessResult, null);
                    }
                    // The VCI check runs last, on the state left after the deletion, and its
                    // messages are merged into the result the caller sees.
                    if (businessResult.IsSuccess)
                    {
                        businessResult.Merge(ControlerUniciteVCI(recolteASupprimer));
                    }
                }
                // Reached with success only when every step above succeeded; otherwise the session
                // is left without Complete.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Creates a harvest; NrPiece returns the allocated piece number, or 0 when the save
        /// failed.
        /// </summary>
        public void SauverRecolte(Recolte recolteASauver, ExoComptaMat exoComptaSocieNegociant, out int NrPiece, out BusinessResult businessResult)
        {
            NrPiece = 0;
            businessResult = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RecolteService)))
            {
                //si mode création : on recherche le dernier numéro de pièce utilisé qu'on incrémente de 1 (pour le dépôt) et est stocké dans le paramétrage SP
                if (recolteASauver.NrPiece == 0)
                {
                    BusinessResult br;
                    // A piece number of 0 marks a harvest in creation; the number returned by the
                    // parameter service becomes both the harvest's NrPiece and the out value.
                    int result = _paramStockService.RenvoyerEtIncrementerNrPiece(recolteASauver.NrPiece, out br);
                    recolteASauver.NrPiece = result;
                    NrPiece = result;
                    businessResult.Merge(br);
                }

                // When the harvest claims VCI on the previous vintage, the vintages are loaded
                // here only for the outcome of that load; a failed load stops the save.
                if (RecolteRules.PossedeVCIMillesimePrecedent(recolteASauver))
                {
                    //il y a besoin de revendiquer du VCI millésime pécédent : il va falloir que le millésime précédent soit créé s'il ne l'est pas (cas des gamma seulement)
                    MillesimeService millesimeService = new MillesimeService();
                    BusinessResult brMillesime;
                    millesimeService.ChargerMillesime(out brMillesime);
                    businessResult.Merge(brMillesime);
                }

                // The supplier data gathered next feeds both transformations, so nothing is
                // written until it has been built without error.
                if (businessResult.IsSuccess)
                {
                    FournisseurRecolteMvt recolteFournisseur = RenseignerFournisseurDonnees(recolteASauver, exoComptaSocieNegociant, businessResult);

                    if (businessResult.IsSuccess)
                    {
                        Guid mvtComptaMatInsereId = Guid.Empty;
                        // The accounting movement is built and saved first because its new id has
                        // to be stamped on both the harvest and the stock movement.
                        MvtComptaMat mvtComptaMatInsere = RecolteTransformation.VersMvtComptaMat(recolteASauver, recolteFournisseur, businessResult);
                        if (businessResult.IsSuccess)
                        {
                            BusinessResult brComptaMat = null;
                            // Guid.Empty as the second argument and a ref id that starts empty;
                            // the id written back is the one of the inserted movement.
                            _mvtComptaMatService.Sauver(mvtComptaMatInsere, Guid.Empty, ref mvtComptaMatInsereId, ref brComptaMat);
                            businessResult.Merge(brComptaMat);
                        }
                        if (businessResult.IsSuccess)
                        {
                            // The harvest keeps the new accounting movement id so that
                            // RecolteDAL.SauverRecolte stores the link.
                            recolteASauver.MvtComptaMatId = mvtComptaMatInsereId;

                            // The stock movement is built only after MvtComptaMatId is set on the
                            // harvest, and then also gets the same id directly.
                            MvtStock mvtStock = RecolteTransformation.VersMvtStock(recolteASauver, recolteFournisseur, businessResult);

                            mvtStock.MvtComptaMatId = mvtComptaMatInsereId;
                            Guid mvtStockInsereId;
                            BusinessResult brMvtStock;
                            // The inserted stock movement id is copied onto the harvest before its
                            // result is checked, so the harvest carries it even when that save
                            // failed.
                            _mvtStockService.SauverMvtStock(mvtStock, out mvtStockInsereId, out brMvtStock);

                            recolteASauver.MouvementStockId = mvtStockInsereId;
                            businessResult.Merge(brMvtStock);

                            if (businessResult.IsSuccess)
                            {
                                // For each detail, a revendication block and then a reserve block
                                // are created when CreerVinBlocage returns one; their new ids are
                                // stored on the detail so that the harvest saved afterwards points
                                // to them.
                                foreach (RecolteDetail detail in recolteASauver.Details)
                                {
                                    // Null here means the wine has no release settings, and no
                                    // revendication block is created for this detail.
                                    VinBloque vinBloquageRevendication = CreerVinBlocage(recolteASauver, recolteFournisseur, detail, ParametreCst.TypeDeBlocageEnum.Revendication);
                                    VinBloque vinBloquageResevation;
                                    if (vinBloquageRevendication != null)
                                    {
                                        Guid nouvelIdVinBloque;
                                        new SaisieVinBloqueService().AjouterDepuisRecolte(vinBloquageRevendication, out nouvelIdVinBloque, out brMvtStock);
                                        businessResult.Merge(brMvtStock);
                                        if (!businessResult.IsSuccess)
                                        {
                                            break;
                                        }
                                        // The id is assigned only after a successful add; a
                                        // failure leaves the loop with the detail still unlinked.
                                        detail.RevendVinBloqueId = nouvelIdVinBloque;
                                    }

                                    vinBloquageResevation = CreerVinBlocage(recolteASauver, recolteFournisseur, detail, ParametreCst.TypeDeBlocageEnum.Reserve);
                                    if (vinBloquageResevation != null)
                                    {
                                        Guid nouvelIdVinBloque;
                                        new SaisieVinBloqueService().AjouterDepuisRecolte(vinBloquageResevation, out nouvelIdVinBloque, out brMvtStock);
                                        businessResult.Merge(brMvtStock);
                                        if (!businessResult.IsSuccess)
                                        {
                                            break;
                                        }
                                        detail.ReserveVinBloqueId = nouvelIdVinBloque;
                                    }
                                }
                                if (businessResult.IsSuccess)
                                {
                                    // Saved after the blocked wines so that the stored details
                                    // include RevendVinBloqueId and ReserveVinBloqueId.
                                    RecolteDAL.SauverRecolte(recolteASauver, businessResult);
                                }
                                // External stock is updated only when the transformation actually
                                // produced detail lines.
                                if (businessResult.IsSuccess && mvtStock != null && mvtStock.MvtStockDetail != null)
                                {
                                    StockDAL.AjouterExterne(mvtStock.MvtStockDetail, businessResult, recolteFournisseur);
                                }
                                if (businessResult.IsSuccess)
                                {
                                    InventaireServices inventaireServices = new InventaireServices();
                                    // Later inventories are recomputed with the new stock and
                                    // accounting movements in Ajout mode.
                                    inventaireServices.GererInventairesPosterieurs(mvtStock, mvtComptaMatInsere, InventaireServices.ContexteSaisieEnum.Ajout, businessResult, recolteFournisseur);
                                }
                                if (businessResult.IsSuccess)
                                {
                                    // The VCI check is merged last, so any error it reports also
                                    // prevents the session from completing.
                                    businessResult.Merge(ControlerUniciteVCI(recolteASauver));
                                }
                            }
                        }
                    }
                }
                // The session is completed only when every step has succeeded.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
                else
                {
                    // Resets the out piece number so that a caller never sees a number for a
                    // harvest that was not saved.
                    NrPiece = 0;
                }
            }
        }

        /// <summary>
        /// Builds the blocked-wine record of one type for one detail, or returns null when that
        /// type does not apply to it.
        /// </summary>
        private static VinBloque CreerVinBlocage(Recolte recolteASauver, FournisseurRecolteMvt recolteFournisseur, RecolteDetail detailRecolte, ParametreCst.TypeDeBlocageEnum typeBlocage)
        {
            VinBloque vinBloquage = null;
            // The same localized comment text is used for both block types.
            string commentaire = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Stock.SaisieVinBloqueForm.CommentaireDepuisRecolte", ServiceContext.Current.Language);
            if (typeBlocage == ParametreCst.TypeDeBlocageEnum.Revendication)
            {
                //on ne fait pas apparaitre le vin revendiqué s'il n'a pas de libérabilité (option libérable chez l'agent)
                if (recolteFournisseur.VinAlcUtiliseDuProduit(detailRecolte.ProduitId).AnneeLiberation != ParametreCst.AnneeLibVinAlcEnum.Vide && recolteFournisseur.VinAlcUtiliseDuProduit(detailRecolte.ProduitId).DtJourLib != 0
                    && recolteFournisseur.VinAlcUtiliseDuProduit(detailRecolte.ProduitId).DtMoisLib != 0)
                {
                    // Release date example: a harvest dated 2023-10-05 whose wine is
                    // NonLibNextYear with month 3 and day 15 gives 2024-03-15; NonLibAfterNextYear
                    // would give 2025-03-15, and any other non-empty setting keeps the harvest
                    // year.
                    int anneeDeLiberation = recolteASauver.Dt.Year;
                    switch (recolteFournisseur.VinAlcUtiliseDuProduit(detailRecolte.ProduitId).AnneeLiberation)
                    {
                        case ParametreCst.AnneeLibVinAlcEnum.NonLibNextYear:
                            anneeDeLiberation += 1;
                            break;
                        case ParametreCst.AnneeLibVinAlcEnum.NonLibAfterNextYear:
                            anneeDeLiberation += 2;
                            break;
                    }
                    int moisLiberation = recolteFournisseur.VinAlcUtiliseDuProduit(detailRecolte.ProduitId).DtMoisLib;
                    int jourLiberation = recolteFournisseur.VinAlcUtiliseDuProduit(detailRecolte.ProduitId).DtJourLib;

                    // Month and day come straight from the wine settings; a pair the target year
                    // does not have, such as 2/30, makes the DateTime constructor throw.
                    DateTime dateLiberation = new DateTime(anneeDeLiberation, moisLiberation, jourLiberation);

                    RecolteTransformation.RecolteVersVinBloque(recolteASauver, detailRecolte, ParametreCst.TypeDeBlocageEnum.Revendication, dateLiberation, commentaire, recolteFournisseur, out vinBloquage);
                }
            }
            // A reserve block exists only for a strictly positive reserve volume and has no
            // release date.
            if (typeBlocage == ParametreCst.TypeDeBlocageEnum.Reserve && detailRecolte.VolReserve > 0)
            {
                RecolteTransformation.RecolteVersVinBloque(recolteASauver, detailRecolte, ParametreCst.TypeDeBlocageEnum.Reserve, null, commentaire, recolteFournisseur, out vinBloquage);
            }
            // Only one of the two branches can match per call, since typeBlocage is either
            // Revendication or Reserve.
            return vinBloquage;
        }

        /// <summary>
        /// Rewrites an existing harvest by adding a new accounting entry, updating the stock
        /// movement, reconciling blocked wines, and then deleting the old accounting movement; each
        /// failure returns immediately without completing the session.
        /// </summary>
        public BusinessResult ModifierRecolte(Recolte recolteAModifier, ExoComptaMat exoComptaSocieNegociant)
        {
            BusinessResult businessResult = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RecolteService)))
            {
                BusinessResult recMvtStockTransformationErrorResult = new BusinessResult();
                // Supplier data is rebuilt from the modified details, so added products, lots, and
                // DRA or VCI products are included.
                FournisseurRecolteMvt recolteFournisseur = RenseignerFournisseurDonnees(recolteAModifier, exoComptaSocieNegociant, recMvtStockTransformationErrorResult);
                businessResult.Merge(recMvtStockTransformationErrorResult);
                if (!businessResult.IsSuccess) return businessResult;

                BusinessResult recMvtStockCompleterErrorResult = new BusinessResult();
                // The currently stored accounting movement id is read before
                // TransformationEtEnregistrementMvtStockEtComptaMat replaces
                // recolteAModifier.MvtComptaMatId with the new one; it is the id deleted further
                // down.
                Nullable<Guid> mvtComptaMatIdNullable = RecolteDAL.RenvoyerIdMvtComptaMat(recolteAModifier.Id, recMvtStockCompleterErrorResult);
                businessResult.Merge(recMvtStockCompleterErrorResult);
                if (!businessResult.IsSuccess) return businessResult;

                Guid mvtComptaMatId = Guid.Empty;
                if (mvtComptaMatIdNullable != null)
                {
                    mvtComptaMatId = mvtComptaMatIdNullable.Value;
                }

                #region Calcul de l'impact sur les stocks déjà réalisés

                BusinessResult recRenvoyerIdMvtStockErrorResult = new BusinessResult();
                // The stored stock movement id overrides the one held by the incoming object only
                // when it is present.
                Nullable<Guid> mouvementStockIdNul = RecolteDAL.RenvoyerIdMvtStock(recolteAModifier.Id, recRenvoyerIdMvtStockErrorResult);
                businessResult.Merge(recRenvoyerIdMvtStockErrorResult);
                if (!businessResult.IsSuccess) return businessResult;

                if (!GuidHelper.IsNullOrEmpty(mouvementStockIdNul))
                {
                    recolteAModifier.MouvementStockId = mouvementStockIdNul.Value;
                }

                InventaireServices inventaireServices = new InventaireServices();
                // Inventory preparation has to see the movements as they are before the
                // modification.
                bool isBlocageServicePretPourGererInventairePosterieur = inventaireServices.PreparerGestionInventairesPosterieurs(recolteAModifier.MouvementStockId, mvtComptaMatId, InventaireServices.ContexteSaisieEnum.Modification, businessResult);

                #endregion Calcul de l'impact sur les stocks déjà réalisés

                MvtStock mvtStockAncienRecensement = null;
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }
                BusinessResult recChargerErrorResult;
                // The old stock movement is captured before ModifierMvtStock overwrites it, so
                // that old and new detail lines can both be handed to StockDAL.ModifierExterne.
                mvtStockAncienRecensement = _mvtStockService.ChargerMvtStock(recolteAModifier.MouvementStockId, out recChargerErrorResult);
                businessResult.Merge(recChargerErrorResult);
                if (!businessResult.IsSuccess)
                    return businessResult;

                // Value holds the new stock movement, which is used later for external stock and
                // inventories.
                BusinessResult<MvtStock> recTransformErrorResult = TransformationEtEnregistrementMvtStockEtComptaMat(recolteAModifier, recolteFournisseur);
                businessResult.Merge(recTransformErrorResult);
                if (!businessResult.IsSuccess)
                    return businessResult;

                List<Guid> listeVinBloqueIdPourSuppression = new List<Guid>();

                // Ids of blocked wines that no longer apply are collected here rather than deleted
                // immediately.
                BusinessResult recGererBlocageErrorResult = GererBlocage(recolteAModifier, recolteFournisseur, listeVinBloqueIdPourSuppression);
                businessResult.Merge(recGererBlocageErrorResult);
                if (!businessResult.IsSuccess)
                    return businessResult;

                //Modification du mvt récolte
                RecolteDAL.ModifierRecolte(recolteAModifier, businessResult);
                // Blocked-wine ids that no longer apply were cleared on the details before this
                // save, so the deletions below run only after the stored harvest has stopped
                // referencing them.
                if (!businessResult.IsSuccess)
                    return businessResult;

                //suppression des vins bloqués de la récolte si certains de ces vins bloqués existait avant et que ,dans le nouvel état de la récolte, ils n'existent plus
                foreach (Guid idASupprimer in listeVinBloqueIdPourSuppression)
                {
                    // The first deletion failure ends the loop, and the check right after it
                    // returns.
                    BusinessResult br;
                    new SaisieVinBloqueService().SupprimerParId(idASupprimer, out br);
                    businessResult.Merge(br);
                    if (!businessResult.IsSuccess)
                        break;
                }

                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                //Suppression des ancients mouvements
                if (!GuidHelper.IsNullOrEmpty(mvtComptaMatId))
                {
                    // The old accounting movement is deleted only after the new one has been
                    // added, and only when a previous id existed.
                    _mvtComptaMatService.Supprimer(mvtComptaMatId, out businessResult, true);
                }
                if (!businessResult.IsSuccess)
                    return businessResult;

                // The null-conditional operators pass null for a side with no movement, for
                // example a harvest that had no earlier stock movement.
                StockDAL.ModifierExterne(mvtStockAncienRecensement?.MvtStockDetail, recTransformErrorResult.Value?.MvtStockDetail, businessResult, null);
                if (!businessResult.IsSuccess)
                    return businessResult;

                if (isBlocageServicePretPourGererInventairePosterieur)
                {
                    // Modification mode receives the new stock movement and no accounting
                    // movement.
                    inventaireServices.GererInventairesPosterieurs(recTransformErrorResult.Value, null, InventaireServices.ContexteSaisieEnum.Modification, businessResult, recolteFournisseur);
                }
                if (!businessResult.IsSuccess) return businessResult;

                // The VCI check is merged last, so its outcome decides whether the session is
                // completed.
                businessResult.Merge(ControlerUniciteVCI(recolteAModifier));

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }

        /// <summary>
        /// For each detail, the existing revendication block is updated, a new one is added, or the
        /// old one is queued for deletion; reserves are then handled by CreerReserve, and the first
        /// error stops the loop.
        /// </summary>
        private static BusinessResult GererBlocage(Recolte recolteAModifier, FournisseurRecolteMvt recolteFournisseur, List<Guid> listeIdVinBloque)
        {
            BusinessResult recGererBlocageErrorResult = new BusinessResult();
            foreach (RecolteDetail detail in recolteAModifier.Details)
            {
                // The stored id decides between update and add, so a block that existed before
                // keeps its identity when it is still needed.
                Nullable<Guid> idRevendicationNullable = RecolteDAL.RenvoyerIdRevendication(detail.Id, recGererBlocageErrorResult);
                if (!recGererBlocageErrorResult.IsSuccess)
                    break;
                VinBloque vinbloqueRevendication = CreerVinBlocage(recolteAModifier, recolteFournisseur, detail, ParametreCst.TypeDeBlocageEnum.Revendication);
                BusinessResult saisieVinBloqueErrorResult = new BusinessResult();
                if (vinbloqueRevendication != null)
                {
                    // Updating reuses the stored id on the freshly built record so that Modifier
                    // targets the existing row.
                    if (!GuidHelper.IsNullOrEmpty(idRevendicationNullable))
                    {
                        detail.RevendVinBloqueId = idRevendicationNullable;
                        vinbloqueRevendication.Id = detail.RevendVinBloqueId.Value;
                        new SaisieVinBloqueService().Modifier(vinbloqueRevendication, out saisieVinBloqueErrorResult);
                        recGererBlocageErrorResult.Merge(saisieVinBloqueErrorResult);
                    }
                    else
                    {
                        Guid vinBloqueId;
                        new SaisieVinBloqueService().AjouterDepuisRecolte(vinbloqueRevendication, out vinBloqueId, out saisieVinBloqueErrorResult);
                        detail.RevendVinBloqueId = vinBloqueId;
                        recGererBlocageErrorResult.Merge(saisieVinBloqueErrorResult);
                    }
                }
                else
                {
                    // The rule now yields no block while one existed, so its id goes into the
                    // caller's deletion list and the detail stops pointing to it.
                    if (!GuidHelper.IsNullOrEmpty(idRevendicationNullable))
                    {
                        listeIdVinBloque.Add(idRevendicationNullable.Value);
                        detail.RevendVinBloqueId = null;
                    }
                }
                if (!recGererBlocageErrorResult.IsSuccess)
                    break;
                // Reserve handling shares the same deletion list, so both kinds of obsolete blocks
                // are removed together by the caller.
                BusinessResult recCreerReserveErrorResult = CreerReserve(detail, recolteAModifier, recolteFournisseur, listeIdVinBloque);
                recGererBlocageErrorResult.Merge(recCreerReserveErrorResult);
                if (!recGererBlocageErrorResult.IsSuccess)
                    break;
            }
            return recGererBlocageErrorResult;
        }

        /// <summary>
        /// Reserve counterpart of the revendication logic in GererBlocage: update when a stored id
        /// exists, add otherwise, or queue the old id for deletion when the reserve volume is no
        /// longer positive.
        /// </summary>
        private static BusinessResult CreerReserve(RecolteDetail detailRecolte, Recolte recolteAModifier, FournisseurRecolteMvt recolteFournisseur, List<Guid> listeIdVinBloque)
        {
            BusinessResult recCreerReserveErrorResult = new BusinessResult();
            // An error from this lookup is only recorded in the returned result; the block is
            // still built and handled below.
            Nullable<Guid> idReserveNullable = RecolteDAL.RenvoyerIdReserve(detailRecolte.Id, recCreerReserveErrorResult);
            VinBloque vinbloqueReserve = CreerVinBlocage(recolteAModifier, recolteFournisseur, detailRecolte, ParametreCst.TypeDeBlocageEnum.Reserve);
            if (vinbloqueReserve != null)
            {
                if (!GuidHelper.IsNullOrEmpty(idReserveNullable))
                {
                    vinbloqueReserve.Id = idReserveNullable.Value;
                    detailRecolte.ReserveVinBloqueId = idReserveNullable;
                    BusinessResult saisieVinBloqueErrorResult;
                    new SaisieVinBloqueService().Modifier(vinbloqueReserve, out saisieVinBloqueErrorResult);
                    recCreerReserveErrorResult.Merge(saisieVinBloqueErrorResult);
                }
                else
                {
                    Guid vinBloqueId;
                    BusinessResult recBlocageErrorResult;
                    new SaisieVinBloqueService().AjouterDepuisRecolte(vinbloqueReserve, out vinBloqueId, out recBlocageErrorResult);
                    recCreerReserveErrorResult.Merge(recBlocageErrorResult);

                    // The new id is linked to the detail only after a successful add that returned
                    // a non-empty id.
                    if (recBlocageErrorResult.IsSuccess && !GuidHelper.IsNullOrEmpty(vinBloqueId))
                    {
                        detailRecolte.ReserveVinBloqueId = vinBloqueId;
                    }
                }
            }
            else
            {
                // For example, a detail whose reserve volume drops from 50 to 0 with an existing
                // reserve block gets that block's id queued, and its ReserveVinBloqueId is
                // cleared.
                if (!GuidHelper.IsNullOrEmpty(idReserveNullable))
                {
                    listeIdVinBloque.Add(idReserveNullable.Value);
                    detailRecolte.ReserveVinBloqueId = null;
                }
            }
            return recCreerReserveErrorResult;
        }

        /// <summary>
        /// Adds a new accounting entry for the modified harvest, then rebuilds and saves its stock
        /// movement linked to that entry.
        /// </summary>
        private BusinessResult<MvtStock> TransformationEtEnregistrementMvtStockEtComptaMat(Recolte recolteAModifier, FournisseurRecolteMvt recolteFournisseur)
        {
            BusinessResult<MvtStock> result = new BusinessResult<MvtStock>();

            //transformation de l'objet MvtComptaMat de Recolte en objet MvtComptaMat en cours de calcul comptable matière
            BusinessResult recTransformationMvtComptaMatErrorResult = new BusinessResult();
            // Every error result is merged and checked before the next step, so a failed
            // transformation writes nothing.
            MvtComptaMat mvtComptaMatRecolte = RecolteTransformation.VersMvtComptaMat(recolteAModifier, recolteFournisseur, recTransformationMvtComptaMatErrorResult);
            result.Merge(recTransformationMvtComptaMatErrorResult);
            if (!result.IsSuccess)
                return result;

            BusinessResult recSaisieMvtComptaMatErrorResult = null;
            Guid mvtComptaMatInsereId = Guid.Empty;
            // AjouterEcriture inserts a new entry; the old one is not touched here.
            _mvtComptaMatService.AjouterEcriture(mvtComptaMatRecolte, out mvtComptaMatInsereId, out recSaisieMvtComptaMatErrorResult);
            result.Merge(recSaisieMvtComptaMatErrorResult);
            if (!result.IsSuccess)
                return result;

            // The harvest is linked to the new entry before VersMvtStock runs.
            recolteAModifier.MvtComptaMatId = mvtComptaMatInsereId;

            BusinessResult recTransfoMvtStockErrorResult = new BusinessResult();
            MvtStock mvtStockRecensement = RecolteTransformation.VersMvtStock(recolteAModifier, recolteFournisseur, recTransfoMvtStockErrorResult);
            result.Merge(recTransfoMvtStockErrorResult);
            if (!result.IsSuccess)
                return result;

            mvtStockRecensement.MvtComptaMatId = mvtComptaMatInsereId;
            // Value is set before the stock save, so the caller receives the movement even when
            // ModifierMvtStock reports an error.
            result.Value = mvtStockRecensement;

            BusinessResult recSaisieMvtStockErrorResult;
            _mvtStockService.ModifierMvtStock(mvtStockRecensement, out recSaisieMvtStockErrorResult);
            result.Merge(recSaisieMvtStockErrorResult);
            return result;
        }

        /// <summary>
        /// Collects the product, lot, packaging, by-product and vintage ids the harvest involves
        /// and has the transformation class load the matching supplier data; the returned object is
        /// the one that was built even when errors were recorded.
        /// </summary>
        private static FournisseurRecolteMvt RenseignerFournisseurDonnees(Recolte recolteASauver, ExoComptaMat exoComptaSocieNegociant, BusinessResult businessResultMvtStock)
        {
            RecolteVersMvtComptaMatTransformationBDD transformationFournisseur = new RecolteVersMvtComptaMatTransformationBDD();

            List<Guid> listeProduitId = new List<Guid>();
            List<Guid> listeLotId = new List<Guid>();
            foreach (RecolteDetail recolteDetail in recolteASauver.Details)
            {
                // Product ids are kept unique; for example, three details with the same product
                // add it once.
                if (!listeProduitId.Exists(delegate (Guid rechercheId) { return GuidHelper.IsEqual(rechercheId, recolteDetail.ProduitId); }))
                {
                    listeProduitId.Add(recolteDetail.ProduitId);
                }
                if (!GuidHelper.IsNullOrEmpty(recolteDetail.LotId) && !listeLotId.Exists(delegate (Guid rechercheId) { return GuidHelper.IsEqual(rechercheId, recolteDetail.LotId.Value); }))
                {
                    listeLotId.Add(recolteDetail.LotId.Value);
                }
                // The lot holding VCI to be distributed is loaded alongside the detail's own lot,
                // sharing the same duplicate check.
                if (!GuidHelper.IsNullOrEmpty(recolteDetail.LotVCIARepartir) && !listeLotId.Exists(delegate (Guid rechercheId) { return GuidHelper.IsEqual(rechercheId, recolteDetail.LotVCIARepartir.Value); }))
                {
                    listeLotId.Add(recolteDetail.LotVCIARepartir.Value);
                }
                //Si le DRA est coché les produits concernés sont ajoutés a la listeProduitId pour que les stocks soient mis a jours dans l'inventaire2052
                if (!GuidHelper.IsNullOrEmpty(recolteDetail.DRAProduitId))
                {
                    // DRA and VCI target products are added with List.Contains rather than
                    // GuidHelper.IsEqual, while still avoiding duplicates.
                    if (!listeProduitId.Contains(recolteDetail.DRAProduitId.Value)) listeProduitId.Add(recolteDetail.DRAProduitId.Value);
                }
                //Si le VCI est coché les produits concernés sont ajoutés a la listeProduitId pour que les stocks soient mis a jours dans l'inventaire2052
                if (!GuidHelper.IsNullOrEmpty(recolteDetail.VCIProduitId))
                {
                    if (!listeProduitId.Contains(recolteDetail.VCIProduitId.Value)) listeProduitId.Add(recolteDetail.VCIProduitId.Value);
                }
            }
            // The piece reference is formatted with the harvest's NrPiece in invariant culture, so
            // a new harvest must already have its number by this point.
            string PieceReference = String.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceRecolte"), recolteASauver.NrPiece);


            List<Guid> listeCondiId = new List<Guid>();

            // Only the bulk packaging is requested; when it is not found, the list stays empty.
            Conditionnement condiVrac = ProduitDAL.ChargerConditionnementParCode(ProduitCst.CodeCondiCst.Vrac, businessResultMvtStock);
            if (condiVrac != null) listeCondiId.Add(condiVrac.Id);

            // Value stays null unless the harvest claims VCI on the previous vintage and that
            // vintage exists.
            BusinessResult<Nullable<Guid>> NullableMillesimeRevendicationVCI = PossedeVCIMillesimePrecedent(recolteASauver);
            businessResultMvtStock.Merge(NullableMillesimeRevendicationVCI);

            List<ParametreCst.ProduitDerive> listeProduitsDerives = RenseignerProduitDerive(recolteASauver);

            // Errors recorded so far, including a failed vintage lookup, are already in
            // businessResultMvtStock when this call receives it.
            FournisseurRecolteMvt recolteFournisseur = transformationFournisseur.AlimenterRecolteFournisseurDonnees(exoComptaSocieNegociant, listeProduitId, listeProduitsDerives, listeLotId, listeCondiId, recolteASauver.DepotId, recolteASauver.SocieteId, recolteASauver.Dt, NullableMillesimeRevendicationVCI.Value, PieceReference, businessResultMvtStock);
            // Accounting data is completed for the harvest's own depot and company pair only when
            // loading succeeded.
            if (businessResultMvtStock.IsSuccess)
            {
                List<DepotSociete> listeDepotSociete = new List<DepotSociete>();
                listeDepotSociete.Add(new DepotSociete() { DepotId = recolteASauver.DepotId, SocieteId = recolteASauver.SocieteId });
                //complète les données comptamat
                BusinessResult recCompleterErrorResult = new BusinessResult();
                transformationFournisseur.CompleterDonneesComptaMat(recolteFournisseur, listeDepotSociete, recolteASauver.Dt, out recCompleterErrorResult);
                businessResultMvtStock.Merge(recCompleterErrorResult);
            }
            return recolteFournisseur;
        }

        /// <summary>
        /// L'indicateur de revendication de VCI de la récolte pese-t-il sur le millésime précédent du millésime dûe à la récolte ?
        /// </summary>
        private static BusinessResult<Nullable<Guid>> PossedeVCIMillesimePrecedent(Recolte recolteASauver)
        {
            BusinessResult<Nullable<Guid>> businessResult = new BusinessResult<Nullable<Guid>>();
            // Nothing is looked up when the harvest does not claim previous-vintage VCI, and Value
            // then remains null.
            if (RecolteRules.PossedeVCIMillesimePrecedent(recolteASauver))
            {
                BusinessResult recChargerMillesimeErrorResult;
                List<Millesime> listeMillesime = new MillesimeService().ChargerMillesime(out recChargerMillesimeErrorResult);
                businessResult.Merge(recChargerMillesimeErrorResult);
                DepotSociete depotSociete = new DepotService().ChargerDepotSociete(recolteASauver.DepotId, recolteASauver.SocieteId, out recChargerMillesimeErrorResult);
                // The campaign is searched by the tax entity of the depot and company pair and by
                // the harvest date.
                Campagne campagne = new CampagneService().ChercherCampagne(depotSociete.EntrFiscId.Value, recolteASauver.Dt, out recChargerMillesimeErrorResult);
                businessResult.Merge(recChargerMillesimeErrorResult);
                Millesime millesimePrecedent = null;
                if (campagne != null)
                {
                    // Vintage codes are read as numbers; a campaign that starts on 2023-08-01
                    // selects the vintage coded 2022.
                    millesimePrecedent = listeMillesime.Find(delegate (Millesime m) { return Convert.ToInt16(m.Code) == (campagne.DtDebut.Year - 1); });
                }
                if (millesimePrecedent == null) // cas où le millésime VCI a été configuré alors que la campagne n'a pas été créée
                {
                    // Fallback on the harvest year: a harvest dated 2023-09-20 with no campaign,
                    // or no 2022 vintage found from it, again looks for code 2022 from the harvest
                    // date.
                    millesimePrecedent = listeMillesime.Find(delegate (Millesime m) { return Convert.ToInt16(m.Code) == (recolteASauver.Dt.Year - 1); });
                }
                if (millesimePrecedent != null)
                {
                    // When neither lookup finds a vintage, Value stays null and no error is added.
                    businessResult.Value = millesimePrecedent.Id;
                }
            }
            return businessResult;
        }

        /// <summary>
        /// By-products are listed only for strictly positive volumes; both totals at 0 give an
        /// empty list.
        /// </summary>
        private static List<ParametreCst.ProduitDerive> RenseignerProduitDerive(Recolte recolte)
        {
            List<ParametreCst.ProduitDerive> listeProduitsDerives = new List<ParametreCst.ProduitDerive>();
            if (recolte.TotalLies > 0) listeProduitsDerives.Add(ParametreCst.ProduitDerive.Pie);
            if (recolte.VolumeRebeches > 0) listeProduitsDerives.Add(ParametreCst.ProduitDerive.Rebeche);
            return listeProduitsDerives;
        }

        /// <summary>
        /// Thin wrapper that gives the DAL a fresh BusinessResult and returns its value as is.
        /// </summary>
        public StockCst.UnitesVolEnum DerniereRecolteUniteVol(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return RecolteDAL.DerniereRecolteUniteVol(businessResult);
        }

        /// <summary>
        /// Same pattern as above: the DAL decides from the date and reports errors through
        /// erreurRecolte.
        /// </summary>
        public bool ExisteRecolteMillesime(DateTime dt, out BusinessResult erreurRecolte)
        {
            erreurRecolte = new BusinessResult();
            return RecolteDAL.ExisteRecolteMillesime(dt, erreurRecolte);
        }

        /// <summary>
        /// Controle que les autres VCI présents ont été répartis suffisamment pour la récolte courante pour qu'il n'en reste plus en cuve (pour pouvoir créer plusieurs logements sur une cuve)
        /// </summary>
        public static BusinessResult ControlerUniciteVCI(Recolte recolte)
        {
            // Every lookup failure returns at once with the errors gathered so far; the checks
            // only ever add warnings to a result that is otherwise clean.
            BusinessResult businessResult = new BusinessResult();
            BusinessResult recDepotService;
            var depotSociete = new DepotService().ChargerDepotSociete(recolte.DepotId, recolte.SocieteId, out recDepotService);
            businessResult.Merge(recDepotService);
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }
            // The campaign limits the window that the DAL checks for this depot, company and piece
            // number.
            Campagne campagne = new CampagneService().ChercherCampagne(depotSociete.EntrFiscId.Value, recolte.Dt, out recDepotService);
            businessResult.Merge(recDepotService);
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }
            // A date that falls outside any campaign has no campaign to check against, so the
            // check is skipped.
            if (campagne == null)
            {
                return businessResult;
            }
            // The DAL performs its own check over the campaign dates first, and its errors stop
            // the stock analysis that follows.
            BusinessResult returnBr = RecolteDAL.ControlerUniciteVCI(recolte.NrPiece, recolte.DepotId, recolte.SocieteId, campagne.DtDebut, campagne.DtFin);
            businessResult.Merge(returnBr);
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }
            List<FamArt> listeFamille = new FamArtService().ChargerListe(out recDepotService);
            businessResult.Merge(recDepotService);
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }
            // Without any family flagged as VCI there is no VCI stock to look at, and the method
            // returns the result as it stands.
            List<Guid> listeIdFamilleVci = listeFamille.Where(f => f.EstFamilleVCI).Select(f => f.Id).ToList();
            if (listeIdFamilleVci.Count > 0)
            {
                List<Millesime> listeMillesime = new MillesimeService().ChargerMillesime(out recDepotService);
                businessResult.Merge(recDepotService);
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }
                // Here the vintage code is compared as text without case: a campaign starting in
                // 2023 looks for the code "2022".
                Millesime millesimePrecedant = listeMillesime.Find(delegate (Millesime m) { return string.Equals(m.Code, (campagne.DtDebut.Year - 1).ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase); });
                if (millesimePrecedant != null)
                {
                    // Stock rows at the harvest date for the VCI families and the previous
                    // vintage.
                    BusinessResult<List<Stock>> stockFinAnneeAvecVCImillesim = CalculStockServices.DonnerStockFinVCI(recolte.SocieteId, recolte.DepotId, recolte.Dt, listeIdFamilleVci, millesimePrecedant.Id);
                    businessResult.Merge(stockFinAnneeAvecVCImillesim);
                    if (!businessResult.IsSuccess)
                    {
                        return businessResult;
                    }
                    // Volumes are summed per product; for example, rows of +10 and -10 for one
                    // product total 0, while a single row of 5 for another totals 5.
                    Dictionary<Guid, decimal> dicoVolumeParProduitAvecVCI = new Dictionary<Guid, decimal>();
                    foreach (Stock stock in stockFinAnneeAvecVCImillesim.Value)
                    {
                        if (!dicoVolumeParProduitAvecVCI.ContainsKey(stock.ProduitId))
                        {
                            dicoVolumeParProduitAvecVCI.Add(stock.ProduitId, 0);
                        }
                        dicoVolumeParProduitAvecVCI[stock.ProduitId] += stock.Volume;
                    }
                    List<Guid> listeIdProduitAvecVci = new List<Guid>();
                    foreach (KeyValuePair<Guid, decimal> kvp in dicoVolumeParProduitAvecVCI)
                    {
                        // Only products with a non-zero total still hold VCI; in the example
                        // above, only the second one raises a warning.
                        if (kvp.Value != 0)
                            listeIdProduitAvecVci.Add(kvp.Key);
                    }
                    if (listeIdProduitAvecVci.Count > 0)
                    {
                        List<Produit> listeProduitAvecVci = ProduitService.ChargerListeProduit(listeIdProduitAvecVci, out recDepotService);
                        businessResult.Merge(recDepotService);
                        if (!businessResult.IsSuccess)
                        {
                            return businessResult;
                        }
                        foreach (Produit produit in listeProduitAvecVci)
                        {
                            // One warning per product, formatted with its short label.
                            businessResult.AddWarning(BusinessErrorKindsGestionCom.Recolte.VciNonRepartiFmt, BusinessErrorResGestionCom.Recolte.VciNonRepartiFmt, produit.LibCourt);
                        }
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Deletes harvest history up to the given date for one company inside a single session,
        /// detail lines first.
        /// </summary>
        public static BusinessResult<int> PurgerHistoriqueRecolte(DateTime dtSuppression, Guid entrepriseId)
        {
            BusinessResult<int> result = new BusinessResult<int>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(RecolteService)))
            {
                // Detail rows are purged before their headers, and the header purge runs only when
                // this step succeeded.
                result.Merge(RecolteDAL.PurgerHistoriqueRecolteDetail(dtSuppression, entrepriseId));
                if (result.IsSuccess)
                {
                    // The result is replaced rather than merged, so the returned count and status
                    // are those of the header purge.
                    result = RecolteDAL.PurgerHistoriqueRecolte(dtSuppression, entrepriseId);
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Counts the records a purge with the same arguments would concern, without opening a
        /// session.
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            return RecolteDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
        #endregion Methods

        /// <summary>
        /// Harvest-specific entry point to the shared accounting transformation, which also records
        /// the accounting exercise and the VCI vintage on the supplier object.
        /// </summary>
        public class RecolteVersMvtComptaMatTransformationBDD : MvtComptaMatTransformationBDD
        {
            //Constructeurs
            public RecolteVersMvtComptaMatTransformationBDD() : base() { }

            //Méthodes
            public FournisseurRecolteMvt AlimenterRecolteFournisseurDonnees(ExoComptaMat exoComptaSocieNegociant, List<Guid> ListProduitId, List<ParametreCst.ProduitDerive> listeProduitsDerives, List<Guid> ListLotId, List<Guid> listeCondiId, Guid DepotId, Guid SocieteId, DateTime DateMvt, Nullable<Guid> revendicationVCIMillesimeId, string PieceReference, BusinessResult gestionErreur)
            {
                // The accounting exercise and the claimed VCI vintage are stored before the base
                // class fills in the rest.
                FournisseurRecolteMvt recolteFournisseur = new FournisseurRecolteMvt();
                recolteFournisseur.ExoComptaSocieNegociant = exoComptaSocieNegociant;
                recolteFournisseur.RevendicationVCIMillesimeId = revendicationVCIMillesimeId;

                List<Guid> listeDepotId = new List<Guid>();
                // An empty depot id results in an empty depot list instead of a list holding
                // Guid.Empty.
                if (!GuidHelper.IsNullOrEmpty(DepotId))
                {
                    listeDepotId.Add(DepotId);
                }

                // The harvest uses none of the last four optional filters, so they are passed as
                // null.
                AlimenterFournisseurDonnees(recolteFournisseur, ListProduitId, listeProduitsDerives, ListLotId, listeDepotId, DepotId, SocieteId, DateMvt, PieceReference, listeCondiId, null, null, null, null, gestionErreur);
                return recolteFournisseur;
            }
        }
    }
}
