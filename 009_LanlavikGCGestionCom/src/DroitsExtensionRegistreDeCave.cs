using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom
{
	/// <summary>
	/// Extension de la classe Droits afin de coder les droits en fonction du paramétrage d'un algo dans le cas du Registre de cave
	/// </summary>
	public class DroitsExtensionRegistreDeCave : DroitsExtensionBase
	{
		private ParamMenuStock _paramMenuStock;
		private Dictionary<string, bool> _dicoFonctionnaliteParamStockVisibilite;

		/// <summary>
		/// Méthode permettant de savoir si un droit est actif
		/// </summary>
		/// <param name="fonctionnaliteCode"> Un droit sous forme de texte </param>
		/// <returns>True/False </returns>
		public override bool EstDroitDisponible(string fonctionnaliteCode)
		{
			// Every right is reported as available unless the cellar-register context is active,
			// so the checks below never restrict the menus outside that context.
			bool hasContexteRegistreCaveActif = RegistreCaveRules.EstContexteRegistreDeCave(InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif, InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif);
			if (!hasContexteRegistreCaveActif)
			{	//Si le contexte de registre de cave n'est pas actif, on ne modifie pas les droits courants
				return true;
			}
			//Recherche des param du menu stock
			if (_paramMenuStock == null)
			{
				// The stock-menu settings and the visibility map are loaded once and cached until
				// Reinitialiser clears them, so later checks make no service call.
				BusinessResult<ParamMenuStock> brParamMenuStock = ServiceProviderHelper<IParamMenuStockService>.Instance.ChargerParamMenuStock();
				this._paramMenuStock = brParamMenuStock.Value;
			}
			//Recherche du dico 
			if (_dicoFonctionnaliteParamStockVisibilite == null)
			{
				// The map is built from the cached settings, so it must be built after them and
				// cleared together with them.
				_dicoFonctionnaliteParamStockVisibilite = ParamMenuStockRules.DonnerDicoFonctionnaliteParamStockVisibiliteRegistreDeCave(_paramMenuStock);
			}
			return RegistreCaveRules.EstSaisieVisible(_paramMenuStock, _dicoFonctionnaliteParamStockVisibilite, fonctionnaliteCode);
		}

		/// <summary>
		/// Méthode permettant de reinitialiser les droits
		///</summary>
		public override void Reinitialiser()
		{
			base.Reinitialiser();
			// Clearing both caches makes the next right check reload the settings, so a change in
			// the file's parameters takes effect.
			_paramMenuStock = null;
			_dicoFonctionnaliteParamStockVisibilite = null;
		}
	}
}
