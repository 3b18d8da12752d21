namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.Data;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Classe des Pertes
    /// </summary>
    [DataContract]
    public class Perte : IEnteteMvt
    {
        private List<PerteDetail> _details = new List<PerteDetail>();

        /// <summary>
        /// Commentaire
        /// </summary>
        [DataMember]
        public string Commentaire { get; set; }

        /// <summary>
        /// ID du dépôt
        /// </summary>
        [DataMember]
        public Guid DepotId { get; set; }

        /// <summary>
        /// Date de la perte
        /// </summary>
        [DataMember]
        public DateTime Dt { get; set; }

        /// <summary>
        /// Date du système
        /// </summary>
        [DataMember]
        public DateTime DtSysteme { get; set; }

        /// <summary>
        /// ID perte
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// ID de la mise de BT
        /// </summary>
        [DataMember]
        public Guid? MiseBtId { get; set; }

        /// <summary>
        /// ID du degorgement
        /// </summary>
        [DataMember]
        public Guid? DegorgementId { get; set; }

        /// <summary>
        /// ID du mouvement compta matière généré
        /// </summary>
        [DataMember]
        public Guid MvtComptaMatId { get; set; }

        /// <summary>
        /// Mouvements de stock
        /// </summary>
        [DataMember]
        public Guid MvtStockId { get; set; }

        /// <summary>
        /// _nrPiece
        /// </summary>
        [DataMember]
        public int NrPiece { get; set; }

        /// <summary>
        /// NumProcesVerbalDestruct
        /// </summary>
        [DataMember]
        public string NrProcesVerbal { get; set; }

        [DataMember]
        public string ObservationsDRMDemat { get; set; }

        /// <summary>
        /// ID de la société
        /// </summary>
        [DataMember]
        public Guid SocieteId { get; set; }

        /// <summary>
        /// Type de perte
        /// </summary>
        [DataMember]
        public StockCst.TypePerteEnum TypePerte { get; set; }

        [DataMember]
        public List<PerteDetail> Details
        {
            get { return _details; }
            // Filled through the private setter on deserialization. Field initializers do not run
            // then, so the list is null rather than empty when the member is absent from the
            // message.
            private set { _details = value; }
        }
    }

    /// <summary>
    /// Classe Détail des pertes
    /// </summary>
    [DataContract]
    public class PerteDetail
    {
        /// <summary>
        /// Classe perte détail
        /// </summary>
        [DataMember]
        private Lanlavik.GC.GestionCom.Produits.StockProduit _produitDetail = new Lanlavik.GC.GestionCom.Produits.StockProduit();

        /// <summary>
        /// ID du détail
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// ID de la perte
        /// </summary>
        [DataMember]
        public Guid PerteId { get; set; }

        /// <summary>
        /// Nombre de bouteilles
        /// </summary>
        [DataMember]
        public Nullable<int> NbBouteilles { get; set; }

        /// <summary>
        /// Volume detruit
        /// </summary>
        [DataMember]
        public decimal Volume { get; set; }

        /// <summary>
        /// _volAlcPur
        /// </summary>
        [DataMember]
        public Nullable<decimal> VolAlcPur { get; set; }

        /// <summary>
        /// ID de l'emplacement de la bouteille
        /// </summary>
        [DataMember]
        public Nullable<Guid> EmpltId { get; set; }

        /// <summary>
        /// _detailProduit
        /// </summary>
        public Lanlavik.GC.GestionCom.Produits.StockProduit ProduitDetail
        {
            // This property is not a data member. The value travels through the private field
            // _produitDetail, whose name is therefore the wire name. Renaming the field breaks
            // exchange, but renaming the property does not. On deserialization the initializer is
            // skipped, so an absent member leaves this null.
            get { return _produitDetail; }
            set { _produitDetail = value; }
        }
    }
}
