namespace Lanlavik.GC.GestionCom.TPV
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.GestionCom.TPV.Afficheurs;
	using Lanlavik.Rights;
	using Lanlavik.Windows;
	using Microsoft.Win32;

	/// <summary>
	/// Classe utilitaires des règles applicatives de l'afficheur client.
	/// </summary>
	public static class ParamAfficheurUIRules
	{
		/// <summary>
		/// Registre de base.
		/// </summary>
		private const string _registrePortCom = @"HARDWARE\DEVICEMAP\SERIALCOMM";

		/// <summary>
		/// Mot clé pour identifier un port com lié à un afficheur USB.
		/// </summary>
		private const string _identifiantDriverAfficheur = "Prolific";

		/// <summary>
		/// Charge depuis la configuration si l'on utilise ou non l'afficheur client;
		/// </summary>
		/// <returns>Afficheur est utilisé.</returns>
		public static bool ChargerParamUtiliseAfficheur()
		{
			// Migration runs before every read, so the V2 section is filled from the old section
			// the first time its port is empty.
			MigrerSectionAfficheurEnV2();
			return ParametersGC.Default.AfficheurClientV2.UtiliseAfficheur.Value;
		}

		/// <summary>
		/// Charge depuis la configuration le nom du port de communication utilisé par l'afficheur;
		/// </summary>
		/// <returns>Nom du port com afficheur</returns>
		public static string ChargerParamPortCom()
		{
			MigrerSectionAfficheurEnV2();
			return ParametersGC.Default.AfficheurClientV2.PortCOM;
		}
		
		/// <summary>
		/// Sauvegarde les paramètres du contrat.
		/// <para>L'afficheur serait utilisé.</para>
		/// <para>Nom du port com auquel l'afficheur serait associé.</para>
		/// </summary>
		/// <param name="utiliseAfficheur">L'afficheur serait utilisé.</param>
		/// <param name="nomPortCom">Le nom du port com auquel l'afficheur serait associé.</param>
		public static void SauverParametres(bool utiliseAfficheur, string nomPortCom)
		{
			if (ParametersGC.Default.AfficheurClientV2.UtiliseAfficheur != utiliseAfficheur)
			{
				ParametersGC.Default.AfficheurClientV2.UtiliseAfficheur = utiliseAfficheur;
			}

			// Throws if the stored V2 port is null. The comparison is ordinal, so a change in case
			// alone counts as a different port.
			if (!ParametersGC.Default.AfficheurClientV2.PortCOM.Equals(nomPortCom, StringComparison.Ordinal))
			{
				ParametersGC.Default.AfficheurClientV2.PortCOM = nomPortCom;
			}

			ParametersGC.Default.AfficheurClientV2.Save();
		}
		
		/// <summary>
		/// Test les paramètres du contrat.
		/// </summary>
		/// <param name="nomPortCom">Port com à tester.</param>
		/// <returns>Messages d'erreur.</returns>
		public static BusinessResult TesterPortComAfficheur(string nomPortCom)
		{
			BusinessResult result;
			using (var manager = new ManagerAfficheur(nomPortCom, UIContextBase<InfosDossierUIContext>.DefaultContext.SiteId))
			{
				// The manager is disposed after the test message, so the port is not kept open
				// after the test.
				result = manager.AfficherMessageTest();
			}

			return result;
		}

		/// <summary>
		/// Test les paramètres du contrat avec des valeurs définit par les paramètres.
		/// </summary>
		/// <param name="nomPortCom">Port com à tester.</param>
		/// <param name="messageHaut">Message en haut de l'afficheur.</param>
		/// <param name="messageBas">Message en bas de l'afficheur.</param>
		/// <returns>Messages d'erreur.</returns>
		public static BusinessResult TesterPortComAfficheur(string nomPortCom, string messageHaut, string messageBas)
		{
			var businessResult = new BusinessResult();
			using (var manager = new ManagerAfficheur(nomPortCom, UIContextBase<InfosDossierUIContext>.DefaultContext.SiteId))
			{
				// Lines are sent only when the display answers; otherwise a port-not-found error
				// is returned instead.
				if (manager.EstAfficheurConnecte())
				{
					businessResult.Merge(manager.AfficherLignes(messageHaut, messageBas));
				}
				else
				{
					businessResult.AddError(BusinessErrorKindsGestionCom.ParamGenCaisse.PortCOMPasTrouve, "GestionCom.TPV.Erreur.ParamGenCaisse.PortComAfficheur");
				}
			}

			return businessResult;
		}

		/// <summary>
		/// Vérification que le port donné est un afficheur USB
		/// </summary>
		/// <param name="nomPort">Nom du port a tester.</param>
		/// <returns>Bool indiquant si le port est un afficheur</returns>
		public static bool EstAfficheurProlific(string nomPort)
		{
			return DonnerListePortComProlific().Contains(nomPort);
		}

		/// <summary>
		/// Retourne la liste des ports prolific connu du système.
		/// </summary>
		/// <returns>Retourne la liste des ports com prolific.</returns>
		public static List<string> DonnerListePortComProlific()
		{
			List<string> ls = new List<string>();

			RegistryKey r = Registry.LocalMachine;
			r = r.OpenSubKey(_registrePortCom);

			String[] valueNames = null;
			if (r != null)
			{
				valueNames = r.GetValueNames();
			}

			if (valueNames != null)
			{
				// Value names under the SERIALCOMM key name the device, and their data is the port
				// name. Only devices whose name contains the driver keyword are kept, and an empty
				// list is returned when the key is missing.
				foreach (String po in r.GetValueNames())
				{
					if (po.Contains(_identifiantDriverAfficheur))
					{
						string typePort = r.GetValue(po) as String;
						if (!String.IsNullOrEmpty(typePort))
						{
							ls.Add(typePort);
						}
					}
				}
			}

			return ls;
		}

		/// <summary>
		/// Migration de la section root/AfficheurClient créée en v13.0 en /AfficheurClientV2 en v13.1
		/// </summary>
		private static void MigrerSectionAfficheurEnV2()
		{
			// An empty V2 port is taken to mean the migration has not run yet, so clearing the
			// port later triggers another copy from the old section.
			if (string.IsNullOrEmpty(ParametersGC.Default.AfficheurClientV2.PortCOM))
			{
				ParametersGC.Default.AfficheurClientV2.UtiliseAfficheur = ParametersGC.Default.AfficheurClient.UtiliseAfficheur;
				ParametersGC.Default.AfficheurClientV2.PortCOM = ParametersGC.Default.AfficheurClient.PortCOM;
				ParametersGC.Default.AfficheurClientV2.Save();
			}
		}
	}
}
