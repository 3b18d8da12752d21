using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;


namespace Lanlavik.GC.GestionCom.Divers
{
	/// <summary>
	/// Module de situation de TVA
	/// </summary>
	public class SituationTVALookupModule : UICustomLookupModule<SituationTVALookupModule, SituationTVA, string>
	{
		#region UICustomLookupModule<SituationTVALookupModule, SituationTVA, string> Membres

		/// <summary>
		/// Chargement des valeurs
		/// </summary>
		/// <returns></returns>
		protected override IEnumerable<SituationTVA> LoadEntities()
		{
			var br = InstanceFor<SituationTVAUIService>().DonnerListe();
			CheckBusinessResult(br);
			// The value is returned even when CheckBusinessResult reports a failure, so callers
			// may get null.
			return br.Value;
		}

		/// <summary>
		/// Chargement d'une entité à partir d'une clé
		/// </summary>
		/// <param name="key">La clé pour le chargement</param>
		/// <returns>l'entité</returns>
		protected override SituationTVA KeyToEntity(string key)
		{
			var br = InstanceFor<SituationTVAUIService>().DonnerElement(key);
			CheckBusinessResult(br);
			// As with the list, a failed lookup still returns br.Value.
			return br.Value;
		}

		/// <summary>
		/// Equivalient textuel de la grille
		/// </summary>
		/// <param name="view">La vue selectionnée</param>
		/// <returns>String</returns>
		protected override string ViewToText(EntityViewBase<SituationTVA> view)
		{
			// The grid row is shown by its Code, which matches the string key type of the lookup.
			return view.Entity.Code;
		}

		#endregion
	}
}
