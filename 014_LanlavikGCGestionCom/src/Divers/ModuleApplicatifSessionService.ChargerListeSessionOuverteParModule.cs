// Missing from the first commit, written from its caller (part 014's till service): the open sessions of an applicative
// module, one per user and site (a session's row is kept while it is open). No file shows the table's name and columns
// (Commun.ModuleApplicatifSession, after the entity's members and Commun.ModuleApplicatifDomaine); chosen.
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.Common.Protection
{
    public partial class ModuleApplicatifSessionService
    {
        public BusinessResult<List<ModuleApplicatifSession>> ChargerListeSessionOuverteParModule(string moduleCode)
        {
            var resultat = new BusinessResult<List<ModuleApplicatifSession>> { Value = new List<ModuleApplicatifSession>() };
            using (var session = new GCDataAccessSession(resultat, typeof(ModuleApplicatifSessionService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT ModuleCode, UtilisateurId, SiteId, Jeton, DateDernierRenouvellement"
                    + " FROM Commun.ModuleApplicatifSession WHERE DomaineId = @DOMAINEID AND ModuleCode = @MODULECODE"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("MODULECODE", moduleCode);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            resultat.Value.Add(new ModuleApplicatifSession
                            {
                                ModuleCode = lecteur.GetStringValue("ModuleCode"),
                                UtilisateurId = lecteur.GetGuidValue("UtilisateurId"),
                                SiteId = lecteur.GetGuidValue("SiteId"),
                                Jeton = lecteur.GetValue<int>("Jeton"),
                                DateDernierRenouvellement = lecteur.GetValue<System.DateTime>("DateDernierRenouvellement"),
                            });
                        }
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }
    }
}
