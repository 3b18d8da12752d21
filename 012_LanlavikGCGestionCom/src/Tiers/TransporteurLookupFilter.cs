/*
 * Data-contract lookup filter for carriers implementing ITiersGCLookupFilter. It has the
 * AfficherTiersInutilisables and AfficherTiersNonVisibles flags, Code and Libelle criteria, and
 * the LookupLanceeDepuisSaisiePropresTiers flag.
 */
using System;
using Lanlavik.GC.Common.Tiers;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class TransporteurLookupFilter : ITiersGCLookupFilter
    {
        [DataMember]
        public bool AfficherTiersInutilisables { get; set; }
        [DataMember]
        public bool AfficherTiersNonVisibles { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string Libelle { get; set; }
        [DataMember]
        public bool LookupLanceeDepuisSaisiePropresTiers { get; set; }
    }
}
