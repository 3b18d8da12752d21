namespace Lanlavik.GC.Common
{
	using System.ComponentModel;
	using System;

    /// <summary>
    /// Description d'une table basé sur le schéma Commun pour les sociétés
    /// </summary>
    internal class TableSociete : TableBase
    {
        /// <summary>
        /// Name
        /// </summary>
        public override string Name
        {
            get
            {
                return "SocieteGC";
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public TableSociete(string alias) : base(alias)
        {
            // Same schema assignment as TableAdressePostale; with no alias its SQL name is
            // [Commun].[SocieteGC].
            Schema = SchemaCommun.Instance;
        }
    }
}
