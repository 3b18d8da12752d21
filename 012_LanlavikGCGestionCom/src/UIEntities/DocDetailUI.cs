// GC's own UI entity: the members of a sales document's line that the till ticket's view (DocDetailUIView, part 015)
// reads and writes besides those of DocumentUI.cs.
namespace Lanlavik.GC.GestionCom.Documents
{
    public partial class DocDetailUI
    {
        /// <summary>The article code typed or scanned on the line, before the article is found.</summary>
        public string CodeArticle { get; set; }

        /// <summary>The article of the line as the till reads it (its price, weighing, publication).</summary>
        public Lanlavik.GC.GestionCom.Produits.ProduitBase ProduitBase { get; set; }
    }
}
