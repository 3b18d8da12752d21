namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Table Adresse
    /// </summary>
    public class TableAdresseCFGIP : TableBase
    {
        /// <summary>
        /// Nom de la table
        /// </summary>
        public override string Name { get { return "Adresse"; } }

        /// <summary>
        /// Init contructeur pour création table
        /// </summary>
        /// <param name="alias">alias</param>
        public TableAdresseCFGIP(string alias)
            : base(alias)
        {
            // This schema fixes the prefix of parameter names: FieldDescription gives
            // @CFGIP_Adresse_<field>.
            Schema = SchemaCFGIP.Instance;
        }
    }
}
