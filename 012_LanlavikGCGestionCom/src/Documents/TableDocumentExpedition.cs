/*
 * Describes the DocumentExpedition table in the SchemaGcGestCom schema.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Expeditions;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class TableDocumentExpedition : TableBase
    {
        public override string Name
        {
            get
            {
                return "DocumentExpedition";
            }
        }
        public TableDocumentExpedition(string alias)
            : base(alias)
        {
            // Schema is set only after the base constructor has run, so TableBase cannot read it
            // during its own construction.
            Schema = SchemaGcGestCom.Instance;
        }
    }
}
