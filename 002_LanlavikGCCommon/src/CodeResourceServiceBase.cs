// Missing from the first commit, written from its callers (part 006 CodeResourceServiceBaseCV and its services,
// part 014 CodeResourceServiceBaseGC) and the contract ICodeResourceServiceBase: the lists whose entries have a
// text id and a label held as a resource. The label is the resource's text in the client's country and
// language (Commun.RenvoyerLibelle(ResourceId, @PAYSID, @LANGUEID), as part 006's ProduitOenologiqueDAL reads
// such a table); the table is the entity's name in the schema the derived service gives.
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public abstract partial class CodeResourceServiceBase<T> : ServiceBase where T : ICodeResource, new()
    {
        protected abstract string DonnerSchemaBDD();

        public List<T> ChargerCodesResources(out BusinessResult br)
        {
            br = new BusinessResult();
            if (chargeurCodesResources != null)
            {
                return chargeurCodesResources(br);
            }
            return LireCodesResources(DonnerSchemaBDD(), typeof(T).Name, br, GetType());
        }

        /// <summary>The entries of [schema].[table]: their ids and their labels in the client's country and language.</summary>
        internal static List<T> LireCodesResources(string schemaBDD, string nomTable, BusinessResult br, System.Type typeService)
        {
            var liste = new List<T>();
            string sql = "SELECT Id, Commun.RenvoyerLibelle(ResourceId, @PAYSID, @LANGUEID) AS Libelle FROM [" + schemaBDD + "].[" + nomTable + "] ORDER BY Libelle";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeService))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.SetParam("@PAYSID", GCService.RenvoyerPaysClient());
                    cmd.SetParam("@LANGUEID", GCService.RenvoyerLangueClient());
                    using (DataAccessReaderResult lecteur = cmd.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(new T { Id = lecteur.GetStringValue("Id"), Libelle = lecteur.GetStringValue("Libelle") });
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return liste;
        }
    }
}
