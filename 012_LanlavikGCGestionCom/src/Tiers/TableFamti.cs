/*
 * Maps a caller-chosen alias onto the source table "Famti", whose schema the constructor sets to
 * SchemaBase<SchemaParadox>.Instance.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Tools.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class TableFamti : TableBase
    {
        public override string Name { get { return "Famti"; } }

        public TableFamti(string alias)
            : base(alias)
        {
            Schema = SchemaBase<SchemaParadox>.Instance;
        }
    }
}
