using System; 
using Lanlavik.GC.GestionCom.Tiers; 
using Lanlavik.GC.GestionCom.Produits; 
using Lanlavik.Data; 
using Lanlavik.GC.Common; 
 
namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Classe de recherche d'un fournisseur de perte pour un mouvement de stock
	/// </summary>
	public class FournisseurPerteMvtComptaMat : FournisseurAncetreMvtBase
	{
		#region Constructeurs


		/// <summary>
		/// Only forwards to the base constructor; the search for the loss supplier is inherited
		/// entirely from FournisseurAncetreMvtBase.
		/// </summary>
		public FournisseurPerteMvtComptaMat() : base(){}

		#endregion
	}
}
