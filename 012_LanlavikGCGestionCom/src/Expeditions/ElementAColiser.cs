/*
 * Carries one item to be packed into parcels. It holds the ids that tie it to a colisage, a
 * colisage detail and a document, and optionally to a document line, a product and a lot. It also
 * holds counts, quantities, weights, packaging, dates and an order number. Only the nullable
 * members can be left without a value; the others default to Guid.Empty, zero or false.
 */
using System;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class ElementAColiser
    {
        public Guid Id { get; set; }
        
        /// <summary>
        /// Id du colisage
        /// </summary>
        public Guid ColisageId { get; set; }
        
        /// <summary>
        /// Id du colisage détail
        /// </summary>
        public Guid ColisageDetailId { get; set; }
        
        public Guid? DocDetailId { get; set; }

        public Guid DocumentId { get; set; }
        
        public int NbColis { get; set; }
        
        public Guid? ProduitId { get; set; }
        
        public Guid? LotId { get; set; }
        
        public double QtParColis { get; set; }
        
        public string LibSubst { get; set; }
               
        public Guid EmballageId { get; set; }
        
        public Guid ConditionnementId { get; set; }
        
        public double Quantite { get; set; }

        // Type de Composition

        public string TypeComposition { get; set; }

        public double PoidsNet { get; set; }

        public double PoidsBrut { get; set; }

        public string GTIN { get; set; }

        /// <summary>
        /// Volume, QuantiteEq75 and TareEmballage are decimal while weights and quantities are
        /// double, so combining them needs an explicit cast.
        /// </summary>
        public decimal? Volume { get; set; }

        public decimal? QuantiteEq75 { get; set; }

        public DateTime? DLUO { get; set; }

        public DateTime? DLC { get; set; }

        public int LibarId { get; set; }

        public int? ArtAssEnId { get; set; }

        public double CapaciteTheorique { get; set; }

        public int NrOrdre { get; set; }

        public bool EstColisageManuel { get; set; }

        public decimal TareEmballage { get; set; }
    }
}
