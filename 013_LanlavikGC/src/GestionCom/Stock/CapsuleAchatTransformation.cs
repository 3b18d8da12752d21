/*
 * Turns a capsule purchase into a stock movement of incoming quantities and a material-accounting
 * movement. Both builders walk the purchase lines and keep only those with a positive quantity.
 * They copy header data such as date, supplier and, on the stock side, depot and company onto each
 * produced line. Each then passes the finished movement to its Controler, which adds any errors to
 * the caller's BusinessResult. fournisseurDonnees supplies the lookups the accounting side needs:
 * capsules, lots, campaign and fiscal warehouse. A Beret purchase produces no accounting movement.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Parametre;
    using CapsuleMvtMetierFournisseurDonneesLocal = Lanlavik.GC.GestionCom.Stock.FournisseurCapsuleAchatMvtComptaMat;
    using Lanlavik.GC.GestionCom.Produits;
    using System;

    /// <summary>
    /// Class assurant les traitements autours des CapsuleEntreeTransformation
    /// </summary>
    public class CapsuleAchatTransformation : MvtMetierTransformationBase
    {
        /// <summary>
        /// Transforme une CapsuleAchat en un MvtStock
        /// </summary>
        /// <param name="mvtStockARenvoyer">le MvtStock transformé.</param>
        /// <param name="entiteATransformer">la Capsule a transformer.</param>
        /// <param name="fournisseurDonnees">fournisseur de donnée</param>
        /// <param name="businessResult">BusinessResult contenant les erreur de test.</param>
        public static void VersMvtStock(out MvtStock mvtStockARenvoyer,
            CapsuleAchat entiteATransformer,
            CapsuleMvtMetierFournisseurDonneesLocal fournisseurDonnees,
            BusinessResult businessResult)
        {
            // Only the purchase is null-checked; fournisseurDonnees is passed unchecked to
            // MvtStockRules.Controler.
            Lanlavik.Requires.NotNull(entiteATransformer, "entiteATransformer");

            mvtStockARenvoyer = new MvtStock();
            VersMvtStock(mvtStockARenvoyer, entiteATransformer);
            // The nature is set after the shared two-argument VersMvtStock call, so it ends up as
            // CapsuleAchat whatever that call leaves in it.
            mvtStockARenvoyer.MvtStockNatureId = StockCst.MvtStockNatureCode.CapsuleAchat;

            foreach (CapsuleAchatDetail capsuleDetail in entiteATransformer.Details)
            {
                // Lines with a zero or negative quantity are dropped. For example, a purchase with
                // quantities 3, 0 and 7 yields two stock details.
                if (capsuleDetail.Quantite > 0)
                {
                    MvtStockDetail mvtStockDetail = new MvtStockDetail();

                    mvtStockDetail.DepotId = entiteATransformer.DepotId;
                    mvtStockDetail.SocieteId = entiteATransformer.SocieteId;
                    mvtStockDetail.Dt = entiteATransformer.Dt;
                    // Capsules are always counted in units, entered with duties suspended and no
                    // fiscal state, whatever the purchase holds.
                    mvtStockDetail.UniteStockId = StockCst.UniteStockCode.Quantite;
                    mvtStockDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                    mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;

                    mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
                    mvtStockDetail.FournisseurTiersId = entiteATransformer.FournisseurId;
                    mvtStockDetail.ProduitId = capsuleDetail.CapsuleId;
                    mvtStockDetail.Quantite = capsuleDetail.Quantite;
                    mvtStockDetail.PrixUnitaire = capsuleDetail.PrixUnitaire;
                    mvtStockDetail.LotId = capsuleDetail.LotId;

                    mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetail);
                }

            }
            // Controls run once, after every detail has been added, and only add to
            // businessResult. The movement is still returned through the out parameter when errors
            // were found.
            MvtStockRules.Controler(mvtStockARenvoyer, fournisseurDonnees, businessResult);
        }

        /// <summary>
        /// Transforme une CapsuleAchat en MvtComptaMat
        /// </summary>
        /// <param name="entiteATransformer">CapsuleAchat a transformer en MvtComptaMat</param>
        /// <param name="fournisseurDonnees">La pseudo classe contenant sous forme de dictionnaire les donnes pour ce mvt</param>
        /// <param name="businessResult">BusinessResult contenant les erreur de test.</param>
        /// <returns>le MvtComptaMat crée a partir de la CapsuleAchat entrée</returns>
        public static MvtComptaMat VersMvtComptaMat(CapsuleAchat entiteATransformer, CapsuleMvtMetierFournisseurDonneesLocal fournisseurDonnees, BusinessResult businessResult)
        {
            Lanlavik.Requires.NotNull(entiteATransformer, "entiteATransformer");
            Lanlavik.Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            // A Beret purchase returns null before any lookup or control, so businessResult is
            // left untouched and callers receive a null movement.
            if (entiteATransformer.TypeCapsule == ParametreCst.TypeCapsuleEnum.Beret)
            {
                return null;
            }
            else
            {
                MvtComptaMat mvtComptaMatARenvoyer = new MvtComptaMat();

                // Entête du document
                mvtComptaMatARenvoyer.Id = Guid.NewGuid();
                mvtComptaMatARenvoyer.DtReference = entiteATransformer.Dt;
                // The piece reference joins the provider's reference, the movement title and the
                // purchase's document number.
                mvtComptaMatARenvoyer.PieceReference = MvtComptaMatRules.ConcatenerTitreMvt(
                    fournisseurDonnees.PieceReference, fournisseurDonnees.LibelleTitreMvt, entiteATransformer.NrDaaDsa);
                mvtComptaMatARenvoyer.TiersId = entiteATransformer.FournisseurId;

                foreach (CapsuleAchatDetail capsuleDetail in entiteATransformer.Details)
                {
                    if (capsuleDetail.Quantite > 0)
                    {
                        MvtComptaMatDetail mvtComptaMatDetail = new MvtComptaMatDetail();
                        // The detail is added to the list before its fields are filled; since it
                        // is the same object, later assignments still show in Details. If
                        // CapsuleUtilise finds no capsule, the line stays in Details with only the
                        // common fields set below.
                        mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetail);
                        mvtComptaMatDetail.Id = Guid.NewGuid();
                        mvtComptaMatDetail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                        mvtComptaMatDetail.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
                        mvtComptaMatDetail.Dt = entiteATransformer.Dt;
                        mvtComptaMatDetail.RegistreId = ParametreCst.Registre.Avant.GetDataValue();
                        mvtComptaMatDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                        mvtComptaMatDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;

                        Capsule uneCapsule = fournisseurDonnees.CapsuleUtilise(capsuleDetail.CapsuleId);

                        if (uneCapsule != null)
                        {
                            mvtComptaMatDetail.TypeCapsuleId = uneCapsule.TypeDeCapsule.GetDataValue();
                            // Volume is nullable and read with .Value, so a capsule without a
                            // volume throws InvalidOperationException here.
                            mvtComptaMatDetail.Centilisation = uneCapsule.Volume.Value;
                            mvtComptaMatDetail.CouleurCapsuleId = uneCapsule.CouleurCapsuleId;
                            // The taxable category is first derived from the capsule colour. The
                            // line's own code, when filled, replaces it further down.
                            mvtComptaMatDetail.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(mvtComptaMatDetail.CouleurCapsuleId);
                            mvtComptaMatDetail.TypeMvtId = ParametreCst.MvtComptaMatType.Rectificatif.GetDataValue();
                            mvtComptaMatDetail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CapsuleAchat.GetDataValue();
                            mvtComptaMatDetail.Reference = uneCapsule.Code;
                            mvtComptaMatDetail.Quantite = (double)capsuleDetail.Quantite;

                            // A lot the provider cannot find leaves NrLot unset rather than
                            // failing.
                            Lot lot = fournisseurDonnees.LotUtilise(capsuleDetail.LotId);
                            if (lot != null)
                            {
                                // Lot sous forme de lot et numero de lot
                                mvtComptaMatDetail.NrLot = lot.NrLot;
                            }

                            mvtComptaMatDetail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
                            // Si le code CategPdtImposable rempli dans la capsuleDetail, on le prend en compte
                            // sinon on conserve la category imposable determiner par la couleur de la capsule
                            if (!StringHelper.IsNullOrEmpty(capsuleDetail.CategPdtImposableCode))
                            {
                                mvtComptaMatDetail.CategPdtImposableId = capsuleDetail.CategPdtImposableCode;
                            }
                            // TypeTitreMvtId is written only when the purchase carries one;
                            // otherwise the detail keeps its default value.
                            if (!string.IsNullOrEmpty(entiteATransformer.TypeTitreMvtsId))
                            {
                                mvtComptaMatDetail.TypeTitreMvtId = entiteATransformer.TypeTitreMvtsId;
                            }
                            mvtComptaMatDetail.TypeConditionnementId = CapsuleRules.DonnerTypeConditionnement(uneCapsule);
                        }
                    }
                }
                // On déclenche les Controles après l'ajout de tous les details pour pouvoir tester en fonction du nombre de details
                MvtComptaMatRules.Controler(mvtComptaMatARenvoyer, fournisseurDonnees.CampagneCorrespondante, fournisseurDonnees.DicoVinAlc,
                    fournisseurDonnees.ListeLibelleFiscal, fournisseurDonnees.DictionnaireMoisClotureDematDRM,
                    fournisseurDonnees.EstConcerneRegistreDeCave, fournisseurDonnees.DicoStatutDeclarant,
                    fournisseurDonnees.EntrepotFiscal, fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id), businessResult);
                return mvtComptaMatARenvoyer;
            }
        }
    }
}
