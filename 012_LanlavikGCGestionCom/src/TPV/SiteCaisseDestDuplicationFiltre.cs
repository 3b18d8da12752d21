/*
 * A filter holding only the origin site's Guid. A default instance carries Guid.Empty.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class SiteCaisseDestDuplicationFiltre
    {
        #region Properties

        #region Site d'origine

        [DataMember()]
        public Guid SiteOrigineId { get; set; }

        #endregion

        #endregion
    }
}
