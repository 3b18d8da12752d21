using System;
using Lanlavik.Data;

using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Fournit les données nécessaires dans la transformation de l'achat autre article en stock.
	/// </summary>
	public class FournisseurAchatAutreArticle : FournisseurAncetreMvtBase
	{
	}
}
