using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IVinAlcService
    {
        [OperationContract]
        BusinessResult ModifierVinAlcLibelleCiel(Dictionary<Guid, string> libellesCielParVinAlcId, ContexteJournal contexteJournal);
    }

    public partial class VinAlcService
    {
        /// <summary>
        /// Donne à chaque vin/alcool du domaine son nouveau libellé CIEL de la DRM dématérialisée (colonne DematLibelleCiel,
        /// no file shows this column; chosen after the entity's member), en une transaction.
        /// The journal entry that contexteJournal is given for is not written: no part holds the journal service.
        /// </summary>
        public BusinessResult ModifierVinAlcLibelleCiel(Dictionary<Guid, string> libellesCielParVinAlcId, ContexteJournal contexteJournal)
        {
            var businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcService)))
            {
                foreach (KeyValuePair<Guid, string> libelle in libellesCielParVinAlcId)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(
                        "UPDATE GCComptaMat.VinAlc SET DematLibelleCiel = @LIBELLECIEL WHERE DomaineId = @DOMAINEID AND Id = @VINALCID"))
                    {
                        command.SetParam("LIBELLECIEL", libelle.Value);
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("VINALCID", libelle.Key);
                        command.ExecuteNonQuery();
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }
    }
}
