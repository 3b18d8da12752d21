// GC's own UI entity (Lanlavik GC client), written from its caller (the shipment entry's transport note, which matches a
// packing line with the document line of its article): the packing line's article, its product.
using System;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class ColisageUI
    {
        public Guid? ArticleId
        {
            get { return ProduitId; }
        }
    }
}
