using System;

#pragma warning disable 1591

using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Classe utilitaire contenant les champs
	/// des caractéristiques d'article, utilisés par les RGIteration
	/// </summary>
	public static class ProduitCaracteristiqueBaseRGChampCst
	{
		/// <summary>
		/// Code
		/// </summary>
		public static readonly string Code = "Code";
		/// <summary>
		/// Libellé
		/// </summary>
		public static readonly string Libelle = "Libelle";
	}

	/// <summary>
	/// Classe utilitaire permettant de définir les colonnes retournées par les requêtes
	/// des caractéristiques d'articles, pour les instances des RGIteration
	/// </summary>
	public class ProduitCaracteristiqueBaseRGIteration : RGIterationBase
	{
		/// <summary>
		/// Nom donné à l'itération
		/// </summary>
		public override string Nom { get { return "ProduitCaracteristiqueBaseRGIteration"; } }

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="alias">Alias correspondant à la table TableProduitCaracteristique</param>
		public ProduitCaracteristiqueBaseRGIteration(string alias)
		{
			// The alias ties each field to one instance of the table, so the same table can be
			// joined twice under different aliases.
			var tableProduitCaracteristique = new TableProduitCaracteristique(alias);
			RGChampBase chpBase;

			//Code
			chpBase = new RGChampBase() {
				NomId = ProduitCaracteristiqueBaseRGChampCst.Code,
				ChampBDD = new FieldDescription("Code", tableProduitCaracteristique),
			};
			// Each NomId must be one of the ProduitCaracteristiqueBaseRGChampCst constants, so
			// callers find the field by that name. The second argument to FieldDescription is the
			// database column.
			Champs.Add(chpBase);

			//Libelle
			chpBase = new RGChampBase() {
				NomId = ProduitCaracteristiqueBaseRGChampCst.Libelle,
				ChampBDD = new FieldDescription("Libelle", tableProduitCaracteristique),
			};
			// Champs ends up holding Code then Libelle, in the order they were added.
			Champs.Add(chpBase);
		}
	}
}

#pragma warning restore 1591
