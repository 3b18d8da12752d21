// Missing from the first commit: the product constants that the GestionCom entities type their
// properties with. Only the enums this part's entities name are declared; their values (and the
// codes they stand for) come with the parts that read them.
namespace Lanlavik.GC.GestionCom.Produits
{
    public static partial class ProduitCst
    {
        /// <summary>Notion that an element of a product code composition stands for.</summary>
        public enum CompoCodeNotion
        {
        }

        /// <summary>Where a bill of materials is taken out.</summary>
        public enum NomencSortie
        {
        }
    }
}
