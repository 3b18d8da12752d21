/*
 * Holds a capsule purchase as a stock movement header: the IEnteteMvt fields (company, depot,
 * piece number, dates, MvtStockId and an optional MvtComptaMatId), the capsule type, an optional
 * supplier, and a list of CapsuleAchatDetail lines that point back through their CapsuleAchatId.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.ComptaMat.Parametre;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class CapsuleAchat : IEnteteMvt
    {
        [DataMember, Lanlavik.Data.Key()]
        public Guid Id { get; set; }
        [DataMember]
        public ParametreCst.TypeCapsuleEnum TypeCapsule { get; set; }
        [DataMember]
        public Guid? FournisseurId { get; set; }
        [DataMember]
        public string NrDaaDsa { get; set; }
        [DataMember]
        public Guid DepotId { get; set; }
        [DataMember]
        public Guid SocieteId { get; set; }
        [DataMember]
        public Guid MvtStockId { get; set; }
        [DataMember]
        public int NrPiece { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
        [DataMember]
        public DateTime Dt { get; set; }
        [DataMember]
        public DateTime DtSysteme { get; set; }
        [DataMember]
        public Guid? MvtComptaMatId { get; set; }
        [DataMember]
        public string TypeTitreMvtsId { get; set; }
        /// <summary>
        /// Created empty so Details is never null on a new instance; only the class can replace the
        /// list, so callers add lines to the existing one.
        /// </summary>
        private List<CapsuleAchatDetail> _Details = new List<CapsuleAchatDetail>();
        [DataMember]
        public List<CapsuleAchatDetail> Details
        {
            get { return this._Details; }
            private set { this._Details = value; }
        }
    }
}
