/*
 * Maps the table named Artic under SchemaParadox.Instance, passing the given alias to TableBase.
 */
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class TableArticle : TableBase
    {
        public override string Name
        {
            get { return "Artic"; }
        }

        public TableArticle(string alias) : base(alias)
        {
            this.Schema = SchemaParadox.Instance;
        }
    }
}
