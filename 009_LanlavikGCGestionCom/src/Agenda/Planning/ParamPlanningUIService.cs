namespace Lanlavik.GC.GestionCom.Agenda.Planning {
	using System;

	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.ServiceModel;

	/// <summary>
	/// Service de cache pour la récupaération des paramétres de gestion du Planning(Param des compteurs).
	/// </summary>
	public class ParamPlanningUIService : UIServiceEntityCacheBase<ParamPlanningUIService, Guid, ParamPlanning> {
		#region Protected Members

		/// <summary>
		/// The cache is scoped to the dossier and keyed by Guid, holding the single planning
		/// settings element loaded by ChargerElement.
		/// </summary>
		private static readonly CacheDescription<Guid, ParamPlanning> _paramPlanningCacheDescription = new CacheDescription<Guid, ParamPlanning>(ObjectScope.Dossier);

		/// <summary>
		/// Renvoi la description de cache statique (cf. CacheAttribute).
		/// </summary>
		protected override CacheDescription<Guid, ParamPlanning> GetCacheDescription() {
			return _paramPlanningCacheDescription;
		}

		/// <summary>
		/// Charge un élément.
		/// </summary>
		protected override BusinessResult<ParamPlanning> ChargerElement() {
			// The service result, including its errors, is returned as is, without being wrapped.
			return ServiceProviderHelper<IParamPlanningService>.Instance.ChargerParamPlanning();
		}

		#endregion Protected Members

	}
}
