// Missing from the first commit, written from its callers (part 014 SaisieRecolteService and ManipulationService): the data access
// of the manipulations a wine or spirit may undergo and of those ticked for a wine/spirit and vintage.
// No file shows their tables: chosen GCComptaMat.Manipulation (Id, Libelle, LibManip: the entity's properties) and
// GCComptaMat.VinAlcManipulation (VinAlcId, MillesimeId, ManipulationId; the ids TitreMvtDetailManip also stores).
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre.DAL
{
    public static class ManipulationDAL
    {
        private static readonly string[] Colonnes = { "Id", "Libelle", "LibManip" };

        /// <summary>Every manipulation, or those ticked for the wine/spirit and vintage (no vintage: those ticked without one).</summary>
        public static BusinessResult<List<Manipulation>> ChargerManipulationListe(Guid? vinAlcId, Guid? millesimeId)
        {
            var retour = new BusinessResult<List<Manipulation>> { Value = new List<Manipulation>() };
            using (var session = new GCDataAccessSession(retour, typeof(ManipulationDAL)))
            {
                string requete = "SELECT " + ComptaMatLectureEcriture.ListeColonnes("M", Colonnes) + " FROM GCComptaMat.Manipulation M";
                if (vinAlcId.HasValue)
                {
                    requete += " INNER JOIN GCComptaMat.VinAlcManipulation V ON V.DomaineId = @DOMAINEID AND V.ManipulationId = M.Id"
                        + " AND V.VinAlcId = @VINALCID AND ISNULL(V.MillesimeId, '00000000-0000-0000-0000-000000000000') = ISNULL(@MILLESIMEID, '00000000-0000-0000-0000-000000000000')";
                }
                using (DataAccessCommand command = session.CreateSqlCommand(requete + " ORDER BY M.Id"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("VINALCID", vinAlcId);
                    command.SetParam("MILLESIMEID", millesimeId);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            retour.Value.Add(ComptaMatLectureEcriture.Lire<Manipulation>(lecteur, Colonnes));
                        }
                    }
                }
                if (retour.IsSuccess)
                {
                    session.Complete();
                }
            }
            return retour;
        }

        /// <summary>Replaces the manipulations ticked for the wine/spirit and vintage by these.</summary>
        public static BusinessResult SauverManipulationsVinAlc(Guid vinAlcId, Guid? millesimeId, List<Manipulation> manipulations)
        {
            var retour = new BusinessResult();
            using (var session = new GCDataAccessSession(retour, typeof(ManipulationDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("DELETE FROM GCComptaMat.VinAlcManipulation WHERE DomaineId = @DOMAINEID AND VinAlcId = @VINALCID"
                    + " AND ISNULL(MillesimeId, '00000000-0000-0000-0000-000000000000') = ISNULL(@MILLESIMEID, '00000000-0000-0000-0000-000000000000')"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("VINALCID", vinAlcId);
                    command.SetParam("MILLESIMEID", millesimeId);
                    command.ExecuteNonQuery();
                }
                foreach (Manipulation manipulation in manipulations)
                {
                    ComptaMatLectureEcriture.Inserer(session, "GCComptaMat.VinAlcManipulation",
                        new { VinAlcId = vinAlcId, MillesimeId = millesimeId, ManipulationId = manipulation.Id }, new[] { "VinAlcId", "MillesimeId", "ManipulationId" });
                }
                if (retour.IsSuccess)
                {
                    session.Complete();
                }
            }
            return retour;
        }
    }
}
