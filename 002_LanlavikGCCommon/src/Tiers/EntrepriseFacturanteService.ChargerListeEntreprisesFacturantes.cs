// Missing from the first commit, written from its contract (IEntrepriseFacturanteService) and callers (part 006's imports, part
// 001's company cache): the invoicing companies of the domain (Commun.Societe), each with its id and its dossier code.
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common.Tiers
{
    public partial class EntrepriseFacturanteService : ServiceBase, IEntrepriseFacturanteService
    {
        public BusinessResult<List<EntrepriseFacturante>> ChargerListeEntreprisesFacturantes()
        {
            var resultat = new BusinessResult<List<EntrepriseFacturante>>();
            var liste = new List<EntrepriseFacturante>();
            using (var session = new GCDataAccessSession(resultat, typeof(EntrepriseFacturanteService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT Id, Code FROM Commun.Societe WHERE DomaineId = @DOMAINEID ORDER BY Code"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(new EntrepriseFacturante { Id = lecteur.GetGuidValue("Id"), Dossier = new Dossier { Code = lecteur.GetStringValue("Code") } });
                        }
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                    resultat.Value = liste;
                }
            }
            return resultat;
        }
    }
}
