// Missing from the first commit, written from its callers (part 015's till identification): the dossier's password, read
// in the GC's table Commun.MotDePasseDossier (its rows are synchronised with the remote sites, part 014), which holds it in
// its encoded form (PasswordHelper.CryptPassword, as the till sends it). No file shows the table's columns: the password's
// column is taken as MotDePasse, beside DomaineId as in every GC table.
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public class MotDePasseDossierService : ServiceBase, IMotDePasseDossierService
    {
        private const string Requete = "SELECT MotDePasse FROM Commun.MotDePasseDossier WHERE DomaineId = @DOMAINEID";

        public BusinessResult<bool> ExisteMotDePasseDossier()
        {
            BusinessResult<string> motDePasse = LireMotDePasse();
            var resultat = new BusinessResult<bool>();
            resultat.Merge(motDePasse);
            resultat.Value = motDePasse.IsSuccess && !string.IsNullOrEmpty(motDePasse.Value);
            return resultat;
        }

        public BusinessResult<bool> VerifierMotDePasseDossier(string motDePasseCrypte)
        {
            BusinessResult<string> motDePasse = LireMotDePasse();
            var resultat = new BusinessResult<bool>();
            resultat.Merge(motDePasse);
            resultat.Value = motDePasse.IsSuccess && !string.IsNullOrEmpty(motDePasse.Value)
                && string.Equals(motDePasse.Value, motDePasseCrypte, StringComparison.Ordinal);
            return resultat;
        }

        /// <summary>The dossier's encoded password (null when it has none).</summary>
        private static BusinessResult<string> LireMotDePasse()
        {
            var resultat = new BusinessResult<string>();
            using (var session = new GCDataAccessSession(resultat, typeof(MotDePasseDossierService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(Requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string valeur = reader.GetStringValue("MotDePasse");
                            if (!string.IsNullOrEmpty(valeur))
                            {
                                resultat.Value = valeur;
                            }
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
