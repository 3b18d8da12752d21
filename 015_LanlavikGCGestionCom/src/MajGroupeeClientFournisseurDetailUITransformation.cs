using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom
{
	public static class MajGroupeeClientFournisseurDetailUITransformation
	{
		/// <summary>
		/// Converti la liste de MajGroupeeClientFournisseurDetailUI
		/// en une liste de MajGroupeeClientFournisseurDetail.
		/// </summary>
		/// <param name="listeUI">La liste de MajGroupeeClientFournisseurDetailUI à convertir.</param>
		/// <returns>La liste de MajGroupeeClientFournisseurDetail correspondante.</returns>
		public static List<MajGroupeeClientFournisseurDetail> ListeMajGroupeeDetailUIVersListeMajGroupeeDetail(IEnumerable<MajGroupeeClientFournisseurDetailUI> listeUI)
		{
			// Maps each entry to its MajGroupeeClientFournisseurValeur property and keeps the
			// order; the list must not be null.
			List<MajGroupeeClientFournisseurDetail> result = new List<MajGroupeeClientFournisseurDetail>();
			foreach (MajGroupeeClientFournisseurDetailUI majGroupeeClientFournisseurDetailUI in listeUI)
			{
				result.Add(majGroupeeClientFournisseurDetailUI.MajGroupeeClientFournisseurValeur);
			}
			return result;
		}
	}
}
