// Missing from the first commit, written from its callers (part 015's till, through IModuleApplicatifSessionService, 010):
// opening, renewing and closing a session of a module that is not free, in the table of ModuleApplicatifSessionService.ChargerListeSessionOuverteParModule.cs
// (Commun.ModuleApplicatifSession, chosen there). A session already open for the module, user and site refuses the opening
// with ErreurPKModuleSession and gives that session back.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common.Protection
{
    public partial class ModuleApplicatifSessionService : ServiceBase, IModuleApplicatifSessionService
    {
        private const string SelectSession = "SELECT ModuleCode, UtilisateurId, SiteId, Jeton, DateDernierRenouvellement"
            + " FROM Commun.ModuleApplicatifSession WHERE DomaineId = @DOMAINEID AND ModuleCode = @MODULECODE AND UtilisateurId = @UTILISATEURID AND SiteId = @SITEID";

        public BusinessResult<ModuleApplicatifSession> OuvrirSession(string moduleCode, Guid utilisateurId, Guid siteId)
        {
            var resultat = new BusinessResult<ModuleApplicatifSession>();
            using (var session = new GCDataAccessSession(resultat, typeof(ModuleApplicatifSessionService)))
            {
                ModuleApplicatifSession existante = LireSession(session, moduleCode, utilisateurId, siteId);
                if (existante != null)
                {
                    resultat.Value = existante;
                    resultat.AddError(BusinessErrorKindsCommon.Protection2013.ErreurPKModuleSession, "Protection2013.ErreurPKModuleSession");
                    return resultat;
                }
                var nouvelle = new ModuleApplicatifSession
                {
                    ModuleCode = moduleCode,
                    UtilisateurId = utilisateurId,
                    SiteId = siteId,
                    Jeton = 1,
                    DateDernierRenouvellement = DateTime.Now,
                };
                using (DataAccessCommand command = session.CreateSqlCommand("INSERT INTO Commun.ModuleApplicatifSession (DomaineId, ModuleCode, UtilisateurId, SiteId, Jeton, DateDernierRenouvellement)"
                    + " VALUES (@DOMAINEID, @MODULECODE, @UTILISATEURID, @SITEID, @JETON, @DATE)"))
                {
                    ParametresSession(command, nouvelle);
                    command.ExecuteNonQuery();
                }
                resultat.Value = nouvelle;
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        public BusinessResult<ModuleApplicatifSession> RenouvelerSession(ModuleApplicatifSession session)
        {
            Requires.NotNull(session, "session");
            var resultat = new BusinessResult<ModuleApplicatifSession>();
            using (var accesDonnees = new GCDataAccessSession(resultat, typeof(ModuleApplicatifSessionService)))
            {
                var renouvelee = new ModuleApplicatifSession
                {
                    ModuleCode = session.ModuleCode,
                    UtilisateurId = session.UtilisateurId,
                    SiteId = session.SiteId,
                    Jeton = session.Jeton + 1,
                    DateDernierRenouvellement = DateTime.Now,
                };
                using (DataAccessCommand command = accesDonnees.CreateSqlCommand("UPDATE Commun.ModuleApplicatifSession SET Jeton = @JETON, DateDernierRenouvellement = @DATE"
                    + " WHERE DomaineId = @DOMAINEID AND ModuleCode = @MODULECODE AND UtilisateurId = @UTILISATEURID AND SiteId = @SITEID"))
                {
                    ParametresSession(command, renouvelee);
                    command.ExecuteNonQuery();
                }
                resultat.Value = renouvelee;
                if (resultat.IsSuccess)
                {
                    accesDonnees.Complete();
                }
            }
            return resultat;
        }

        public BusinessResult FermerSession(ModuleApplicatifSession session)
        {
            Requires.NotNull(session, "session");
            var resultat = new BusinessResult();
            using (var accesDonnees = new GCDataAccessSession(resultat, typeof(ModuleApplicatifSessionService)))
            {
                using (DataAccessCommand command = accesDonnees.CreateSqlCommand("DELETE FROM Commun.ModuleApplicatifSession"
                    + " WHERE DomaineId = @DOMAINEID AND ModuleCode = @MODULECODE AND UtilisateurId = @UTILISATEURID AND SiteId = @SITEID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("MODULECODE", session.ModuleCode);
                    command.SetParam("UTILISATEURID", session.UtilisateurId);
                    command.SetParam("SITEID", session.SiteId);
                    command.ExecuteNonQuery();
                }
                if (resultat.IsSuccess)
                {
                    accesDonnees.Complete();
                }
            }
            return resultat;
        }

        private static ModuleApplicatifSession LireSession(GCDataAccessSession session, string moduleCode, Guid utilisateurId, Guid siteId)
        {
            using (DataAccessCommand command = session.CreateSqlCommand(SelectSession))
            {
                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                command.SetParam("MODULECODE", moduleCode);
                command.SetParam("UTILISATEURID", utilisateurId);
                command.SetParam("SITEID", siteId);
                using (DataAccessReaderResult lecteur = command.ExecuteReader())
                {
                    if (!lecteur.Read())
                    {
                        return null;
                    }
                    return new ModuleApplicatifSession
                    {
                        ModuleCode = lecteur.GetStringValue("ModuleCode"),
                        UtilisateurId = lecteur.GetGuidValue("UtilisateurId"),
                        SiteId = lecteur.GetGuidValue("SiteId"),
                        Jeton = lecteur.GetValue<int>("Jeton"),
                        DateDernierRenouvellement = lecteur.GetValue<DateTime>("DateDernierRenouvellement"),
                    };
                }
            }
        }

        private static void ParametresSession(DataAccessCommand command, ModuleApplicatifSession session)
        {
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("MODULECODE", session.ModuleCode);
            command.SetParam("UTILISATEURID", session.UtilisateurId);
            command.SetParam("SITEID", session.SiteId);
            command.SetParam("JETON", session.Jeton);
            command.SetParam("DATE", session.DateDernierRenouvellement);
        }
    }
}
