namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Table TableEntrepriseDescription
    /// </summary>
    public class TableEntrepriseDescription : TableBase
    {
        /// <summary>
        /// Nom de la table
        /// </summary>
        public override string Name { get { return "EntrepriseDescription"; } }

        /// <summary>
        /// Init contructeur pour création table
        /// </summary>
        /// <param name="alias">alias</param>
        public TableEntrepriseDescription(string alias)
            : base(alias)
        {
            // This schema fixes the prefix of parameter names: FieldDescription gives
            // @CFGIP_EntrepriseDescription_<field>.
            Schema = SchemaCFGIP.Instance;
        }
    }
}
