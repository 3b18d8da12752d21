/*
 * Turns a single capsule destruction into movements. It builds a stock movement with one outgoing
 * line, a material-accounting movement with one outgoing line unless the capsule is a Beret or
 * unknown, and a partial stock line for callers that complete it themselves. The stock builder
 * takes the accounting movement's id as input, so the two can be linked only if that id is known
 * before VersMvtStock is called. Both full builders end by running the matching Controler. Unlike
 * a purchase, a destruction holds one capsule, lot and quantity rather than a list of lines.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using CapsuleMvtMetFournisseurLocal = Lanlavik.GC.GestionCom.Stock.FournisseurCapsuleDestructionMvtComptaMat;


    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Parametre;
    using System;
    using Lanlavik.GC.GestionCom.Produits;

    /// <summary>
    /// Classe assurant les traitements autours des CapsuleDestructionTransformation
    /// </summary>
    public class CapsuleDestructionTransformation : MvtMetierTransformationBase
    {
        /// <summary>
        /// Transforme une CapsuleDestruction en un MvtStock
        /// </summary>
        /// <param name="mvtStockARenvoyer">le MvtStock trasnformé.</param>
        /// <param name="mvtComptaMatId">id de mouvement de comptaMat.</param>
        /// <param name="capsuleATransformer">la Capsule a transformer.</param>
        /// <param name="fournisseurDonnees">fournisseur de donnée</param>
        /// <param name="businessResult">BusinessResult contenant les erreur de test.</param>
        public static void VersMvtStock(out MvtStock mvtStockARenvoyer,
            Guid mvtComptaMatId,
            CapsuleDestruction capsuleATransformer,
            CapsuleMvtMetFournisseurLocal fournisseurDonnees,
            BusinessResult businessResult)
        {
            // Only the destruction is null-checked; fournisseurDonnees is passed unchecked to
            // MvtStockRules.Controler.
            Lanlavik.Requires.NotNull(capsuleATransformer, "capsuleATransformer");

            mvtStockARenvoyer = new MvtStock();
            VersMvtStock(mvtStockARenvoyer, capsuleATransformer);

            // Unlike the purchase, the nature is taken from the destruction itself. It is set
            // after the shared overload so that it is the value kept.
            mvtStockARenvoyer.MvtStockNatureId = capsuleATransformer.MvtStockNatureId;
            // A null or empty id, such as Guid.Empty, leaves MvtComptaMatId null, so the stock
            // movement is not linked to any accounting movement.
            if (GuidHelper.IsNullOrEmpty(mvtComptaMatId))
            {
                mvtStockARenvoyer.MvtComptaMatId = null;
            }
            else
            {
                mvtStockARenvoyer.MvtComptaMatId = mvtComptaMatId;
            }

            // Exactly one stock detail is built, from the destruction's capsule, lot and
            // emplacement. No quantity check is made here, so a zero quantity still yields a line.
            MvtStockDetail mvtStockDetail = new MvtStockDetail();
            mvtStockDetail.DepotId = capsuleATransformer.DepotId;
            mvtStockDetail.SocieteId = capsuleATransformer.SocieteId;
            mvtStockDetail.EmplacementId = capsuleATransformer.EmplacementId;
            mvtStockDetail.ProduitId = capsuleATransformer.CapsuleId;
            mvtStockDetail.LotId = capsuleATransformer.LotId;

            mvtStockDetail.Dt = capsuleATransformer.Dt;
            // Both the business date and the system date are copied; the purchase copies only Dt.
            mvtStockDetail.DtSysteme = capsuleATransformer.DtSysteme;
            mvtStockDetail.Quantite = (double)capsuleATransformer.Quantite;

            mvtStockDetail.UniteStockId = StockCst.UniteStockCode.Quantite;
            // A destruction removes stock, hence Sortie. The line is counted in units, with duties
            // suspended and no fiscal state.
            mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
            mvtStockDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;

            mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetail);

            MvtStockRules.Controler(mvtStockARenvoyer, fournisseurDonnees, businessResult);
        }

        /// <summary>
        /// Retourne un MvtComptaMat à partir d'une CapsuleDestruction spécifiée en entrée
        /// </summary>
        /// <param name="capsuleATransformer">La CapsuleDestruction à transformer en MvtComptaMat</param>
        /// <param name="fournisseurDonnees">La pseudo classe contenant sous forme de dictionnaire les donnes pour ce mvt</param>
        /// <param name="businessResult">BusinessResult contenant les erreur de test.</param>
        public static MvtComptaMat CapsuleDestructionVersMvtComptaMatTransformation(
            CapsuleDestruction capsuleATransformer,
            CapsuleMvtMetFournisseurLocal fournisseurDonnees,
            out BusinessResult businessResult)
        {
            Lanlavik.Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            Lanlavik.Requires.NotNull(capsuleATransformer, "capsuleATransformer");

            // businessResult is always a new object, so errors from earlier steps are not carried
            // into it, and it stays empty whenever null is returned.
            businessResult = new BusinessResult();
            Capsule capsuleUtilisee = fournisseurDonnees.CapsuleUtilise(capsuleATransformer.CapsuleId);

            // An unknown capsule and a Beret capsule both return null without running any control.
            if (capsuleUtilisee != null)
            {
                if (capsuleUtilisee.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Beret)
                {
                    return null;
                }

                MvtComptaMat mvtComptaMatAValider = new MvtComptaMat()
                {
                    //Entete
                    Id = Guid.NewGuid(),
                    DtReference = capsuleATransformer.Dt,
                    PieceReference = fournisseurDonnees.PieceReference
                };

                // Reference comes from ProduitUtilise, a lookup separate from CapsuleUtilise. It
                // must also find the capsule id, because .Code is read directly on its result.
                MvtComptaMatDetail mvtComptaMatDetail = new MvtComptaMatDetail()
                {
                    Id = Guid.NewGuid(),
                    CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                    Dt = capsuleATransformer.Dt,
                    EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                    RegistreId = ParametreCst.Registre.Avant.GetDataValue(),
                    DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                    EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
                    Reference = fournisseurDonnees.ProduitUtilise(capsuleATransformer.CapsuleId).Code,
                    TypeMvtId = ParametreCst.MvtComptaMatType.Rectificatif.GetDataValue(),
                    MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CapsuleDestruction.GetDataValue()
                };

                // Only Agrafe, CAPSULE and Vis set TypeCapsuleId; any other type leaves it unset.
                // A Beret capsule never reaches this point, having returned above.
                if (capsuleUtilisee.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Agrafe)
                {
                    mvtComptaMatDetail.TypeCapsuleId = ParametreCst.TypeCapsuleEnum.Agrafe.GetDataValue();
                }
                else if (capsuleUtilisee.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.CAPSULE)
                {
                    mvtComptaMatDetail.TypeCapsuleId = ParametreCst.TypeCapsuleEnum.CAPSULE.GetDataValue();
                }
                else if (capsuleUtilisee.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Vis)
                {
                    mvtComptaMatDetail.TypeCapsuleId = ParametreCst.TypeCapsuleEnum.Vis.GetDataValue();
                }

                // Volume.Value throws InvalidOperationException when the capsule has no volume.
                mvtComptaMatDetail.Centilisation = capsuleUtilisee.Volume.Value;
                mvtComptaMatDetail.CouleurCapsuleId = capsuleUtilisee.CouleurCapsuleId;
                // Here the category always comes from the colour, since a destruction has no
                // line-level code to override it.
                mvtComptaMatDetail.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(mvtComptaMatDetail.CouleurCapsuleId);
                // The whole destroyed quantity goes on the single accounting line.
                mvtComptaMatDetail.Quantite = (double)capsuleATransformer.Quantite;

                Lot lot = fournisseurDonnees.LotUtilise(capsuleATransformer.LotId);
                if (lot != null)
                {
                    mvtComptaMatDetail.NrLot = lot.NrLot;
                }
                // Sortie matches the stock side, so both movements record the same outflow.
                mvtComptaMatDetail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();
                mvtComptaMatDetail.TypeConditionnementId = CapsuleRules.DonnerTypeConditionnement(capsuleUtilisee);

                // Ajout du détail dans le MvtComptaMat
                mvtComptaMatAValider.Details.Add(mvtComptaMatDetail);

                // On déclenche les controles après ajout du détail
                MvtComptaMatRules.Controler(mvtComptaMatAValider, fournisseurDonnees.CampagneCorrespondante, fournisseurDonnees.DicoVinAlc,
                    fournisseurDonnees.ListeLibelleFiscal, fournisseurDonnees.DictionnaireMoisClotureDematDRM,
                    fournisseurDonnees.EstConcerneRegistreDeCave, fournisseurDonnees.DicoStatutDeclarant,
                    fournisseurDonnees.EntrepotFiscal, fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id), businessResult);
                return mvtComptaMatAValider;
            }
            return null;
        }

        /// <summary>
        /// Retourne un MvtStockDetail à partir d'une CapsuleDestruction spécifiée en entrée.
        /// Le MvtStockDetail retourné ne comporte pas tous les champs remplis; ils sont remplis ailleurs
        /// </summary>
        /// <param name="capsuleDestruction">La CapsuleDestruction à transformer en MvtStockDetail</param>
        /// <param name="uniteStockId">L'unité de stock utilisée</param>
        public static MvtStockDetail CapsuleDestructionVersMvtStockDetailFictif(CapsuleDestruction capsuleDestruction, string uniteStockId)
        {
            Lanlavik.Requires.NotNull(capsuleDestruction, "capsuleDestruction");

            // Only company, depot, capsule, lot and the given unit are set. Quantity, dates,
            // direction and fiscal fields stay at their defaults for the caller to fill, and no
            // control is run.
            MvtStockDetail mvtStockDetail = new MvtStockDetail();

            mvtStockDetail.SocieteId = capsuleDestruction.SocieteId;
            mvtStockDetail.DepotId = capsuleDestruction.DepotId;
            mvtStockDetail.ProduitId = capsuleDestruction.CapsuleId;
            mvtStockDetail.LotId = capsuleDestruction.LotId;
            mvtStockDetail.UniteStockId = uniteStockId;

            return mvtStockDetail;
        }
    }
}
