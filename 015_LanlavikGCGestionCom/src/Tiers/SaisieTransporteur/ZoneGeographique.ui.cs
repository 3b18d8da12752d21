/*
 * A view for a geographic zone entity. It exposes code, label, country, tariff zone and the list
 * of zone tariffs as bound properties, whose descriptors are created by static field initializers.
 * LibellePays is not stored; it is derived from Pays through the country service and re-evaluated
 * whenever Pays changes.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
	public class ZoneGeographiqueView : EntityViewBase<ZoneGeographique>
	{
		#region Static properties

		public static readonly EntityInstanceProperty<ZoneGeographique, ZoneGeographiqueView> ZoneGeographiqueViewInstance = new EntityInstanceProperty<ZoneGeographique, ZoneGeographiqueView>();

		public static readonly EntityValueProperty<ZoneGeographique, ZoneGeographiqueView, string> CodeProperty = new EntityValueProperty<ZoneGeographique, ZoneGeographiqueView, string>(nameof(Code));

		public static readonly EntityValueProperty<ZoneGeographique, ZoneGeographiqueView, string> LibelleProperty = new EntityValueProperty<ZoneGeographique, ZoneGeographiqueView, string>(nameof(Libelle));

		public static readonly EntityValueProperty<ZoneGeographique, ZoneGeographiqueView, string> PaysProperty = new EntityValueProperty<ZoneGeographique, ZoneGeographiqueView, string>(nameof(Pays));

		public static readonly EntityValueProperty<ZoneGeographique, ZoneGeographiqueView, string> ZoneTarifaireProperty = new EntityValueProperty<ZoneGeographique, ZoneGeographiqueView, string>(nameof(ZoneTarifaire));

		/// <summary>
		/// The list property presents each TarifZoneGeographique of the entity through a
		/// TarifZoneGeographiqueView.
		/// </summary>
		public static readonly EntityListProperty<ZoneGeographique, ZoneGeographiqueView, TarifZoneGeographique, TarifZoneGeographiqueView> ListeTarifZoneGeographiqueProperty = new EntityListProperty<ZoneGeographique, ZoneGeographiqueView, TarifZoneGeographique, TarifZoneGeographiqueView>(nameof(ListeTarifZoneGeographique));

		#endregion

		#region Properties

		[DependOn(nameof(Pays))]
		public string LibellePays
		{
			get
			{
				// A null, empty or whitespace-only Pays, such as "  ", returns an empty string
				// without calling the service. A failed country lookup also returns an empty
				// string.
				if (!string.IsNullOrWhiteSpace(Pays))
				{
					// Pays is treated as an ISO country code. The service is called on every read
					// of this property, and the result is not cached.
					BusinessResult<Pays> result = Module.InstanceFor<PaysUIService>().DonnerPaysParCodeIso(Pays);
					if (CheckBusinessResult(result))
					{
						return result.Value.Libelle;
					}
				}
				return string.Empty;
			}
		}

		public string Code
		{
			get { return GetValue<string>(CodeProperty); }
			set { SetValue<string>(CodeProperty, value); }
		}

		public string Libelle
		{
			get { return GetValue<string>(LibelleProperty); }
			set { SetValue<string>(LibelleProperty, value); }
		}

		public string Pays
		{
			get { return GetValue<string>(PaysProperty); }
			set { SetValue<string>(PaysProperty, value); }
		}

		public string ZoneTarifaire
		{
			get { return GetValue<string>(ZoneTarifaireProperty); }
			set { SetValue<string>(ZoneTarifaireProperty, value); }
		}

		/// <summary>
		/// The property has no setter; the list instance is obtained from
		/// ListeTarifZoneGeographiqueProperty.
		/// </summary>
		public ListView<TarifZoneGeographiqueView> ListeTarifZoneGeographique
		{
			get { return GetValue<ListView<TarifZoneGeographiqueView>>(ListeTarifZoneGeographiqueProperty); }
		}
		#endregion

		public ZoneGeographiqueView()
		{
		}
	}
}
