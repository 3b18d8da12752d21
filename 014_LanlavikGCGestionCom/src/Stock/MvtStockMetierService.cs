using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Stock.DAL;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// PerCall gives each request a new instance, so no state is kept between calls. Exception
	/// details are sent to clients in faults.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, IncludeExceptionDetailInFaults = true)]
	public class MvtStockMetierService : ServiceBase, IMvtStockMetierService
	{
		/// <summary>
		/// permet de sauvegarder un detail d'un mouvement en base.
		/// </summary>
		/// <param name="unMvtMetierDetailId">l'id du detail mouvement à sauvegarder</param>
		/// <returns>résultat du service</returns>
		public BusinessResult SauverMvtStockMetierDetail(Guid unMvtMetierDetailId)
		{
			var businessResult = MvtStockMetierDAL.AjouterMvtStockMetierDetail(unMvtMetierDetailId);
			// Any violation from the data layer gets a generic save-failure error added, so the
			// caller always sees a known error kind alongside the detailed ones.
			if (businessResult.HasViolations())
			{
				businessResult.AddError(BusinessErrorKindsGestionCom.ErreursMvtDiversAncetreDetail.SauvergardeMVtDiversAncetreDetailEchec,
					BusinessErrorResGestionCom.ErreursMvtDiversAncetreDetail.SauvergardeMVtDiversAncetreDetailEchec);
			}

			return businessResult;
		}

		/// <summary>
		/// permet de supprimer un detail d'un mouvement en base.
		/// </summary>
		/// <param name="mvtStockMetierDetailId">l'id du detail mouvement à supprimer</param>
		/// <param name="mvtStockId">l'id du header du mouvement à supprmer (optionnel)</param>
		/// <param name="enModeSuppression">indique s'il faut  ajouter les mouvement à la liste des mouvements à supprimer</param>
		/// <returns>résultat du service</returns>
		public BusinessResult SupprimerMvtStockMetierDetail(Guid mvtStockMetierDetailId, Guid? mvtStockId, bool enModeSuppression)
		{
			// The single id is wrapped in a list so that single and list deletion share one
			// data-layer path and the same failure error.
			var businessResult = MvtStockMetierDAL.Supprimer(new List<Guid> { mvtStockMetierDetailId }, mvtStockId, enModeSuppression);
			if (businessResult.HasViolations())
			{
				businessResult.AddError(BusinessErrorKindsGestionCom.ErreursMvtDiversAncetreDetail.SuppressionMVtDiversAncetreDetailEchec,
					BusinessErrorResGestionCom.ErreursMvtDiversAncetreDetail.SuppressionMVtDiversAncetreDetailEchec);
			}

			return businessResult;
		}

		/// <summary>
		/// permet de supprimer la liste de détail de mouvement en base.
		/// </summary>
		/// <param name="listeMvtStockMetierDetailId">liste d'identifiant des details de mouvement à supprimer</param>
		/// <param name="mvtStockId">l'id du header du mouvement à supprmer (optionnel)</param>
		/// <param name="enModeSuppression">indique s'il faut  ajouter les mouvement à la liste des mouvements à supprimer</param>
		/// <returns>résultat du service</returns>
		public static BusinessResult SupprimerListeMvtStockMetierDetail(List<Guid> listeMvtStockMetierDetailId, Guid? mvtStockId = null, bool enModeSuppression = true)
		{
			// mvtStockId may be null. enModeSuppression decides whether the movements are also
			// added to the list of movements to delete.
			var businessResult = MvtStockMetierDAL.Supprimer(listeMvtStockMetierDetailId, mvtStockId, enModeSuppression);
			if (businessResult.HasViolations())
			{
				businessResult.AddError(BusinessErrorKindsGestionCom.ErreursMvtDiversAncetreDetail.SuppressionMVtDiversAncetreDetailEchec,
					BusinessErrorResGestionCom.ErreursMvtDiversAncetreDetail.SuppressionMVtDiversAncetreDetailEchec);
			}

			return businessResult;
		}

		/// <summary>
		/// supprimer la liste de stock metier detail contenant de la cuverie, utilisée par le nettoyage de temporaire
		/// </summary>
		/// <param name="listeMvtStockId">id des stock métier</param>
		/// <returns>result</returns>
		public static BusinessResult SupprimerListeMvtStockDetailContenantCuverie(List<Guid> listeMvtStockId)
		{
			// Unlike the other deletions, no extra failure error is added here, so callers get
			// only what the data layer reports.
			return MvtStockMetierDAL.SupprimerListeMvtStockDetailContenantCuverie(listeMvtStockId);
		}

		/// <summary>
		/// permet de sauvegarder un detail de contenant en base.
		/// </summary>
		/// <param name="mvtStockMetierDetailContenant">une instance de detail de contenant à sauvegarder</param>
		/// <returns>résultat du service</returns>
		public BusinessResult SauverMvtStockMetierDetailContenant(MvtStockMetierDetailContenant mvtStockMetierDetailContenant)
		{
			// The same save-failure error kind as for a movement detail is added, so callers
			// cannot tell the two failures apart by kind.
			var businessResult = MvtStockMetierDAL.AjouterMvtStockMetierDetailContenant(mvtStockMetierDetailContenant);
			if (businessResult.HasViolations())
			{
				businessResult.AddError(BusinessErrorKindsGestionCom.ErreursMvtDiversAncetreDetail.SauvergardeMVtDiversAncetreDetailEchec,
					BusinessErrorResGestionCom.ErreursMvtDiversAncetreDetail.SauvergardeMVtDiversAncetreDetailEchec);
			}

			return businessResult;
		}

		/// <summary>
		/// Ajoute la liste d'élements mvtStockMetierDetail dont les id sont dans la liste à la liste de mouvements détails à supprimer.
		/// </summary>
		/// <param name="listeId">liste d'id d'éléments mvtStockMetierDetail à supprimer</param>
		/// <returns>résultat du service</returns>
		public static BusinessResult AjouterListeMvtStockMetierDetail(HashSet<Guid> listeId)
		{
			// A HashSet is taken, so duplicate ids are already removed before they reach the data
			// layer.
			return MvtStockMetierDAL.AjouterListeMvtStockMetierDetail(listeId);
		}
	}
}
