using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe permettant de construire les informations pour les enregistrements AppInsight
    /// </summary>
    public class AppInsightInformation
	{
		/// <summary>
		/// The dictionary is created once and has no setter; callers add properties to it rather
		/// than replacing it.
		/// </summary>
		private readonly Dictionary<string, string> _dicoProprieteValeur = new Dictionary<string, string>();

		public string NomEvenement { get; set; }

		public Dictionary<string, string> DicoProprieteValeur
		{
			get { return _dicoProprieteValeur; }
		}
	}
}
