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
	}
}
