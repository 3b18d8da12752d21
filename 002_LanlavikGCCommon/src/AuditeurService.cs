// Missing from the first commit, written from its callers (part 001's AuditeurHelper, which counts a use of the contextual
// help, and AuditeBaseInteropService, which sends the .NET side's data with the native side's audit data): the auditor's
// counters of the domain, each under its code (CommonCst.NomChampsAuditeur, CommonCst.Auditeur: the names of the auditor's
// free zone), incremented by one at each call, and given back as code/value pairs. No file shows where the counters are
// kept: chosen a table Commun.CompteurAuditeur (DomaineId, Code, Valeur), a counter with no row standing at zero.
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public class AuditeurService : ServiceBase, IAuditeurService
    {
        private const string RequeteIncrementer = "UPDATE Commun.CompteurAuditeur SET Valeur = Valeur + 1 WHERE DomaineId = @DOMAINEID AND Code = @CODE;"
            + " IF @@ROWCOUNT = 0 INSERT INTO Commun.CompteurAuditeur (DomaineId, Code, Valeur) VALUES (@DOMAINEID, @CODE, 1)";

        private const string RequeteCharger = "SELECT Code, Valeur FROM Commun.CompteurAuditeur WHERE DomaineId = @DOMAINEID";

        public BusinessResult IncrementerCompteur(string codeCompteur)
        {
            Requires.NotNull(codeCompteur, "codeCompteur");
            var resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(AuditeurService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(RequeteIncrementer))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("CODE", codeCompteur);
                    command.ExecuteNonQuery();
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        public Dictionary<string, string> ChargerDonneesDotNet()
        {
            var donnees = new Dictionary<string, string>();
            var resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(AuditeurService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(RequeteCharger))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            donnees[reader.GetStringValue("Code")] = reader.GetValue<int>("Valeur").ToString(CultureInfo.InvariantCulture);
                        }
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return donnees;
        }
    }
}
