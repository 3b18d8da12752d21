// Missing from the first commit, written from its callers (part 001's AideUtilisateurUIService, which loads the user helps
// still to show, and part 009's till-settings interop, which saves that a help is no longer to be shown): the service of
// the user helps, one row of Commun.AideUtilisateur per kind of help of the domain (the table SynchroSaisieDecentraliseeDAL
// names). No file shows its columns: chosen TypeAideUtilisateurId (the help kind's code) and EstAAfficher; a help kind with
// no row is to be shown.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public partial interface IAideUtilisateurService
    {
        [OperationContract]
        BusinessResult SauverAideUtilisateur(AideUtilisateur aideUtilisateur);
    }

    public class AideUtilisateurService : ServiceBase, IAideUtilisateurService
    {
        public BusinessResult<IEnumerable<AideUtilisateur>> ChargerListeAideUtilisateurAAfficher()
        {
            var resultat = new BusinessResult<IEnumerable<AideUtilisateur>>();
            var aides = new List<AideUtilisateur>();
            using (var session = new GCDataAccessSession(resultat, typeof(AideUtilisateurService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT TypeAideUtilisateurId, EstAAfficher FROM Commun.AideUtilisateur WHERE DomaineId = @DOMAINEID AND EstAAfficher = 1"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            CommonCst.TypeAideUtilisateurEnum type;
                            if (EnumHelper.Parse(reader.GetStringValue("TypeAideUtilisateurId"), out type))
                            {
                                aides.Add(new AideUtilisateur { TypeAideUtilisateur = type, EstAAfficher = reader.GetValue<bool>("EstAAfficher") });
                            }
                        }
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            resultat.Value = aides;
            return resultat;
        }

        public BusinessResult SauverAideUtilisateur(AideUtilisateur aideUtilisateur)
        {
            Requires.NotNull(aideUtilisateur, "aideUtilisateur");
            var resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(AideUtilisateurService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "UPDATE Commun.AideUtilisateur SET EstAAfficher = @AAFFICHER WHERE DomaineId = @DOMAINEID AND TypeAideUtilisateurId = @TYPE;"
                    + " IF @@ROWCOUNT = 0 INSERT INTO Commun.AideUtilisateur (DomaineId, TypeAideUtilisateurId, EstAAfficher) VALUES (@DOMAINEID, @TYPE, @AAFFICHER)"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("TYPE", EnumHelper.GetDataValue(aideUtilisateur.TypeAideUtilisateur));
                    command.SetParam("AAFFICHER", aideUtilisateur.EstAAfficher);
                    command.ExecuteNonQuery();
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
