/*
 * Carries one chaptalisation entry for a product in a depot: the container and TAV before and
 * after, the quantity, an optional sugar content and optional volumes, and an optional lot and
 * millésime, along with the movement header fields of IEnteteMvt and the IChaptalisation contract.
 * Its detail rows sit in ListeChaptalisationDetail, and AppliOrigineSaisie records which
 * ERPApplicationEnum application made the entry.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class Chaptalisation : IEnteteMvt, Lanlavik.GC.Common.SaisiesMetier.IChaptalisation
    {
        [DataMember]
        public Lanlavik.GC.Common.ERPApplicationEnum AppliOrigineSaisie { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
        [DataMember]
        public Guid ContenantApresChaptaId { get; set; }
        [DataMember]
        public Guid ContenantAvantChaptaId { get; set; }
        [DataMember]
        public Guid DepotId { get; set; }
        [DataMember]
        public DateTime Dt { get; set; }
        [DataMember]
        public DateTime DtSysteme { get; set; }
        [DataMember, Lanlavik.Data.Key()]
        public Guid Id { get; set; }
        [DataMember]
        public Guid? LotId { get; set; }
        [DataMember]
        public Guid? MillesimeId { get; set; }
        /// <summary>
        /// Not nullable here, unlike the MvtComptaMatId of capsule movements, so it always holds a
        /// value, Guid.Empty when unset.
        /// </summary>
        [DataMember]
        public Guid MvtComptaMatId { get; set; }
        [DataMember]
        public Guid MvtStockId { get; set; }
        [DataMember]
        public string MvtStockNatureId { get; set; }
        [DataMember]
        public int NrPiece { get; set; }
        [DataMember]
        public Guid ProduitId { get; set; }
        /// <summary>
        /// Decimal, like the TAV and volume fields, rather than the double used for capsule
        /// quantities.
        /// </summary>
        [DataMember]
        public Decimal Quantite { get; set; }
        [DataMember]
        public Guid SocieteId { get; set; }
        [DataMember]
        public Decimal TavApresChapta { get; set; }
        [DataMember]
        public Decimal TavAvantChapta { get; set; }
        [DataMember]
        public Decimal? TeneurEnSucre { get; set; }
        [DataMember]
        public Decimal? VolumeGenereFonteSucre { get; set; }
        [DataMember]
        public Guid ProduitManipuleId { get; set; }
        [DataMember]
        public Decimal? VolumeAvantChapta { get; set; }
        [DataMember]
        public Decimal? VolumeApresChapta { get; set; }
        [DataMember]
        public string ProduitReferenceChaptalisationId { get; set; }
        /// <summary>
        /// Created empty so the list is never null on a new instance; only the class can replace
        /// it, so callers fill the existing list.
        /// </summary>
        private List<ChaptalisationDetail> _listeChaptalisationDetail = new List<ChaptalisationDetail>();
        [DataMember]
        public List<ChaptalisationDetail> ListeChaptalisationDetail
        {
            get { return this._listeChaptalisationDetail; }
            private set { this._listeChaptalisationDetail = value; }
        }
    }
}
