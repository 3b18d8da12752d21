// Missing from the first commit, written from its callers (part 006 InterventionService, FicheInfoService; part 014's stock,
// product and document services): the bonded-warehouse service, here its list of the domain's warehouses with their postal
// addresses (GCComptaMat.EntrFisc, read as EntrFiscDAL reads one).
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>Contrat du service des entrepôts fiscaux.</summary>
    [ServiceContract]
    public partial interface IEntrFiscService
    {
        [OperationContract]
        List<EntrFisc> ChargerListeEntrFisc(out BusinessResult businessResult);
    }

    /// <summary>Service des entrepôts fiscaux (GCComptaMat.EntrFisc).</summary>
    public partial class EntrFiscService : ServiceBase, IEntrFiscService
    {
        public List<EntrFisc> ChargerListeEntrFisc(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return EntrFiscDAL.ChargerListeEntrFisc(businessResult);
        }
    }
}

namespace Lanlavik.GC.ComptaMat.Parametre.DAL
{
    public static partial class EntrFiscDAL
    {
        /// <summary>The bonded warehouses of the domain, each with its postal address.</summary>
        public static List<EntrFisc> ChargerListeEntrFisc(BusinessResult businessResult)
        {
            List<EntrFisc> liste = ChargerListe(null, businessResult);
            foreach (EntrFisc entrFisc in liste)
            {
                if (businessResult.IsSuccess && entrFisc.AdressePostaleId != Guid.Empty)
                {
                    entrFisc.AdressePostale = AdresseDAL.Charger(entrFisc.AdressePostaleId, businessResult);
                }
            }
            return liste;
        }
    }
}
