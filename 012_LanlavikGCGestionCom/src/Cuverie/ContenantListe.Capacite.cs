// Members of the listed container read by TraçabiliteRules and written by InventaireDAL's reader
// (columns Capacite, Hauteur).
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public partial class ContenantListe
    {
        [DataMember] public decimal Capacite { get; set; }
        [DataMember] public int? Hauteur { get; set; }
    }
}
