/*
 * Holds a movement header (Divers) and its detail lines (DiversDetail). The header carries
 * numbering, dates, depot and company, an EstMvterComptaMat flag, a title type and number, a
 * Conversion flag, an optional intervention, and free-text observations. Each line carries its own
 * depot and optional location, entry and exit quantities, volume, nature code, entry unit price,
 * an optional capsule and a StockProduit. Lines point back to the header through MvtDiversId,
 * which adding a line to the list does not set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class Divers : IEnteteMvt
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }
        [DataMember]
        public int DomaineId { get; set; }
        [DataMember]
        public Guid MvtStockId { get; set; }
        /// <summary>
        /// This is nullable here, unlike MvtComptaMatId on DeclassementRepli, DecondiBt and
        /// DegustFam, so this header can exist without that link.
        /// </summary>
        [DataMember]
        public Guid? MvtComptaMatId { get; set; }
        [DataMember]
        public int NrPiece { get; set; }
        [DataMember]
        public DateTime Dt { get; set; }
        [DataMember]
        public DateTime DtSysteme { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
        [DataMember]
        public Guid DepotId { get; set; }
        [DataMember]
        public Guid SocieteId { get; set; }
        [DataMember]
        public bool EstMvterComptaMat { get; set; }
        [DataMember]
        public string TypeTitreMvtsId { get; set; }
        [DataMember]
        public string NrTitreMvt { get; set; }
        [DataMember]
        public bool Conversion { get; set; }
        [DataMember]
        public Guid? InterventionId { get; set; }

        /// <summary>
        /// The property shares its name with the DiversDetail class; inside
        /// List&lt;DiversDetail&gt;, C# still resolves the name to the type. The private setter
        /// keeps callers working on the list built by the initializer.
        /// </summary>
        [DataMember]
        public List<DiversDetail> DiversDetail
        {
            get { return _DiversDetail; }
            private set { _DiversDetail = value; }
        }

        [DataMember]
        public string ObservationsDRMDemat { get; set; }
        
        #region Membres privés

        private List<DiversDetail> _DiversDetail = new List<DiversDetail>();

        #endregion

    }

    [DataContract]
    public class DiversDetail
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }
        [DataMember]
        public Guid DepotId { get; set; }
        [DataMember]
        public Guid SocieteId { get; set; }
        [DataMember]
        public Guid? EmplacementId { get; set; }
        [DataMember]
        public Guid MvtDiversId { get; set; }
        [DataMember]
        public bool EstMvterComptaMat { get; set; }
        [DataMember]
        public bool EstPaiementDroit { get; set; }
        /// <summary>
        /// QteEntree and QteSortie are both nullable doubles stored independently; nothing here
        /// enforces that only one of them is set.
        /// </summary>
        [DataMember]
        public double? QteEntree { get; set; }
        [DataMember]
        public double? QteSortie { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
        [DataMember]
        public string DesignationCourte { get; set; }
        [DataMember]
        public decimal? Volume { get; set; }
        [DataMember]
        public string MvtComptaMatNatureId { get; set; }
        [DataMember]
        public StockProduit ProduitDetail
        {
            get { return _produitDetail; }
            set { _produitDetail = value; }
        }
        [DataMember]
        public double PrixUnitaireEntree { get; set; }
        [DataMember]
        public Guid? CapsuleId { get; set; }

        // Contiendra seulement l'info du produit original (c'est à dire sans changement nomenclature)
        private StockProduit _produitDetail = new StockProduit();
    }
}
