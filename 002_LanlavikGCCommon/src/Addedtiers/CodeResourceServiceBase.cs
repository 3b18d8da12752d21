// Missing from the first commit, written from its callers (part 014 CodeResourceServiceBaseGC, part 006
// CodeResourceServiceBaseCV, the ICodeResourceServiceBase contract) and from the SQL of the code tables
// (schema.TypeName with Id and ResourceId, labels given by Commun.RenvoyerLibelle).
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Base of the services of the code tables whose label is a resource: the table bears the
    /// entity's name in the schema the derived service gives.
    /// </summary>
    public abstract class CodeResourceServiceBase<T> : ServiceBase where T : ICodeResource, new()
    {
        protected abstract string DonnerSchemaBDD();

        public List<T> ChargerCodesResources(out BusinessResult br)
        {
            br = new BusinessResult();
            var codes = new List<T>();
            using (GCDataAccessSession session = new GCDataAccessSession(br, GetType()))
            {
                string requete = "SELECT Id, Commun.RenvoyerLibelle(ResourceId, @PAYSID, @LANGUEID) AS Libelle FROM " + DonnerSchemaBDD() + "." + typeof(T).Name;
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                {
                    cmd.SetParam("@PAYSID", GCService.RenvoyerPaysClient());
                    cmd.SetParam("@LANGUEID", GCService.RenvoyerLangueClient());
                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            codes.Add(new T { Id = dr.GetStringValue("Id"), Libelle = dr.GetStringValue("Libelle") });
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return codes;
        }
    }
}
