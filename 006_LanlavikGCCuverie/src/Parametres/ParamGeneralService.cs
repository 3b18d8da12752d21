using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Parametres;

namespace Lanlavik.GC.Cuverie.Parametres
{
	/// <summary>
	/// General cellar settings; the DAL fills the result passed in, so failures come back through
	/// it.
	/// </summary>
	public class ParamGeneralService : Lanlavik.ServiceModel.ServiceBase, IParamGeneralService
	{
		/// <summary>
		/// Récupère les paramètres généraux de cuverie.
		/// </summary>
		/// <param name="br">resultat de l'opération</param>
		/// <returns>Paramètres généraux de cuverie</returns>
		public ParamGeneral ChargerParamGeneral(out BusinessResult br)
		{
			br = new BusinessResult();	
			return Lanlavik.GC.Cuverie.Parametres.DAL.ParamGeneralDAL.ChargerParamGeneral(br);
		}

		/// <summary>
		/// Sauvegarder les paramètres généraux de cuverie.
		/// </summary>
		/// <param name="paramGeneral">paramètres généraux de cuverie</param>
		public void SauverParamGeneral(ParamGeneral paramGeneral, out BusinessResult br)
		{
			br = new BusinessResult();			
			Lanlavik.GC.Cuverie.Parametres.DAL.ParamGeneralDAL.ModifierParamGeneral(paramGeneral, br);						
		}

		/// <summary>
		/// Récupère le mode de fonctionnement par défaut
		/// </summary>
		/// <returns>Le mode de fonctionnement par défaut</returns>
		public BusinessResult<FenetreParDefautCuverieEnum> ChargerFenetreParDefautCuverie()
		{
			BusinessResult<FenetreParDefautCuverieEnum> brRetour = new BusinessResult<FenetreParDefautCuverieEnum>();

			BusinessResult br;
			ParamGeneral param = this.ChargerParamGeneral(out br);
			brRetour.Merge(br);
			// When loading fails or no settings exist, the value is left at the enum default.
			if (brRetour.IsSuccess && param != null)
			{
				brRetour.Value = param.Fenetre;
			}
			return brRetour;
		}
	}
}
