namespace Lanlavik.GC.GestionCom.TPV
{
	using System;
	using System.IO;
	using System.IO.Ports;
	using System.Security.Cryptography;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Common.Divers;
	using Lanlavik.GC.GestionCom.Balance;
	using Lanlavik.Progiciel.ServiceModel;
	using Lanlavik.ServiceModel;
	using Lanlavik.Windows;
	using Lanlavik.Data;
	using Lanlavik.Progiciel.Windows;

	/// <summary>
	/// Classe utilitaires des règles applicatives du lien balance.
	/// </summary>
	public static class LienBalanceUIRules
	{
		/// <summary>
		/// Charge les paramètres lien balance.
		/// </summary>
		/// <returns>Les paramètres du lien avec la balance déjà remplis.</returns>
		public static ParamLienBalance ChargerParamLienBalance()
		{
			var parametreLienBalance = new ParamLienBalance()
			{
				PortCom = ParametersGC.Default.LienBalance.PortCOM,
				UtiliseLienBalance = ParametersGC.Default.LienBalance.UtiliserBalance.Value,
			};

			// Even when the saved setting says the scale is used, it is reported as off while the
			// scale link module is inactive, so callers never see it enabled without the module.
			if (!LienBalanceHelper.EstLienBalanceModuleActif())
			{
				parametreLienBalance.UtiliseLienBalance = false;
			}

			return parametreLienBalance;
		}

		/// <summary>
		/// Sauvegarde les paramètres du lien avec la balance.
		/// </summary>
		/// <param name="paramLienBalance">Les paramètres du lien avec la balance à sauvegarder.</param>
		/// <returns>Liste des erreurs.</returns>
		public static BusinessResult SauverParamLienBalance(ParamLienBalance paramLienBalance)
		{
			var result = new BusinessResult();

			// Si le statut d'utilisation ou non de la balance est changé, le changement est journalisé
			if (ParametersGC.Default.LienBalance.UtiliserBalance != paramLienBalance.UtiliseLienBalance)
			{
				// The new value is written before the journal entry is built, so the in-memory
				// setting changes even if journaling later reports an error in the result.
				ParametersGC.Default.LienBalance.UtiliserBalance = paramLienBalance.UtiliseLienBalance;
				var contexteJournal = JournalUIRules.DonnerContexteJournal(UIContextBase<InfosDossierUIContext>.DefaultContext, ClientContext.Current);
				string messageJournalisation;
				if (paramLienBalance.UtiliseLienBalance)
				{
					messageJournalisation = ApplicationResources.Instance.GetString("GestionCom.TPV.ParamLienBalanceControl.Activation");
				}
				else
				{
					messageJournalisation = ApplicationResources.Instance.GetString("GestionCom.TPV.ParamLienBalanceControl.Desactivation");
				}

				// Creation du "Treatment Report"                    
				var tr = JournalRules.CreerEvenementJournal(contexteJournal, messageJournalisation, CommonCst.GCTreatmentTypeEnum.ModificationLienBalanceTPV, true);

				// Et envoi au journal.
				result.Merge(ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(tr, contexteJournal, true));
			}                         

			// Si le port est différent, le paramétrage est remplacé
			if (!string.Equals(ParametersGC.Default.LienBalance.PortCOM, paramLienBalance.PortCom))
			{
				// The port is replaced whenever it differs from the stored one, including when no
				// port is stored yet.
				ParametersGC.Default.LienBalance.PortCOM = paramLienBalance.PortCom;
			}

			// Enfin, on sauvegarde le tout
			ParametersGC.Default.LienBalance.Save();
			return result;
		}

		/// <summary>
		/// Test les paramètres du lien avec la balance.
		/// </summary>
		/// <param name="parametreLien">Paramètres à tester.</param>
		/// <returns>Message d'erreur.</returns>
		public static CodeErreurEnum TesterLienBalance(ParamLienBalance parametreLien)
		{
			CodeErreurEnum resultat;
			// The manager is built from the given parameters rather than the saved ones, so
			// unsaved screen values can be tested. The port is closed explicitly before disposal.
			using (var manager = new ManagerBalance(DonnerParametresBalance(parametreLien)))
			{
				resultat = manager.DemanderStatut();
				manager.FermerPortCom();
			}

			return resultat;
		}

		#region Méthodes internes

		/// <summary>
		/// Donner les paramètres de la balance.
		/// </summary>
		/// <param name="paramLienBalance">Paramètres de lien avec la balance.</param>
		/// <returns>Paramètres de la balance.</returns>
		internal static ParametresBalance DonnerParametresBalance(ParamLienBalance paramLienBalance)
		{
			// The scale is always driven over the wired protocol with the fixed tare limit from
			// TPVCst.
			return new ParametresBalance()
				{
					TareMaximale = TPVCst.TareMaximale,
					PortSerieConfiguration = DonnerConfigurationPortSerie(paramLienBalance.PortCom),
					Protocole = ProtocoleCommunicationEnum.Filaire
				};
		}

		/// <summary>
		/// Donner les informations sur la balance.
		/// </summary>
		/// <returns>Informations de l'assembly de la balance.</returns>
		internal static InfoAssemblyBalance DonnerInformationsBalance()
		{
			return ManagerBalance.About();
		}
		#endregion

		#region Méthodes privées

		/// <summary>
		/// Donner la configuration du port série de la balance.
		/// </summary>
		/// <param name="nomPort">Nom du port com.</param>
		/// <returns>Configuration du port série de la balance.</returns>
		private static ConfigurationPortSerie DonnerConfigurationPortSerie(string nomPort)
		{
			// Fixed serial framing: 9600 baud, 7 data bits, odd parity, one stop bit, ASCII, 500
			// timeout. Only the port name comes from the settings.
			return new ConfigurationPortSerie
			{
				Encoding = System.Text.Encoding.ASCII,
				BaudRate = 9600,
				DataBits = 7,
				Parity = Parity.Odd,
				StopBits = StopBits.One,
				TimeOut = 500,
				PortName = nomPort
			};
		}

		/// <summary>
		/// Donner le business result en fonction du code erreur de la balance.
		/// </summary>
		/// <param name="codesErreurs">Codes des erreurs de la balance.</param>
		/// <returns>Liste des erreurs.</returns>
		public static BusinessResult DonnerBusinessResult(CodeErreurEnum codesErreurs)
		{
			var businessResult = new BusinessResult();

			// The codes are flags. Each enum value is handled once and then cleared from the
			// remaining set, and the loop stops as soon as nothing is left, so for Aucune no
			// message is added.
			if (codesErreurs != CodeErreurEnum.Aucune)
			{
				foreach (CodeErreurEnum codeErreur in typeof(CodeErreurEnum).GetEnumValues())
				{
					businessResult.Merge(DonnerBusinessResult(codesErreurs, codeErreur));
					codesErreurs = codesErreurs & ~codeErreur;
					if (codesErreurs == CodeErreurEnum.Aucune)
					{
						break;
					}
				}
			}

			// The driver file check runs on every call, even when there is no scale error, so an
			// otherwise empty result can still carry the corrupted-system error.
			var infosAssembly = DonnerInformationsBalance();
			if (!string.Equals((CalculerChecksumBalance(Path.Combine(Lanlavik.Progiciel.Windows.Application.Current.ApplicationPath, "GC.GestionCom.Balance.dll"))), infosAssembly.Checksum))
			{
				businessResult.AddError(BusinessErrorKindsGestionCom.LienBalance.ErreurProvenanceDLL, "GestionCom.TPV.Erreur.LienBalance.SystemeCorrompu");
			}

			return businessResult;
		}

		/// <summary>
		/// Calcul le checksum des informations d'un fichier.
		/// </summary>
		/// <param name="filename">Nom du fichier à calculer le checksum.</param>
		/// <returns>Checksum du fichier.</returns>
		private static string CalculerChecksumBalance(string filename)
		{
			var checksum = string.Empty;
			var checksumCalcul = string.Empty;

			using (var sha256 = SHA256.Create())
			{
				using (var fileStream = File.OpenRead(filename))
				{
					// The hash is rendered as 64 uppercase hex digits with no separators, which
					// the fixed offsets below depend on.
					checksum = BitConverter.ToString(sha256.ComputeHash(fileStream)).Replace("-", string.Empty).ToUpperInvariant();
				}
			}

			if (!string.IsNullOrEmpty(checksum))
			{
				// Picks 11 characters at fixed positions of the hex digest in this exact order.
				// Changing any offset or the order changes the value compared with the one
				// reported by the driver assembly.
				checksumCalcul = checksum.Substring(7, 2) + checksum.Substring(4, 1) + checksum.Substring(24, 1) + checksum.Substring(46, 1) + checksum.Substring(59, 2)
					+ checksum.Substring(27, 1) + checksum.Substring(13, 1) + checksum.Substring(18, 1);
			}

			return checksumCalcul;
		}

		/// <summary>
		/// Donner le business result en fonction du code erreur de la balance.
		/// </summary>
		/// <param name="codesErreurs">Codes erreurs présent.</param>
		/// <param name="codeErreur">Code de l'erreur à donner le business result.</param>
		/// <returns>Liste des erreurs associées.</returns>
		private static BusinessResult DonnerBusinessResult(CodeErreurEnum codesErreurs, CodeErreurEnum codeErreur)
		{
			var businessResult = new BusinessResult();
			// Skips Aucune and any flag not present in the set, returning an empty result.
			if (codeErreur == CodeErreurEnum.Aucune || !codesErreurs.HasFlag(codeErreur))
			{
				return businessResult;
			}

			var ressourceType = "GestionCom.TPV.Erreur.LienBalance.";
			// By default the resource key is the enum member name, and the error kind stays
			// ErreurProvenanceDLL unless a case below overrides it.
			string ressourceNom = codeErreur.ToString();
			int businessKind = BusinessErrorKindsGestionCom.LienBalance.ErreurProvenanceDLL;

			switch (codeErreur)
			{
				case CodeErreurEnum.BalanceEtLogicielIncompatibles:
				case CodeErreurEnum.ImpossibleEffacerDemandeBalance:
				case CodeErreurEnum.PortCOMIntrouvable:
					// These three codes share one message, so the user cannot tell them apart.
					ressourceNom = "BalanceNonTrouvee";
					businessKind = BusinessErrorKindsGestionCom.LienBalance.ErreurProvenanceDLL;
					break;

				case CodeErreurEnum.PrixUnitaireTropGrand:
				case CodeErreurEnum.BalanceIncompatible:
				case CodeErreurEnum.ImpossibleConvertirRetourBalance:
				case CodeErreurEnum.ImpossibleDecoderRetourBalance:
				case CodeErreurEnum.ImpossibleEcrireBalance:
				case CodeErreurEnum.ImpossibleLireBalance:
				case CodeErreurEnum.ImpossibleObtenirPoidsBalanceInstable:
					businessKind = BusinessErrorKindsGestionCom.LienBalance.AlerteProvenanceBalance;
					break;

				case CodeErreurEnum.BalanceTropCharge:
					businessKind = BusinessErrorKindsGestionCom.LienBalance.ErreurProvenanceBalance;
					break;

				default:
					break;
			}

			if (codeErreur == CodeErreurEnum.PrixUnitaireTropGrand)
			{
				// This message takes the maximum unit price and the currency symbol as format
				// arguments.
				businessResult.AddError(businessKind, ressourceType + ressourceNom, TPVCst.PrixUnitaireMaximumProduitPese, TPVCst.SymboleMonetaireModeBalance);
			}
			else
			{
				businessResult.AddError(businessKind, ressourceType + ressourceNom);
			}

			return businessResult;
		}

		#endregion
	}
}
