/*
 * Sorts a capsule colour code into fiscal families: still wine, sparkling wine, intermediate
 * product, spirits, and cognac or armagnac. Each test compares the code, ignoring case, with a
 * fixed set of ParametreCst.CouleurCapsuleCode constants and returns false for any other code. The
 * tests share no state and can be called in any order.
 */
using System;

namespace Lanlavik.GC.ComptaMat.Parametre
{
	internal static class FiscaliteCapsuleRules
	{
		internal static bool EstCapsuleVinTranquille(string couleurCapsule)
		{
			return (string.Equals(couleurCapsule, ParametreCst.CouleurCapsuleCode.Verte, StringComparison.OrdinalIgnoreCase)
				    || string.Equals(couleurCapsule, ParametreCst.CouleurCapsuleCode.Bleue, StringComparison.OrdinalIgnoreCase)
				    || string.Equals(couleurCapsule, ParametreCst.CouleurCapsuleCode.LieDeVin, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Checks the Mousseux counterparts of the three colours tested for still wine.
		/// </summary>
		internal static bool EstCapsuleVinMousseux(string couleurCapsule)
		{
			return (string.Equals(couleurCapsule, ParametreCst.CouleurCapsuleCode.VerteMousseux, StringComparison.OrdinalIgnoreCase)
				    || string.Equals(couleurCapsule, ParametreCst.CouleurCapsuleCode.BleueMousseux, StringComparison.OrdinalIgnoreCase)
				    || string.Equals(couleurCapsule, ParametreCst.CouleurCapsuleCode.LieDeVinMousseux, StringComparison.OrdinalIgnoreCase));
		}

		internal static bool EstCapsuleProduitIntermediaire(string couleurCapsule)
		{
			return (string.Equals(couleurCapsule, ParametreCst.CouleurCapsuleCode.VerteVDN, StringComparison.OrdinalIgnoreCase)
				    || string.Equals(couleurCapsule, ParametreCst.CouleurCapsuleCode.Orange, StringComparison.OrdinalIgnoreCase)
				    || string.Equals(couleurCapsule, ParametreCst.CouleurCapsuleCode.Grise, StringComparison.OrdinalIgnoreCase));
		}

		internal static bool EstCapsuleAlcools(string couleurCapsule)
		{
			return (string.Equals(couleurCapsule, ParametreCst.CouleurCapsuleCode.Rouge, StringComparison.OrdinalIgnoreCase)
				    || string.Equals(couleurCapsule, ParametreCst.CouleurCapsuleCode.Blanche, StringComparison.OrdinalIgnoreCase));
		}

		internal static bool EstCapsuleCognacArmagnac(string couleurCapsule)
		{
			return string.Equals(couleurCapsule, ParametreCst.CouleurCapsuleCode.JauneOr, StringComparison.OrdinalIgnoreCase);
		}
	}
}
