/*
 * Maps the table named TableArticleZoneLibreListe under SchemaParadox.Instance, passing the alias
 * to TableBase.
 */
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class TableArticleZoneLibreListe : TableBase
    {
        public override string Name
        {
            get { return "TableArticleZoneLibreListe"; }
        }

        public TableArticleZoneLibreListe(string alias)
            : base(alias)
        {
            this.Schema = SchemaParadox.Instance;
        }
    }
}
