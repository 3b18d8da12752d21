namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Table table entreprise
    /// </summary>
    public class TableEntreprise : TableBase
    {
        /// <summary>
        /// Nom de la table
        /// </summary>
        public override string Name { get { return "Entreprise"; } }

        /// <summary>
        /// Init contructeur pour création table
        /// </summary>
        /// <param name="alias">alias</param>
        public TableEntreprise(string alias)
            : base(alias)
        {
            // This schema fixes the prefix of parameter names: FieldDescription gives
            // @CFGIP_Entreprise_<field>.
            Schema = SchemaCFGIP.Instance;
        }
    }
}
