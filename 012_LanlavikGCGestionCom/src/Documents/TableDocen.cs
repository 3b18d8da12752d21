/*
 * Describes the Docen table in the Paradox schema singleton, with the caller's alias passed to
 * TableBase.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Encaissement;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class TableDocen : TableBase
    {
        public override string Name
        {
            get
            {
                return "Docen";
            }
        }
        public TableDocen(string alias) : base(alias)
        {
            Schema = SchemaParadox.Instance;
        }
    }
}
