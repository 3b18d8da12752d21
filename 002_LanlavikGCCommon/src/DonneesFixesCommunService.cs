// Missing from the first commit, written from its callers (part 001 LangueUIService through IDonneesFixesCommunService,
// part 014 MiseAJourGroupeeTiersService, DocumentExportTVAUEService, GestionComDataProviderService): the fixed data shared
// by every domain, the countries (Commun.Pays, as part 014's ImpressionDeclarationStockDAL joins it) and the languages
// (Commun.Langue). Their columns are the entities' properties (chosen; no file shows them).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public partial class DonneesFixesCommunService : ServiceBase, IDonneesFixesCommunService
    {
        private const string _SelectPays = "SELECT Id, Libelle, IdAlpha3, IdNum, DateEntreeUE, DatesortieUE FROM Commun.Pays";

        /// <summary>Every country.</summary>
        public BusinessResult<List<Pays>> ChargerListePays()
        {
            return LirePays(_SelectPays, new List<string>());
        }

        /// <summary>The countries whose alpha-2 or alpha-3 code is one of codesIso (none asked: none read).</summary>
        public BusinessResult<List<Pays>> ChargerListePartiellePays(List<string> codesIso)
        {
            Requires.NotNull(codesIso, "codesIso");
            if (codesIso.Count == 0)
            {
                return new BusinessResult<List<Pays>> { Value = new List<Pays>() };
            }
            string parametres = string.Join(", ", codesIso.Select((code, i) => "@CODE" + i));
            return LirePays(_SelectPays + " WHERE Id IN (" + parametres + ") OR IdAlpha3 IN (" + parametres + ")", codesIso);
        }

        /// <summary>Every language.</summary>
        public BusinessResult<IEnumerable<Langue>> ChargerListeLangue()
        {
            var br = new BusinessResult<IEnumerable<Langue>>();
            var langues = new List<Langue>();
            using (var session = new GCDataAccessSession(br, typeof(DonneesFixesCommunService)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand("SELECT Id, Libelle FROM Commun.Langue ORDER BY Libelle"))
                using (DataAccessReaderResult lecteur = cmd.ExecuteReader())
                {
                    while (lecteur.Read())
                    {
                        langues.Add(new Langue { Id = lecteur.LitDataReader<string>("Id"), Libelle = lecteur.LitDataReader<string>("Libelle") });
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            br.Value = langues;
            return br;
        }

        private static BusinessResult<List<Pays>> LirePays(string sql, List<string> codes)
        {
            var br = new BusinessResult<List<Pays>> { Value = new List<Pays>() };
            using (var session = new GCDataAccessSession(br, typeof(DonneesFixesCommunService)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    for (int i = 0; i < codes.Count; i++)
                    {
                        cmd.SetParam("CODE" + i, codes[i]);
                    }
                    using (DataAccessReaderResult lecteur = cmd.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            br.Value.Add(new Pays
                            {
                                Id = lecteur.LitDataReader<string>("Id"),
                                Libelle = lecteur.LitDataReader<string>("Libelle"),
                                IdAlpha3 = lecteur.LitDataReader<string>("IdAlpha3"),
                                IdNum = lecteur.LitDataReader<int>("IdNum"),
                                DateEntreeUE = lecteur.LitDataReader<DateTime?>("DateEntreeUE"),
                                DatesortieUE = lecteur.LitDataReader<DateTime?>("DatesortieUE"),
                            });
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }
    }
}
