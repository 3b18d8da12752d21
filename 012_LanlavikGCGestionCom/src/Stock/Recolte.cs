namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.Data;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.ComptaMat.Parametre;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Recolte
    /// </summary>
    [DataContract]
    public class Recolte
    {
        /// <summary>
        /// These are public fields, not properties, and the serializer writes them under the field
        /// names Depot, Societe and MvtStock. Nothing here keeps Depot in step with DepotId. Both
        /// are sent, so a receiver may see the id set while the object is null, or the reverse.
        /// </summary>
        [DataMember]
        public Depot Depot;
        
        /// <summary>
        /// _details
        /// </summary>
        private List<RecolteDetail> _Details = new List<RecolteDetail>();

        /// <summary>
        /// Likewise independent of SocieteId. The same holds for MvtStock against MouvementStockId,
        /// and for the Millesime object against MillesimeId.
        /// </summary>
        [DataMember]
        public EntrepriseFacturante Societe;
        
        /// <summary>
        /// MvtStock
        /// </summary>
        [DataMember]
        public MvtStock MvtStock;

        /// <summary>
        /// ID
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// _dt
        /// </summary>
        [DataMember]
        public DateTime Dt { get; set; }

        /// <summary>
        /// _commentaire
        /// </summary>
        [DataMember]
        public string Commentaire { get; set; }

        /// <summary>
        /// _totalLies
        /// </summary>
        [DataMember]
        public decimal TotalLies { get; set; }

        /// <summary>
        /// _depotId
        /// </summary>
        [DataMember]
        public Guid DepotId { get; set; }

        /// <summary>
        /// _societeId
        /// </summary>
        [DataMember]
        public Guid SocieteId { get; set; }

        /// <summary>
        /// _mouvementStockId
        /// </summary>
        [DataMember]
        public Guid MouvementStockId { get; set; }

        /// <summary>
        /// _uniteVol
        /// </summary>
        [DataMember]
        public StockCst.UnitesVolEnum UniteVol { get; set; }

        /// <summary>
        /// _millesimeId
        /// </summary>
        [DataMember]
        public Guid? MillesimeId { get; set; }

        /// <summary>
        /// _nrPiece
        /// </summary>
        [DataMember]
        public int NrPiece { get; set; }

        /// <summary>
        /// _dtSysteme
        /// </summary>
        [DataMember]
        public DateTime DtSysteme { get; set; }

        /// <summary>
        /// _mvtCompaMatId
        /// </summary>
        [DataMember]
        public Guid MvtComptaMatId { get; set; }

        [DataMember]
        public List<RecolteDetail> Details
        {
            get { return _Details; }
            // Filled through this private setter on deserialization. Field initializers do not run
            // then, so the list is null when the member is absent. Nothing here checks that the
            // volume parts of each RecolteDetail add up to its VolRecolte, or that TotalLies
            // equals the sum of VolLies. In RecolteDetail, Millesime is a bool flag, not the
            // Millesime object carried here.
            private set { _Details = value; }
        }

        /// <summary>
        /// Millesime
        /// </summary>
        [DataMember]
        public Millesime Millesime { get; set; }

        /// <summary>
        /// VolumeRebeches
        /// </summary>
        [DataMember]
        public decimal VolumeRebeches { get; set; }

    }

    /// <summary>
    /// Détail recolte
    /// </summary>
    [DataContract]
    public class RecolteDetail
    {
        /// <summary>
        /// Liste des manipulations analytiques
        /// </summary>
        private List<Lanlavik.GC.ComptaMat.Parametre.Manipulation> _manipulations = new System.Collections.Generic.List<Lanlavik.GC.ComptaMat.Parametre.Manipulation>();

        /// <summary>
        /// DPLCProduitId
        /// </summary>
        [DataMember]
        public Nullable<Guid> DRAProduitId { get; set; }

        /// <summary>
        /// EstRegularisationVCI
        /// </summary>
        [DataMember]
        public bool EstRegularisationVCI { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// _lotId
        /// </summary>
        [DataMember]
        public Nullable<Guid> LotId { get; set; }

        /// <summary>
        /// LotVCIARepartir
        /// </summary>
        [DataMember]
        public Nullable<Guid> LotVCIARepartir { get; set; }

        /// <summary>
        /// isMillesime
        /// </summary>
        [DataMember]
        public bool Millesime { get; set; }

        /// <summary>
        /// _prixUnitaire
        /// </summary>
        [DataMember]
        public double PrixUnitaire { get; set; }

        /// <summary>
        /// _produitId
        /// </summary>
        [DataMember]
        public Guid ProduitId { get; set; }

        /// <summary>
        /// ReserveVinBloqueId
        /// </summary>
        [DataMember]
        public Nullable<Guid> ReserveVinBloqueId { get; set; }

        /// <summary>
        /// RevendVinBloqueId
        /// </summary>
        [DataMember]
        public Nullable<Guid> RevendVinBloqueId { get; set; }

        /// <summary>
        /// VCIProduitId
        /// </summary>
        [DataMember]
        public Nullable<Guid> VCIProduitId { get; set; }

        /// <summary>
        /// _vinAlcId
        /// </summary>
        [DataMember]
        public Guid VinAlcId { get; set; }

        /// <summary>
        /// volDPLC
        /// </summary>
        [DataMember]
        public decimal VolDPLC { get; set; }

        /// <summary>
        /// volEnCave
        /// </summary>
        [DataMember]
        public decimal VolEnCave { get; set; }

        /// <summary>
        /// volLies
        /// </summary>
        [DataMember]
        public decimal VolLies { get; set; }

        /// <summary>
        /// _volRecolte
        /// </summary>
        [DataMember]
        public decimal VolRecolte { get; set; }

        /// <summary>
        /// volRes
        /// </summary>
        [DataMember]
        public decimal VolReserve { get; set; }

        /// <summary>
        /// volVCI
        /// </summary>
        [DataMember]
        public decimal VolVCI { get; set; }

        /// <summary>
        /// VolVCIARepartir
        /// </summary>
        [DataMember]
        public decimal VolVCIARepartir { get; set; }

        /// <summary>
        /// volVCIComplementRecolte
        /// </summary>
        [DataMember]
        public decimal VolVCIComplementRecolte { get; set; }

        /// <summary>
        /// volVCIDestruction
        /// </summary>
        [DataMember]
        public decimal VolVCIDestruction { get; set; }

        /// <summary>
        /// volVCIRemplacement
        /// </summary>
        [DataMember]
        public decimal VolVCIRemplacement { get; set; }

        /// <summary>
        /// volVCISubstitutionQual
        /// </summary>
        [DataMember]
        public decimal VolVCISubstitutionQual { get; set; }

        /// <summary>
        /// volVendMoutVendu
        /// </summary>
        [DataMember]
        public decimal VolVendMoutVendu { get; set; }

        /// <summary>
        /// volVSI
        /// </summary>
        [DataMember]
        public decimal VolVSI { get; set; }

        [DataMember]
        public List<Manipulation> Manipulations
        {
            get { return _manipulations; }
            // Same rule as Recolte.Details: the field initializer is skipped on deserialization,
            // so a missing member leaves the list null rather than empty. The field and property
            // name the same Manipulation type, once fully qualified and once through the using
            // directive.
            private set { _manipulations = value; }
        }
    }
}
