/*
 * Describes the #ExpDocumentSyntheseTmp table under the given alias, on the SchemaGcGestCom
 * schema; Name returns the leading # as part of the name.
 */
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public class TableExpDocumentSyntheseTmp : TableBase
    {
        public TableExpDocumentSyntheseTmp(string aliasSyntheseDoc)
            : base(aliasSyntheseDoc)
        {
            Schema = SchemaBase<SchemaGcGestCom>.Instance;
        }

        public override string Name
        {
            get
            {
                return "#ExpDocumentSyntheseTmp";
            }
        }
    }
}
