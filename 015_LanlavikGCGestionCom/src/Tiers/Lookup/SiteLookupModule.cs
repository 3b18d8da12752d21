namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.Data;
	using Lanlavik.Windows.Data;

	/// <summary>
	/// Lookup description
	/// </summary>
	public class SiteLookupModule : Lanlavik.Windows.Lookups.UICustomLookupModule<SiteLookupModule, Lanlavik.GC.GestionCom.TPV.Site, System.Guid>
	{
 		/// <summary>
  		/// @brief Gives the entity matching the given key.
  		/// </summary>
  		/// @param key the primary key of the entity
  		/// 
		protected override Lanlavik.GC.GestionCom.TPV.Site KeyToEntity(System.Guid key)
		{
			// The service is resolved through the module on each call, so a key lookup always goes
			// back to the service rather than to the list loaded by LoadEntities.
			BusinessResult<Lanlavik.GC.GestionCom.TPV.Site> rst;
			rst = base.InstanceFor<Lanlavik.GC.GestionCom.Tiers.SiteUIService>(Lanlavik.GC.GestionCom.Tiers.SiteUIService.DefaultDescription).DonnerElement(key) ;
			// Checked before Value is read, so a failed business result is handled by the module
			// instead of returning an empty site.
			this.CheckBusinessResult(rst);
			return rst.Value;	
		}

  		/// <summary>
  		/// @brief Gives data and Loads UIServices
  		/// </summary>
  		/// <returns>Loaded data</returns>
		protected override IEnumerable<Lanlavik.GC.GestionCom.TPV.Site> LoadEntities()
		{
			BusinessResult<IEnumerable<Lanlavik.GC.GestionCom.TPV.Site>> rst;
			rst = base.InstanceFor<Lanlavik.GC.GestionCom.Tiers.SiteUIService>(Lanlavik.GC.GestionCom.Tiers.SiteUIService.DefaultDescription).DonnerListe(); 
			this.CheckBusinessResult(rst);
			return rst.Value;		
		}

  		/// <summary>
  		/// @brief Converts the given view to text.
  		/// </summary>
  		/// <param name="view">the view to convert</param>
  		/// <returns>a text</returns>
		protected override String ViewToText(EntityViewBase<Lanlavik.GC.GestionCom.TPV.Site> view)
		{
			// The lookup shows each site by its Code.
			return view.Entity.Code;
		}
	}
}
