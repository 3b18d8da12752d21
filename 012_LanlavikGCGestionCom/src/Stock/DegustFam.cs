/*
 * Holds a movement header (DegustFam) and its detail lines (DegustFamDetail). Each line carries
 * its own exit type, a duty-payment flag, bottle count, volume, centilisation, optional location
 * and capsule data, and a StockProduit for the product. A line refers back to its header through
 * DegustFamId. Adding the line to Details does not set that id, so the two are linked only by the
 * values the caller assigns.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class DegustFam : IEnteteMvt
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }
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
        public Guid MvtComptaMatId { get; set; }

        /// <summary>
        /// The private setter means callers fill the list that the initializer creates instead of
        /// replacing it.
        /// </summary>
        [DataMember]
        public List<DegustFamDetail> Details
        {
            get { return _Details; }
            private set { _Details = value; }
        }

        private List<DegustFamDetail> _Details = new List<DegustFamDetail>();

        public DegustFam()
        {
        }
    }

    [DataContract]
    public class DegustFamDetail
    {
        [DataMember]
        public Guid DegustFamId { get; set; }
        [DataMember]
        [Key]
        public Guid Id { get; set; }
        [DataMember]
        public StockCst.DegustFamTypeSortie TypeSortie { get; set; }
        [DataMember]
        public bool PaiementDroit { get; set; }
        [DataMember]
        public Guid? LotCapsuleId { get; set; }
        /// <summary>
        /// NbBouteilles is nullable while Volume is not, so a line can carry a volume without a
        /// bottle count.
        /// </summary>
        [DataMember]
        public int? NbBouteilles { get; set; }
        [DataMember]
        public decimal Volume { get; set; }
        [DataMember]
        public Guid? EmpltId { get; set; }
        [DataMember]
        public decimal? VolAlcPur { get; set; }
        [DataMember]
        public StockProduit ProduitDetail
        {
            get { return _produitDetail; }
            set { _produitDetail = value; }
        }
        [DataMember]
        public decimal Centilisation { get; set; }
        /// <summary>
        /// LotCapsuleId and CapsuleId are separate optional ids; nothing here keeps them consistent
        /// with each other or with EstCRDTiers.
        /// </summary>
        [DataMember]
        public Guid? CapsuleId { get; set; }
        [DataMember]
        public bool EstCRDTiers { get; set; }

        // Contiendra seulement l'info du produit original (c'est à dire sans changement nomenclature)
        private StockProduit _produitDetail = new StockProduit();

        public DegustFamDetail()
        {
        }
    }
}
