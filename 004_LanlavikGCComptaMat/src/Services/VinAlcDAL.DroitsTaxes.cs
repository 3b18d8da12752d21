// Missing from the first commit, written from its callers (part 014's DRM print, whose liquidation runs the first commit's
// DRMRules.CalculMtTaxe on each wine's duties, VinAlc.DroitsTaxes, taking each duty's one rate): the duties a wine bears
// (GCComptaMat.VinAlcDroitTaxeDouane, as ImpressionDRMService.CalculMtTaxeLigneDocument reads it) with the rate of each in force
// at a day (the last rate dated up to that day), read in the duties' and rates' columns of DroitsTaxesService.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre.DAL
{
    public static partial class VinAlcDAL
    {
        /// <summary>Fills the wines' duties (DroitsTaxes), each with its rate in force at dt; a duty with no rate by then is left out.</summary>
        public static void ChargerDroitsTaxes(List<VinAlc> listeVinAlc, DateTime dt, BusinessResult businessResult)
        {
            Requires.NotNull(listeVinAlc, "listeVinAlc");
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT VD.VinAlcId, D.Id, D.CategPdtImposableId, D.CodeDouane, D.Commentaire,"
                    + " D.DroitsTaxesDouaneTypeId, D.Dt, T.Id AS TauxId, T.DroitsTaxesDouaneBaseId, T.Dt AS TauxDt, T.Montant"
                    + " FROM GCComptaMat.VinAlcDroitTaxeDouane VD"
                    + " INNER JOIN GCComptaMat.DroitTaxeDouane D ON D.DomaineId = VD.DomaineId AND D.Id = VD.DroitTaxeDouaneId"
                    + " INNER JOIN GCComptaMat.DroitTaxeDouaneTaux T ON T.DroitsTaxesDouaneId = D.Id AND T.Dt = (SELECT MAX(T2.Dt)"
                    + " FROM GCComptaMat.DroitTaxeDouaneTaux T2 WHERE T2.DroitsTaxesDouaneId = D.Id AND T2.Dt <= @DT)"
                    + " WHERE VD.DomaineId = @DOMAINEID ORDER BY VD.VinAlcId, D.DroitsTaxesDouaneTypeId"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DT", dt);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            Guid vinAlcId = lecteur.LitDataReader<Guid>("VinAlcId");
                            VinAlc vinAlc = listeVinAlc.Find(v => v.Id == vinAlcId);
                            if (vinAlc == null)
                            {
                                continue;
                            }
                            var droit = new DroitsTaxesDouane
                            {
                                Id = lecteur.LitDataReader<Guid>("Id"),
                                CategPdtImposableId = lecteur.LitDataReader<string>("CategPdtImposableId"),
                                CodeDouane = lecteur.LitDataReader<string>("CodeDouane"),
                                Commentaire = lecteur.LitDataReader<string>("Commentaire"),
                                DroitsTaxesDouaneTypeId = lecteur.LitDataReader<string>("DroitsTaxesDouaneTypeId"),
                                Dt = lecteur.LitDataReader<DateTime?>("Dt"),
                            };
                            droit.Taux.Add(new DroitsTaxesDouaneTaux
                            {
                                Id = lecteur.LitDataReader<Guid>("TauxId"),
                                DroitsTaxesDouaneId = droit.Id,
                                DroitsTaxesDouaneBaseId = lecteur.LitDataReader<string>("DroitsTaxesDouaneBaseId"),
                                Dt = lecteur.LitDataReader<DateTime>("TauxDt"),
                                Montant = lecteur.LitDataReader<decimal>("Montant"),
                            });
                            vinAlc.DroitsTaxes.RemoveAll(d => d.Id == droit.Id);
                            vinAlc.DroitsTaxes.Add(droit);
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
    }
}
