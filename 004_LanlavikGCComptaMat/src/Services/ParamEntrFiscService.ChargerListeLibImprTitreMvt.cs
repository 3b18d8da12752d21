// Missing from the first commit, written from its caller (part 005's regional settings form, through 009's
// LibImprTitreMvtUIService): the labels that the summary lines of the movement titles can hold (degree, bottles, parcels,
// EU nomenclature, bottle size), each with the code inserted in the line and its label. No file shows their table; chosen: the
// reference table GCComptaMat.LibImprTitreMvt (Id, Code, Resource), the same for every domain.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IParamEntrFiscService
    {
        [OperationContract]
        List<LibImprTitreMvt> ChargerListeLibImprTitreMvt(out BusinessResult businessResult);
    }

    public partial class ParamEntrFiscService
    {
        public List<LibImprTitreMvt> ChargerListeLibImprTitreMvt(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            var liste = new List<LibImprTitreMvt>();
            using (var session = new GCDataAccessSession(businessResult, typeof(ParamEntrFiscService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT L.Id, L.Code, L.Resource FROM GCComptaMat.LibImprTitreMvt L ORDER BY L.Id"))
                {
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(new LibImprTitreMvt
                            {
                                Id = lecteur.GetStringValue("Id"),
                                Code = lecteur.GetStringValue("Code"),
                                Resource = lecteur.GetStringValue("Resource")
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
