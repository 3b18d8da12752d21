using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.Common.Tiers
{
    /// <summary>View of a billing company (part 002's EntrepriseFacturante), as the GC screens list and pick it.</summary>
    public partial class EntrepriseFacturanteView : EntityViewBase<EntrepriseFacturante>
    {
        public static readonly EntityInstanceProperty<EntrepriseFacturante, EntrepriseFacturanteView> EntrepriseFacturanteViewInstance = new EntityInstanceProperty<EntrepriseFacturante, EntrepriseFacturanteView>();
        public static readonly EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, Guid> IdProperty = new EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, Guid>("Id");
        public Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }
    }
}
