using System;

namespace Lanlavik.GC.GestionCom.Concerto
{
	/// <summary>
	/// Constantes pour Concerto.
	/// </summary>
	public static class ConcertoConst
	{
		/// <summary>
		/// Mode d'émission dans Concerto.
		/// </summary>
		public static readonly string CONCERTO_EMISSION_MODE = "EDI";
		/// <summary>
		/// Nature de l'émission dans Concerto.
		/// </summary>
		public static readonly string CONCERTO_EMISSION_NATURE = "BROUILLON";
		/// <summary>
		/// Action de l'émission dans Concerto.
		/// </summary>
		public static readonly string CONCERTO_EMISSION_ACTION = "CONTROLE";
		/// <summary>
		/// La version de schéma à utiliser.
		/// </summary>
		public static readonly string CONCERTO_VERSION_SCHEMA = "V3-5";
		/// <summary>
		/// Codification des booléens.
		/// </summary>
		public static readonly string CONCERTO_CODE_BOOL_TRUE = "OUI";
		/// <summary>
		/// Codification des booléens.
		/// </summary>
		public static readonly string CONCERTO_CODE_BOOL_FALSE = "NON";
	}
}
