// GC's own UI entity (Lanlavik GC client): the data that the MisesBtAddition screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common.SaisiesMetier;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class MisesBtAdditionUI
    {
        public TypeAdditionEnum TypeAddition { get; set; }
        public List<MisesBtLiqueur> Liqueurs { get; set; } = new List<MisesBtLiqueur>();
        public List<MisesBtProduitAdditionnel> ProduitsAdditionnels { get; set; } = new List<MisesBtProduitAdditionnel>();
    }
}
