/*
 * Stores a Millesime as a serializable data contract keyed by a Guid, with a string Code. It
 * implements IVisibiliteEntite and carries a Visibilite flag.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class Millesime : IVisibiliteEntite
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public bool Visibilite { get; set; }
    }
}
