using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// What the draw declaration screen (SaisieDeclarationTirageModule) asks before printing: the kind of edition, and for a
    /// generated declaration the bonded warehouse and the period.
    /// </summary>
    [DataContract]
    public class DeclarationTirageUI
    {
        [DataMember, Lanlavik.Data.Key()]
        public Guid Id { get; set; }
        [DataMember]
        public StockCst.TypeEditionDeclarationFinTirageEnum TypeEdition { get; set; }
        [DataMember]
        public Guid EntrFiscId { get; set; }
        [DataMember]
        public DateTime? DateDebut { get; set; }
        [DataMember]
        public DateTime? DateFin { get; set; }
    }
}
