/*
 * Turns an AchatCinqPourcent document into two separate results: a MvtComptaMat built by
 * VersMvtComptaMat and a MvtStock built by VersMvtStock. Each result is wrapped in a
 * BusinessResult and checked by its own rules class before it is returned. Both entry points walk
 * ListeDetails in order. For each line they add one detail for the purchased product, plus a
 * second detail for Lies when that value is above zero. Reference data such as the tax warehouse,
 * campaign, products, lots and packaging comes from the FournisseurAncetreMvtBase passed in. Every
 * volume goes through RenseignerVolumeAchatCinqPourcent, so both movements apply the same unit
 * scaling.
 */
using Lanlavik.Data;
using Lanlavik.Droits;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Every member is static, so all state lives in the arguments or in the movement being filled.
    /// </summary>
    public class AchatCinqPourcentTransformation : MvtMetierTransformationBase
    {
        /// <summary>
        /// Requires both arguments. The returned BusinessResult has its Value set to the new
        /// movement before any detail is built, so callers must check the result itself rather than
        /// rely on Value alone.
        /// </summary>
        public static BusinessResult<MvtComptaMat> VersMvtComptaMat(AchatCinqPourcent achatCinqPourcent, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            Requires.NotNull(achatCinqPourcent, "achatCinqPourcent");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            MvtComptaMat mvt = new MvtComptaMat();
            BusinessResult<MvtComptaMat> br = new BusinessResult<MvtComptaMat>() { Value = mvt };

            // The title prefix is used only when both the type and the number are filled. If
            // either is empty, the reference is the supplier data's PieceReference alone.
            if (!string.IsNullOrEmpty(achatCinqPourcent.TypeTitreMvtId) && !string.IsNullOrEmpty(achatCinqPourcent.NrTitreMvt))
            {
                // Example: TypeTitreMvtId "T1", NrTitreMvt "42" and PieceReference "REF" give "T1
                // 42 - REF".
                mvt.PieceReference = achatCinqPourcent.TypeTitreMvtId + " " + achatCinqPourcent.NrTitreMvt + " - " + fournisseurDonnees.PieceReference;
            }
            else
            {
                mvt.PieceReference = fournisseurDonnees.PieceReference;
            }

            // Header dates and observations are copied as they are; each detail later takes its
            // own Dt from the same purchase date.
            mvt.DtReference = achatCinqPourcent.Dt;
            mvt.DtSysteme = achatCinqPourcent.DtSysteme;
            mvt.Observations = achatCinqPourcent.Commentaire;

            // Création des movements ComptaMat :
            foreach (var achatCinqPourcentDetail in achatCinqPourcent.ListeDetails)
            {
                // Creation de l'entrée comptabilité matière:
                AchatCinqPourcentTransformation.MvtComptaMatProduitAchete(achatCinqPourcent, achatCinqPourcentDetail, fournisseurDonnees, mvt);

                // Creation de l'entrée comptabilité matière dans le cas où l'on a des Lies:
                if (achatCinqPourcentDetail.Lies != null && achatCinqPourcentDetail.Lies > 0)
                {
                    // Runs after the product entry, so Details holds, for each purchase line, the
                    // product entry followed by its optional Lies entry. A null or zero Lies adds
                    // nothing.
                    AchatCinqPourcentTransformation.MvtComptaMatLies(achatCinqPourcent.Dt, achatCinqPourcent.UniteVolume, achatCinqPourcentDetail, fournisseurDonnees, mvt);
                }
            }

            // Validates the finished movement against the supplier data's campaign, fiscal labels,
            // warehouse and warehouse parameters. br is passed so the check reports into the very
            // result returned below. EntrepotFiscal.Id is read here, so the warehouse must be set.
            MvtComptaMatRules.Controler(mvt, fournisseurDonnees.CampagneCorrespondante, fournisseurDonnees.DicoVinAlc, fournisseurDonnees.ListeLibelleFiscal, fournisseurDonnees.DictionnaireMoisClotureDematDRM, fournisseurDonnees.EstConcerneRegistreDeCave, fournisseurDonnees.DicoStatutDeclarant, fournisseurDonnees.EntrepotFiscal, fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id), br);

            return br;
        }


        /// <summary>
        /// Builds the Lies entry, which has no ProduitId or VinAlcId and uses the derived product
        /// ALCOOL and the nature LiesAuPrealableDeLaDistillation instead. Lies.Value is read
        /// without a check, so this may only be called when Lies has a value.
        /// </summary>
        private static void MvtComptaMatLies(DateTime date, StockCst.UnitesVolEnum uniteVolume, AchatCinqPourcentDetail achatCinqPourcentDetail, FournisseurAncetreMvtBase fournisseurDonnees, MvtComptaMat mvtComptaMat)
        {
            MvtComptaMatDetail mvtMatiereDetail = new MvtComptaMatDetail
            {
                Id = Guid.NewGuid(),
                EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                Dt = date,
                CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
                ProduitDeriveId = ParametreCst.ProduitDerive.ALCOOL.GetDataValue(),
                Volume = RenseignerVolumeAchatCinqPourcent(uniteVolume, achatCinqPourcentDetail.Lies.Value),
                Centilisation = 1,
                RegistreId = ParametreCst.Registre.RegistreDeCave.GetDataValue(),
                TypeMvtId = ParametreCst.MvtComptaMatType.Sortie.GetDataValue(),
                MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue(),
                MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.LiesAuPrealableDeLaDistillation.GetDataValue(),
                TypeContenantId = ParametreCst.TypeContenant.Citerne.GetDataValue(),
                TypeConditionnementId = TypeConditionnementEnum.Contenant
            };
            // Volume
            mvtMatiereDetail.Quantite = Convert.ToDouble((decimal)mvtMatiereDetail.Volume);


            // Quantite has already been copied from Volume as a double, so both fields carry the
            // scaled figure.
            mvtComptaMat.Details.Add(mvtMatiereDetail);
        }

        /// <summary>
        /// Scales a volume by 100 when the unit is V and returns it unchanged otherwise. For
        /// example, 2.5 in V gives 250, while 2.5 in any other unit stays 2.5. Both movements call
        /// this, so their volumes agree.
        /// </summary>
        private static decimal RenseignerVolumeAchatCinqPourcent(StockCst.UnitesVolEnum uniteVolume, decimal volumeARenseigner)
        {
            if (uniteVolume == StockCst.UnitesVolEnum.V)
            {
                return volumeARenseigner * 100;
            }
            else
            {
                return volumeARenseigner;
            }
        }

        /// <summary>
        /// Builds the product entry for one purchase line, with product, VinAlc, MillesimeId and an
        /// optional lot number, and appends it to the movement.
        /// </summary>
        private static void MvtComptaMatProduitAchete(AchatCinqPourcent achatCinqPourcent, AchatCinqPourcentDetail achatCinqPourcentDetail, FournisseurAncetreMvtBase fournisseurDonnees, MvtComptaMat mvtComptaMat)
        {
            // The returned object is dereferenced below, so the supplier data must know a VinAlc
            // for every purchased product.
            var vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(achatCinqPourcentDetail.ProduitId);

            // Reference is the product's Code when ProduitUtilise finds the product, and an empty
            // string otherwise.
            MvtComptaMatDetail mvtMatiereDetail = new MvtComptaMatDetail
            {
                Id = Guid.NewGuid(),
                EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                Dt = achatCinqPourcent.Dt,
                CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                ProduitId = achatCinqPourcentDetail.ProduitId,
                VinAlcId = vinAlc.Id,
                MillesimeId = achatCinqPourcent.MillesimeId,
                DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
                Volume = RenseignerVolumeAchatCinqPourcent(achatCinqPourcent.UniteVolume, achatCinqPourcentDetail.Volume),
                Centilisation = 1,
                RegistreId = ParametreCst.Registre.RegistreDeCave.GetDataValue(),
                TypeMvtId = ParametreCst.MvtComptaMatType.Entree.GetDataValue(),
                MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue(),
                MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.AchatCinqPourcent.GetDataValue(),
                TypeContenantId = ParametreCst.TypeContenant.Citerne.GetDataValue(),
                TypeConditionnementId = TypeConditionnementEnum.Contenant,
                Reference = fournisseurDonnees.ProduitUtilise(achatCinqPourcentDetail.ProduitId) != null ? fournisseurDonnees.ProduitUtilise(achatCinqPourcentDetail.ProduitId).Code : string.Empty
            };

            // A missing lot is tolerated: NrLot is set only when LotUtilise finds one.
            Lot lotUtilisé = fournisseurDonnees.LotUtilise(achatCinqPourcentDetail.LotId);
            if (lotUtilisé != null)
            {
                mvtMatiereDetail.NrLot = lotUtilisé.NrLot;
            }

            // Volume
            mvtMatiereDetail.Quantite = Convert.ToDouble((decimal)mvtMatiereDetail.Volume);

            // On récupère le type de doc uniquement lorsqu'il est spécifié 
            if (!string.IsNullOrEmpty(achatCinqPourcent.TypeTitreMvtId))
            {
                // Only a non-empty title type is copied; unlike PieceReference, the number is not
                // required here.
                mvtMatiereDetail.TypeTitreMvtId = achatCinqPourcent.TypeTitreMvtId;
            }

            mvtComptaMat.Details.Add(mvtMatiereDetail);
        }

        /// <summary>
        /// Builds the stock movement. mvtComptaMatId is handed to VersMvtStockEntete together with
        /// the AchatCinqPourcent nature code.
        /// </summary>
        public static BusinessResult<MvtStock> VersMvtStock(Guid mvtComptaMatId, AchatCinqPourcent achatCinqPourcent, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            Requires.NotNull(achatCinqPourcent, "achatCinqPourcent");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            BusinessResult<MvtStock> sendBr = new BusinessResult<MvtStock>() { Value = VersMvtStockEntete(achatCinqPourcent, mvtComptaMatId, StockCst.MvtStockNatureCode.AchatCinqPourcent) };

            // A fresh MvtStockId is generated only when the purchase has none; otherwise the
            // header's value is left untouched.
            if (achatCinqPourcent.MvtStockId.IsNullOrEmpty())
            {
                sendBr.Value.MvtStockId = Guid.NewGuid();
            }

            foreach (var achatCinqPourcentDetail in achatCinqPourcent.ListeDetails)
            {
                // Gestion du mvt article pour le produit acheté
                MvtStockProduitAchete(achatCinqPourcent, achatCinqPourcentDetail, fournisseurDonnees, sendBr.Value);

                // Gestion du mvt article pour les lies dans le cas où on en a
                if (achatCinqPourcentDetail.Lies != null && achatCinqPourcentDetail.Lies > 0)
                {
                    // Same rule as the accounting side: a Lies entry follows the product entry
                    // only when Lies is above zero.
                    AchatCinqPourcentTransformation.MvtStockLies(achatCinqPourcent, achatCinqPourcentDetail, sendBr.Value, fournisseurDonnees);
                }
            }

            // The rule check receives the whole supplier data and reports into sendBr.
            MvtStockRules.Controler(sendBr.Value, fournisseurDonnees, sendBr);

            return sendBr;
        }

        /// <summary>
        /// Builds the stock entry for Lies using the product found by the LIES code. produit.Id is
        /// read without a check, so that product must exist.
        /// </summary>
        private static void MvtStockLies(AchatCinqPourcent achatCinqPourcent, AchatCinqPourcentDetail achatCinqPourcentDetail, MvtStock mvtStock, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            Produit produit = fournisseurDonnees.ProduitParCode(ProduitCst.CodeProduitCst.LIES);
            MvtStockDetail mvtStockDetail = new MvtStockDetail();
            mvtStock.MvtStockDetail.Add(mvtStockDetail);
            mvtStockDetail.Id = Guid.NewGuid();
            mvtStockDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
            mvtStockDetail.SocieteId = achatCinqPourcent.SocieteId;
            mvtStockDetail.DepotId = achatCinqPourcent.DepotId;
            mvtStockDetail.Dt = achatCinqPourcent.Dt;
            mvtStockDetail.DtSysteme = achatCinqPourcent.DtSysteme;
            mvtStockDetail.ProduitId = produit.Id;
            // Both stock entries use the packaging returned by CondiVrac().
            mvtStockDetail.CondiId = fournisseurDonnees.CondiVrac().Id;

            // UniteStockId is set only when the LIES product has a stock unit, taking the
            // derived-product rule applied to its code. Otherwise it keeps its default.
            if (!produit.UniteStockId.IsNullOrEmpty())
            {
                mvtStockDetail.UniteStockId = ProduitRules.RenvoyerUniteStockProduitDerive(produit.Code);
            }

            mvtStockDetail.Centilisation = 1.0M;

            // Quantite and Volume are computed from the same scaled value, with Quantite as a
            // double.
            mvtStockDetail.Quantite = Convert.ToDouble(RenseignerVolumeAchatCinqPourcent(achatCinqPourcent.UniteVolume, achatCinqPourcentDetail.Lies.Value), CultureInfo.InvariantCulture);
            mvtStockDetail.Volume = RenseignerVolumeAchatCinqPourcent(achatCinqPourcent.UniteVolume, achatCinqPourcentDetail.Lies.Value);
        }

        /// <summary>
        /// Builds the stock entry for the purchased product, with the vintage and lot copied from
        /// the purchase.
        /// </summary>
        private static void MvtStockProduitAchete(AchatCinqPourcent achatCinqPourcent, AchatCinqPourcentDetail achatCinqPourcentDetail, FournisseurAncetreMvtBase fournisseurDonnees, MvtStock mvtStock)
        {
            MvtStockDetail mvtStockDetail = new MvtStockDetail();
            mvtStock.MvtStockDetail.Add(mvtStockDetail);
            mvtStockDetail.Id = Guid.NewGuid();
            mvtStockDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
            mvtStockDetail.SocieteId = achatCinqPourcent.SocieteId;
            mvtStockDetail.DepotId = achatCinqPourcent.DepotId;
            mvtStockDetail.Dt = achatCinqPourcent.Dt;
            mvtStockDetail.DtSysteme = achatCinqPourcent.DtSysteme;
            mvtStockDetail.ProduitId = achatCinqPourcentDetail.ProduitId;
            mvtStockDetail.MillesimeId = achatCinqPourcent.MillesimeId;
            // Unlike the Lies entry, the unit here is fixed rather than derived from the product.
            mvtStockDetail.UniteStockId = StockCst.UniteStockCode.Volume;
            mvtStockDetail.CondiId = fournisseurDonnees.CondiVrac().Id;
            mvtStockDetail.Centilisation = 1.0M;
            // Volume
            mvtStockDetail.Quantite = Convert.ToDouble(RenseignerVolumeAchatCinqPourcent(achatCinqPourcent.UniteVolume, achatCinqPourcentDetail.Volume), CultureInfo.InvariantCulture);
            mvtStockDetail.Volume = RenseignerVolumeAchatCinqPourcent(achatCinqPourcent.UniteVolume, achatCinqPourcentDetail.Volume);
            // Lot
            mvtStockDetail.LotId = achatCinqPourcentDetail.LotId;
        }
    }
}
