// Missing from the first commit, written from its callers (part 005's DRM liquidation entry): the duties with the rates that
// apply over a period (the rate in force on its first day, as DroitsTaxesDouaneRules.PurgerTauxObsolete keeps it, and those
// dated after it up to its last day), and the date the sugar tax stops (DroitsTaxesDouane.Dt, the duty's own date past which
// it has no rate, of the duties of type TAXE_SUCRE: the earliest; null when none is dated).
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IDroitsTaxesService
    {
        [OperationContract]
        List<DroitsTaxesDouane> ChargerListeDroitTaxeDetailDate(DateTime dtDebut, DateTime dtFin, ref BusinessResult businessResult);

        [OperationContract]
        BusinessResult<DateTime?> ChargerDtDroitTaxeDouaneTaxeSucre();
    }

    public partial class DroitsTaxesService
    {
        public List<DroitsTaxesDouane> ChargerListeDroitTaxeDetailDate(DateTime dtDebut, DateTime dtFin, ref BusinessResult businessResult)
        {
            BusinessResult<List<DroitsTaxesDouane>> droits = ChargerListeDroitsTaxesDouaneAvecTaxe();
            businessResult = new BusinessResult();
            businessResult.Merge(droits);
            if (!businessResult.IsSuccess)
            {
                return null;
            }
            foreach (DroitsTaxesDouane droit in droits.Value)
            {
                DroitsTaxesDouaneTaux enVigueur = droit.Taux.Where(t => t.Dt <= dtDebut).OrderBy(t => t.Dt).LastOrDefault();
                droit.Taux.RemoveAll(t => t.Dt > dtFin || (t.Dt <= dtDebut && t != enVigueur));
            }
            return droits.Value;
        }

        public BusinessResult<DateTime?> ChargerDtDroitTaxeDouaneTaxeSucre()
        {
            var resultat = new BusinessResult<DateTime?>();
            using (var session = new GCDataAccessSession(resultat, typeof(DroitsTaxesService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT MIN(Dt) AS Dt FROM GCComptaMat.DroitTaxeDouane"
                    + " WHERE DomaineId = @DOMAINEID AND DroitsTaxesDouaneTypeId = @TYPEID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("TYPEID", ParametreCst.DroitsTaxesDouaneTypeCode.TAXE_SUCRE);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            resultat.Value = lecteur.GetNullableValue<DateTime>("Dt");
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
