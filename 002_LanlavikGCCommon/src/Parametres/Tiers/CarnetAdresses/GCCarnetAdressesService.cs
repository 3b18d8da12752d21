// Missing from the first commit, written from its caller (part 001's CarnetAdressesDataProvider, the address book's list of
// third parties): the GC's third parties (GCGestCom.Tiers) of the domain whose code or name holds the filter (all of them
// with no filter), by code, each with its name as the GC's customer lists read it: a person's usage name from its latest
// description, a company's denomination (a company of kind SO) or name from its latest description.
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Parametres.Tiers.CarnetAdresses;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common.Parametres.Tiers.CarnetAdresses
{
    public class GCCarnetAdressesService : ServiceBase, IGCCarnetAdressesService
    {
        private const string Requete = @"SELECT Id, Code, Nom FROM (
                SELECT T.Id, T.Code, COALESCE(PPD.NomUsage, CASE ED.TypeEntreprise WHEN 'SO' THEN ED.Denomination ELSE ED.Nom END) AS Nom
                FROM GCGestCom.Tiers T
                LEFT JOIN CFGIP.VuePersonnePhysique PP ON PP.DomaineId = T.DomaineId AND PP.TiersId = T.Id
                LEFT JOIN CFGIP.VuePersonnePhysiqueDescription PPD ON PPD.DomaineId = PP.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId AND PPD.ADate = PP.DerniereDescriptionADate
                LEFT JOIN CFGIP.VueEntreprise E ON E.DomaineId = T.DomaineId AND E.TiersId = T.Id
                LEFT JOIN CFGIP.VueEntrepriseDescription ED ON ED.DomaineId = E.DomaineId AND ED.EntrepriseTiersId = E.TiersId AND ED.ADate = E.DerniereDescriptionADate
                WHERE T.DomaineId = @DOMAINEID) TC
            WHERE @FILTRE = '' OR TC.Code LIKE '%' + @FILTRE + '%' OR TC.Nom LIKE '%' + @FILTRE + '%'
            ORDER BY TC.Code";

        public BusinessResult<List<TiersCarnetAdresses>> DonnerListeTiersCarnetAdressesSelonFiltre(CriteresListeCarnetAdresses criteres)
        {
            var resultat = new BusinessResult<List<TiersCarnetAdresses>> { Value = new List<TiersCarnetAdresses>() };
            using (var session = new GCDataAccessSession(resultat, typeof(GCCarnetAdressesService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(Requete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("FILTRE", criteres == null || criteres.Filtre == null ? string.Empty : criteres.Filtre.Trim());
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            resultat.Value.Add(new TiersCarnetAdresses
                            {
                                Id = reader.GetGuidValue("Id"),
                                Code = reader.GetStringValue("Code"),
                                Nom = reader.GetStringValue("Nom"),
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
