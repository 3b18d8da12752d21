// Missing from the first commit, written from their callers (part 013 lookup-filter rules of the cellar products,
// part 006 DAL filters, part 015 lookups): the filters of the cellar product lookups. An unset criterion filters nothing.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class ProduitLookupFilter
    {
        [DataMember] public bool MasquerRaisins { get; set; }
        [DataMember] public bool FiltrerSurLiqueurExpedition { get; set; }
        [DataMember] public bool FiltrerSurLiqueurDeChaptalisation { get; set; }
        [DataMember] public bool FiltrerSurLiqueurDeTirage { get; set; }
        [DataMember] public bool FiltrerSurLies { get; set; }
        [DataMember] public bool FiltrerSurBVD { get; set; }
        [DataMember] public List<Guid> ListeVinAlcId { get; set; }
    }

    [DataContract]
    public partial class PdtOenoLookupFilter
    {
        [DataMember] public Guid? FamPdtId { get; set; }
        [DataMember] public bool GestionStock { get; set; }
        [DataMember] public Guid? TypePdtOenoId { get; set; }
        [DataMember] public string TypeTraitementPdtOenoId { get; set; }
        [DataMember] public bool InclureInutilisables { get; set; }
    }

    [DataContract]
    public partial class PdtAdditionnelLookupFilter
    {
        [DataMember] public bool GestionStock { get; set; }
        [DataMember] public TypePdtAdditionnelEnum? TypeProduitAdditionnel { get; set; }
        [DataMember] public Guid? FamilleProduitId { get; set; }
    }

    [DataContract]
    public partial class ProduitEntretienLookupFilter
    {
        [DataMember] public Guid? FamilleProduitId { get; set; }
        [DataMember] public bool GestionStock { get; set; }
        [DataMember] public Guid? TypePdtEntretienId { get; set; }
        [DataMember] public bool InclureInutilisable { get; set; }
    }
}
