/*
 * Maps a caller-chosen alias onto the source table "Trans". The constructor sets the schema to
 * SchemaBase<SchemaParadox>.Instance, so each instance reads through the Paradox schema.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Tools.Data;

namespace Lanlavik.GC.GestionCom.Tiers 
{
    /// <summary>
    /// Permet de décrire la table origine "Trans"
    /// </summary>
    public class TableTransporteurInterop : TableBase
    {
        public override string Name { get { return "Trans"; } }

        public TableTransporteurInterop(string alias)
            : base(alias)
        {
            Schema = SchemaBase<SchemaParadox>.Instance;
        }
    }
}
