namespace Lanlavik.GC.Common
{
	using System;
	using System.ComponentModel;
	using System.Globalization;

	/// <summary>
	/// Description des informations communes d'un schéma
	/// </summary>
	/// <typeparam name="TSelf">Type du schéma à instancier</typeparam>
    public abstract class SchemaBase<TSelf> : IDBDescriptionElement where TSelf : SchemaBase<TSelf>, new()
	{
		/// <summary>
		/// One instance per concrete schema type, created by the static constructor before first
		/// use.
		/// </summary>
		private static readonly TSelf _instance;
		/// <summary>
		/// A single lock shared by all tables of a given schema type.
		/// </summary>
		private static readonly object _bolt;

		/// <summary>
		/// Nom de l'objet (schéma)
		/// </summary>
		public abstract string Name
		{
			get;
		}

		static SchemaBase()
		{
			_instance = new TSelf();
			_bolt = new object();
		}

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		protected SchemaBase() { }

		/// <summary>
		/// Instance du schéma
		/// </summary>
		public static TSelf Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// Retourne la table spécifiée
		/// </summary>
		/// <typeparam name="T">Type de la table</typeparam>
		/// <param name="schema">Schéma contenant la table</param>
		protected T GetTableInstance<T>(ref T table, IDBDescriptionElement schema) where T : TableBase, new()
		{
			// Double-checked creation: the unlocked test avoids taking the lock once the table
			// exists, and the test inside the lock stops two threads creating it twice. The
			// caller's field is written through the ref parameter.
			if (table == null)
			{
				lock (_bolt)
				{
					if (table == null)
					{
						table = new T();
						table.Schema = schema;
					}
				}
			}
			return table;
		}

		/// <summary>
		/// Nom SQL inclue dans des crochets
		/// </summary>
		public string SQLName
		{
			get
			{
				// Example: a schema named Commun gives [Commun].
				return string.Format(
					CultureInfo.InvariantCulture,
					"[{0}]",
					this.Name);
			}
		}
	}
}
