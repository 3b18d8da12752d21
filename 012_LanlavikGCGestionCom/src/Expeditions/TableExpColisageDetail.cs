using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Classe TableExpColisageDetail pour l'accès aux données
	/// </summary>
	public class TableExpColisageDetail : TableBase
	{
		#region Propriétés
		/// <summary>
		/// Le nom de la table en base de données
		/// </summary>
		public override string Name
		{
			get { return "ExpColisageDetail"; }
		}

		#endregion 

		/// <summary>
		/// Constructeur pour la création d'une table scope = TableBase
		/// </summary>
		/// <param name="aliasExpColisageDetail"></param>
		public TableExpColisageDetail(string aliasExpColisageDetail) : base(aliasExpColisageDetail)
		{
			// Same schema as ExpColisage, so both tables can appear in one query under their own
			// aliases.
			Schema = SchemaGcGestCom.Instance;
		}
	}
}
