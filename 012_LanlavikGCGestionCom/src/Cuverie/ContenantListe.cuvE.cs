// Members of the listed container read by LegendeRules.AppliquerLegende (InventaireDAL fills them from the container row).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public partial class ContenantListe
    {
        [DataMember] public Guid? TypeCuveId { get; set; }
        [DataMember] public bool? Stockage { get; set; }
        [DataMember] public bool? Vinification { get; set; }
    }
}
