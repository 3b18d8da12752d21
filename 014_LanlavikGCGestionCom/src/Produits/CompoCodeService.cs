using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits.DAL;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// WCF-facing service for code compositions. Each call creates a fresh BusinessResult that the
	/// DAL fills.
	/// </summary>
	public class CompoCodeService : Lanlavik.ServiceModel.ServiceBase, ICompoCodeService
    {
		/// <summary>
		/// Test l'exitance d'une composition de code avec la notion précisée.
		/// </summary>
		/// <param name="notion">Notion à rechercher</param>
		/// <param name="businessResult">Message d'erreur</param>
		/// <returns>Indique s'il existe au moins une composition de code avec la notion pécisée</returns>		
		public bool CompositionCodeAvecNotion(ProduitCst.CompoCodeNotion notion, out BusinessResult businessResult)
		{
			businessResult = new BusinessResult();
			return CompoCodeDAL.CompositionCodeAvecNotion(notion, businessResult);
		}

		/// <summary>
		/// Renvoie la liste des compositions de code.
		/// </summary>
		/// <param name="businessResult">Message d'erreur</param>
		/// <returns>Liste des compositions de code</returns>
		public List<CompoCodeElement> CompositionCode(out BusinessResult businessResult)
		{
			businessResult = new BusinessResult();
			return CompoCodeDAL.CompositionCode(businessResult);
		}
	}
}
