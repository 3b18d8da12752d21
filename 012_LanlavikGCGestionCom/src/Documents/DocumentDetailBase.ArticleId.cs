// GC's own entity (Lanlavik GC), written from its caller (the shipment entry's transport note, which takes, for a packing line,
// the first document line of the same article that is not a footer line): a line's article (its product, null when the line
// has none loaded) and whether it is a footer line of the document (carriage cost, discount or deposit, not an article line).
using System;

namespace Lanlavik.GC.GestionCom.Documents
{
    public partial class DocumentDetailBase
    {
        public Guid? ArticleId
        {
            get { return Produit == null ? (Guid?)null : Produit.ProduitId; }
        }

        public bool IsDetailPied
        {
            get { return TypeLigne != DocumentCst.TypeDocumentDetailEnum.Ligne; }
        }
    }
}
