/*
 * Serializable record keyed by Id. It holds a rate Taux that applies from DateDebut and is linked
 * through TransporteurId.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class TaxeGazole
    {
        #region Propriétés

        [DataMember, Key()]
        public Guid Id { get; set; }

        [DataMember]
        public DateTime DateDebut { get; set; }

        [DataMember]
        public double Taux { get; set; }

        [DataMember]
        public Guid TransporteurId { get; set; }
        #endregion
    }
}
