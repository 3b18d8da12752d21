// Members of the content-lines filter set by part 015's stock entry screens (bottling, tasting, contract work: the
// cellar-content lookups) and read by part 013 ContenuListeRules.FiltrerListeContenus: the product families, vintages,
// products and product types a content must have (an empty list restricts nothing), with their defaults (VPD), and the
// default of the container-group filter.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public partial class ContenuListeLookupFilter
    {
        private List<Guid> famPdts = new List<Guid>();
        private List<Guid> famPdtsVPD = new List<Guid>();
        private List<Guid> millesimes = new List<Guid>();
        private List<Guid> millesimesVPD = new List<Guid>();
        private List<Guid> produits = new List<Guid>();
        private List<string> typesProduit = new List<string>();

        [DataMember] public FiltreGroupeContenantEnum FiltreGroupeContenantVDP { get; set; }
        [DataMember] public List<Guid> FamPdts { get { return famPdts; } set { famPdts = value; } }
        [DataMember] public List<Guid> FamPdtsVPD { get { return famPdtsVPD; } set { famPdtsVPD = value; } }
        [DataMember] public List<Guid> Millesimes { get { return millesimes; } set { millesimes = value; } }
        [DataMember] public List<Guid> MillesimesVPD { get { return millesimesVPD; } set { millesimesVPD = value; } }
        [DataMember] public List<Guid> Produits { get { return produits; } set { produits = value; } }
        [DataMember] public List<string> TypesProduit { get { return typesProduit; } set { typesProduit = value; } }
    }
}
