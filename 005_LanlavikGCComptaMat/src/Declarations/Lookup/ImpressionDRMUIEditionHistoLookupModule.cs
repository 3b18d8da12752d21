/*
 * Backs a lookup of ImpressionDRMUIEditionHisto records identified by Guid. LoadEntities lists the
 * records for the EntrFiscId and Mois of Params.Entity. KeyToEntity fetches one record by its Guid
 * through DonnerElement and passes that call's BusinessResult to ThrowBusinessResult before
 * returning.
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
	#endregion //Using Directives

	
	public class ImpressionDRMUIEditionHistoLookupModule : UICustomLookupModule<ImpressionDRMUIEditionHistoLookupModule, ImpressionDRMUIEditionHisto, System.Guid, ImpressionDRMUIEditionHistoFilter>
	{
		#region  DataProvider
		private DeclarationsDataProvider _declarationsDataProvider
		{
			get { return this.InstanceFor<DeclarationsDataProvider>(DeclarationsDataProvider.DefaultDescription); }
		}
		#endregion  DataProvider

		#region Overrides
		protected override string ViewToText(EntityViewBase<ImpressionDRMUIEditionHisto> view)
		{
			// Shown text is Dt rendered with the current UI culture, so the same record can read
			// differently for users with different UI languages.
			return view.Entity.Dt.ToString(CultureInfo.CurrentUICulture);
		}
		protected override ImpressionDRMUIEditionHisto KeyToEntity(System.Guid key)
		{
			BusinessResult br;
			// The fetch uses only the key and not the EntrFiscId or Mois of Params.Entity, so it
			// does not depend on the current listing.
			ImpressionDRMUIEditionHisto entity = _declarationsDataProvider.ImpressionDRMUIEditionHistoUIService.DonnerElement(key, out br);
			this.ThrowBusinessResult(br);
			return entity;
		}
		protected override IEnumerable<ImpressionDRMUIEditionHisto> LoadEntities()
		{
			// The listing is narrowed by both EntrFiscId and Mois, so Params.Entity must carry
			// both before the lookup loads.
			return _declarationsDataProvider.ImpressionDRMUIEditionHistoUIService.ChargerListe(this.Params.Entity.EntrFiscId, this.Params.Entity.Mois);
		}
		#endregion //Overrides
	}
}
