/*
 * Records a movement tied to a PrestataireId and a Prestation. The TravailAFacon header implements
 * IEnteteMvt with date, system date, depot, company, location, piece number, movement links and a
 * title type and number held as strings. Its Details list holds TravailAFaconDetail lines, and a
 * single TravailAFaconEnvoiDetail holds what was sent, created empty with each new header. Both
 * detail classes embed a StockProduit also created on construction; for EnvoiDetail and both
 * ProduitDetail properties the serialized member is the private backing field, not the property.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class TravailAFacon : IEnteteMvt
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }// PK
        /// <summary>
        /// Movement kind taken from StockCst.TravailAFaconTypeMvtEnum.
        /// </summary>
        [DataMember]
        public StockCst.TravailAFaconTypeMvtEnum TypeMvt { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
        [DataMember]
        public string MvtStockNatureId { get; set; }
        [DataMember]
        public Guid MvtComptaMatId { get; set; }
        [DataMember]
        public int NrPiece { get; set; }
        [DataMember]
        public Guid MvtStockId { get; set; }
        [DataMember]
        public DateTime Dt { get; set; }
        [DataMember]
        public DateTime DtSysteme { get; set; }
        [DataMember]
        public Guid DepotId { get; set; }
        [DataMember]
        public Guid SocieteId { get; set; }
        /// <summary>
        /// A required Guid here, whereas Reintegration.EmplacementId is nullable.
        /// </summary>
        [DataMember]
        public Guid EmplacementId { get; set; }
        [DataMember]
        public Guid PrestataireId { get; set; }
        [DataMember]
        public string Prestation { get; set; }
        [DataMember]
        public string  TypeTitreMvtId { get; set; }
        [DataMember]
        public string  NrTitreMvt { get; set; }
        #region Details
        private System.Collections.Generic.List<TravailAFaconDetail> _Details = new System.Collections.Generic.List<TravailAFaconDetail>();
        [DataMember]
        public System.Collections.Generic.List<TravailAFaconDetail> Details
        {
            get { return _Details; }
            // Callers fill the list the initializer creates; only the serializer can replace it,
            // and it leaves the list null when the payload has no Details.
            private set { _Details = value; }
        }
        #endregion

        /// <summary>
        /// Recupere les infos envoyees
        /// </summary>
        public TravailAFaconEnvoiDetail EnvoiDetail
        {
            get { return _envoiDetail; }
            set { _envoiDetail = value; }
        }
        /// <summary>
        /// The data member is this private field, not the EnvoiDetail property, so serialized data
        /// names it _envoiDetail and renaming the field changes the contract; the public setter
        /// also accepts null.
        /// </summary>
        [DataMember]
        private TravailAFaconEnvoiDetail _envoiDetail = new TravailAFaconEnvoiDetail();

        /// <summary>
        /// Observations pour la déclaration DRM dématérialisée
        /// </summary>
        [DataMember]
        public string ObservationsDRMDemat { get; set; }
    }

    /// <summary>
    /// One line of the job: a volume, optional bottle count and pure-alcohol volume, a unit price,
    /// an optional capsule, an optional CRD quantity, a CRD tiers flag and the product.
    /// </summary>
    [DataContract]
    public class TravailAFaconDetail
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }// PK
        /// <summary>
        /// Nothing in these classes copies the header Id into this field.
        /// </summary>
        [DataMember]
        public Guid TravailAFaconId { get; set; }// FK
        /// <summary>
        /// Decimal while PrixUnitaire is double, so price times volume needs an explicit cast.
        /// </summary>
        [DataMember]
        public decimal Volume { get; set; }
        [DataMember]
        public int? NbBouteilles { get; set; }
        [DataMember]
        public decimal? VolAlcPur { get; set; }
        /// <summary>
        /// Serialized under the field name; the ProduitDetail property below carries no data
        /// member.
        /// </summary>
        [DataMember]
        private StockProduit _produitDetail = new StockProduit();

        public StockProduit ProduitDetail
        {
            get { return _produitDetail; }
            set { _produitDetail = value; }
        }

        [DataMember]
        public double PrixUnitaire { get; set; }

        [DataMember]
        public Guid? CapsuleId { get; set; }
        /// <summary>
        /// Quantité de bouteilles avec CRD
        /// </summary>
        [DataMember]
        public int? QuantiteCRD { get; set; }
        [DataMember]
        /// <summary>
        /// Indicateur CRD Tiers ou Vigneron
        /// </summary>
        public bool EstCRDTiers { get; set; }

    }

    /// <summary>
    /// A single record hung off the header rather than a list; it mirrors TravailAFaconDetail but
    /// has Quantite in place of NbBouteilles and no unit price or CRD tiers flag.
    /// </summary>
    [DataContract]
    public class TravailAFaconEnvoiDetail
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }// PK
        [DataMember]
        public Guid TravailAFaconId { get; set; }// FK
        [DataMember]
        public decimal Volume { get; set; }
        [DataMember]
        public int? Quantite { get; set; }
        [DataMember]
        public decimal? VolAlcPur { get; set; }
        /// <summary>
        /// Serialized under the field name, as in TravailAFaconDetail.
        /// </summary>
        [DataMember]
        private StockProduit _produitDetail = new StockProduit();

        public StockProduit ProduitDetail
        {
            get { return _produitDetail; }
            set { _produitDetail = value; }
        }

        [DataMember]
        public Guid? CapsuleId { get; set; }

        [DataMember]
        /// <summary>
        /// Quantité de bouteilles avec CRD
        /// </summary>
        public int? QuantiteCRD { get; set; } 
    }
}
