// Missing from the first commit, written from TypeMvtService: its contract, and the DAL of the cellar movement types (Cuverie.TypeMvt:
// Id, ResourceId, as ImpressionInterventionDAL joins it), the label being the resource's text in the client's country and language.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [ServiceContract]
    [StandardFaults]
    public interface ITypeMvtService : ICodeResourceServiceBase<TypeMvt>, IServiceBase
    {
    }
}

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    public static class TypeMvtDAL
    {
        /// <summary>The movement types, by label.</summary>
        public static List<TypeMvt> ChargerTypeMouvements(BusinessResult br)
        {
            return Charger(br, "Libelle");
        }

        /// <summary>The movement types as reference data, by code.</summary>
        public static List<TypeMvt> ChargerEnTantQueReference(BusinessResult br)
        {
            return Charger(br, "Id");
        }

        private static List<TypeMvt> Charger(BusinessResult br, string tri)
        {
            var liste = new List<TypeMvt>();
            using (var session = new GCDataAccessSession(br, typeof(TypeMvtDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    "SELECT Id, Commun.RenvoyerLibelle(ResourceId, @PAYSID, @LANGUEID) AS Libelle FROM Cuverie.TypeMvt ORDER BY " + tri))
                {
                    cmd.SetParam("@PAYSID", GCService.RenvoyerPaysClient());
                    cmd.SetParam("@LANGUEID", GCService.RenvoyerLangueClient());
                    using (DataAccessReaderResult lecteur = cmd.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(new TypeMvt { Id = lecteur.GetStringValue("Id"), Libelle = lecteur.GetStringValue("Libelle") });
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
