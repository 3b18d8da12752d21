using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.Common
{
    /// <summary>View of a telephone number of a third party (part 002's Telephone), as the GC screens list and edit it.</summary>
    public partial class TelephoneView : EntityViewBase<Telephone>
    {
        public static readonly EntityValueProperty<Telephone, TelephoneView, Guid> IdProperty = new EntityValueProperty<Telephone, TelephoneView, Guid>("Id");
        public Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }
        public static readonly EntityValueProperty<Telephone, TelephoneView, string> NumeroProperty = new EntityValueProperty<Telephone, TelephoneView, string>("Numero");
        public string Numero { get { return GetValue(NumeroProperty); } set { SetValue(NumeroProperty, value); } }
        public static readonly EntityValueProperty<Telephone, TelephoneView, bool?> DefautFixeProperty = new EntityValueProperty<Telephone, TelephoneView, bool?>("DefautFixe");
        public bool? DefautFixe { get { return GetValue(DefautFixeProperty); } set { SetValue(DefautFixeProperty, value); } }
        public static readonly EntityValueProperty<Telephone, TelephoneView, bool?> DefautMobileProperty = new EntityValueProperty<Telephone, TelephoneView, bool?>("DefautMobile");
        public bool? DefautMobile { get { return GetValue(DefautMobileProperty); } set { SetValue(DefautMobileProperty, value); } }
        public static readonly EntityValueProperty<Telephone, TelephoneView, bool?> DefautFaxProperty = new EntityValueProperty<Telephone, TelephoneView, bool?>("DefautFax");
        public bool? DefautFax { get { return GetValue(DefautFaxProperty); } set { SetValue(DefautFaxProperty, value); } }
        public static readonly EntityValueProperty<Telephone, TelephoneView, Guid?> TypeTelephoneIdProperty = new EntityValueProperty<Telephone, TelephoneView, Guid?>("TypeTelephoneId");
        public Guid? TypeTelephoneId { get { return GetValue(TypeTelephoneIdProperty); } set { SetValue(TypeTelephoneIdProperty, value); } }
    }

    /// <summary>View of an e-mail address of a third party (part 002's Email), as the GC screens list and edit it.</summary>
    public partial class EmailView : EntityViewBase<Email>
    {
        public static readonly EntityValueProperty<Email, EmailView, string> AdresseProperty = new EntityValueProperty<Email, EmailView, string>("Adresse");
        public string Adresse { get { return GetValue(AdresseProperty); } set { SetValue(AdresseProperty, value); } }
        public static readonly EntityValueProperty<Email, EmailView, bool?> DefautProperty = new EntityValueProperty<Email, EmailView, bool?>("Defaut");
        public bool? Defaut { get { return GetValue(DefautProperty); } set { SetValue(DefautProperty, value); } }
    }
}
