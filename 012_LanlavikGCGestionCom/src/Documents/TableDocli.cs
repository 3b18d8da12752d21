/*
 * Describes the Docli table in the Paradox schema singleton, with the caller's alias passed to
 * TableBase.
 */
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class TableDocli : TableBase
    {
        public override string Name
        {
            get
            {
                return "Docli";
            }
        }
        public TableDocli(string alias) : base(alias)
        {
            Schema = SchemaParadox.Instance;
        }
    }
}
