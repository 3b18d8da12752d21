/*
 * Maps the ProduitCaracteristique table under SchemaParadox.Instance, passing the given alias to
 * TableBase.
 */
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class TableProduitCaracteristique : TableBase
    {
        public override string Name
        {
            get { return "ProduitCaracteristique"; }
        }

        public TableProduitCaracteristique(string alias)
            : base(alias)
        {
            this.Schema = SchemaParadox.Instance;
        }
    }
}
