// Missing from the first commit, written from its caller (DepartTraçabiliteRules): the start of a
// traceability search, its kind and one detail per kind.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class DepartTraçabilite
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public TypeDepartTraçabiliteEnum TypeDepartTraçabilite { get; set; }
        [DataMember] public DepartTraçabiliteContenantAUneDate ContenantAUneDate { get; set; }
        [DataMember] public DepartTraçabiliteDocument Document { get; set; }
        [DataMember] public DepartTraçabiliteLotMatiereSeche LotMatiereSeche { get; set; }
        [DataMember] public DepartTraçabiliteLotMise LotMise { get; set; }
        [DataMember] public DepartTraçabiliteLotPdtAdditionnel LotPdtAdditionnel { get; set; }
        [DataMember] public DepartTraçabiliteLotPdtEntretien LotPdtEntretien { get; set; }
        [DataMember] public DepartTraçabiliteLotPdtOeno LotPdtOeno { get; set; }
        [DataMember] public DepartTraçabiliteParcelle Parcelle { get; set; }
        [DataMember] public DepartTraçabiliteSortie Sortie { get; set; }
    }
}
