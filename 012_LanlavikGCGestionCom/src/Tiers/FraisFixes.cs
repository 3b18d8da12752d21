/*
 * Five fixed charge amounts as doubles, all zero on a new instance. The class holds data only and
 * computes nothing.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class FraisFixes
    {
        [DataMember]
        public double Du { get; set; }

        [DataMember]
        public double FrancoPort { get; set; }

        [DataMember]
        public double ContreRemboursement { get; set; }

        [DataMember]
        public double Fixe { get; set; }

        [DataMember]
        public double Avance { get; set; }
    }
}
