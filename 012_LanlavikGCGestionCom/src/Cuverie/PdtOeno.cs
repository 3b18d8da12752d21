// Missing from the first commit; members read by the cellar product rules of part 013 (PdtOenoRules),
// as ProduitOenologiqueDAL (part 006) loads them.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class PdtOeno
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Libelle { get; set; }
        [DataMember] public double? CoeffConversion { get; set; }
        [DataMember] public double? DoseHomologuee { get; set; }
        [DataMember] public double? DosePreconisee { get; set; }
        [DataMember] public Guid? FamPdtId { get; set; }
        [DataMember] public bool GestionStock { get; set; }
        [DataMember] public bool Inutilisable { get; set; }
        [DataMember] public double? SeuilAlerteStock { get; set; }
        [DataMember] public Guid? TypePdtOenoId { get; set; }
        [DataMember] public string UniteStockId { get; set; }
        [DataMember] public Guid UniteUtilPdtOenoId { get; set; }
    }
}
