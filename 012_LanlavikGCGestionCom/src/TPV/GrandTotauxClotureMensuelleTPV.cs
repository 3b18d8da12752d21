/*
 * Carries a company's grand total and perpetual grand total for a date, with the company named by
 * its Guid. The Interop variant carries the same figures under a company code string.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class GrandTotauxClotureMensuelleTPV
    {
        #region Properties
        [DataMember]
        public Guid SocieteId { get; set; }
        [DataMember]
        public DateTime Date { get; set; }
        [DataMember]
        public decimal GrandTotal { get; set; }
        [DataMember]
        public decimal GrandTotalPerpetuel { get; set; }

        #endregion

        #region Constructor

        public GrandTotauxClotureMensuelleTPV()
        {
        }

        #endregion
    }
}
