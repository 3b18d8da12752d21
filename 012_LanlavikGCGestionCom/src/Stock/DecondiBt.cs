/*
 * Records one movement for the product held in ProduitStockViti at a depot and an optional
 * location. It stores the quantity Qte, theoretical, real and gap volumes, an optional bulk lot,
 * an optional resulting product, and a flag with its own quantity and lot for units put back into
 * stock. Container and content ids are collected in two lists. It implements both
 * ILocalisationStock and IEnteteMvt.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class DecondiBt : ILocalisationStock, IEnteteMvt
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }
        [DataMember]
        public StockProduit ProduitStockViti
        {
            // The getter and setter use a field declared near the end of the class; field
            // initializers run before the constructor body, so that field is already filled here.
            get { return _produitStockViti; }
            set { _produitStockViti = value; }
        }
        [DataMember]
        public Guid DepotId { get; set; }
        [DataMember]
        public Guid SocieteId { get; set; }
        [DataMember]
        public Guid? EmplacementId { get; set; }
        [DataMember]
        public Guid MvtStockId { get; set; }
        [DataMember]
        public int Qte { get; set; }
        [DataMember]
        public decimal VolTheorique { get; set; }
        [DataMember]
        public decimal VolReel { get; set; }
        /// <summary>
        /// VolEcart is a plain stored value; nothing in this class derives it from VolTheorique and
        /// VolReel.
        /// </summary>
        [DataMember]
        public decimal VolEcart { get; set; }
        [DataMember]
        public int NrPiece { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
        [DataMember]
        public DateTime Dt { get; set; }
        [DataMember]
        public DateTime DtSysteme { get; set; }
        [DataMember]
        public int QteRemiseEnStock { get; set; }
        [DataMember]
        public Guid? LotCondiEnStockId { get; set; }
        [DataMember]
        public bool RemettreCondiEnStock { get; set; }
        [DataMember]
        public Guid MvtComptaMatId { get; set; }
        [DataMember]
        public double PrixUnitaire { get; set; }
        [DataMember]
        public Guid? LotVracId { get; set; }
        [DataMember]
        public Guid? VracObtenuProduitId { get; set; }

        /// <summary>
        /// Both lists have private setters, so outside code adds to or clears the list created by
        /// the initializer rather than replacing it.
        /// </summary>
        [DataMember]
        public List<Guid> ListeContenantId
        {
            get { return _listeContenantId; }
            private set { _listeContenantId = value; }
        }
        [DataMember]
        public List<Guid> ListeContenuId
        {
            get { return _listeContenuId; }
            private set { _listeContenuId = value; }
        }

        // Contiendra seulement l'info du produit original (c'est à dire sans changement nomenclature)
        private StockProduit _produitStockViti = new StockProduit();
        private List<Guid> _listeContenantId = new List<Guid>();
        private List<Guid> _listeContenuId = new List<Guid>();

        public DecondiBt()
        {
        }
    }
}
