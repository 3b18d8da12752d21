// Stands in for the maker's view of a bank account's direct-debit mandate (Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandatView,
// assembly CFGIP.General.UI): the mandate's number, company, signature and start dates and default flag, read and written
// on its ReferenceUniqueMandat entity, as the customer/supplier record's bank section uses them.
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class ReferenceUniqueMandatView : EntityViewBase<ReferenceUniqueMandat>
    {
        public static readonly EntityInstanceProperty<ReferenceUniqueMandat, ReferenceUniqueMandatView> ReferenceUniqueMandatViewInstance = new EntityInstanceProperty<ReferenceUniqueMandat, ReferenceUniqueMandatView>();
        public static readonly EntityValueProperty<ReferenceUniqueMandat, ReferenceUniqueMandatView, Guid> IdProperty = new EntityValueProperty<ReferenceUniqueMandat, ReferenceUniqueMandatView, Guid>("Id");
        public Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }
        public static readonly EntityValueProperty<ReferenceUniqueMandat, ReferenceUniqueMandatView, Guid> IdEntrepriseProperty = new EntityValueProperty<ReferenceUniqueMandat, ReferenceUniqueMandatView, Guid>("IdEntreprise");
        public Guid IdEntreprise { get { return GetValue(IdEntrepriseProperty); } set { SetValue(IdEntrepriseProperty, value); } }
        public static readonly EntityValueProperty<ReferenceUniqueMandat, ReferenceUniqueMandatView, string> NumeroProperty = new EntityValueProperty<ReferenceUniqueMandat, ReferenceUniqueMandatView, string>("Numero");
        public string Numero { get { return GetValue(NumeroProperty); } set { SetValue(NumeroProperty, value); } }
        public static readonly EntityValueProperty<ReferenceUniqueMandat, ReferenceUniqueMandatView, DateTime?> DateSignatureProperty = new EntityValueProperty<ReferenceUniqueMandat, ReferenceUniqueMandatView, DateTime?>("DateSignature");
        public DateTime? DateSignature { get { return GetValue(DateSignatureProperty); } set { SetValue(DateSignatureProperty, value); } }
        public static readonly EntityValueProperty<ReferenceUniqueMandat, ReferenceUniqueMandatView, DateTime?> DateDebutAutorisationProperty = new EntityValueProperty<ReferenceUniqueMandat, ReferenceUniqueMandatView, DateTime?>("DateDebutAutorisation");
        public DateTime? DateDebutAutorisation { get { return GetValue(DateDebutAutorisationProperty); } set { SetValue(DateDebutAutorisationProperty, value); } }
        public static readonly EntityValueProperty<ReferenceUniqueMandat, ReferenceUniqueMandatView, bool?> DefautProperty = new EntityValueProperty<ReferenceUniqueMandat, ReferenceUniqueMandatView, bool?>("Defaut");
        public bool? Defaut { get { return GetValue(DefautProperty); } set { SetValue(DefautProperty, value); } }
    }
}
