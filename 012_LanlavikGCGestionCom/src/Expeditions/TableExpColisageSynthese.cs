using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Names a packing synthesis table of the shared sales schema; the table is used under the
    /// alias passed to the constructor.
    /// </summary>
    public class TableExpColisageSynthese : TableBase
    {
        /// <summary>
        /// Library, not table
        /// </summary>
        /// <discussion> Either it is not used by any table or it do not implement an Instance Property</discussion>
        public override string Name
        {
            get
            {
                return "ExpColisageSynthese";
            }
        }

        public TableExpColisageSynthese(string alias)
            : base(alias)
        {
            // Every table class here binds to the same schema singleton.
            Schema = SchemaBase<SchemaGcGestCom>.Instance;
        }
    }
}
