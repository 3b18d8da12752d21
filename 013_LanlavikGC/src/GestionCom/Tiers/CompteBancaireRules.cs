using System;
using Lanlavik.Data;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
	public static class CompteBancaireRules
	{
		/// <summary>
		/// Calcule la cle iban.
		/// </summary>
		/// <param name="iban">Iban.</param>
		/// <returns>La cle iban calculee ou string.empty si pas possible.</returns>
		public static String CalculerCleIBAN(String iban)
		{
			// An IBAN is at least 4 characters: 2 for the country and 2 for the key. Anything
			// outside this range gives an empty string.
			if (String.IsNullOrEmpty(iban) || iban.Length < 4 || iban.Length > CommonCst.TailleDonnees.IBAN_TAILLE)
				return String.Empty;

			// Skips the country code and the current key; the key is worked out again from the
			// country code and the rest.
			String reste = iban.Substring(4);

			return Lanlavik.CFGIP.General.Tiers.CompteBancaireRules.CalculerCleIBAN(iban.Substring(0, 2), reste);
		}

		/// <summary>
		/// The RIB key of a bank code, branch code and account number (the shared bank-account rule).
		/// </summary>
		public static String CalculerCleRIB(String codeBanque, String codeGuichet, String numeroCompte)
		{
			return Lanlavik.CFGIP.General.Tiers.CompteBancaireRules.CalculerCleRIB(codeBanque, codeGuichet, numeroCompte);
		}
	}
}
