// Missing from the first commit, written from its caller (part 009's CommuneProductionUIService, read by part 005's regional
// settings' checks, which give each wine/spirit the production municipalities its INAO lookups filter on): the production
// municipalities of the domain, those of all its invoicing companies (GCComptaMat.CommuneProduction, as
// ChargerListeCommunesProductionParEntrepriseId reads a company's), through a contract of its own hosted by the server start.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>Contrat du service des communes de production.</summary>
    [ServiceContract]
    public partial interface ICommuneProductionService
    {
        [OperationContract]
        List<CommuneProduction> ChargerListeCommunesProduction(out BusinessResult businessResult);
    }

    public partial class CommuneProductionService : ServiceBase, ICommuneProductionService
    {
        public List<CommuneProduction> ChargerListeCommunesProduction(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            var liste = new List<CommuneProduction>();
            using (var session = new GCDataAccessSession(businessResult, typeof(CommuneProductionService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT Id, EntrepriseFacturanteId, CodeInsee, CodePostal, Departement, Nom, Pays"
                    + " FROM GCComptaMat.CommuneProduction WHERE DomaineId = @DOMAINEID ORDER BY Nom"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(new CommuneProduction
                            {
                                Id = lecteur.GetValue<int>("Id"),
                                EntrepriseFacturanteId = lecteur.GetGuidValue("EntrepriseFacturanteId"),
                                CodeInsee = lecteur.GetStringValue("CodeInsee"),
                                CodePostal = lecteur.GetStringValue("CodePostal"),
                                Departement = lecteur.GetStringValue("Departement"),
                                Nom = lecteur.GetStringValue("Nom"),
                                Pays = lecteur.GetStringValue("Pays")
                            });
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return liste;
        }
    }
}
