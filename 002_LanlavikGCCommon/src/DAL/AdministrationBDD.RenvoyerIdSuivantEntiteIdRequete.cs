// Missing from the first commit, written from its callers (the Stock DALs of part 014): the id that a request on one entity
// (filtered on @DOMAINEID, the current domain, and @ID) returns in its column Result; null when no row or a null value.
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class AdministrationBDD
    {
        public static Guid? RenvoyerIdSuivantEntiteIdRequete(string requete, Guid id, BusinessResult gestionErreur)
        {
            Guid? resultat = null;
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(AdministrationBDD)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", id);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            resultat = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "Result", null);
                        }
                    }
                }
                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }
    }
}
