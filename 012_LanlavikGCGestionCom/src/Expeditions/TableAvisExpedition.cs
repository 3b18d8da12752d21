/*
 * Describes the AvisExpedition table under a caller-given alias, attached to the SchemaGcGestCom
 * schema instance set in the constructor.
 */
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public class TableAvisExpedition : TableBase
    {
        public override string Name
        {
            get
            {
                return "AvisExpedition";
            }
        }

        public TableAvisExpedition(string alias)
            : base(alias)
        {
            Schema = SchemaBase<SchemaGcGestCom>.Instance;
        }
    }
}
