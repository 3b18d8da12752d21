using System.Collections.Generic;

namespace Lanlavik.GC.Common
{
	/// <summary>
	/// Classe permettant de construire les informations pour les métriques AppInsight
	/// </summary>
	public class AppInsightMetrique
	{
		/// <summary>
		/// The dictionary is created once and has no setter; callers fill it in place.
		/// </summary>
		private readonly Dictionary<string, string> _dicoProprieteValeur = new Dictionary<string, string>();

		public string NomMetrique { get; set; }

		/// <summary>
		/// The value is a double, so counts and durations are both sent in this field.
		/// </summary>
		public double ValeurMetrique { get; set; }

		public Dictionary<string, string> DicoProprieteValeur
		{
			get { return _dicoProprieteValeur; }
		}
	}
}
