// GC's own UI entity (Lanlavik GC client): what the inventory's stock valuation window (AffichageValorisationInventaireviewForm)
// receives and hands back, written from what its module and the inventory entry read and write.
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ValorisationInventaireUI
    {
        /// <summary>The date the valuation starts from.</summary>
        public DateTime? DtDebut { get; set; }

        /// <summary>True when the user cancelled the valuation before its end.</summary>
        public bool EstTraitementInterrompu { get; set; }
    }
}
