using System;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.Common.DefDossierParticulier;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.FlagStock;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.SystemesUtilisation;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom
{
	public class SynchroArticleService : ISynchroArticleService
	{
		/// <summary>
		/// Sauvegarde le produit en base
		/// </summary>
		/// <param name="produit">Produit</param>
		/// <param name="gestionErreurs">BusinessResult</param>
		public void SauverProduit(ProduitBase produit, out BusinessResult gestionErreurs)
		{
			// This only forwards to the article interop service; the errors come back through
			// gestionErreurs without being changed.
			ArticleInteropServiceProxy.Instance.SauverProduit(produit, out gestionErreurs);
		}

		/// <summary>
		/// Supprimer en base le produit indiqué
		/// </summary>
		/// <param name="produitId">Identifiant du produit à supprimer</param>
		/// <param name="gestionErreurs">BusinessResult</param>
		public void SupprimerProduit(Guid produitId, out BusinessResult gestionErreurs)
		{
			// This only forwards the deletion; the caller must check gestionErreurs for failure.
			ArticleInteropServiceProxy.Instance.SupprimerProduit(produitId, out gestionErreurs);
		}
	}
}
