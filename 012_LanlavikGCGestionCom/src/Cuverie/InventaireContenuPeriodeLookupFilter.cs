// Missing from the first commit, written from its caller (part 006 InventaireDAL.DonnerContenusIdsParInventaireContenuLookupFilter):
// the criteria of a search for contents over a period (both bounds optional), of products, vintages and containers (empty
// lists: no criterion), leaving out the empty fillings or not.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    [DataContract]
    public partial class InventaireContenuPeriodeLookupFilter
    {
        public InventaireContenuPeriodeLookupFilter()
        {
            ProduitIds = new List<Guid>();
            MillesimeIds = new List<Guid>();
            ContenantIds = new List<Guid>();
        }

        [DataMember] public DateTime? DtDebut { get; set; }
        [DataMember] public DateTime? DtFin { get; set; }
        [DataMember] public List<Guid> ProduitIds { get; set; }
        [DataMember] public List<Guid> MillesimeIds { get; set; }
        [DataMember] public List<Guid> ContenantIds { get; set; }
        [DataMember] public bool TypeRemplissageVide { get; set; }
    }
}
