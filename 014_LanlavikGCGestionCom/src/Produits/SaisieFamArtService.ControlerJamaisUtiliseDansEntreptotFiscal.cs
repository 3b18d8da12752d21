// Missing from the first commit, written from its caller (ControlerJamaisUtilise) and the end-of-sales messages of the
// product errors: a family whose production ends in a fiscal warehouse must leave there no excise movement after that date
// (an error, with the warehouse's excise number) and no suspended-duty stock at that date (a warning). The stock of the
// warehouse's GC depots is not looked at: no file shows how the service computed it.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock;
using BusinessErrorKindsComptaMat = Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat;

namespace Lanlavik.GC.GestionCom.Produits
{
    public partial class SaisieFamArtService
    {
        private static BusinessResult ControlerJamaisUtiliseDansEntreptotFiscal(FamArt famille, VinAlcEntrFisc vinAlcEntrFisc, List<DepotSociete> depotSocietes)
        {
            var resultat = new BusinessResult();
            DateTime dtFinProduction = vinAlcEntrFisc.DtFinProduction.Value;
            // Only a warehouse some company depot stands in is checked.
            if (!depotSocietes.Any(depot => GuidHelper.IsEqual(depot.EntrFiscId, vinAlcEntrFisc.EntrFiscId)))
            {
                return resultat;
            }
            string nrAccise;
            BusinessResult resultatMvt;
            bool sansMvtApres = MvtComptaMatService.EstDtFinProductionCompatible(famille.VinAlcId, new List<VinAlcEntrFisc> { vinAlcEntrFisc }, out nrAccise, out resultatMvt);
            resultat.Merge(resultatMvt);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            if (!sansMvtApres)
            {
                resultat.Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMat.VinAlcArretCommercialisation, BusinessViolationLevel.Blocking,
                    BusinessErrorResGestionCom.Produit.ArretCommercialisationPresenceMvtNonClosFmt, nrAccise);
                return resultat;
            }
            BusinessResult<decimal> volStockFin = MvtComptaMatDAL.DonnerVolStockFinComptaMat(new StockFinPlageDonnees
            {
                DateFin = dtFinProduction,
                EntrFiscId = vinAlcEntrFisc.EntrFiscId,
                CalculPourSaisieInventaireFinCpgEnCours = false,
                VinAlcId = famille.VinAlcId,
                DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                Centilisation = 0,
                ParamStockPhyBtParFisca = false,
                GestionInutilisable = true,
                StockParDegre = false,
            });
            resultat.Merge(volStockFin);
            if (resultat.IsSuccess && volStockFin.Value != 0)
            {
                resultat.AddWarning(BusinessErrorKindsComptaMat.MvtComptaMat.VinAlcArretCommercialisation, BusinessErrorResGestionCom.Produit.ArretCommercialisationProduitEnStockComptaMat);
            }
            return resultat;
        }
    }
}
