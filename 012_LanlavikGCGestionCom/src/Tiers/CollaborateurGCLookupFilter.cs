/*
 * Filter data for collaborator lookups: a code and a name to match, plus two flags, both false by
 * default, for including unusable and non-visible entries.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class CollaborateurGCLookupFilter : ITiersGCLookupFilter
    {
        [DataMember]
        public bool AfficherTiersInutilisables { get; set; }

        [DataMember]
        public bool AfficherTiersNonVisibles { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Nom { get; set; }
    }
}
