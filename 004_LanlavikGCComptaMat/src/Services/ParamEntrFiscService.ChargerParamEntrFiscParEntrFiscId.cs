// Missing from the first commit (GC's own ComptaMat service, which no file holds), written from its callers (part 014's
// inventories, product-family entry and DRM alcohol regularisation): the declaration settings of the bonded warehouses,
// read through ParamEntrFiscDAL (GCComptaMat.ParamEntrFisc, reached by EntrFisc.ParamEntrFiscId).
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    // Part 015's movement-title entry reads the settings of the title's bonded warehouse through the contract.
    public partial interface IParamEntrFiscService
    {
        [System.ServiceModel.OperationContract]
        ParamEntrFisc ChargerParamEntrFiscParEntrFiscId(Guid entrFiscId, out BusinessResult businessResult);
    }

    public partial class ParamEntrFiscService
    {
        /// <summary>The declaration settings of this bonded warehouse (null when it has none).</summary>
        public ParamEntrFisc ChargerParamEntrFiscParEntrFiscId(Guid entrFiscId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return ParamEntrFiscDAL.ChargerParamEntrFiscParEntrFiscId(entrFiscId, businessResult);
        }

        /// <summary>Every declaration setting of the domain.</summary>
        public BusinessResult<IEnumerable<ParamEntrFisc>> ChargerListeParamEntrFisc()
        {
            var resultat = new BusinessResult<IEnumerable<ParamEntrFisc>>();
            resultat.Value = ParamEntrFiscDAL.ChargerListe(resultat);
            return resultat;
        }
    }
}

namespace Lanlavik.GC.ComptaMat.Parametre.DAL
{
    public static partial class ParamEntrFiscDAL
    {
        /// <summary>Every declaration setting of the domain.</summary>
        public static List<ParamEntrFisc> ChargerListe(BusinessResult businessResult)
        {
            var liste = new List<ParamEntrFisc>();
            using (var session = new GCDataAccessSession(businessResult, typeof(ParamEntrFiscDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(
                    "SELECT {0} FROM GCComptaMat.ParamEntrFisc WHERE DomaineId = @DOMAINEID", LectureParametre.Colonnes<ParamEntrFisc>(Proprietes, ""))))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(LectureParametre.Lire<ParamEntrFisc>(lecteur, Proprietes));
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
