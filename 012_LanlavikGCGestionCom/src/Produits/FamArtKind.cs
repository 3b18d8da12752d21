using System;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// No explicit values, so members are 0 to 3 in declaration order and inserting one shifts the
	/// rest.
	/// </summary>
	public enum FamArtKind
	{
		None,
		aVinAlc,
		aNonVinAlc,
		aTous,
		// named by the mixing entry's product lookup (no family restriction): all families under another name
		Indifferent = aTous,
		// named by the till settings' preferred-product choice (family type not given): another name of None
		Unknown = None,
		// named by the other-article purchase entry (the articles of the families that are not wine or alcohol): aNonVinAlc under another name
		Autres = aNonVinAlc,
	}
}
