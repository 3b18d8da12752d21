/*
 * Turns a cuverie movement into a stock movement with two detail lines: an entry for the obtained
 * product and an exit for the used product. The base transformation first copies the shared header
 * fields. Each line then uses the data provider to resolve its conditionnement, product and
 * family, and from these derives the centilisation, the synchronisation state and the quantity.
 * The finished movement is passed to MvtStockRules.Controler, which reports into the caller's
 * businessResult. The out parameter is assigned at the start, so the caller gets the movement
 * whatever the control reports.
 */
using System;
using URequires = Lanlavik.Requires;

using MetierCuv = Lanlavik.GC.GestionCom.Stock;
using Conditionnement = Lanlavik.GC.GestionCom.Produits.Conditionnement;
using Produit = Lanlavik.GC.GestionCom.Produits.Produit;
using ProduitCst = Lanlavik.GC.GestionCom.Produits.ProduitCst;
using FamArt = Lanlavik.GC.GestionCom.Produits.FamArt;

namespace Lanlavik.GC.GestionCom.Stock
{
    using IW = Lanlavik;
    /// <summary>
    /// Classe de transformation d'un mouvement de cuverie
    /// </summary>
    public class MvtCuveeTransformation : MetierCuv.MvtMetierTransformationBase
    {
        /// <summary>
        /// Transformer un mouvement de cuverie en mouvement de stock
        /// </summary>
        /// <param name="mvtStockARenvoyer">Nouveau mouvement de stock</param>
        /// <param name="entiteATransformer">Mouvement de cuverie à transformer</param>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <param name="businessResult">La business result</param>
        public static void VersMvtStock(out MetierCuv.MvtStock mvtStockARenvoyer, MetierCuv.MvtCuvee entiteATransformer, FournisseurMvtCuvee fournisseurDonnees, IW.Data.BusinessResult businessResult)
        {
            mvtStockARenvoyer = new MetierCuv.MvtStock();
            // The nature is set after the base copy, so MvtCuvee is the value kept on the header.
            MetierCuv.MvtMetierTransformationBase.VersMvtStock(mvtStockARenvoyer, entiteATransformer);
            mvtStockARenvoyer.MvtStockNatureId = StockCst.MvtStockNatureCode.MvtCuvee;

            // Creation du mouvement de l'entité obtenue
            MetierCuv.MvtStockDetail mvtStockDetailObtenu = new MetierCuv.MvtStockDetail();
            // The entry line takes the obtained product's fields, the obtained location and the
            // header Volume and PrixUnitaire. The exit line further down receives no PrixUnitaire.
            mvtStockDetailObtenu.CondiId = entiteATransformer.ProduitObtenu.CondiId;
            mvtStockDetailObtenu.DepotId = entiteATransformer.DepotId;
            mvtStockDetailObtenu.SocieteId = entiteATransformer.SocieteId;
            mvtStockDetailObtenu.ProduitId = entiteATransformer.ProduitObtenu.Id;
            mvtStockDetailObtenu.UniteStockId = entiteATransformer.ProduitObtenu.UniteStockId;
            mvtStockDetailObtenu.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
            mvtStockDetailObtenu.LotId = entiteATransformer.ProduitObtenu.LotId;
            mvtStockDetailObtenu.DetentionDroitId = entiteATransformer.ProduitObtenu.DetentionDroitId;
            mvtStockDetailObtenu.Dt = entiteATransformer.Dt;
            mvtStockDetailObtenu.DtSysteme = entiteATransformer.DtSysteme;
            mvtStockDetailObtenu.EtatFiscalLogeId = entiteATransformer.ProduitObtenu.EtatFiscalId;
            mvtStockDetailObtenu.MillesimeId = entiteATransformer.ProduitObtenu.MillesimeId;
            mvtStockDetailObtenu.Volume = entiteATransformer.Volume;
            mvtStockDetailObtenu.CuveeId = entiteATransformer.ProduitObtenu.CuveeId;
            mvtStockDetailObtenu.PrixUnitaire = entiteATransformer.PrixUnitaire;
            mvtStockDetailObtenu.EmplacementId = entiteATransformer.EmplacementObtenuId;

            // The same provider lookups serve both lines; only the id passed decides which side is
            // resolved. When no conditionnement is found, Centilisation keeps its default, and
            // this affects both the sync state and the quantity below.
            Conditionnement conditionnementObtenu = fournisseurDonnees.CondiUtilise(entiteATransformer.ProduitObtenu.CondiId);

            if (conditionnementObtenu != null)
            {
                mvtStockDetailObtenu.Centilisation = conditionnementObtenu.Volume;
            }

            Produit produitObtenu = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitObtenu.Id);
            FamArt familleArt = null;

            if (produitObtenu != null)
            {
                familleArt = fournisseurDonnees.FamArtUtilise(produitObtenu.FamPdtId);
            }

            // A product id the provider cannot resolve is treated as not bulk.
            bool produitObtenuEstVrac = produitObtenu != null && produitObtenu.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;

            // NSync needs all of the following: a Loge conditionnement, a resolved product, and
            // either a non-bulk product without IndicationLot or a bulk product whose family
            // resolves and does not have LotObligatoireTireBouche. Every other case gives ASync,
            // for example a bulk product whose family is not found.
            if (conditionnementObtenu != null && conditionnementObtenu.Loge && produitObtenu != null && ((!produitObtenuEstVrac && !produitObtenu.IndicationLot) || (produitObtenuEstVrac && familleArt != null && !familleArt.LotObligatoireTireBouche)))
            {
                mvtStockDetailObtenu.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
            }
            else
            {
                mvtStockDetailObtenu.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
            }

            // A non-zero bottle count is used as the quantity directly, even if it is negative.
            // Otherwise the quantity is Volume divided by Centilisation, so 225 with 0.75 gives
            // 300. When both are zero, Quantite keeps its default.
            if (entiteATransformer.QteBouteilles != 0)
            {
                mvtStockDetailObtenu.Quantite = Convert.ToDouble(entiteATransformer.QteBouteilles);
            }
            else
            {
                if (mvtStockDetailObtenu.Centilisation != 0)
                {
                    mvtStockDetailObtenu.Quantite = Convert.ToDouble(entiteATransformer.Volume / mvtStockDetailObtenu.Centilisation);
                }
            }

            // Mouvement detail obtenu
            mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetailObtenu);

            // Creation du mouvement de l'entité utilisée
            MetierCuv.MvtStockDetail mvtStockDetailUtilise = new MetierCuv.MvtStockDetail();
            // The exit line mirrors the entry with the used product's fields and
            // EmplacementUtiliseId. It carries the same Volume, so both lines move an equal
            // volume.
            mvtStockDetailUtilise.CondiId = entiteATransformer.ProduitUtilise.CondiId;
            mvtStockDetailUtilise.DepotId = entiteATransformer.DepotId;
            mvtStockDetailUtilise.SocieteId = entiteATransformer.SocieteId;
            mvtStockDetailUtilise.ProduitId = entiteATransformer.ProduitUtilise.Id;
            mvtStockDetailUtilise.UniteStockId = entiteATransformer.ProduitUtilise.UniteStockId;
            mvtStockDetailUtilise.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
            mvtStockDetailUtilise.LotId = entiteATransformer.ProduitUtilise.LotId;
            mvtStockDetailUtilise.DetentionDroitId = entiteATransformer.ProduitUtilise.DetentionDroitId;
            mvtStockDetailUtilise.Dt = entiteATransformer.Dt;
            mvtStockDetailUtilise.DtSysteme = entiteATransformer.DtSysteme;
            mvtStockDetailUtilise.EtatFiscalLogeId = entiteATransformer.ProduitUtilise.EtatFiscalId;
            mvtStockDetailUtilise.MillesimeId = entiteATransformer.ProduitUtilise.MillesimeId;
            mvtStockDetailUtilise.Volume = entiteATransformer.Volume;
            mvtStockDetailUtilise.CuveeId = entiteATransformer.ProduitUtilise.CuveeId;
            mvtStockDetailUtilise.EmplacementId = entiteATransformer.EmplacementUtiliseId;

            Conditionnement conditionnementUtilise = fournisseurDonnees.CondiUtilise(entiteATransformer.ProduitUtilise.CondiId);

            if (conditionnementUtilise != null)
            {
                mvtStockDetailUtilise.Centilisation = conditionnementUtilise.Volume;
            }

            Produit produitUtilise = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitUtilise.Id);
            FamArt familleArtUtilise = null;

            if (produitUtilise != null)
            {
                familleArtUtilise = fournisseurDonnees.FamArtUtilise(produitUtilise.FamPdtId);
            }

            // As with the entry line, an unresolved used product is treated as not bulk.
            bool produitUtiliseEstVrac = produitUtilise != null && produitUtilise.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;

            // This applies the same NSync rule as the entry line, using the used product's own
            // conditionnement, product and family.
            if (conditionnementUtilise != null && conditionnementUtilise.Loge && produitUtilise != null && ((!produitUtiliseEstVrac && !produitUtilise.IndicationLot) || (produitUtiliseEstVrac && familleArtUtilise != null && !familleArtUtilise.LotObligatoireTireBouche)))
            {
                mvtStockDetailUtilise.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
            }
            else
            {
                mvtStockDetailUtilise.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
            }

            // When only the volume is given, the two lines can get different quantities: Volume
            // 150 with centilisations 0.75 and 1.5 gives 200 on the entry and 100 on the exit.
            if (entiteATransformer.QteBouteilles != 0)
            {
                mvtStockDetailUtilise.Quantite = Convert.ToDouble(entiteATransformer.QteBouteilles);
            }
            else
            {
                if (mvtStockDetailUtilise.Centilisation != 0)
                {
                    mvtStockDetailUtilise.Quantite = Convert.ToDouble(entiteATransformer.Volume / mvtStockDetailUtilise.Centilisation);
                }
            }

            // Mouvement detail utilisé
            mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetailUtilise);

            // Contrôle du mouvement de stock, en vue de son enregistrement
            MvtStockRules.Controler(mvtStockARenvoyer, fournisseurDonnees, businessResult);
        }
    }
}
