// Missing from the first commit (GC's own ComptaMat service, which no file holds), written from its callers (part 014's
// harvest services): the vintages of the domain (GCComptaMat.Millesime, as part 006's printouts join it), by code.
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class MillesimeService : ServiceBase, IMillesimeService
    {
        private static readonly string[] Proprietes = { "Id", "Code", "Visibilite" };

        /// <summary>Every vintage of the domain, by code.</summary>
        public List<Millesime> ChargerMillesime(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            var liste = new List<Millesime>();
            using (var session = new GCDataAccessSession(businessResult, typeof(MillesimeService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(
                    "SELECT {0} FROM GCComptaMat.Millesime WHERE DomaineId = @DOMAINEID ORDER BY Code", LectureParametre.Colonnes<Millesime>(Proprietes, ""))))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(LectureParametre.Lire<Millesime>(lecteur, Proprietes));
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return liste;
        }
    }
}
