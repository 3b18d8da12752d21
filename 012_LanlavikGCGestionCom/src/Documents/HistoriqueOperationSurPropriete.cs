/*
 * Generic history operation about one property. It stores which property as TProprieteObjet, the
 * value as text, and a state Guid in EtatId.
 */
using Lanlavik.GC.GestionCom.Adresses;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class HistoriqueOperationSurPropriete<TProprieteObjet> : HistoriqueOperation
    {
        [DataMember]
        public Guid EtatId { get; set; }

        [DataMember]
        public TProprieteObjet Propriete { get; set; }

        [DataMember]
        public string Valeur { get; set; }
    }
}
