/*
 * Data contract holding a dated amount, Montant at Dt, for one customs duty, with its base given
 * both as a string id and as an embedded object.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    using System.Runtime.Serialization;

    [DataContract]
    public class DroitsTaxesDouaneTaux
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }
        [DataMember]
        public string DroitsTaxesDouaneBaseId { get; set; }
        /// <summary>
        /// This is a public field rather than a property. DataContractSerializer still serializes
        /// it because it carries DataMember.
        /// </summary>
        [DataMember]
        public DroitsTaxesDouaneBase DroitsTaxesDouaneBases;
        [DataMember]
        public Guid DroitsTaxesDouaneId { get; set; }
        [DataMember]
        public DateTime Dt { get; set; }
        [DataMember]
        public decimal Montant { get; set; }
    }
}
