/*
 * Lookup filter for prestations carrying the AlcFort flag and a ModeSaisieTravailFaconEnum value,
 * both serialized as data members.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
    [DataContract]
    public class PrestationLookupFilter
    {
        [DataMember]
        public bool AlcFort { get; set; }
        [DataMember]
        public ModeSaisieTravailFaconEnum ModeSaisieTravailFacon { get; set; }
    }
}
