using Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.CentresAnalytiques;
using Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Journaux;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Parametrages;
using Lanlavik.GC.Common.Parametrages.GuidesTenueComptable;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.GestionCom.Stock;
using System;

namespace Lanlavik.GC.GestionCom.Compta
{
	/// <summary>
	/// Classe responsabel d'apporter les données necessaire aux regles de gestion.
	/// </summary>
	public class ExoComptaMatRulesDataProviderUI : IExoComptaMatRulesDataProvider
	{
		#region Propriétés

		private IObjectProvider _moduleAppelant;

		/// <summary>
		/// Module appelant 
		/// </summary>
		private IObjectProvider ModuleAppelant
		{
			// Set once in the constructor and never changed; every data request goes through this
			// module's InstanceFor.
			get { return _moduleAppelant; }
		}

		#endregion Propriétés

		#region Méthodes Constructeurs

		/// <summary>
		/// Constructeur de la classe.
		/// </summary>
		/// <param name="moduleAppelant">Module appelant.</param>
		public ExoComptaMatRulesDataProviderUI(IObjectProvider moduleAppelant)
		{
			_moduleAppelant = moduleAppelant;
		}
		#endregion Méthodes Constructeurs

		#region Méthodes publiques

		/// <summary>
		/// Méthode de récupérations des depots societes.
		/// </summary>
		/// <param name="entrepriseFacturanteId">Identifiant de l'entreprise facturante.</param>
		/// <param name="depotId">Identifiant du dépôt.</param>
		/// <returns>Le dépot.</returns>
		public BusinessResult<DepotSociete> DonnerDepotSociete(Guid entrepriseFacturanteId, Guid depotId)
		{
			BusinessResult<DepotSociete> result = new BusinessResult<DepotSociete>();
			BusinessResult brDepotSociete;
			// The element is produced together with an out result; it is kept only when that
			// result is a success, otherwise Value stays at its default.
			var value = ModuleAppelant.InstanceFor<StockDataProvider>().DepotSocieteUIService.DonnerElementParEntityKey(entrepriseFacturanteId, depotId, out brDepotSociete);
			result.Merge(brDepotSociete);

			if (result.IsSuccess)
			{
				result.Value = value;
			}

			return result;
		}

		/// <summary>
		/// Méthode de récupération des exercices comptamats.
		/// </summary>
		/// <param name="codeSociete">Code société.</param>
		/// <param name="dateExercice">Date de l'exercice.</param>
		/// <returns>Exercice comptamat.</returns>
		public BusinessResult<ExoComptaMat> DonnerExerciceComptaMatADate(string codeSociete, DateTime dateExercice)
		{
			// Passes straight through; the result and any violations come from the UI service
			// unchanged.
			return ModuleAppelant.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceComptaMatADate(codeSociete, dateExercice);
		}

		/// <summary>
		/// Méthode de récupérations des entreprise facturante.
		/// Elle appele le cache correspondant.
		/// </summary>
		/// <param name="entrepriseFacturanteId">Identifiant de l'entreprise facturante du compte tiers FOP.</param>
		/// <returns>Entreprise facturante.</returns>
		public BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturante(Guid entrepriseFacturanteId)
		{
			// Passes straight through to the billing company UI service, which the summary
			// describes as cache-backed.
			return ModuleAppelant.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(entrepriseFacturanteId);
		}

		/// <summary>
		/// Méthode de récupérations des entrfisc.
		/// Elle appele le cache correspondant.
		/// </summary>
		/// <param name="entrFiscId">Identifiant de l'entrfisc.</param>
		/// <returns>Entrepfisc.</returns>
		public BusinessResult<Lanlavik.GC.ComptaMat.Parametre.EntrFisc> DonnerEntrFisc(Guid entrFiscId)
		{
            // Reached through the accounting parameter data provider, not straight through the
            // calling module.
            return ModuleAppelant.InstanceFor<ParametreComptaMatDataProvider>().EntrFiscUIService.DonnerElement(entrFiscId);
		}
        #endregion
    }
}
