/*
 * Records the destruction of a quantity of one capsule from one lot in a depot, as a movement
 * header (IEnteteMvt) that also gives a stock location (ILocalisationStock); the emplacement is
 * optional, and there are no detail lines, since the capsule and quantity sit on the header
 * itself.
 */
using System.Runtime.Serialization;
using Lanlavik.GC.ComptaMat.Parametre;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class CapsuleDestruction : ILocalisationStock, IEnteteMvt
    {
        [DataMember, Lanlavik.Data.Key()]
        public Guid Id { get; set; }
        [DataMember]
        public Guid CapsuleId { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
        [DataMember]
        public Guid DepotId { get; set; }
        [DataMember]
        public DateTime Dt { get; set; }
        [DataMember]
        public DateTime DtSysteme { get; set; }
        [DataMember]
        public Guid? EmplacementId { get; set; }
        [DataMember]
        public Guid LotId { get; set; }
        [DataMember]
        public Guid MvtStockId { get; set; }
        [DataMember]
        public Guid? MvtComptaMatId { get; set; }
        [DataMember]
        public string MvtStockNatureId { get; set; }
        [DataMember]
        public int NrPiece { get; set; }
        /// <summary>
        /// Whole units only, unlike the double quantities of purchase lines.
        /// </summary>
        [DataMember]
        public int Quantite { get; set; }
        [DataMember]
        public Guid SocieteId { get; set; }
        [DataMember]
        public string UniteStockId { get; set; }
    }
}
