// GC's own UI entity (Lanlavik GC client): the data that the RepartitionProduit screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Produits.RepartitionProduit
{
    public partial class RepartitionProduitUI
    {
        public ProduitBase ProduitChampagne { get; set; }
    }
}
