// GC's own UI entity (Lanlavik GC client): the data that the LigneProduitBase screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class LigneProduitBaseUI
    {
        public ProduitBaseUI Colonne1 { get; set; }
        public ProduitBaseUI Colonne2 { get; set; }
        public ProduitBaseUI Colonne3 { get; set; }
        public ProduitBaseUI Colonne4 { get; set; }
    }
}
