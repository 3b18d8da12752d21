// Missing from the first commit, written from its callers (the till settings: ParamGenCaisseUIView,
// SaisieParamGenCaisseModule, SaisieParamTPVSDModule): the names of the till's invoice and ticket printers, kept in
// the machine's settings section Default.ImprimanteTPV, as ParamAfficheurUIRules keeps the customer display's.
namespace Lanlavik.GC.GestionCom.TPV
{
	using System;
	using Lanlavik.GC.Common;

	/// <summary>
	/// Règles applicatives du choix des imprimantes de la caisse.
	/// </summary>
	public static class ChoixNomImprimanteTPVUIRules
	{
		/// <summary>
		/// Charge depuis la configuration le nom de l'imprimante des factures.
		/// </summary>
		public static string ChargerNomImprimanteFacture()
		{
			return ParametersGC.Default.ImprimanteTPV.NomImprimanteFacture;
		}

		/// <summary>
		/// Charge depuis la configuration le nom de l'imprimante des tickets.
		/// </summary>
		public static string ChargerNomImprimanteTicket()
		{
			return ParametersGC.Default.ImprimanteTPV.NomImprimanteTicket;
		}

		/// <summary>
		/// Sauvegarde les noms des imprimantes des factures et des tickets.
		/// </summary>
		public static void SauverChoixNomImprimantes(string nomImprimanteFacture, string nomImprimanteTicket)
		{
			ImprimanteTPVSection section = ParametersGC.Default.ImprimanteTPV;
			if (!string.Equals(section.NomImprimanteFacture, nomImprimanteFacture, StringComparison.Ordinal))
			{
				section.NomImprimanteFacture = nomImprimanteFacture;
			}
			if (!string.Equals(section.NomImprimanteTicket, nomImprimanteTicket, StringComparison.Ordinal))
			{
				section.NomImprimanteTicket = nomImprimanteTicket;
			}
			section.Save();
		}

		/// <summary>
		/// Vérifie que les imprimantes choisies pour les factures et les tickets sont installées sur le poste (written from
		/// its caller, the till ticket's opening: an unset or missing printer is an error it merges and shows).
		/// </summary>
		public static Lanlavik.Data.BusinessResult VerifierDisponibiliteImprimante()
		{
			var resultat = new Lanlavik.Data.BusinessResult();
			var installees = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (string nom in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
			{
				installees.Add(nom);
			}
			if (string.IsNullOrEmpty(ChargerNomImprimanteTicket()) || !installees.Contains(ChargerNomImprimanteTicket()))
			{
				resultat.Violations.Add(GestionCom.BusinessErrorKindsGestionCom.ParamGenCaisse.ImprimanteNonDisponible, Lanlavik.Data.BusinessViolationLevel.Error, GestionCom.BusinessErrorResGestionCom.ParamGenCaisse.ImprimanteTicketNonDisponible);
			}
			if (string.IsNullOrEmpty(ChargerNomImprimanteFacture()) || !installees.Contains(ChargerNomImprimanteFacture()))
			{
				resultat.Violations.Add(GestionCom.BusinessErrorKindsGestionCom.ParamGenCaisse.ImprimanteNonDisponible, Lanlavik.Data.BusinessViolationLevel.Error, GestionCom.BusinessErrorResGestionCom.ParamGenCaisse.ImprimanteFactureNonDisponible);
			}
			return resultat;
		}
	}
}
