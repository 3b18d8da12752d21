/*
 * Holds one production record (Fabrication) and its input lines (FabricationFourniture). The
 * header gives the produced product as a StockProduit with quantity, unit price, volume, losses,
 * weight, an optional pure-alcohol volume, an optional nomenclature and an optional client. It
 * also holds depot, location and movement links. Each input line names the consumed product
 * through separate ids rather than a StockProduit, along with lot, depot, location, quantities
 * used and available, average price, volume, weight, degree and supplier. Lines refer to the
 * header through FabricationId, which adding a line to Fourniture does not set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class Fabrication : IEnteteMvt
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }
        [DataMember]
        public Guid SocieteId { get; set; }
        [DataMember]
        public Guid DepotId { get; set; }
        [DataMember]
        public Guid EmplacementId { get; set; }
        [DataMember]
        public DateTime Dt { get; set; }
        [DataMember]
        public DateTime DtSysteme { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
        [DataMember]
        public int NrPiece { get; set; }
        [DataMember]
        public Guid MvtStockId { get; set; }
        [DataMember]
        public Guid? MvtComptaMatId { get; set; }
        [DataMember]
        public StockProduit ProduitFabrique
        {
            get { return _produitFabrique; }
            set { _produitFabrique = value; }
        }
        [DataMember]
        public Guid? NomenclatureId { get; set; }
        /// <summary>
        /// QtFabriquee and PuFabrique are stored values; nothing in this class derives them from
        /// the inputs' QtUtilisee or Pmpa.
        /// </summary>
        [DataMember]
        public double QtFabriquee { get; set; }
        [DataMember]
        public double PuFabrique { get; set; }
        [DataMember]
        public decimal VolFabrique { get; set; }
        [DataMember]
        public decimal Pertes { get; set; }
        [DataMember]
        public double PoidsFabrique { get; set; }
        [DataMember]
        public decimal? VolAlcPur { get; set; }
        [DataMember]
        public Guid? ClientId { get; set; }

        /// <summary>
        /// The private setter means callers add to the list the initializer creates rather than
        /// replacing it.
        /// </summary>
        [DataMember]
        public List<FabricationFourniture> Fourniture
        {
            get { return _Fourniture; }
            private set { _Fourniture = value; }
        }

        // Contiendra seulement l'info du produit fabriqué original (c'est à dire sans changement nomenclature)
        private StockProduit _produitFabrique = new StockProduit();

        private List<FabricationFourniture> _Fourniture = new List<FabricationFourniture>();
    }

    [DataContract]
    public class FabricationFourniture
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public Guid FabricationId { get; set; }

        // Contiendra l'info du produit réel (c'est à dire avec changement nomenclature)
        [DataMember]
        public Guid ProduitId { get; set; }
        /// <summary>
        /// Together with ProduitId, these ids describe the consumed product field by field, and any
        /// of the nullable ones may be absent.
        /// </summary>
        [DataMember]
        public Guid? MillesimeId { get; set; }
        [DataMember]
        public Guid? CuveeId { get; set; }
        [DataMember]
        public Guid? CondiId { get; set; }
        [DataMember]
        public string EtatFiscalLogeId { get; set; }
        [DataMember]
        public string DetentionDroitId { get; set; }
        [DataMember]
        public string UniteStockId { get; set; }

        [DataMember]
        public Guid? LotId { get; set; }
        [DataMember]
        public Guid DepotId { get; set; }
        [DataMember]
        public Guid? EmplacementId { get; set; }
        [DataMember]
        public double QtUtilisee { get; set; }
        [DataMember]
        public double Pmpa { get; set; }
        [DataMember]
        public decimal? VolUtilise { get; set; }
        /// <summary>
        /// PoidsUtilise is a non-nullable decimal while Fabrication.PoidsFabrique is a double. C#
        /// has no implicit conversion between them, so comparing input and output weights needs an
        /// explicit cast.
        /// </summary>
        [DataMember]
        public decimal PoidsUtilise { get; set; }
        [DataMember]
        public decimal? VolAlcPur { get; set; }
        [DataMember]
        public double QtDispo { get; set; }
        [DataMember]
        public double? Degre { get; set; }
        [DataMember]
        public Guid? FournisseurId { get; set; }
    }
}
