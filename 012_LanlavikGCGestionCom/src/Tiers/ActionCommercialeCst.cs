using System;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// Constante pour les actions commerciale
	/// </summary>
	public static class ActionCommercialeCst
	{
		/// <summary>
		/// ALT Code de l'action commerciale aucune
		/// </summary>
		public static readonly int AUCUNEACTION = -1;
	}
}
