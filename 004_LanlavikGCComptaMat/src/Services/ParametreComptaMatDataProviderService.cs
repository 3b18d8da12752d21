// Missing from the first commit: GC's loader of the ComptaMat reference requests (ParametreComptaMatRequetesCache) that the
// excise transformations and the inventories of part 014 fill with the INAO appellations (denominations, products) they need.
// The INAO reference tables (GCComptaMat.INAOAppellation, INAODenomination, INAOProduit, joined by Id without a domain in the
// Stock printouts) are read with one column per member of the entity, the members' lists left empty.
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class ParametreComptaMatDataProviderService
    {
        /// <summary>Gives each request of the cache the entity of its key (left null when the table has none).</summary>
        public ParametreComptaMatRequetesCache Charger(ParametreComptaMatRequetesCache requetes, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(ParametreComptaMatDataProviderService)))
            {
                Charger<INAOAppellationRequeteCache, INAOAppellation>(session, "GCComptaMat.INAOAppellation", requetes.INAOAppellationRequeteCache,
                    new[] { "Id", "Libelle", "Reference", "TypeVinAlcId", "QualiteAlcId", "EBacchusId", "EstSoumisDelaiCommercialisation" });
                Charger<INAODenominationRequeteCache, INAODenomination>(session, "GCComptaMat.INAODenomination", requetes.INAODenominationRequeteCache, new[] { "Id", "Libelle", "InaoAppelationId" });
                Charger<INAOProduitRequeteCache, INAOProduit>(session, "GCComptaMat.INAOProduit", requetes.INAOProduitRequeteCache,
                    new[] { "Id", "CodeInterprofession", "CouleurId", "InaoDenominationId", "InaoProduitVarianteVariante", "Libelle", "RevendicationCruId", "ZoneViticoleId" });
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return requetes;
        }

        private static void Charger<TRequete, TEntite>(DataAccessSession session, string table, List<TRequete> requetes, string[] proprietes)
            where TRequete : RequeteCacheBase<int, TEntite> where TEntite : new()
        {
            if (requetes.Count == 0)
            {
                return;
            }
            List<int> cles = requetes.Select(r => r.CleTechnique).Distinct().ToList();
            string sql = string.Format("SELECT {0} FROM {1} WHERE Id IN ({2})", LectureParametre.Colonnes<TEntite>(proprietes, ""), table,
                string.Join(", ", cles.Select((c, i) => "@ID" + i)));
            var entites = new Dictionary<int, TEntite>();
            using (DataAccessCommand command = session.CreateSqlCommand(sql))
            {
                for (int i = 0; i < cles.Count; i++)
                {
                    command.SetParam("ID" + i, cles[i]);
                }
                using (DataAccessReaderResult lecteur = command.ExecuteReader())
                {
                    while (lecteur.Read())
                    {
                        entites[lecteur.LitDataReader<int>("Id")] = LectureParametre.Lire<TEntite>(lecteur, proprietes);
                    }
                }
            }
            foreach (TRequete requete in requetes)
            {
                TEntite entite;
                if (entites.TryGetValue(requete.CleTechnique, out entite))
                {
                    requete.Entite = entite;
                }
            }
        }
    }
}
