// Missing from the first commit, written from its callers (part 006 CuverieDataProviderService through EntrepriseFacturanteService
// and CommonDataProviderService): the accounting years of the invoicing companies, read from Commun.Exercice (as part 014's
// ExerciceDAL reads it) with the company code from Commun.Societe (as part 014's EntrepriseFacturanteDAL reads it).
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    public static class ExoComptaSocieDAL
    {
        private const string _Select = "SELECT e.Id, e.SocieteId, e.Code, e.DtDebut, e.DtFin, s.Code AS SocieteCode FROM Commun.Exercice e "
            + "INNER JOIN Commun.Societe s ON s.DomaineId = e.DomaineId AND s.Id = e.SocieteId WHERE e.DomaineId = @DOMAINEID ";

        /// <summary>The accounting years of the domain (societeId and date given: only the year of that company holding that date).</summary>
        public static List<ExoComptaSocie> Charger(Guid? societeId, DateTime? dt, BusinessResult br)
        {
            var liste = new List<ExoComptaSocie>();
            using (var session = new GCDataAccessSession(br, typeof(ExoComptaSocieDAL)))
            {
                string sql = _Select + (societeId.HasValue ? "AND e.SocieteId = @SOCIETEID " : "") + (dt.HasValue ? "AND @DATE BETWEEN e.DtDebut AND e.DtFin " : "")
                    + "ORDER BY s.Code, e.DtDebut";
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    if (societeId.HasValue)
                    {
                        cmd.SetParam("SOCIETEID", societeId.Value);
                    }
                    if (dt.HasValue)
                    {
                        cmd.SetParam("DATE", dt.Value);
                    }
                    using (DataAccessReaderResult lecteur = cmd.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(new ExoComptaSocie
                            {
                                Id = lecteur.LitDataReader<Guid>("Id"),
                                SocieteId = lecteur.LitDataReader<Guid>("SocieteId"),
                                CodeExercice = lecteur.LitDataReader<string>("Code"),
                                DtDebut = lecteur.LitDataReader<DateTime>("DtDebut"),
                                DtFin = lecteur.LitDataReader<DateTime>("DtFin"),
                                SocieteCode = lecteur.LitDataReader<string>("SocieteCode"),
                            });
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return liste;
        }
    }
}
