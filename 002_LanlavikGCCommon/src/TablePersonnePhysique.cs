namespace Lanlavik.GC.Common
{
    /// <summary>
    /// TablePersonnePhysique
    /// </summary>
    public class TablePersonnePhysique : TableBase
    {
        /// <summary>
        /// Nom de la table
        /// </summary>
        public override string Name { get { return "PersonnePhysique"; } }

        /// <summary>
        /// Init contructeur pour création table
        /// </summary>
        /// <param name="alias">alias</param>
        public TablePersonnePhysique(string alias)
            : base(alias)
        {
            // This schema fixes the prefix of parameter names: FieldDescription gives
            // @CFGIP_PersonnePhysique_<field>.
            Schema = SchemaCFGIP.Instance;
        }
    }
}
