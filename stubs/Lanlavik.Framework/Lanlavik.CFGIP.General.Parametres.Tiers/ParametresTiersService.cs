// Stands in for the maker's platform (Lanlavik.CFGIP.General.Parametres.Tiers.ParametresTiersService): the server side of
// the third parties' titles ("civilités"), read from the view the GC's SQL reads (CFGIP.VueTitre: Id, Code, Libelle) and
// written to its table (CFGIP.Titre, the same columns; chosen, no file shows them), with parameters, in the caller's session.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.CFGIP.General.Parametres.Tiers
{
    public partial class ParametresTiersService : IParametresTiersService
    {
        /// <summary>The titles of the domain.</summary>
        public List<Titre> LireListeTitres(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            var titres = new List<Titre>();
            using (DataAccessSession session = new DataAccessSession(businessResult))
            {
                using (DataAccessCommand commande = AnnuaireSql.Commande(session, "SELECT Id, Code, Libelle FROM CFGIP.VueTitre WHERE DomaineId = @DOMAINEID"))
                using (DataAccessReaderResult lecteur = commande.ExecuteReader())
                {
                    while (lecteur.Read())
                    {
                        titres.Add(new Titre { Id = lecteur.GetGuidValue("Id"), Code = lecteur.GetStringValue("Code"), Libelle = lecteur.GetStringValue("Libelle") });
                    }
                }
                session.Complete();
            }
            return titres;
        }

        /// <summary>The stored title of the given one's id, or of its code when it has no id (null when none matches).</summary>
        public BusinessResult<Titre> LireTitre(Titre titre)
        {
            Requires.NotNull(titre, "titre");
            var resultat = new BusinessResult<Titre>();
            BusinessResult br;
            List<Titre> titres = LireListeTitres(out br);
            resultat.Merge(br);
            if (resultat.IsSuccess)
            {
                resultat.Value = titre.Id != Guid.Empty
                    ? titres.FirstOrDefault(t => t.Id == titre.Id)
                    : titres.FirstOrDefault(t => string.Equals(t.Code, titre.Code, StringComparison.OrdinalIgnoreCase));
            }
            return resultat;
        }

        /// <summary>Adds, changes and removes the titles of the three lists (a null list is none), in one session.</summary>
        public BusinessResult EnregistrerListeTitres(List<Titre> ajoutes, List<Titre> modifies, List<Titre> supprimes)
        {
            var resultat = new BusinessResult();
            using (DataAccessSession session = new DataAccessSession(resultat))
            {
                foreach (Titre titre in supprimes ?? new List<Titre>())
                {
                    AnnuaireSql.Executer(resultat, "DELETE FROM CFGIP.Titre WHERE DomaineId = @DOMAINEID AND Id = @ID", "ID", titre.Id);
                }
                foreach (Titre titre in modifies ?? new List<Titre>())
                {
                    AnnuaireSql.Executer(resultat, "UPDATE CFGIP.Titre SET Code = @CODE, Libelle = @LIBELLE WHERE DomaineId = @DOMAINEID AND Id = @ID",
                        "ID", titre.Id, "CODE", titre.Code, "LIBELLE", titre.Libelle);
                }
                foreach (Titre titre in ajoutes ?? new List<Titre>())
                {
                    if (titre.Id == Guid.Empty)
                    {
                        titre.Id = Guid.NewGuid();
                    }
                    AnnuaireSql.Executer(resultat, "INSERT INTO CFGIP.Titre(DomaineId, Id, Code, Libelle) VALUES (@DOMAINEID, @ID, @CODE, @LIBELLE)",
                        "ID", titre.Id, "CODE", titre.Code, "LIBELLE", titre.Libelle);
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        public void EnregistrerListeTitres(List<Titre> ajoutes, List<Titre> modifies, List<Titre> supprimes, out BusinessResult businessResult)
        {
            businessResult = EnregistrerListeTitres(ajoutes, modifies, supprimes);
        }
    }
}

namespace Lanlavik.Diagnostics
{
    public static partial class Trace
    {
        /// <summary>Traces an exception under the given category (the code of the record at fault).</summary>
        public static void Write(Exception exception, string categorie)
        {
            System.Diagnostics.Trace.WriteLine(exception, categorie);
        }
    }
}
