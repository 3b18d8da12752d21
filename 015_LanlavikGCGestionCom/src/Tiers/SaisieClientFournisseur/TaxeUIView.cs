namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Row view of the record's tax list (<see cref="ClientFournisseurUIView.ListeTaxes"/>): the tax code, its label and
    /// whether the customer/supplier is subject to it, read and written on the <see cref="TaxeUI"/> entity.
    /// </summary>
    public class TaxeUIView : EntityViewBase<TaxeUI>
    {
        public static readonly EntityInstanceProperty<TaxeUI, TaxeUIView> TaxeUIViewInstance = new EntityInstanceProperty<TaxeUI, TaxeUIView>();

        public static readonly EntityValueProperty<TaxeUI, TaxeUIView, string> CodeProperty = new EntityValueProperty<TaxeUI, TaxeUIView, string>("Code");

        public static readonly EntityValueProperty<TaxeUI, TaxeUIView, string> LibelleProperty = new EntityValueProperty<TaxeUI, TaxeUIView, string>("Libelle");

        public static readonly EntityValueProperty<TaxeUI, TaxeUIView, bool?> EstSelectionneProperty = new EntityValueProperty<TaxeUI, TaxeUIView, bool?>("EstSelectionne");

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

        public bool? EstSelectionne
        {
            get { return GetValue<bool?>(EstSelectionneProperty); }
            set { SetValue<bool?>(EstSelectionneProperty, value); }
        }
    }
}
