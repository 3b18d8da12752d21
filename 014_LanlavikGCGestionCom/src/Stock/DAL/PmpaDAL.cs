// Missing from the first commit, written from its callers (StockDAL.GererPmpa, part 014): the weighted average purchase price
// (PMPA) of a stock line (company, depot, product, packaging, vintage, cuvée, fiscal state), kept in GCGestCom.PMPATempsReel
// and carried into the valuation history GCGestCom.PMPAHistoValorisation (the tables ProduitDAL empties by ProduitId).
// No file shows these tables' other columns: chosen SocieteId, DepotId, CondiProduitId, MillesimeId, CuveeId,
// EtatFiscalLogeId (the criteria's names), ExerciceId (monthly calculation: one line per period, else none), Quantite, Pmpa
// and, in the history, Dt and Pmpa.
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static partial class PmpaDAL
    {
        private const string WhereCriteres = "DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND DepotId = @DEPOTID AND ProduitId = @PRODUITID"
            + " AND ISNULL(CondiProduitId, '00000000-0000-0000-0000-000000000000') = ISNULL(@CONDIPRODUITID, '00000000-0000-0000-0000-000000000000')"
            + " AND ISNULL(MillesimeId, '00000000-0000-0000-0000-000000000000') = ISNULL(@MILLESIMEID, '00000000-0000-0000-0000-000000000000')"
            + " AND ISNULL(CuveeId, '00000000-0000-0000-0000-000000000000') = ISNULL(@CUVEEID, '00000000-0000-0000-0000-000000000000')"
            + " AND ISNULL(EtatFiscalLogeId, '') = ISNULL(@ETATFISCALLOGEID, '')";

        /// <summary>
        /// The weighted average after an entry of quantite at prixUnitaire on quantiteAvant valued at pmpaAvant (a cancellation
        /// passes a negative quantity). When no quantity is left, the entry's price stands.
        /// </summary>
        public static double CalculerPmpa(double quantiteAvant, double pmpaAvant, double quantite, double prixUnitaire)
        {
            double quantiteApres = quantiteAvant + quantite;
            if (quantiteApres <= 0d)
            {
                return prixUnitaire;
            }
            return (quantiteAvant * pmpaAvant + quantite * prixUnitaire) / quantiteApres;
        }

        /// <summary>Adds the entry to the line's real-time PMPA (of the period for a monthly calculation), creating the line.</summary>
        public static void CalculerEtMettreAJourPMPATempsReel(ParamStock paramStock, Exercice exercice, double quantite, double prixUnitaire,
            CriteresCalculPMPA criteres, BusinessResult businessResult)
        {
            string where = WhereCriteres + (exercice == null ? " AND ExerciceId IS NULL" : " AND ExerciceId = @EXERCICEID");
            using (var session = new GCDataAccessSession(businessResult, typeof(PmpaDAL)))
            {
                double quantiteAvant = 0d, pmpaAvant = 0d;
                bool existe = false;
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT Quantite, Pmpa FROM GCGestCom.PMPATempsReel WHERE " + where))
                {
                    RenseignerCriteres(command, criteres, exercice);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            existe = true;
                            quantiteAvant = lecteur.GetValue<double>("Quantite", 0d);
                            pmpaAvant = lecteur.GetValue<double>("Pmpa", 0d);
                        }
                    }
                }
                double pmpa = CalculerPmpa(quantiteAvant, pmpaAvant, quantite, prixUnitaire);
                using (DataAccessCommand command = session.CreateSqlCommand(existe
                    ? "UPDATE GCGestCom.PMPATempsReel SET Quantite = @QUANTITE, Pmpa = @PMPA WHERE " + where
                    : "INSERT INTO GCGestCom.PMPATempsReel (DomaineId, SocieteId, DepotId, ProduitId, CondiProduitId, MillesimeId, CuveeId,"
                      + " EtatFiscalLogeId, ExerciceId, Quantite, Pmpa) VALUES (@DOMAINEID, @SOCIETEID, @DEPOTID, @PRODUITID, @CONDIPRODUITID,"
                      + " @MILLESIMEID, @CUVEEID, @ETATFISCALLOGEID, @EXERCICEID, @QUANTITE, @PMPA)"))
                {
                    RenseignerCriteres(command, criteres, exercice);
                    command.SetParam("QUANTITE", quantiteAvant + quantite);
                    command.SetParam("PMPA", pmpa);
                    command.ExecuteNonQuery();
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>Values the line's history from dt on at its latest real-time PMPA.</summary>
        public static BusinessResult MettreAJourPmpHistoValorisation(DateTime dt, CriteresCalculPMPA criteres)
        {
            var businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(PmpaDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("UPDATE GCGestCom.PMPAHistoValorisation SET Pmpa ="
                    + " (SELECT TOP 1 Pmpa FROM GCGestCom.PMPATempsReel WHERE " + WhereCriteres + " ORDER BY ExerciceId DESC)"
                    + " WHERE Dt >= @DT AND " + WhereCriteres
                    + " AND EXISTS (SELECT 1 FROM GCGestCom.PMPATempsReel WHERE " + WhereCriteres + ")"))
                {
                    RenseignerCriteres(command, criteres, null);
                    command.SetParam("DT", dt);
                    command.ExecuteNonQuery();
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }

        private static void RenseignerCriteres(DataAccessCommand command, CriteresCalculPMPA criteres, Exercice exercice)
        {
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("SOCIETEID", criteres.SocieteId);
            command.SetParam("DEPOTID", criteres.DepotId);
            command.SetParam("PRODUITID", criteres.ProduitId);
            command.SetParam("CONDIPRODUITID", criteres.CondiProduitId);
            command.SetParam("MILLESIMEID", criteres.MillesimeId);
            command.SetParam("CUVEEID", criteres.CuveeId);
            command.SetParam("ETATFISCALLOGEID", criteres.EtatFiscalLogeId);
            command.SetParam("EXERCICEID", exercice == null ? (object)null : exercice.Id);
        }
    }
}
