/*
 * Code resource data contract implementing ICodeResource, with a string key Id and a Libelle.
 */
using System;
using Lanlavik.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class TypeFacturationPort : ICodeResource
    {
        [Key, DataMember]
        public string Id { get; set; }
        [DataMember]
        public string Libelle { get; set; }
    }
}
