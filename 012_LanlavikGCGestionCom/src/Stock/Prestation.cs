/*
 * Data contract for a prestation: a string key plus its display label.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.Data;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class Prestation
    {
        [DataMember]
        [Key]
        public string Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
