using System;
using System.Collections.Generic;
using System.Transactions;
using System.ServiceModel;
using IW = Lanlavik.Data;
using GC = Lanlavik.GC;
using IP = Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Entities.The;
using Lanlavik.GC.Common.Entities.TypeDoc;
using Lanlavik.GC.Common.Entities.Tiers;
using Lanlavik.GC.Common.Entities.Adresse;
using Lanlavik.GC.Common.Entities.Role;
using Lanlavik.GC.Common.Entities.Lots;
using Lanlavik.GC.Common.Entities.Sequences;
using Lanlavik.GC.ComptaMat.Entities.Parametre;
using Lanlavik.GC.GestionCom.Entities.Pieces;
using Lanlavik.GC.GestionCom.Entities.Produits;
using Lanlavik.GC.GestionCom.Entities.Operations;
using Lanlavik.GC.GestionCom.Entities.SaisieInventaire;
using Lanlavik.GC.GestionCom.Entities.Stock;
using Lanlavik.GC.GestionCom.Contracts.Pieces;
using Lanlavik.GC.GestionCom.Contracts.Divers;
using Lanlavik.GC.GestionCom.Contracts.Produits;
using Lanlavik.GC.GestionCom.Contracts.Operations;
using Lanlavik.GC.GestionCom.Contracts.Stock;
using Lanlavik.GC.GestionCom.Contracts.SaisieInventaire;
using Lanlavik.GC.GestionCom.Entities.Digigest;
using CmmParametre = Lanlavik.GC.ComptaMat.Parametre;
using CmmDeclarations = Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.GestionCom.Parametre.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Pieces.Datas;
using Lanlavik.GC.GestionCom.Pieces;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Order;
using Lanlavik.GC.GestionCom.Entities.Order;
using Lanlavik.GC.Common.Services.Produits;
using Lanlavik.GC.Common.Entities.Ccpt;
using Lanlavik.GC.Common.Entities.Capsule;
using Lanlavik.GC.ComptaMat.Services;
using Lanlavik.GC.GestionCom.Rules.Stock;
using Lanlavik.GC.GestionCom.Rules.SaisieInventaire;
using Lanlavik.GC.Common.Entities.CstGC;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Stock calculation service: the WCF-facing methods hand each request to CalculStockDAL and
    /// return its errors through an out BusinessResult.
    /// </summary>
    public partial class CalculStockServices : IP::ServiceBase, ICalculStockServices
    {

        /// <summary>
        /// permet de calculer le stock fin en GC et pour les prod liant comptamat le stock fin cpta mat 
        /// pour l'alimentation d'un inventaire
        /// </summary>
        /// <param name="options"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public List<CalculStockResultat> CalculerStockPourInventaire(CalculStockOptions options, out BusinessResult br)
        {
            br = new BusinessResult();
            // Any error from the DAL is added to br, so callers must check br before trusting the
            // returned list.
            return CalculStockDAL.CalculerStockFinPourInventaire(options, br);
        }

        /// <summary>
        /// permet de calculer le stock fin pour la saisie d'une ligne d'inventaire
        /// </summary>
        /// <param name="ligneInventaire"></param>
        /// <param name="paramStockPhyBtParFisca">paramétre GC_STPHYBTPARFISCA (afin de savoir si le stock à alimenter doit provenir du phy bt par le
        /// fiscal ou non) à renseigner via GestionParam.RenvoyerValeurParametreGC(ParametreCst.ValeursParams.StPhyBtPFisca)</param>
        /// <param name="br"></param>
        /// <returns></returns>
        public CalculStockResultat DonnerStockFin(InventaireDetail ligneInventaire, bool paramStockPhyBtParFisca, out BusinessResult br)
        {
            br = new BusinessResult();
            return CalculStockDAL.DonnerStockFin(ligneInventaire, paramStockPhyBtParFisca, br);
        }

        /// <summary>
        /// Gives reserve-wine closing stock for one company and depot at the harvest date, in bond
        /// with no fiscal state, consolidated by product, vintage and marketing type.
        /// </summary>
        public static BusinessResult<List<Stock>> DonnerStockFinVCI(Guid societeId, Guid depotId, DateTime dtRecolte, List<Guid> listeFamVCIId, Guid millesimeId)
        {
            StockCst.CritereConsolidationCalculStock critereConsolidationCalculStock = StockCst.CritereConsolidationCalculStock.ProduitMillesimeTypeCommercialisation;

            List<Guid> listeDepotId = new List<Guid> { depotId };
            List<Guid> listeSocieteId = new List<Guid> { societeId };

            BusinessResult<List<Stock>> resultat = CalculStockDAL.DonnerStockFin(critereConsolidationCalculStock, dtRecolte, listeSocieteId, listeDepotId, listeFamVCIId,
                                                                                 ParametreCst.DetentionDroitCode.Suspendu, ParametreCst.EtatFiscalLogeCode.Aucun, millesimeId);
            // With an empty result the id remapping and the product catalogue load are skipped.
            if (resultat.Value.Count > 0)
            {
                VinAlcService vinAlcService = new VinAlcService();
                List<VinAlc> listeVinAlc = vinAlcService.ChargerEtenduListeVinAlc(VinAlcChargementEnum.AlimenterCombo, out BusinessResult gestionErreurVinAlc);
                resultat.Merge(gestionErreurVinAlc);
                // Every merge makes resultat fail on the first error, and the stock returned so
                // far may hold a mix of reserve and product ids.
                if (resultat.IsSuccess == false)
                {
                    return resultat;
                }

                // recherche du produit VCI, car ce sont les Ids VCI qui sont envoyés pour le calcul du stock
                // pour chaque Id VCI on doit rechercher l'Id de produit GC associé et modifier l'Id de produit dans le stock retourné par le calcul
                foreach (Stock stockVCI in resultat.Value)
                {
                    ProduitService produitService = new ProduitService();
                    Produit produitVCI = produitService.ChargerProduitParId(stockVCI.ProduitId, out BusinessResult gestionErreurProduit);
                    resultat.Merge(gestionErreurProduit);
                    if (resultat.IsSuccess == false)
                    {
                        return resultat;
                    }

                    // A reserve product that no catalogue entry carries as its reserve code is
                    // reported as an unknown product code.
                    VinAlc vinAlcGC = listeVinAlc.Find(v => string.IsNullOrEmpty(v.CodeVCI) == false && string.Equals(v.CodeVCI, produitVCI.Code));
                    if (vinAlcGC == null)
                    {
                        resultat.AddError(BusinessErrorKindsGestionCom.Produit.ProduitInexistant, BusinessErrorResGestionCom.Produit.CodeProduitInexistant, produitVCI.Code);
                        return resultat;
                    }
                    string codeProduitGC = vinAlcGC.Code;
                    Produit produitGC = produitService.ChargerProduitParCode(codeProduitGC, out gestionErreurProduit);
                    resultat.Merge(gestionErreurProduit);
                    if (resultat.IsSuccess == false)
                    {
                        return resultat;
                    }

                    // The line now carries the product id, so two reserve lines can share it,
                    // which the grouping below relies on.
                    stockVCI.ProduitId = produitGC.Id;
                }

                // si on utilise des lots (donc des Id de lots), il possible que plusieurs Ids de produits VCI correspondent au même produit GC
                // il faut donc regrouper les résultats par Id de produit GC
                bool utiliseLots = false;
                // Grouping is done only when at least one line carries a lot, otherwise the lines
                // are returned as the DAL gave them.
                foreach (Stock stockVCI in resultat.Value)
                {
                    if (GuidHelper.IsNullOrEmpty(stockVCI.LotId) == false)
                    {
                        utiliseLots = true;
                        break;
                    }
                }

                if (utiliseLots == true)
                {
                    List<Stock> listeStockCalcule = new List<Stock>();

                    foreach (Stock stockVCI in resultat.Value)
                    {
                        // Lines are merged by product id: two reserve lines of 10 and 5 for the
                        // same product give one line of 15.
                        Stock stockCalcule = listeStockCalcule.Find(s => GuidHelper.IsEqual(stockVCI.ProduitId, s.ProduitId));
                        if (stockCalcule == null)
                        {
                            stockCalcule = new Stock();
                            stockCalcule.ProduitId = stockVCI.ProduitId;
                            listeStockCalcule.Add(stockCalcule);
                        }

                        stockCalcule.Volume += stockVCI.Volume;
                        stockCalcule.VolumeAP += stockVCI.VolumeAP;
                        stockCalcule.QtPhysique += stockVCI.QtPhysique;
                        // Only the first lot met is kept on the merged line, the other lots of the
                        // same product are dropped from it.
                        if (GuidHelper.IsNullOrEmpty(stockVCI.LotId) == false && GuidHelper.IsNullOrEmpty(stockCalcule.LotId))
                        {
                            stockCalcule.LotId = stockVCI.LotId;
                        }
                    }

                    // Fields other than product, volumes, physical quantity and lot are not
                    // carried over to the merged lines.
                    resultat.Value = listeStockCalcule;
                }

            }

            return resultat;
        }

        /// <summary>
        /// permet de calculer le stock fin pour la saisie d'une ligne d'inventaire pour les Produits - Lots gérés par degré
        /// </summary>
        /// <param name="ligneInventaire"></param>
        /// <param name="mvtStockIdAInclure"></param>
        /// <param name="paramStockPhyBtParFisca">paramétre GC_STPHYBTPARFISCA (afin de savoir si le stock à alimenter doit provenir du phy bt par le
        /// fiscal ou non) à renseigner via GestionParam.RenvoyerValeurParametreGC(ParametreCst.ValeursParams.StPhyBtPFisca)</param>
        /// <param name="br"></param>
        /// <returns></returns>
        public List<CalculStockResultat> DonnerStockFinParDegre(InventaireDetail ligneInventaire, Guid mvtStockIdAInclure, bool paramStockPhyBtParFisca, out BusinessResult br)
        {
            br = new BusinessResult();
            return CalculStockDAL.DonnerStockFinParDegre(ligneInventaire, mvtStockIdAInclure, paramStockPhyBtParFisca, br);
        }

        /// <summary>
        /// permet de calculer le stock fin comptamat pour la saisie d'une ligne d'inventaire
        /// </summary>
        /// <param name="entrFiscId">Entité fiscale.</param>
        /// <param name="ligneInventaire"></param>
        /// <param name="paramStockPhyBtParFisca">paramétre GC_STPHYBTPARFISCA (afin de savoir si le stock à alimenter doit provenir du phy bt par le
        /// fiscal ou non) à renseigner via GestionParam.RenvoyerValeurParametreGC(ParametreCst.ValeursParams.StPhyBtPFisca)</param>
        /// <param name="br"></param>
        /// <returns></returns>
        public static decimal? DonnerStockFinComptaMat(Guid entrFiscId, InventaireDetail ligneInventaire, bool paramStockPhyBtParFisca, out BusinessResult br)
        {
            // With no tax entity there is no register stock, so null is returned with a successful
            // br, unlike a zero stock.
            br = new BusinessResult();

            if (GuidHelper.IsNullOrEmpty(entrFiscId) == true)
            {
                return null;
            }

            // A stock-type register movement built from the inventory line serves as the search
            // key for the closing volume.
            MvtComptaMatDetail mvtStock = new MvtComptaMatDetail
            {
                TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Stock),
                Dt = ligneInventaire.Dt,
                EntrFiscId = entrFiscId,
                VinAlcId = ligneInventaire.VinAlcId,
                MillesimeId = ligneInventaire.MillesimeId,
                ProduitId = ligneInventaire.ProduitId,
                DetentionDroitId = ligneInventaire.DetentionDroitId,
                EtatFiscalLogeId = ligneInventaire.EtatFiscalLogeId,
                Centilisation = ligneInventaire.Centilisation.GetValueOrDefault()
            };

            // The second argument is set to true here, and its meaning lies with CalculStockDAL.
            BusinessResult<decimal> stockFinCmm = CalculStockDAL.DonnerVolStockFinComptaMat(mvtStock, true, paramStockPhyBtParFisca, null);
            br.Merge(stockFinCmm);

            // On error Value is whatever the DAL left in it, so br must be checked.
            return stockFinCmm.Value;
        }

        /// <summary>
        /// permet de calculer le stock fin comptamat pour la saisie d'une ligne d'inventaire
        /// </summary>
        /// <param name="ligneInventaire"></param>
        /// <param name="paramStockPhyBtParFisca">paramétre GC_STPHYBTPARFISCA (afin de savoir si le stock à alimenter doit provenir du phy bt par le
        /// fiscal ou non) à renseigner via GestionParam.RenvoyerValeurParametreGC(ParametreCst.ValeursParams.StPhyBtPFisca)</param>
        /// <param name="br"></param>
        /// <returns></returns>
        public decimal? DonnerStockFinComptaMat(InventaireDetail ligneInventaire, bool paramStockPhyBtParFisca, out BusinessResult br)
        {
            br = new BusinessResult();

            // Liaison ComptaMat

            // Recherche de l'entité fiscale du dépôt
            DepotService depotService = new DepotService();
            BusinessResult brDepotFisc;
            // The tax entity comes from the company and depot of the inventory line.
            Guid? entrFiscId = depotService.RenvoyerEntrFiscId(ligneInventaire.SocieteId, ligneInventaire.DepotId, out brDepotFisc);
            br.Merge(brDepotFisc);
            // A depot without a tax entity, or a lookup error, gives null rather than a zero
            // stock.
            if (br.IsSuccess == true && GuidHelper.IsNullOrEmpty(entrFiscId) == false)
            {
                // Récupération du stock fin 
                BusinessResult brStock = null;
                decimal? resultat = DonnerStockFinComptaMat(entrFiscId.Value, ligneInventaire, paramStockPhyBtParFisca, out brStock);
                br.Merge(brStock);
                return resultat;
            }

            return null;
        }

        /// <summary>
        /// Revoi si le stock comptamat est à zéro pour un produit
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public bool StockZeroComptaMat(Guid produitId, out BusinessResult br)
        {
            // Starts as true, so with no tax entity at all, or an empty list, the product counts
            // as having no stock.
            bool resultat = true;
            br = new BusinessResult();
            // Pour chaque entrée fiscale on récupére le stock du produit.
            EntrFiscService entrFiscService = new EntrFiscService();
            BusinessResult brEntrFisc;
            List<EntrFisc> listeEntrFisc = entrFiscService.ChargerListeEntrFisc(out brEntrFisc);
            br.Merge(brEntrFisc);
            // When loading the tax entities fails, true is returned together with a failed br, so
            // the result can only be trusted when br succeeds.
            if (br.IsSuccess == true && EnumerableHelper.IsNullOrEmpty(listeEntrFisc) == false)
            {
                // Récupérer le stock pour un entrée fiscal et un produit donnée
                foreach (EntrFisc entrFisc in listeEntrFisc)
                {
                    StockFinPlageDonnees donnees = new StockFinPlageDonnees()
                    {
                        DateFin = DateTime.Now,
                        EntrFiscId = entrFisc.Id,
                        CalculPourSaisieInventaireFinCpgEnCours = false,
                        VinAlcId = null,
                        MillesimeId = null,
                        ProduitId = produitId,
                        DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                        EtatFiscalLogeId = null,
                        Centilisation = 0,
                        ParamStockPhyBtParFisca = false,
                        GestionInutilisable = true,
                        StockParDegre = false,
                        TypeCommercialisation = null
                    };
                    BusinessResult<decimal> result = MvtComptaMatDAL.DonnerVolStockFinComptaMat(donnees);
                    br.Merge(result);
                    if (br.IsSuccess == true)
                    {
                        // Only an exact zero counts as empty: a negative volume makes the result
                        // false.
                        resultat = result.Value == 0;
                    }
                    // Stops at the first non-zero stock or the first error, so later entities are
                    // not read.
                    if (br.IsSuccess == false || resultat == false)
                    {
                        return resultat;
                    }

                    // The same criteria are reused for duty-paid stock, since stock under either
                    // holding status means stock remains.
                    donnees.DetentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                    result = MvtComptaMatDAL.DonnerVolStockFinComptaMat(donnees);
                    br.Merge(result);
                    if (br.IsSuccess == true)
                    {
                        resultat = result.Value == 0;
                    }
                    if (br.IsSuccess == false || resultat == false)
                    {
                        return resultat;
                    }
                }
            }

            return resultat;
        }
    }
}
