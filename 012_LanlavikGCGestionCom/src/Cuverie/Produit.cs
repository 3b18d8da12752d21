// Missing from the first commit, written from its callers (part 006 ProduitDAL): the product's colour, cuvée
// and the specifications (cahiers des charges) it follows.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie
{
    public partial class Produit
    {
        private List<Guid> cahiersCharges = new List<Guid>();

        [DataMember]
        public Guid? CouleurProduitId { get; set; }

        [DataMember]
        public Guid? CuveeId { get; set; }

        [DataMember]
        public List<Guid> CahiersCharges
        {
            get { return cahiersCharges ?? (cahiersCharges = new List<Guid>()); }
            set { cahiersCharges = value; }
        }
    }
}
