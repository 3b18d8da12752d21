/*
 * One line of a capsule purchase: which capsule, how many, at what unit price, with an optional
 * lot; CapsuleAchatId ties it to its CapsuleAchat header.
 */
using System.Runtime.Serialization;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class CapsuleAchatDetail
    {
        [DataMember]
        public Guid CapsuleAchatId { get; set; }
        [DataMember, Lanlavik.Data.Key()]
        public Guid Id { get; set; }
        [DataMember]
        public Guid CapsuleId { get; set; }
        [DataMember]
        public double Quantite { get; set; }
        [DataMember]
        public string CategPdtImposableCode { get; set; }
        [DataMember]
        public Guid? LotId { get; set; }
        [DataMember]
        public double PrixUnitaire { get; set; }
    }
}
