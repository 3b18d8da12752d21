// Missing from the first commit, written from its callers (part 005's DRM print settings, which reorder the wines and
// spirits of the return): the stored sort order of the wines and spirits (column OrdreTri, which VinAlcDAL reads).
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IVinAlcService
    {
        [OperationContract]
        void ModifierVinAlcOrdreTri(List<Guid> listeVinAlcId, ref BusinessResult businessResult);
    }

    public partial class VinAlcService
    {
        /// <summary>Gives each wine/spirit its rank in the list as sort order (from 1: no file shows the first rank; chosen), in one transaction.</summary>
        public void ModifierVinAlcOrdreTri(List<Guid> listeVinAlcId, ref BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcService)))
            {
                for (int rang = 0; rang < listeVinAlcId.Count; rang++)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(
                        "UPDATE GCComptaMat.VinAlc SET OrdreTri = @ORDRETRI WHERE DomaineId = @DOMAINEID AND Id = @VINALCID"))
                    {
                        command.SetParam("ORDRETRI", rang + 1);
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("VINALCID", listeVinAlcId[rang]);
                        command.ExecuteNonQuery();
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
