/*
 * Supplies a lookup with the values of a document-filter enum: it takes each declared value, then
 * drops one of them unless the default context's activity matches the one tested.
 */
namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.GestionCom.Tiers; 

	/// <summary>
	/// Lookup description
	/// </summary>
	public class TravauxTiersCritereFiltreDocumentEnumLookupModule : Lanlavik.Windows.Lookups.EnumLookupModule<TravauxTiersCritereFiltreDocumentEnumLookupModule, Lanlavik.GC.GestionCom.Tiers.TravauxTiersCritereFiltreDocumentEnum>
	{
 		/// <summary>
  		/// @brief Gives the data
  		/// </summary>
  		/// <returns>All the possible values of the lookup module.</returns>
		protected override IEnumerable<Lanlavik.GC.GestionCom.Tiers.TravauxTiersCritereFiltreDocumentEnum> LoadValues()
		{
			List<Lanlavik.GC.GestionCom.Tiers.TravauxTiersCritereFiltreDocumentEnum> liste = new List<Lanlavik.GC.GestionCom.Tiers.TravauxTiersCritereFiltreDocumentEnum>();
            // Enum.GetValues gives the values sorted by their underlying number, so the lookup
            // keeps that order.
            foreach (TravauxTiersCritereFiltreDocumentEnum valeur in Enum.GetValues(typeof(TravauxTiersCritereFiltreDocumentEnum)))
            {
                liste.Add(valeur);
            }
            // This is checked on every load, so the list follows the activity currently held by
            // the shared default context.
            if (Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.Activite != Lanlavik.GC.Common.CommonCst.ActiviteEnum.Mediterrannee)
            {
                liste.Remove(TravauxTiersCritereFiltreDocumentEnum.EtatGMBAnnnee);
            }
            return liste;
		}
	}
}
