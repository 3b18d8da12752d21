using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Classe TableExpArticleAssocie pour l'accès aux données
	/// </summary>
	public class TableExpArticleAssocie: TableBase
	{
		/// <summary>
		/// Le nom de la table en base de données
		/// </summary>
		public override string Name
		{
			// Table name as used in queries; an alias from the constructor distinguishes several
			// uses of it.
			get { return "ExpArticleAssocie"; }
		}

		/// <summary>
		/// Constructeur pour la création d'une table scope = TableBase
		/// </summary>
		/// <param name="alias"></param>
		public TableExpArticleAssocie(string alias) : base(alias)
		{
			// Unlike the other expedition tables, this table is bound to the SchemaParadox schema
			// instead of SchemaGcGestCom.
			Schema = SchemaParadox.Instance;
		}
	}
}
