namespace Lanlavik.GC.Common
{
    /// <summary>
    /// CFGIP schéma
    /// </summary>
    public class SchemaCFGIP : SchemaBase<SchemaCFGIP>
    {
        /// <summary>Property Name</summary>
        /// <returns>Name</returns>
        public override string Name { get { return "CFGIP"; } }
    }
}
