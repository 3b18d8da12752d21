// Missing from the first commit, written from its caller (ControlerJamaisUtilise) and the end-of-sales messages of the
// product errors: a family whose production ends in a fiscal warehouse must leave there no excise movement after that date
// (an error, with the warehouse's excise number) and no suspended-duty stock at that date (a warning). The stock of the
// warehouse's GC depots is not looked at: no file shows how the service computed it.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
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
            string nrAccise = null;
            using (var session = new GCDataAccessSession(resultat, typeof(SaisieFamArtService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT EF.NrAccise FROM GCComptaMat.EntrFisc EF WHERE EF.DomaineId = @DOMAINEID AND EF.Id = @ENTRFISCID"
                    + " AND EXISTS (SELECT 1 FROM GCComptaMat.MvtComptaMatDetail MD WHERE MD.DomaineId = EF.DomaineId AND MD.EntrFiscId = EF.Id"
                    + " AND MD.VinAlcId = @VINALCID AND MD.Dt > @DTFINPRODUCTION)"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", vinAlcEntrFisc.EntrFiscId);
                    command.SetParam("VINALCID", famille.VinAlcId);
                    command.SetParam("DTFINPRODUCTION", dtFinProduction);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        nrAccise = lecteur.Read() ? lecteur.GetStringValue("NrAccise") : null;
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            if (nrAccise != null)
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
