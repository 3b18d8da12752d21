/*
 * Backs a lookup of EntrFiscMoisHistoDRM records whose key is the record's Mois value.
 * LoadEntities fetches every record for the EntrFiscId of Params.Entity. KeyToEntity fetches that
 * same list again to turn a month back into a record, and EntityToKey returns the month. Both
 * loads read Params.Entity, so it must be set before the lookup runs.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Lookup
{
	#region Using Directives
	using System.Collections.Generic;
	using System.Globalization;

	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Metadata;
	using Lanlavik.Windows.Forms;
	using Lanlavik.Windows.Lookups;
	using Lanlavik.GC.Common;

	using Lanlavik.GC.ComptaMat.Entities;
	using System.Linq;
	#endregion //Using Directives

	
	public class EntrFiscMoisHistoDRMLookupModule : UICustomLookupModule<EntrFiscMoisHistoDRMLookupModule, EntrFiscMoisHistoDRM, System.DateTime?, EntrFiscMoisHistoDRMFilter>
	{
		#region  DataProvider
		/// <summary>
		/// Resolved through InstanceFor with the default description on each access rather than
		/// kept in a field.
		/// </summary>
		private DeclarationsDataProvider _declarationsDataProvider
		{
			get { return this.InstanceFor<DeclarationsDataProvider>(DeclarationsDataProvider.DefaultDescription); }
		}
		#endregion  DataProvider

		#region Overrides
		protected override string ViewToText(EntityViewBase<EntrFiscMoisHistoDRM> view)
		{
			// Only the month is shown, formatted for the current UI culture.
			return view.Entity.Mois.FormatDateTimeMMAAAA(CultureInfo.CurrentUICulture);
		}
		protected override EntrFiscMoisHistoDRM KeyToEntity(System.DateTime? key)
		{
			BusinessResult br;
			// The entity returned is the one whose month equals the key, or null when none does.
			EntrFiscMoisHistoDRM entity = _declarationsDataProvider.EntrFiscMoisHistoDRMUIService.ChargerEntrFiscMoisHistoDRM(this.Params.Entity.EntrFiscId, out br).FirstOrDefault(e => e.Mois == key);

			return entity;
		}
		protected override System.DateTime? EntityToKey(EntrFiscMoisHistoDRM entity)
		{
			return entity.Mois;
		}
		protected override IEnumerable<EntrFiscMoisHistoDRM> LoadEntities()
		{
			BusinessResult br;
			List<EntrFiscMoisHistoDRM> result = _declarationsDataProvider.EntrFiscMoisHistoDRMUIService.ChargerEntrFiscMoisHistoDRM(this.Params.Entity.EntrFiscId, out br);
			// The load's BusinessResult goes to CheckBusinessResult before the list is handed back
			// to the lookup.
			this.CheckBusinessResult(br);
			return result;
		}
		#endregion  Overrides
	}
}
