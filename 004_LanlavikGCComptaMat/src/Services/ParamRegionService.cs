using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IParamRegionService
    {
        [OperationContract]
        List<ParamRegion> ChargerListeParamRegionInfosGene(bool avecParamRegionPerso, out BusinessResult businessResult);
    }

    public partial class ParamRegionService
    {
        /// <summary>
        /// Les informations générales des paramétrages régionaux (sans leurs détails) : ceux de Lanlavik
        /// (EstParamRegionLanlavik), et aussi ceux de l'utilisateur si avecParamRegionPerso.
        /// </summary>
        public List<ParamRegion> ChargerListeParamRegionInfosGene(bool avecParamRegionPerso, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            var liste = new List<ParamRegion>();
            using (var session = new GCDataAccessSession(businessResult, typeof(ParamRegionService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT " + ComptaMatLectureEcriture.ListeColonnes("PR", Colonnes)
                    + " FROM GCComptaMat.ParamRegion PR WHERE PR.EstParamRegionLanlavik = 1 OR @AVECPERSO = 1 ORDER BY PR.LibelleParamRegion"))
                {
                    command.SetParam("AVECPERSO", avecParamRegionPerso);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(ComptaMatLectureEcriture.Lire<ParamRegion>(lecteur, Colonnes));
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
