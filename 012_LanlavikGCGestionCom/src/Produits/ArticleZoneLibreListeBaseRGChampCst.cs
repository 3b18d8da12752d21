/*
 * String constants holding the Code and Libelle field identifiers.
 */
namespace Lanlavik.GC.GestionCom.Produits
{
    public static class ArticleZoneLibreListeBaseRGChampCst
	{
		public static readonly string Code = "Code";
		public static readonly string Libelle = "Libelle";
	}
}
