/*
 * Maps the Produit table under SchemaGcGestCom.Instance, passing the given alias to TableBase.
 */
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class TableProduit : TableBase
    {
        public override string Name
        {
            get { return "Produit"; }
        }

        public TableProduit(string alias)
            : base(alias)
        {
            this.Schema = SchemaGcGestCom.Instance;
        }
    }
}
