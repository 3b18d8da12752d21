// Missing from the first commit, written from its caller (part 005's DAI print, which finds the circulation and
// consumption duties of a taxable category and their rates): the customs duties of the domain with their dated rates.
// No file shows the columns of GCComptaMat.DroitTaxeDouane/DroitTaxeDouaneTaux (the decentralised-entry export names the
// tables); chosen: the entities' property names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IDroitsTaxesService
    {
        [OperationContract]
        BusinessResult<List<DroitsTaxesDouane>> ChargerListeDroitsTaxesDouaneAvecTaxe();
    }

    public partial class DroitsTaxesService
    {
        private static readonly string[] ColonnesDroit = { "Id", "CategPdtImposableId", "CodeDouane", "Commentaire", "DroitsTaxesDouaneTypeId", "Dt" };
        private static readonly string[] ColonnesTaux = { "Id", "DroitsTaxesDouaneBaseId", "DroitsTaxesDouaneId", "Dt", "Montant" };

        /// <summary>Les droits et taxes de douane du domaine, chacun avec ses taux (par date).</summary>
        public BusinessResult<List<DroitsTaxesDouane>> ChargerListeDroitsTaxesDouaneAvecTaxe()
        {
            var resultat = new BusinessResult<List<DroitsTaxesDouane>>();
            List<DroitsTaxesDouane> droits = Lire<DroitsTaxesDouane>(resultat, "SELECT " + string.Join(", ", ColonnesDroit)
                + " FROM GCComptaMat.DroitTaxeDouane WHERE DomaineId = @DOMAINEID", ColonnesDroit);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            List<DroitsTaxesDouaneTaux> taux = Lire<DroitsTaxesDouaneTaux>(resultat, "SELECT " + string.Join(", ", ColonnesTaux.Select(c => "T." + c))
                + " FROM GCComptaMat.DroitTaxeDouaneTaux T INNER JOIN GCComptaMat.DroitTaxeDouane D ON D.Id = T.DroitsTaxesDouaneId"
                + " WHERE D.DomaineId = @DOMAINEID ORDER BY T.Dt", ColonnesTaux);
            foreach (DroitsTaxesDouane droit in droits)
            {
                droit.Taux.AddRange(taux.Where(t => t.DroitsTaxesDouaneId == droit.Id));
            }
            resultat.Value = droits;
            return resultat;
        }
    }
}
