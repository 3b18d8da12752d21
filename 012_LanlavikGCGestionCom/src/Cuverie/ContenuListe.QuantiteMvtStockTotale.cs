// Members of the listed content read by TraçabiliteRules and TempsPassageRules, and written by
// InventaireDAL's reader (columns TypeProduitId, DtModif; StadeId from the content's stage): a listed content
// is a content (IContenu) as it stands at a date.
using Lanlavik.GC.Cuverie.Traçabilite;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public partial class ContenuListe : IContenu
    {
        [DataMember] public decimal QuantiteMvtStockTotale { get; set; }
        [DataMember] public System.Guid? StadeId { get; set; }
        [DataMember] public string TypeProduitId { get; set; }
        [DataMember] public System.DateTime? DateModification { get; set; }

        /// <summary>Room left in the container: its capacity less the current quantity.</summary>
        public decimal CalculerCapaciteRestante()
        {
            return ContenantListe.Capacite - (QuantiteInitiale + QuantiteEcartTotale + QuantiteMvtStockTotale);
        }
    }
}
