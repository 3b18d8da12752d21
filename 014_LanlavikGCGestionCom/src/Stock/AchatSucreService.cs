/*
 * Records, changes and deletes sugar purchases together with the ledger entries they generate.
 * Each write runs inside one GCDataAccessSession. A material-accounting entry (MvtComptaMat) is
 * built and saved first, because its id is needed to build the stock movement (MvtStock). The
 * stock movement's id and the accounting id are then written onto the AchatSucre row, and external
 * stock rows and later inventories are adjusted. Every step runs only while the shared
 * BusinessResult is still successful, so the first failure skips the rest. Complete is called only
 * when all steps succeeded.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Each instance creates its own three helper services on first use; nothing is shared between
    /// instances.
    /// </summary>
    public class AchatSucreService : Lanlavik.ServiceModel.ServiceBase, IAchatSucreService
    {
        /// <summary>
        /// Backing fields for the lazy properties below: each is null until first read, and that
        /// instance is then reused for the life of this service.
        /// </summary>
        private Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService _mvtComptaMatService;
        private ParamStockService _paramStockService;
        private MvtStockService _mvtStockService;

        public Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService MvtComptaMatService
        {
            get
            {
                if (_mvtComptaMatService == null)
                {
                    _mvtComptaMatService = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService();
                }
                return _mvtComptaMatService;
            }
        }
        public ParamStockService ParamStockService
        {
            get
            {
                if (_paramStockService == null)
                {
                    _paramStockService = new ParamStockService();
                }
                return _paramStockService;
            }
        }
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

        /// <summary>
        /// Adds a purchase and returns the new AchatSucre id, the stock movement id and the piece
        /// number. The Guid outputs stay Guid.Empty when a failure stops the flow before their
        /// step.
        /// </summary>
        public void Ajouter(
            AchatSucre achatSucre,
            Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant,
            bool estCuveAutonome,
            out Guid achatSucreId,
            out Guid mvtStockId,
            out int nrPiece,
            out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            // Stays Empty if the accounting step is skipped. VersMvtStock is not reached in that
            // case, because it also requires success.
            Guid mvtComptaMatId = Guid.Empty;

            var mvtComptaMatValueResult = new Lanlavik.Data.BusinessResult<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat>();
            FournisseurAchatSucreMvtComptaMat fournisseurDonnees = null;

            gestionErreurs = new Lanlavik.Data.BusinessResult();
            achatSucreId = Guid.Empty;
            mvtStockId = Guid.Empty;

            Lanlavik.Data.BusinessResult myBusinessResult;
            // The piece number is taken and incremented before the session opens and before any
            // other check. It is written back onto achatSucre so that the reference built in
            // RenseignerFournisseurDonnees uses the final number.
            nrPiece = ParamStockService.RenvoyerEtIncrementerNrPiece(achatSucre.NrPiece, out myBusinessResult);
            achatSucre.NrPiece = nrPiece;
            gestionErreurs.Merge(myBusinessResult);

            // When numbering fails, fournisseurDonnees stays null; every later step is also gated
            // on IsSuccess, so nothing uses the null.
            if (gestionErreurs.IsSuccess)
            {
                fournisseurDonnees = RenseignerFournisseurDonnees(achatSucre, exoComptaSocieNegociant, estCuveAutonome, gestionErreurs);
            }
            // The session receives the same result object that every step below merges into.
            using (var sessionAchatSucre = new Lanlavik.GC.Common.GCDataAccessSession(gestionErreurs, typeof(AchatSucreService)))
            {
                // Enregistrer dans MvtComptaMat
                if (gestionErreurs.IsSuccess)
                {
                    // Création de la pièce                    
                    mvtComptaMatValueResult = AchatSucreTransformation.VersMvtComptaMat(achatSucre, fournisseurDonnees, estCuveAutonome);
                    // Merging the transformation result makes a build error stop the save and all
                    // following steps.
                    gestionErreurs.Merge(mvtComptaMatValueResult);

                    // Création du mouvement comptable pour la pièce générée
                    if (gestionErreurs.IsSuccess)
                    {
                        // Ajout du MvtComptaMat
                        MvtComptaMatService.AjouterEcriture(mvtComptaMatValueResult.Value, out mvtComptaMatId, out myBusinessResult);
                        gestionErreurs.Merge(myBusinessResult);
                    }
                }

                // Enregistrer dans MvtStock
                MvtStock mvtStockType2 = null;
                if (gestionErreurs.IsSuccess)
                {
                    // VersMvtStock builds the stock movement linked to mvtComptaMatId and reports
                    // its errors straight into gestionErreurs instead of returning a result.
                    AchatSucreTransformation.VersMvtStock(out mvtStockType2, mvtComptaMatId, achatSucre, fournisseurDonnees, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    Lanlavik.Data.BusinessResult myBusinessResult1;
                    // SauverMvtStock yields the generated stock movement id, which is later stored
                    // on the AchatSucre row.
                    MvtStockService.SauverMvtStock(mvtStockType2, out mvtStockId, out myBusinessResult1);
                    gestionErreurs.Merge(myBusinessResult1);
                }

                // Enregistrer dans la base
                if (gestionErreurs.IsSuccess)
                {
                    // Récupérer l'Id des lignes de stock créées
                    achatSucre.MvtComptaMatId = mvtComptaMatId;
                    // Both ids are set before the insert so that the new AchatSucre row references
                    // the two movements created above.
                    achatSucre.MvtStockId = mvtStockId;

                    // Ajouter dans AchatSucre
                    Lanlavik.GC.GestionCom.Stock.DAL.AchatSucreDAL.Ajouter(achatSucre, out achatSucreId, gestionErreurs);

                    // Enregistrer les achats de sucre dans CFGIP.Ex_Stock
                    if (gestionErreurs.IsSuccess && mvtStockType2 != null && mvtStockType2.MvtStockDetail != null)
                    {
                        // External stock rows are written only when the movement and its detail
                        // exist; otherwise this step is silently skipped.
                        Lanlavik.GC.GestionCom.Stock.DAL.StockDAL.AjouterExterne(mvtStockType2.MvtStockDetail, gestionErreurs, fournisseurDonnees);
                    }
                    if (gestionErreurs.IsSuccess)
                    {
                        // In the Ajout context no PreparerGestionInventairesPosterieurs call is
                        // made, unlike Modifier and Supprimer. Later inventories are handled
                        // directly with the new stock and accounting movements.
                        InventaireServices inventaireServices = new InventaireServices();
                        inventaireServices.GererInventairesPosterieurs(mvtStockType2,
                                                                       mvtComptaMatValueResult.Value,
                                                                       InventaireServices.ContexteSaisieEnum.Ajout,
                                                                       gestionErreurs,
                                                                       fournisseurDonnees);
                    }
                    if (gestionErreurs.IsSuccess)
                    {
                        // Reached only when every step succeeded; on any failure the session is
                        // disposed without Complete.
                        sessionAchatSucre.Complete();
                    }
                }
            }
        }

        /// <summary>
        /// Modifies a purchase by creating a new accounting entry and deleting the old one, instead
        /// of updating it. The out id is the new entry's id.
        /// </summary>
        public void Modifier(
            AchatSucre achatSucre,
            Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant,
            bool estCuveAutonome,
            out Guid mvtComptaMatId,
            out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            mvtComptaMatId = Guid.Empty;

            var mvtComptaMatValueResult = new Lanlavik.Data.BusinessResult<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat>();
            gestionErreurs = new Lanlavik.Data.BusinessResult();

            Lanlavik.Data.BusinessResult myBusinessResult;
            FournisseurAchatSucreMvtComptaMat fournisseurDonnees = null;
            // Built first on a fresh result, so an error here skips every step inside the session.
            fournisseurDonnees = RenseignerFournisseurDonnees(achatSucre, exoComptaSocieNegociant, estCuveAutonome, gestionErreurs);

            using (var sessionAchatSucre = new Lanlavik.GC.Common.GCDataAccessSession(gestionErreurs, typeof(AchatSucreService)))
            {
                // Récupérer l'ancien mvtComptaMatId
                Guid? ancienMvtComptaMatId = Lanlavik.GC.GestionCom.Stock.DAL.AchatSucreDAL.RenvoyerIdMvtComptaMat(achatSucre.Id, gestionErreurs);

                // The nullable id is collapsed to Empty, so the deletion of the old entry further
                // down is skipped when no id is stored.
                Guid idAncienMvtComptaMat = Guid.Empty;
                if (ancienMvtComptaMatId.HasValue)
                {
                    idAncienMvtComptaMat = ancienMvtComptaMatId.Value;
                }
                // Récupérer l'ancien mvtStockId
                Guid? mvtStockId = Lanlavik.GC.GestionCom.Stock.DAL.AchatSucreDAL.RenvoyerIdMvtStock(achatSucre.Id, gestionErreurs);
                // When no stock id is stored, the MvtStockId already set on achatSucre by the
                // caller is kept.
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(mvtStockId))
                {
                    achatSucre.MvtStockId = mvtStockId.Value;
                }

                InventaireServices inventaireServices = new InventaireServices();
                bool InventairesPosterieursModifies = false;
                if (gestionErreurs.IsSuccess)
                {
                    // Preparation runs with the old ids, before any movement changes. Its boolean
                    // decides whether later inventories are handled at the end.
                    InventairesPosterieursModifies = inventaireServices.PreparerGestionInventairesPosterieurs(achatSucre.MvtStockId,
                                                                                                              idAncienMvtComptaMat,
                                                                                                              InventaireServices.ContexteSaisieEnum.Modification,
                                                                                                              gestionErreurs);
                }
                MvtStock mvtStockOld = null;
                if (gestionErreurs.IsSuccess)
                {
                    // The old stock movement is loaded before ModifierMvtStock so that its detail
                    // can be handed to ModifierExterne below.
                    mvtStockOld = MvtStockService.ChargerMvtStock(achatSucre.MvtStockId, out myBusinessResult);
                    gestionErreurs.Merge(myBusinessResult);
                }
                // Enregistrer dans MvtComptaMat
                if (gestionErreurs.IsSuccess)
                {
                    // Création de la pièce                            
                    mvtComptaMatValueResult = AchatSucreTransformation.VersMvtComptaMat(achatSucre, fournisseurDonnees, estCuveAutonome);
                    gestionErreurs.Merge(mvtComptaMatValueResult);

                    // Création du mouvement comptable pour la pièce générée
                    if (gestionErreurs.IsSuccess)
                    {
                        //Ajout du nouveau mvtcomptamat.
                        Lanlavik.Data.BusinessResult myBusinessResultEcriture = null;
                        // Until the deletion further down, the old entry and this new one both
                        // exist.
                        MvtComptaMatService.AjouterEcriture(mvtComptaMatValueResult.Value, out mvtComptaMatId, out myBusinessResultEcriture);
                        gestionErreurs.Merge(myBusinessResultEcriture);
                    }
                }
                //Contruire mvtStock type 2
                MvtStock mvtStockType2 = null;
                if (gestionErreurs.IsSuccess)
                {
                    // The new stock movement is linked to the new accounting id, not the old one.
                    AchatSucreTransformation.VersMvtStock(out mvtStockType2, mvtComptaMatId, achatSucre, fournisseurDonnees, gestionErreurs);
                }
                if (gestionErreurs.IsSuccess)
                {
                    Lanlavik.Data.BusinessResult myBusinessResult2;
                    MvtStockService.ModifierMvtStock(mvtStockType2, out myBusinessResult2);
                    gestionErreurs.Merge(myBusinessResult2);
                }

                if (gestionErreurs.IsSuccess)
                {
                    // The stored stock id is read back from the rebuilt movement rather than from
                    // the value loaded earlier.
                    achatSucre.MvtStockId = mvtStockType2.MvtStockId;
                    achatSucre.MvtComptaMatId = mvtComptaMatId;
                    Lanlavik.GC.GestionCom.Stock.DAL.AchatSucreDAL.Modifier(achatSucre, gestionErreurs);
                }

                //Supprimer l'ancien mvtComptaMat
                if (gestionErreurs.IsSuccess && !Lanlavik.GuidHelper.IsNullOrEmpty(idAncienMvtComptaMat))
                {
                    // The old entry is deleted only after the AchatSucre row points to the new
                    // one. The flag is true here, whereas Supprimer below passes false.
                    Lanlavik.Data.BusinessResult myBusinessResult3;
                    //Ce n'est pas une suppression définitive car c'est une modif => ne pas supprimer le mvt dans histomvtcomptamat.
                    MvtComptaMatService.Supprimer(idAncienMvtComptaMat, out myBusinessResult3, true);
                    gestionErreurs.Merge(myBusinessResult3);
                }

                //Enregistrer les achats de sucre dans CFGIP.Ex_Stock
                if (gestionErreurs.IsSuccess)
                {
                    // Either detail may be null, for example when the old movement was not loaded.
                    // ModifierExterne then receives null for that side.
                    Lanlavik.GC.GestionCom.Stock.DAL.StockDAL.ModifierExterne(mvtStockOld != null ? mvtStockOld.MvtStockDetail : null, mvtStockType2 != null ? mvtStockType2.MvtStockDetail : null, gestionErreurs);
                }

                //Gérer l'inventaire
                if (gestionErreurs.IsSuccess && InventairesPosterieursModifies)
                {
                    // Runs only when the preparation step reported that later inventories are
                    // affected.
                    inventaireServices.GererInventairesPosterieurs(mvtStockType2,
                                                                   mvtComptaMatValueResult.Value,
                                                                   InventaireServices.ContexteSaisieEnum.Modification,
                                                                   gestionErreurs,
                                                                   fournisseurDonnees);
                }
                if (gestionErreurs.IsSuccess)
                {
                    sessionAchatSucre.Complete();
                }
            }
        }

        /// <summary>
        /// Returns whatever the DAL loads for this id, with a fresh result for its errors.
        /// </summary>
        public AchatSucre ChargerParId(Guid achatSucreId, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            gestionErreurs = new Lanlavik.Data.BusinessResult();
            return Lanlavik.GC.GestionCom.Stock.DAL.AchatSucreDAL.ChargerParId(achatSucreId, gestionErreurs);
        }

        /// <summary>
        /// Deletes a purchase in this order: AchatSucre row, stock movement, accounting entry,
        /// external stock rows, then later inventories. All steps run in one session.
        /// </summary>
        public void Supprimer(AchatSucre achatSucre, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            gestionErreur = new Lanlavik.Data.BusinessResult();
            Lanlavik.Data.BusinessResult myBusinessResult;
            using (var sessionAchatSucre = new Lanlavik.GC.Common.GCDataAccessSession(gestionErreur, typeof(AchatSucreService)))
            {
                Guid? mvtComptaMatId = Lanlavik.GC.GestionCom.Stock.DAL.AchatSucreDAL.RenvoyerIdMvtComptaMat(achatSucre.Id, gestionErreur);
                // Reset to Empty, so an id carried on the incoming object is not deleted when none
                // is stored for this purchase.
                achatSucre.MvtComptaMatId = Guid.Empty;
                if (mvtComptaMatId.HasValue)
                {
                    achatSucre.MvtComptaMatId = mvtComptaMatId.Value;
                }
                Guid? mvtStockId = Lanlavik.GC.GestionCom.Stock.DAL.AchatSucreDAL.RenvoyerIdMvtStock(achatSucre.Id, gestionErreur);
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(mvtStockId))
                {
                    achatSucre.MvtStockId = mvtStockId.Value;
                }

                InventaireServices inventaireServices = new InventaireServices();
                bool InventairesPosterieursModifies = false;
                if (gestionErreur.IsSuccess)
                {
                    // Preparation uses the stored ids and runs before anything is removed. Its
                    // boolean gates the inventory step at the end.
                    InventairesPosterieursModifies = inventaireServices.PreparerGestionInventairesPosterieurs(achatSucre.MvtStockId,
                                                                                                              achatSucre.MvtComptaMatId,
                                                                                                              InventaireServices.ContexteSaisieEnum.Suppression,
                                                                                                              gestionErreur);
                }

                MvtStock mvtStockDetail = null;
                // The movement is loaded before it is deleted so that its detail can still remove
                // the external stock rows afterwards.
                if (gestionErreur.IsSuccess && mvtStockId.HasValue)
                {
                    mvtStockDetail = MvtStockService.ChargerMvtStock(mvtStockId.Value, out myBusinessResult);
                    gestionErreur.Merge(myBusinessResult);
                }

                // On enlève les achats de sucres dans tableau CFGIP.Achat_sucre
                if (gestionErreur.IsSuccess)
                {
                    // The purchase row is removed before the movements it references.
                    Lanlavik.GC.GestionCom.Stock.DAL.AchatSucreDAL.SupprimerParId(achatSucre.Id, gestionErreur);
                }

                if (gestionErreur.IsSuccess)
                {
                    Lanlavik.Data.BusinessResult myBusinessResult1;
                    // Uses achatSucre.MvtStockId, which is either the stored id or the value the
                    // caller supplied.
                    MvtStockService.SupprimerParId(achatSucre.MvtStockId, out myBusinessResult1);
                    gestionErreur.Merge(myBusinessResult1);

                    if (gestionErreur.IsSuccess && !Lanlavik.GuidHelper.IsNullOrEmpty(achatSucre.MvtComptaMatId))
                    {
                        Lanlavik.Data.BusinessResult myBusinessResult2;
                        // The flag is false here, whereas Modifier passes true when it replaces an
                        // entry.
                        MvtComptaMatService.Supprimer(achatSucre.MvtComptaMatId, out myBusinessResult2, false);
                        gestionErreur.Merge(myBusinessResult2);
                    }

                    if (gestionErreur.IsSuccess && mvtStockDetail != null)
                    {
                        // The detail captured before deletion drives removal of the external rows.
                        Lanlavik.GC.GestionCom.Stock.DAL.StockDAL.SupprimerExterne(mvtStockDetail.MvtStockDetail, gestionErreur);
                    }
                    if (gestionErreur.IsSuccess && InventairesPosterieursModifies)
                    {
                        // In the deletion context there is no new movement, so both movement
                        // arguments are null.
                        inventaireServices.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, gestionErreur);
                    }
                    if (gestionErreur.IsSuccess)
                    {
                        sessionAchatSucre.Complete();
                    }
                }

            }
        }

        /// <summary>
        /// The result created first is replaced by the one the DAL call assigns through its own out
        /// parameter.
        /// </summary>
        public void RecupererParamVisuel(bool estLogicielViticoleSeul, out Guid produitId, out Guid? dernierFournisseurId, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            gestionErreur = new Lanlavik.Data.BusinessResult();
            Lanlavik.GC.GestionCom.Stock.DAL.AchatSucreDAL.RecupererParamVisuel(estLogicielViticoleSeul, out produitId, out dernierFournisseurId, out gestionErreur);
        }

        /// <summary>
        /// Assigne les donnes de fournisseur achat sucre
        /// </summary>
        private static FournisseurAchatSucreMvtComptaMat RenseignerFournisseurDonnees(AchatSucre achatSucre, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant,
                                                                                      bool estCuveAutonome, Lanlavik.Data.BusinessResult gestionErreurs)
        {
            // Collects one-element id lists for the loader. The product is always present, the lot
            // only when set, and the packaging list starts empty.
            var fournisseurDonnees = new AchatSucreVersMvtComptaMatTransformationBDD();
            var listProduitId = new List<Guid>();
            listProduitId.Add(achatSucre.ProduitId);

            var listLotId = new List<Guid>();
            // A null or empty LotId leaves the lot list empty.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(achatSucre.LotId))
                listLotId.Add(achatSucre.LotId.Value);

            var listeEmbalId = new List<Guid>();
            var listeCondiId = new List<Guid>();
            // The bulk conditioning is looked up by its code. If it is not found, the conditioning
            // list stays empty.
            var produitCondVrac = Lanlavik.GC.GestionCom.Produits.DAL.ProduitDAL.ChargerConditionnementParCode(Lanlavik.GC.GestionCom.Produits.ProduitCst.CodeCondiCst.Vrac, gestionErreurs);
            if (produitCondVrac != null)
                listeCondiId.Add(produitCondVrac.Id);

            //Recupere la référence de la pièce
            string referencePiece = string.Empty;
            // The purchased product is loaded as an additional product; its type selects which
            // reference format is used.
            Lanlavik.Data.BusinessResult<Lanlavik.GC.Cuverie.Parametres.PdtAdditionnel> resultPdtAdditionnelParametre = Lanlavik.ServiceModel.SharedServiceProviderHelper<Lanlavik.GC.Cuverie.Parametres.IProduitAdditionnelService>.Instance.ChargerProduitAdditionnelParId(achatSucre.ProduitId);
            gestionErreurs.Merge(resultPdtAdditionnelParametre);

            if (gestionErreurs.IsSuccess && resultPdtAdditionnelParametre.Value != null)
            {
                // For a sugar or must product, the matching resource string is used as a format
                // with NrPiece as its argument. Any other type, or a missing product, leaves
                // referencePiece empty.
                if (resultPdtAdditionnelParametre.Value.TypePdtAdditionnel == Cuverie.Parametres.TypePdtAdditionnelEnum.Sucre)
                    referencePiece = string.Format(CultureInfo.InvariantCulture, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceAchatSucre"), achatSucre.NrPiece);
                else if (resultPdtAdditionnelParametre.Value.TypePdtAdditionnel == Cuverie.Parametres.TypePdtAdditionnelEnum.Moult)
                    referencePiece = string.Format(CultureInfo.InvariantCulture, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceAchatMCR"), achatSucre.NrPiece);
            }
            // ProduitId is passed twice: inside the product list, and as the bulk product whose
            // conditioning and packaging are added afterwards.
            FournisseurAchatSucreMvtComptaMat result = fournisseurDonnees.AlimenterAchatSucreFournisseurDonnees(exoComptaSocieNegociant,
                                                                                                                listProduitId,
                                                                                                                listLotId,
                                                                                                                listeCondiId,
                                                                                                                listeEmbalId,
                                                                                                                achatSucre.DepotId,
                                                                                                                achatSucre.SocieteId,
                                                                                                                achatSucre.Dt,
                                                                                                                referencePiece,
                                                                                                                achatSucre.ProduitId,
                                                                                                                achatSucre.ContenantId,
                                                                                                                gestionErreurs);

            // The accounting data is completed only when the tank is not autonomous, using a
            // single depot/company pair taken from the purchase.
            if (gestionErreurs.IsSuccess && !estCuveAutonome)
            {
                var listeDepotSociete = new List<DepotSociete>();
                DepotSociete depotSociete = new DepotSociete();
                depotSociete.SocieteId = achatSucre.SocieteId;
                depotSociete.DepotId = achatSucre.DepotId;
                listeDepotSociete.Add(depotSociete);
                Lanlavik.Data.BusinessResult myBusinessResult;
                fournisseurDonnees.CompleterDonneesComptaMat(result, listeDepotSociete, achatSucre.Dt, out myBusinessResult);
                gestionErreurs.Merge(myBusinessResult);
            }

            return result;
        }

        /// <summary>
        /// Returns the DAL result unchanged, so callers get its value and errors directly.
        /// </summary>
        public static Lanlavik.Data.BusinessResult<int> PurgerHistoriqueAchatSucre(DateTime dt, Guid entrepriseId)
        {
            return Lanlavik.GC.GestionCom.Stock.DAL.AchatSucreDAL.PurgerHistoriqueAchatSucre(dt, entrepriseId);
        }

        /// <summary>
        /// Compte le nombre d'enregistrement qui seront supprimés
        /// </summary>
        public static Lanlavik.Data.BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            return Lanlavik.GC.GestionCom.Stock.DAL.AchatSucreDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
    }
}
