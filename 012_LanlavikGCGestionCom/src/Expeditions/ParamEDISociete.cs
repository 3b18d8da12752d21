/*
 * Serializable data contract for one record: string codes, an EnTest flag, an NSeq string and a
 * PrefixePays string, keyed by the Id Guid and tied to another record by the SocieteId Guid. Every
 * property is a DataMember, so all of them travel when serialized.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
    using Lanlavik.Data;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class ParamEDISociete
    {
        [DataMember]
        public string CaracExtension { get; set; }

        [DataMember]
        public string CIP { get; set; }

        [DataMember]
        public string CNUF { get; set; }

        [DataMember]
        public bool EnTest { get; set; }

        [DataMember]
        public string GLN { get; set; }

        /// <summary>
        /// Id is the only property in this class that carries the Key attribute.
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string NSeq { get; set; }

        [DataMember]
        public string PrefixePays { get; set; }

        [DataMember]
        public Guid SocieteId { get; set; }
    }
}
