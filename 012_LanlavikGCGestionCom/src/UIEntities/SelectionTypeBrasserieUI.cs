// GC's own UI entity (Lanlavik GC client): the data that the SelectionTypeBrasserie screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    public partial class SelectionTypeBrasserieUI
    {
        public TypeBrasserie TypeBrasserie { get; set; }
    }
}
