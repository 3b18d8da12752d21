// Missing from the first commit, written from its caller (part 001's IntegrerMajInterop: the native update manager hands over
// the folder of the update's XML files, read by IntegrerMajRules.LectureFichiers, with the application and its version):
// the integration of the update's reference data into the dossier, each file's requests run as they are written, files in
// the order given, all in one session committed only when every request ran; a request the server refuses comes back in
// the BusinessResult and nothing is committed. No file shows how a file's target, country and versions select it: chosen,
// a file is integrated when its target (Cible) is empty or the application's code, its country (Pays) empty or the
// caller's, and the application's version within VersionMin..VersionMax (a version or bound empty or not a version does not restrict).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public class IntegrerMajService : ServiceBase, IIntegrerMajService
    {
        public BusinessResult IntegrerFichiers(List<FichierMAJ> fichiers, InfosContext infosContext)
        {
            Requires.NotNull(fichiers, "fichiers");
            Requires.NotNull(infosContext, "infosContext");
            var resultat = new BusinessResult();
            List<FichierMAJ> aIntegrer = fichiers.Where(fichier => EstAIntegrer(fichier, infosContext, GCService.RenvoyerPaysClient())).ToList();
            if (aIntegrer.Count == 0)
            {
                return resultat;
            }
            try
            {
                using (var session = new GCDataAccessSession(resultat, typeof(IntegrerMajService)))
                {
                    foreach (Requete requete in aIntegrer.SelectMany(fichier => fichier.ListeRequete ?? new List<Requete>()).Where(r => !string.IsNullOrWhiteSpace(r.SQL)))
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand(requete.SQL))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                    if (resultat.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            catch (SqlException e)
            {
                GcSqlExceptionHandler.Analyze(GetType(), e, resultat);
            }
            return resultat;
        }

        /// <summary>Whether the file is meant for this application, this country and this version.</summary>
        private static bool EstAIntegrer(FichierMAJ fichier, InfosContext infosContext, string pays)
        {
            if (!string.IsNullOrEmpty(fichier.Cible) && !string.Equals(fichier.Cible, infosContext.Application, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            if (!string.IsNullOrEmpty(fichier.Pays) && !string.Equals(fichier.Pays, pays, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            Version version, borne;
            if (!Version.TryParse(infosContext.Version ?? string.Empty, out version))
            {
                return true;
            }
            return (!Version.TryParse(fichier.VersionMin ?? string.Empty, out borne) || version >= borne)
                && (!Version.TryParse(fichier.VersionMax ?? string.Empty, out borne) || version <= borne);
        }
    }
}
