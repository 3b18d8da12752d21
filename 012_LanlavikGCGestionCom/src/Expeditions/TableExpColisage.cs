using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Classe TableExpColisage pour l'accès aux données
	/// </summary>
	public class TableExpColisage : TableBase
	{
		#region Propriétés

		/// <summary>
		/// Le nom de la table en base de données
		/// </summary>
		public override string Name
		{
			get { return "ExpColisage "; }
		}

		#endregion 

		/// <summary>
		/// Constructeur pour la création d'une table scope = TableBase
		/// </summary>
		/// <param name="aliasExpColisage"></param>
		public TableExpColisage(string aliasExpColisage): base(aliasExpColisage)
		{
			// The schema is set in the constructor so every instance of this table resolves
			// against SchemaGcGestCom.
			Schema = SchemaGcGestCom.Instance;
		}
	}
}
