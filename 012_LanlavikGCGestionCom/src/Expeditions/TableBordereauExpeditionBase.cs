using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Internal, so only this assembly can reference the shipping slip table.
    /// </summary>
    internal class TableBordereauExpeditionBase : TableBase
    {
        /// <summary>
        /// Library, not table
        /// </summary>
        /// <discussion> Either it is not used by any table or it do not implement an Instance Property</discussion>
        public override string Name
        {
            get
            {
                return "BordereauExpedition";
            }
        }

        public TableBordereauExpeditionBase(string alias)
            : base(alias)
        {
            Schema = SchemaBase<SchemaGcGestCom>.Instance;
        }
    }
}
