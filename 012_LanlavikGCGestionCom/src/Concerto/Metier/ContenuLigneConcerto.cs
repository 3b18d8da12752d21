/*
 * Bottle packaging content of a Concerto article line: bottles per case, total bottles and bottle
 * capacity, with no check that the counts agree.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Metier
{
    [DataContract]
    public class ContenuLigneConcerto
    {
        [DataMember]
        public int BouteillesParCaisse { get; set; }
        [DataMember]
        public int TotalBouteilles { get; set; }
        [DataMember]
        public double CapaciteBouteilles { get; set; }
    }
}
