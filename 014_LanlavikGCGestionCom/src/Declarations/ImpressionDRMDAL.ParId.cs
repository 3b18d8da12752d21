// Missing from the first commit, written from its callers (DRMService.ChargerParId, for part 005's DRM print screen through
// its client cache DRMUIService): one declaration of the domain by its id, read as ChargerDRM reads them.
using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations.DAL
{
    public static partial class ImpressionDRMDAL
    {
        internal static DRM ChargerDRMParId(Guid drmId, BusinessResult businessResult)
        {
            DRM drm = null;
            using (var session = new GCDataAccessSession(businessResult, typeof(ImpressionDRMDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT " + string.Join(", ", ColonnesDRM)
                    + " FROM GCComptaMat.DRM WHERE DomaineId = @DOMAINEID AND Id = @DRMID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DRMID", drmId);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            drm = new DRM();
                            foreach (string colonne in ColonnesDRM)
                            {
                                object valeur = lecteur[colonne];
                                if (!(valeur is DBNull))
                                {
                                    typeof(DRM).GetProperty(colonne).SetValue(drm, valeur);
                                }
                            }
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return drm;
        }
    }
}

namespace Lanlavik.GC.ComptaMat.Declarations
{
    using Lanlavik.GC.ComptaMat.Declarations.DAL;

    public partial class DRMService
    {
        /// <summary>The declaration of that id (Value null when none).</summary>
        public BusinessResult<DRM> ChargerParId(Guid drmId)
        {
            var resultat = new BusinessResult<DRM>();
            resultat.Value = ImpressionDRMDAL.ChargerDRMParId(drmId, resultat);
            return resultat;
        }
    }
}
