using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Permet la gestion de la table Cuvee
    /// </summary>
    public class TableCuvee : TableBase
    {
        #region Propriétés

        /// <summary>
        /// Physical table name used when building queries.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Cuvee";
            }
        }
        #endregion

        #region Constructeur/destructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="alias">Alias pour la table</param>
        public TableCuvee(string alias)
            : base(alias)
        {
            // Set in the constructor so every alias is resolved against the GestCom schema.
            Schema = SchemaGcGestCom.Instance;
        }
        #endregion

    }
}
