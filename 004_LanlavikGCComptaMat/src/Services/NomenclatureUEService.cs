// Missing from the first commit, written from its caller (part 005's DRM print, which prints the EU nomenclature of the
// products): the WCF contract, service and client proxy of the EU combined-nomenclature list. No file shows its table;
// chosen: GCComptaMat.NomenclatureUE (Code, Libelle), read like the other reference lists.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [ServiceContract]
    [StandardFaults]
    public interface INomenclatureUEService : IServiceBase
    {
        [OperationContract]
        List<NomenclatureUE> ChargerListeNomenclaturesUE(out BusinessResult businessResult);
    }

    public class NomenclatureUEService : ServiceBase, INomenclatureUEService
    {
        private static readonly string[] Colonnes = { "Code", "Libelle" };

        public List<NomenclatureUE> ChargerListeNomenclaturesUE(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            var liste = new List<NomenclatureUE>();
            using (var session = new GCDataAccessSession(businessResult, typeof(NomenclatureUEService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT Code, Libelle FROM GCComptaMat.NomenclatureUE ORDER BY Code"))
                {
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(ComptaMatLectureEcriture.Lire<NomenclatureUE>(lecteur, Colonnes));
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

    public class NomenclatureUEServiceProxy : ServiceProviderHelper<INomenclatureUEService>
    {
    }
}
