/*
 * Parameters for cash-movement entry: an optional site and an optional company, each null when
 * unset.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class TPVParamSaisieMvtEspece
    {
        [DataMember()]
        public Guid? SiteId { get; set; }

        [DataMember()]
        public Guid? SocieteId { get; set; }
    }
}
