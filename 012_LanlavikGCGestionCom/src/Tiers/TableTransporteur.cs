using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    ///<summary>
    /// Définition de la table "Transporteur"
    ///</summary>
    public class TableTransporteur : TableBase
    {
        /// <summary>
        /// Nom de la table
        /// </summary>
        public override string Name
        {
            // This literal is the table name used with SchemaGcGestCom; it has to match the
            // database table exactly.
            get { return "Transporteur"; }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public TableTransporteur(string alias) : base(alias)
        {
            // Setting the schema in the constructor means every alias of this table belongs to the
            // same schema.
            Schema = SchemaGcGestCom.Instance;
        }
    }
}
