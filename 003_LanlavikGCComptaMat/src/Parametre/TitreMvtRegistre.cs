/*
 * Serializable record with a Guid Id, the NrTitreMvt number, two type ids, the DtEnlev date, and
 * the EnlevPropriete and Annule flags.
 */
namespace Lanlavik.GC.ComptaMat.Parametre
{
    using Lanlavik.Data;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class TitreMvtRegistre
    {
        /// <summary>
        /// Id is only a data member here. Unlike the keyed records in this namespace, it has no Key
        /// attribute.
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public string TypeTitreMvtId { get; set; }
        [DataMember]
        public DateTime DtEnlev { get; set; }
        [DataMember]
        public bool EnlevPropriete { get; set; }
        [DataMember]
        public bool Annule { get; set; }
        [DataMember]
        public string TypeTitreMvtSpecifiqueId { get; set; }
        [DataMember]
        public string NrTitreMvt { get; set; }
    }
}
