using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Stock.DAL;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Each method creates a new BusinessResult and lets the data layer fill it, so errors are
	/// reported through the out parameter, not by exceptions from this class.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, IncludeExceptionDetailInFaults = true)]
	public class RegCaveParamDomaineService : ServiceBase, IRegCaveParamDomaineService
	{
		/// <summary>
		/// Charge l'objet RegCaveParamDomaine et le retourne
		/// </summary>
		public RegCaveParamDomaine ChargerRegCaveParamDomaine(out BusinessResult businessResult)
		{
			businessResult = new BusinessResult();
			// If loading fails, the returned object may be unusable, so callers must check
			// businessResult before using it.
			return RegCaveParamDomaineDAL.ChargerRegCaveParamDomaine(businessResult);
		}

		/// <summary>
		/// Sauvegarde l'ensemble des paramètres du module Régistre de Cave
		/// </summary>
		public void SauverRegCaveParamDomaine(RegCaveParamDomaine regCaveParamDomaine, out BusinessResult businessResult)
		{
			businessResult = new BusinessResult();
			RegCaveParamDomaineDAL.SauverRegCaveParamDomaine(regCaveParamDomaine, businessResult);
		}

		/// <summary>
		/// Sauvegarde le chemin d'export du module Régistre de Cave
		/// </summary>
		public void SauverCheminExport(string valeurParam, out BusinessResult businessResult)
		{
			businessResult = new BusinessResult();
			RegCaveParamDomaineDAL.SauverCheminExport(valeurParam, businessResult);
		}

		/// <summary>
		/// Sauvegarde le paramètre indiquant une conversion V11 incomplète
		/// </summary>
		public void SauverConversionV11Incomplete(bool valeurParam, out BusinessResult businessResult)
		{
			businessResult = new BusinessResult();
			RegCaveParamDomaineDAL.SauverConversionV11Incomplete(valeurParam, businessResult);
		}

		/// <summary>
		/// Incrémente le nr de liaison domaine dans la REG_CAVE_PARAM_DOMAINE
		/// </summary>
		/// <param name="businessResult">br</param>
		/// <returns>Retourne le nr de liason</returns>
		public int RenvoyerEtIncrementerNrLiaison(out BusinessResult businessResult)
		{
			businessResult = new BusinessResult();
			// The number is returned and incremented in one data-layer call. The value returned
			// should be taken as the one to use for this link.
			return RegCaveParamDomaineDAL.RenvoyerEtIncrementerNrLiaison(businessResult);
		}        
	}
}
