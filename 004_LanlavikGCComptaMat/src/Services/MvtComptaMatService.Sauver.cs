// Missing from the first commit, written from its callers (part 014's Stock services: harvest, tasting, capsule purchase,
// inventory): saving an excise movement, in place of a former one when its id is given, in one session.
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations.DAL;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class MvtComptaMatService
    {
        /// <summary>Deletes the former movement (when its id is not empty) and writes the new one; its id comes back.</summary>
        public void Sauver(MvtComptaMat mvtComptaMat, Guid? mvtComptaMatIdARemplacer, ref Guid mvtComptaMatId, ref BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(MvtComptaMatService)))
            {
                if (mvtComptaMatIdARemplacer.HasValue && mvtComptaMatIdARemplacer.Value != Guid.Empty)
                {
                    MvtComptaMatDAL.Supprimer(session, mvtComptaMatIdARemplacer.Value);
                }
                if (businessResult.IsSuccess)
                {
                    AjouterEcriture(mvtComptaMat, out mvtComptaMatId, out BusinessResult resultatAjout);
                    businessResult.Merge(resultatAjout);
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>The same, with the new id and the result handed back as out parameters.</summary>
        public void Sauver(MvtComptaMat mvtComptaMat, Guid mvtComptaMatIdARemplacer, out Guid mvtComptaMatId, out BusinessResult businessResult)
        {
            mvtComptaMatId = Guid.Empty;
            businessResult = null;
            Sauver(mvtComptaMat, (Guid?)mvtComptaMatIdARemplacer, ref mvtComptaMatId, ref businessResult);
        }
    }
}
