/*
 * Copies selected ClientBase values into the columns of a DataRow, driven by a list of RGChampBase
 * field descriptors. RenseignerColonnesInterop walks the list and picks one of four RenvoyerValeur
 * overloads from each descriptor's TypeValeur. It writes the result into the column named by
 * NomRG. Each overload compares NomId, ignoring letter case, with ClientInteropBaseRGChampCst
 * constants and returns null when nothing matches, which the caller reads as "leave the column
 * untouched".
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{		
	/// <summary>
	/// Classe de transformation des valeurs d'un objet ClientBase en colonnes d'une ligne DataRow.
	/// </summary>
	public static class ClientInteropBaseRGTransformation
	{
		#region Méthodes publiques

		public static void RenseignerColonnesInterop(DataRow ligne, List<RGChampBase> listeChampClient, ClientBase client)
		{
			// A null client leaves the row entirely unchanged, and BeginEdit is never reached, so
			// the row is not put in edit mode.
			if (client == null)
				return;

			// BeginEdit defers the row's change events and constraint checks until EndEdit, so the
			// columns below are applied as one edit; the two calls must stay paired around the
			// loop.
			ligne.BeginEdit();
			String valeurChampString;
			Guid? valeurChampGuid;
			Double? valeurChampNombre;
			DateTime? valeurChampDate;
			// Descriptors whose TypeValeur is not String, Double, Guid or DateTime match no branch
			// and are skipped silently. For example, a descriptor with TypeValeur typeof(String)
			// and NomId equal to ClientInteropBaseRGChampCst.Email, in any letter case, writes
			// client.Email into ligne[champ.NomRG].
			foreach (RGChampBase champ in listeChampClient)
			{
				if (champ.TypeValeur == typeof(String))
				{
					RenvoyerValeur(champ, client, out valeurChampString);
					// Only non-null values are written: a null result, from an unknown NomId or an
					// absent sub-object, keeps whatever the column already held rather than
					// clearing it.
					if (valeurChampString != null)
						ligne[champ.NomRG] = valeurChampString;
				}
				else if (champ.TypeValeur == typeof(Double))
				{
					RenvoyerValeur(champ, client, out valeurChampNombre);
					// Here and in the Guid and DateTime branches, the nullable is written only
					// when it has a value, so the column receives the boxed underlying value and
					// never DBNull from this method.
					if (valeurChampNombre.HasValue)
						ligne[champ.NomRG] = valeurChampNombre;
				}
				else if (champ.TypeValeur == typeof(Guid))
				{
					RenvoyerValeur(champ, client, out valeurChampGuid);
					if (valeurChampGuid.HasValue)
						ligne[champ.NomRG] = valeurChampGuid;
				}
				else if (champ.TypeValeur == typeof(DateTime))
				{
					RenvoyerValeur(champ, client, out valeurChampDate);
					if (valeurChampDate.HasValue)
						ligne[champ.NomRG] = valeurChampDate;
				}
				
			}
			ligne.EndEdit();
		}

		#endregion
		
		#region Méthodes privées
		
		#region Renvoyer valeur
		
		/// <summary>
		/// Renvoyer valeur string
		/// </summary>
		private static void RenvoyerValeur(RGChampBase champ, ClientBase client, out String valeur)
		{
			// Comparisons run in order and the first matching constant wins. The null-conditional
			// chains yield null instead of throwing when Facturation, ZoneLibre or Livraison is
			// null on the client.
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.Code, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.Code;
				return;
			}
			
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.Nom, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.Nom;
				return;
			}

			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.NrTva, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.Facturation?.NrTva;
				return;
			}

			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.NrAccise, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.Facturation?.NrAccise;
				return;
			}

			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlList1, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.ZlListe1;
				return;
			}
			
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlList2, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.ZlListe2;
				return;
			}
			
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlList3, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.ZlListe3;
				return;
			}
			
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlList4, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.ZlListe4;
				return;
			}
			
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlList5, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.ZlListe5;
				return;
			}
			
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlList6, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.ZlListe6;
				return;
			}
			
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlAlpha1, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.ZlAlpha1;
				return;
			}
			
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlAlpha2, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.ZlAlpha2;
				return;
			}
			
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlAlpha3, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.ZlAlpha3;
				return;
			}
			
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlAlpha4, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.ZlAlpha4;
				return;
			}

			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.RemarqueLivraison, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.Livraison?.Remarque;
				return;
			}

			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.BlocNote, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.BlocNote;
				return;
			}

			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.Email, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.Email;
				return;
			}
			
			// This is the fallback for a NomId that names no string field; the caller then leaves
			// the column as it is.
			valeur = null;
		}

		/// <summary>
		/// Renvoyer valeur Guid
		/// </summary>
		private static void RenvoyerValeur(RGChampBase champ, ClientBase client, out Guid? valeur)
		{
			// Only the family identifier is served as a Guid; any other NomId gives null.
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.FamilleTiersId, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.FamTiersId;
				return;
			}
			valeur = null;
		}

		/// <summary>
		/// Renvoyer valeur Double
		/// </summary>
		private static void RenvoyerValeur(RGChampBase champ, ClientBase client, out Double? valeur)
		{
			// Discount rates, numeric free zones and the authorised outstanding amount all come
			// through this overload; a field stays null if its Facturation or ZoneLibre parent is
			// null.
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.TauxRemiseLigneDocument, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.Facturation?.RemiseLigne;
				return;
			}
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.TauxRemisePiedDocument, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.Facturation?.RistournePied;
				return;
			}
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlNum1, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.ZlNum1;
				return;
			}
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlNum2, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.ZlNum2;
				return;
			}
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlNum3, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.ZlNum3;
				return;
			}
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlNum4, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.ZlNum4;
				return;
			}
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.MontantEncours, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.Facturation?.MontantEncoursAutorise;
				return;
			}

			valeur = null;
		}

		/// <summary>
		/// Renvoyer valeur DateTime
		/// </summary>
		private static void RenvoyerValeur(RGChampBase champ, ClientBase client, out DateTime? valeur)
		{
			// Only the two free-zone dates are mapped; any other NomId, or a null ZoneLibre,
			// yields null.
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlDate1, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.ZlDate1;
				return;
			}
			if (String.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlDate2, StringComparison.OrdinalIgnoreCase))
			{
				valeur = client?.ZoneLibre?.ZlDate2;
				return;
			}
			valeur = null;
		}
		
		#endregion
		
		#endregion
	}
}
