namespace Lanlavik.GC.GestionCom.TPV
{
	using System;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Common.Divers;
	using Lanlavik.GC.Common.UIEntities;
	using Lanlavik.GC.Contracts;
	using Lanlavik.Progiciel.Data.Treatment;
	using Lanlavik.Progiciel.ServiceModel;
	using Lanlavik.ServiceModel;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Base;

	/// <summary>
	/// Classe UIRules pour la gestion paramètres généraux Caisse TPV
	/// </summary>
	public static class ParamTPVUIRules
	{
		/// <summary>
		/// Controle les affectations des périphériques suivant les valeurs saisies sur la vue des paramétres généraux caisse.
		/// </summary>
		/// <param name="paramGenCaisseUIView">La vue des paramêtres généraux caisse</param>
		/// <returns>Le résultat des contrôles.</returns>
		public static BusinessResult ControlerAffectionPeripheriquesConnectees(SaisieParamGenCaisse.ParamGenCaisseUIView paramGenCaisseUIView)
		{
			return ControlerAffectionPeripheriquesConnectees(paramGenCaisseUIView.UtiliseAfficheur, paramGenCaisseUIView.NomPortCom, paramGenCaisseUIView.LienBalanceParametres.UpdatingEntity);
		}

		/// <summary>
		/// Controle les affectations des périphériques suivant les valeurs saisies sur la vue des paramétres généraux caisse.
		/// </summary>
		/// <param name="utiliseAfficheur">Uitlisation de l'afficheur.</param>
		/// <param name="portComAfficheur">Port com afficheur.</param>
		/// <param name="lienBalanceParametres">Paramètre du lien balance.</param>
		/// <returns>Le résultat des contrôles.</returns>
		public static BusinessResult ControlerAffectionPeripheriquesConnectees(bool utiliseAfficheur, string portComAfficheur, ParamLienBalance lienBalanceParametres)
		{
			var resultat = new BusinessResult();

			// Si utiliseAfficheur true alors PortComAfficheur_ est obligatoire
			if (utiliseAfficheur && string.IsNullOrEmpty(portComAfficheur))
			{
				// The same error kind and resource are used for both devices, so the message does
				// not say which port is missing.
				resultat.AddError(BusinessErrorKindsGestionCom.ParamGenCaisse.PortComObligatoire, BusinessErrorResGestionCom.ParamGenCaisse.PortComObligatoire);
			}

			// Si utiliseBalance true alors PortCom est obligatoire
			if (lienBalanceParametres.UtiliseLienBalance && string.IsNullOrEmpty(lienBalanceParametres.PortCom))
			{
				resultat.AddError(BusinessErrorKindsGestionCom.ParamGenCaisse.PortComObligatoire, BusinessErrorResGestionCom.ParamGenCaisse.PortComObligatoire);
			}

			// Si PortCom et PortComAfficheur_ ne sont pas vide et sont identique alors lever l’erreur de business.
			if (utiliseAfficheur && lienBalanceParametres.UtiliseLienBalance && !string.IsNullOrEmpty(portComAfficheur) && !string.IsNullOrEmpty(lienBalanceParametres.PortCom) && string.Equals(portComAfficheur, lienBalanceParametres.PortCom))
			{
				resultat.AddError(BusinessErrorKindsGestionCom.ParamGenCaisse.AffectationMultiplePortCom, BusinessErrorResGestionCom.ParamGenCaisse.AffectationMultiplePortCom);
			}
			
			return resultat;
		}

		/// <summary>
		/// Vérifie si on dispose des rôles et options nécessaires pour la configuration des TPV.
		/// </summary>
		/// <returns><c>True</c> si on peut accéder à la configuration TPV, <c>false</c> sinon</returns>
		public static bool ParametrageTPVParSiteActif()
		{
			// Either the network till module or the active declaration entry option is enough to
			// allow till settings.
			return UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleTPVReseau || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeOptionSaisieDecActive;
		}
	}
}
