// Missing from the first commit, written from its callers (part 013 ProduitEntretienRules/Transformation,
// part 006 ProduitEntretienDAL, which loads it): a cleaning product of the cellar.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class ProduitEntretien
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string Libelle { get; set; }
        [DataMember] public string UniteStockId { get; set; }
        [DataMember] public Guid? FamilleProduitId { get; set; }
        [DataMember] public bool Inutilisable { get; set; }
        [DataMember] public Guid? TypePdtEntretienId { get; set; }
        [DataMember] public bool GestionStock { get; set; }
        [DataMember] public double? SeuilAlerteStock { get; set; }
    }
}
