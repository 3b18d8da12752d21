// GC's own UI entity (Lanlavik GC client): the data that the ProduitBase screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Produits
{
    public partial class ProduitBaseUI
    {
        public string CouleurValeurFiltreCatalogueCourante { get; set; }
        public ProduitBase ProduitBase { get; set; }
        public System.Nullable<Int32> OrdreAffichageCategorie { get; set; }
    }
}
