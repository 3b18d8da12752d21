using System;
using Lanlavik.Windows.Menus.Compta;
using Lanlavik.Windows.Data;
using Lanlavik.CFGIP.General.Parametres.Droits;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Compta;
using Lanlavik.GC.Menus;
using Lanlavik.ServiceModel;
using Lanlavik.GC.ComptaMat.IODipac;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.ExternalServices;

namespace Lanlavik.GC.GestionCom.Compta
{

	/// <summary>
	/// Module de démarrage de la comptabilité gestion commerciale.
	/// </summary>
	public class IsaComptaModule : IModuleProxy
	{
		/// <summary>
		/// Méthode de démarrage de la comptabilité à partir de la gestion commerciale
		/// </summary>
		/// <param name="param">option associé au démarrage</param>
		public object Execute(object param)
		{
			// Any other parameter type returns null without any rights check or launch.
			if (param is OptionIsacompta)
			{
				BusinessResult result;
				bool utilisateurEstLieApplication = ServiceProviderHelper<IParametresDroitsService>.Instance.UtilisateurEstLieApplication(ClientContext.Current.AuthenticatedUser.Login, Lanlavik.CFGIP.Common.Application.ISACompta, out result);
				// A failed rights lookup is returned as is, before the access flag is read.
				if (!result.IsSuccess)
				{
					return result;
				}
				if (!utilisateurEstLieApplication)
				{
					// A user not linked to the accounting application gets a warning and null,
					// which the closure module treats as no closure.
					DialogBox.Warning("Common.Compta.Compta.CollaborateurNePossedeDroitAccesCompta");
					return null;
				}
				// Guid.Empty and false are passed for every launch from this module, whatever the
				// option.
				return new PilotageIsacomptaHelper().LancementIsacomptaSurSociete((OptionIsacompta)param, Guid.Empty, false);
			}
			return null;
		}
	}
}
