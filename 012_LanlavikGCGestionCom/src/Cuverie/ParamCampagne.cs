// Missing from the first commit, written from its callers: the harvest period settings of a campaign.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class ParamCampagne
    {
        [DataMember]
        public bool GestionPeriodeVendangeActive { get; set; }

        [DataMember]
        public DateTime? DateDebutPeriodeVendange { get; set; }

        [DataMember]
        public DateTime? DateFinPeriodeVendange { get; set; }

        /// <summary>The month (1-12) a campaign starts.</summary>
        [DataMember]
        public int MoisDebut { get; set; }
    }
}
