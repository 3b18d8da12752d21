// Stands in for the maker's platform's town directory (Lanlavik.CFGIP.General.Parametres.Tiers.IAdresseService: GetCity,
// GetCities, GetCitiesCommencantParCPOuVille, GetRegionLevel2), answered by the directory's address service and hosted by
// the GC server start. The platform's town directory cannot be had: the towns are those that the directory's addresses hold
// (CFGIP.Adresse: CodePostal, Commune, CodeInseeCommune, DepartementId, CountryId, the country's ISO code), one town per
// distinct postcode, name, INSEE code, department and country; a town's id is the smallest id of the addresses that hold it
// (a GUID, as the towns' callers read it). A filter's blank values filter nothing; the values are parameters. A filter that
// matches none gives no town (and no department).
using System;
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.PostalAddress;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class AdresseService : IAdresseService
    {
        /// <summary>The first town (by postcode and name) that the filter names; null when it names nothing or none matches.</summary>
        public City GetCity(LocationFilter filter, out BusinessResult br)
        {
            br = new BusinessResult();
            if (filter == null || (Vide(filter.CityId) && Vide(filter.City) && Vide(filter.PostalCode) && Vide(filter.RegionLevel2Code)))
            {
                return null;
            }
            List<Tuple<City, string>> villes = LireVilles(filter, false, br);
            return villes.Count > 0 ? villes[0].Item1 : null;
        }

        /// <summary>The towns that the filter names (its postcode, name, id, department and country), by postcode and name.</summary>
        public List<City> GetCities(LocationFilter filter, out BusinessResult br)
        {
            br = new BusinessResult();
            return LireVilles(filter, false, br).ConvertAll(v => v.Item1);
        }

        /// <summary>The towns whose postcode and name start with the filter's, in the filter's country, by postcode and name.</summary>
        public List<City> GetCitiesCommencantParCPOuVille(LocationFilter filter, out BusinessResult br)
        {
            br = new BusinessResult();
            return LireVilles(filter, true, br).ConvertAll(v => v.Item1);
        }

        /// <summary>The department (region of level 2) of the first town the filter names, with its country; null when none.</summary>
        public BusinessResult<RegionLevel2> GetRegionLevel2(LocationFilter filter)
        {
            var resultat = new BusinessResult<RegionLevel2>();
            Tuple<City, string> ville = LireVilles(filter, false, resultat).Find(v => !Vide(v.Item1.RegionLevel2Code));
            resultat.Value = ville == null ? null : new RegionLevel2 { Code = ville.Item1.RegionLevel2Code, CountryCodeIso = ville.Item2 };
            return resultat;
        }

        private static bool Vide(string valeur)
        {
            return string.IsNullOrWhiteSpace(valeur);
        }

        private static object Valeur(string valeur)
        {
            return Vide(valeur) ? null : valeur.Trim();
        }

        /// <summary>The towns of the addresses that match the filter (postcode and name equal, or starting with the filter's), each with its country.</summary>
        private static List<Tuple<City, string>> LireVilles(LocationFilter filter, bool commencant, BusinessResult result)
        {
            filter = filter ?? new LocationFilter();
            var villes = new List<Tuple<City, string>>();
            Guid villeId = Guid.Empty;
            if (!Vide(filter.CityId) && !Guid.TryParse(filter.CityId.Trim(), out villeId))
            {
                // not an id this directory gives: no town has it
                return villes;
            }
            string critereCP = commencant ? "LEFT(V.CodePostal, LEN(@CODEPOSTAL)) = @CODEPOSTAL" : "V.CodePostal = @CODEPOSTAL";
            string critereCommune = commencant ? "LEFT(V.Commune, LEN(@COMMUNE)) = @COMMUNE" : "V.Commune = @COMMUNE";
            using (DataAccessSession session = new DataAccessSession(result))
            {
                using (DataAccessCommand commande = AnnuaireSql.Commande(session,
                    "SELECT V.Id, V.CodePostal, V.Commune, V.CodeInseeCommune, V.DepartementId, V.CountryId FROM "
                    + "(SELECT CONVERT(uniqueidentifier, MIN(CONVERT(char(36), A.Id))) AS Id, A.CodePostal, A.Commune, A.CodeInseeCommune, A.DepartementId, A.CountryId "
                    + "FROM CFGIP.Adresse A WHERE A.DomaineId = @DOMAINEID AND A.Commune IS NOT NULL AND A.Commune <> '' "
                    + "GROUP BY A.CodePostal, A.Commune, A.CodeInseeCommune, A.DepartementId, A.CountryId) V "
                    + "WHERE (@CITYID IS NULL OR V.Id = @CITYID) AND (@CODEPOSTAL IS NULL OR " + critereCP + ") AND (@COMMUNE IS NULL OR " + critereCommune + ") "
                    + "AND (@DEPARTEMENT IS NULL OR V.DepartementId = @DEPARTEMENT) AND (@PAYS IS NULL OR V.CountryId = @PAYS) "
                    + "ORDER BY V.CodePostal, V.Commune",
                    "CITYID", villeId == Guid.Empty ? null : (object)villeId, "CODEPOSTAL", Valeur(filter.PostalCode), "COMMUNE", Valeur(filter.City),
                    "DEPARTEMENT", Valeur(filter.RegionLevel2Code), "PAYS", Valeur(filter.CountryCodeISO)))
                using (DataAccessReaderResult lecteur = commande.ExecuteReader())
                {
                    while (lecteur.Read())
                    {
                        var ville = new City
                        {
                            Id = lecteur.GetGuidValue("Id").ToString(),
                            Code = lecteur.GetStringValue("CodeInseeCommune"),
                            PostalCode = lecteur.GetStringValue("CodePostal"),
                            Name = lecteur.GetStringValue("Commune"),
                            RegionLevel2Code = lecteur.GetStringValue("DepartementId")
                        };
                        villes.Add(Tuple.Create(ville, lecteur.GetStringValue("CountryId")));
                    }
                }
                session.Complete();
            }
            return villes;
        }
    }
}
