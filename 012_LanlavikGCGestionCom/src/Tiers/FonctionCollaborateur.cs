/*
 * Code and label entry for a collaborator function, keyed by a Guid. It has one extra flag,
 * ResponsableTravaux, which defaults to false.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.Paradox;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class FonctionCollaborateur : ICodeLibelle
    {
        [DataMember]
        public string Code { get; set; }

        [Lanlavik.Data.KeyAttribute]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public bool ResponsableTravaux { get; set; }
    }
}
