using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Tools.Data;
namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Permet de décrire la table origine "Socie"
    /// </summary>
    public class TableSocieteInterop : TableBase
    {
        /// <summary>
        /// Source table name of the company data.
        /// </summary>
        public override string Name { get { return "Socie"; } }
        public TableSocieteInterop(string alias)
            : base(alias)
        {
            // Same shared Paradox schema as the other source tables.
            Schema = SchemaBase<SchemaParadox>.Instance;
        }
    }
}
