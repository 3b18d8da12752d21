// Missing from the first commit; members read by the cellar product rules of part 013 (ProduitAdditionnelRules),
// as ProduitAdditionnelDAL (part 006) loads them.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public partial class PdtAdditionnel
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Libelle { get; set; }
        [DataMember] public Guid? FamilleProduitId { get; set; }
        [DataMember] public bool GestionStock { get; set; }
        [DataMember] public double? SeuilAlerteStock { get; set; }
        [DataMember] public bool Inutilisable { get; set; }
    }
}
