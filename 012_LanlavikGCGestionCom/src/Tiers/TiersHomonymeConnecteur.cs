/*
 * Result of a homonym check through a connector. It pairs a matched Tiers with the compared name,
 * first name, postal code and commune, plus a flag telling whether the match is complete.
 */
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class TiersHomonymeConnecteur
    {
        [DataMember]
        public bool EstHomonymieComplete { get; set; }

        [DataMember]
        public Tiers Tiers { get; set; }

        [DataMember]
        public string Nom { get; set; }

        [DataMember]
        public string Prenom { get; set; }

        [DataMember]
        public string CodePostal { get; set; }

        [DataMember]
        public string Commune { get; set; }
    }
}
