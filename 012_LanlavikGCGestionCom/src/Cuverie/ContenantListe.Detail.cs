// Members of ContenantListe that part 006 InventaireDAL and part 013 ContenantListeRules read and write: its technical detail,
// loaded when ContenantListeInfosAChargerEnum.Detail is asked for.
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public partial class ContenantListe
    {
        [DataMember] public ContenantListeDetail Detail { get; set; }
    }
}
