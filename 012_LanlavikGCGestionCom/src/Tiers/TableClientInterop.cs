/*
 * Maps a caller-chosen alias onto the source table "clien", read through
 * SchemaBase<SchemaParadox>.Instance.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Tools.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class TableClientInterop : TableBase
    {
        public override string Name { get { return "clien"; } }

        public TableClientInterop(string alias)
            : base(alias)
        {
            Schema = SchemaBase<SchemaParadox>.Instance;
        }
    }
}
