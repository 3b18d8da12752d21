// Missing from the first commit, written from their callers (part 014 TransfertStockCommercialisableService, SaisieFamArtService):
// the wines and spirits held back before sale (a delay NbMoisAvantCommercialisation, the "RCA" volumes the transfer to
// saleable stock handles), and the VCI wines sharing an INAO code for the electronic DRM (column DematCodeINAO, after the
// member of VinAlc: no file shows it, chosen).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class VinAlcService
    {
        public static BusinessResult<List<VinAlc>> ChargerListeVinAlcRCA()
        {
            var resultat = new BusinessResult<List<VinAlc>>();
            resultat.Value = VinAlcDAL.ChargerEtenduListeVinAlc(VinAlcChargementEnum.Simple, resultat).Where(v => v.NbMoisAvantCommercialisation > 0).ToList();
            return resultat;
        }

        public static BusinessResult<List<VinAlc>> ChargerListeVinAlcParCodeINAOVCI(string dematCodeINAO)
        {
            var resultat = new BusinessResult<List<VinAlc>> { Value = new List<VinAlc>() };
            var ids = new List<Guid>();
            using (var session = new GCDataAccessSession(resultat, typeof(VinAlcService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "SELECT Id FROM GCComptaMat.VinAlc WHERE DomaineId = @DOMAINEID AND GestionVCI = 1 AND DematCodeINAO = @DEMATCODEINAO"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEMATCODEINAO", dematCodeINAO);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            ids.Add((Guid)lecteur["Id"]);
                        }
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            if (resultat.IsSuccess)
            {
                resultat.Value = VinAlcDAL.ChargerListeVinAlc(ids, resultat);
            }
            return resultat;
        }
    }
}
