/*
 * Maps the FamPdt table under SchemaGcGestCom.Instance, passing the given alias to TableBase.
 */
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class TableFamPdt : TableBase
    {
        public override string Name
        {
            get {return "FamPdt"; }
        }

        public TableFamPdt(string alias)
            : base(alias)
        {
            this.Schema = SchemaGcGestCom.Instance;
        }
    }
}
