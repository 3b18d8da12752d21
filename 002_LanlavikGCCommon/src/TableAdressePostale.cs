namespace Lanlavik.GC.Common
{
	using System;
	using System.ComponentModel;
	using Lanlavik.CFGIP.General.Pdv.Entities;

    /// <summary>
    /// Description d'une table basé sur le schéma Commun pour les adresses postales
    /// </summary>
    public class TableAdressePostale : TableBase
    {
        /// <summary>
        /// Name
        /// </summary>
        public override string Name
        {
            get
            {
                return "AdrPostale";
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public TableAdressePostale(string alias) : base(alias)
        {
            // Places the table in the Commun schema; without an alias its SQL name is
            // [Commun].[AdrPostale].
            Schema = SchemaCommun.Instance;
        }
    }
}
