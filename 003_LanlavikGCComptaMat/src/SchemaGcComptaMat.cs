using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat
{
    /// <summary>
    /// Schema du module GC Compta Mat
    /// </summary>
    public class SchemaGcComptaMat : SchemaBase<SchemaGcComptaMat>
    {

        /// <summary>
        /// This string identifies the schema and must stay stable for anything that looks it up by
        /// name.
        /// </summary>
        public override string Name
        {
            get { return "GcComptaMat"; }
        }
    }
}
