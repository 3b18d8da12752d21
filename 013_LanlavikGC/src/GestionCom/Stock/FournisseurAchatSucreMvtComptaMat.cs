using System;

using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Fournisseur de donnees pour la transformation d'un achat de sucre en mouvement de comptabilité matière
	/// </summary>
	public class FournisseurAchatSucreMvtComptaMat : FournisseurAncetreMvtBase
	{			
	}
}
