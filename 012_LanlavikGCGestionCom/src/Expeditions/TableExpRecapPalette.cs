using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// The recap table is named "TableExpRecapPalette", with a Table prefix the other table names
    /// here do not have.
    /// </summary>
    public class TableExpRecapPalette : TableBase
    {
        /// <summary>
        /// Library, not table
        /// </summary>
        /// <discussion> Either it is not used by any table or it do not implement an Instance Property</discussion>
        public override string Name
        {
            get
            {
                return "TableExpRecapPalette";
            }
        }

        public TableExpRecapPalette(string alias)
            : base(alias)
        {
            Schema = SchemaBase<SchemaGcGestCom>.Instance;
        }
    }
}
