using System;
using System.Collections.Generic;

namespace Lanlavik.GC.ComptaMat.Parametre
{
	/// <summary>
	/// Classe stockant les listes de saisie d'un vin alcool.
	/// </summary>
	public class INAOVinAlcListe
	{
		/// <summary>
		/// The list starts empty, so the tree binding never sees null, even before anything is
		/// loaded.
		/// </summary>
		private List<TypeVinAlc> _typesVinsAlc = new List<TypeVinAlc>();

		/// <summary>
		/// Types de vins : aoc vin effervescent, ...
		/// </summary>
		public List<TypeVinAlc> TypesVinAlc
		{
			get
			{
				return _typesVinsAlc;
			}
			// The setter is private, so callers must fill this list in place rather than replace
			// it.
			private set
			{
				_typesVinsAlc = value;
			}
		}

		/// <summary>
		/// Filtre pour la recherche des produits.
		/// </summary>
		public string Filtre { get; set; }

		/// <summary>
		/// Dans la modale INAOVinAlcListeForm permet de filtre les résultats en fonction des communes de productions de l'exploitation.
		/// </summary>
		public bool FiltrerSurCommune { get; set; }

	}
}
