/*
 * Holds the same figures as GrandTotauxClotureMensuelleTPV, but names the company by its
 * SocieteCode string instead of a Guid. Both totals are decimal in both classes, so values copy
 * across without conversion.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class GrandTotauxClotureMensuelleTPVInterop
    {
        #region Properties

        [DataMember]
        public string SocieteCode { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public decimal GrandTotal { get; set; }

        [DataMember]
        public decimal GrandTotalPerpetuel { get; set; }

        #endregion

        #region Constructor

        public GrandTotauxClotureMensuelleTPVInterop()
        {
        }

        #endregion
    }
}
