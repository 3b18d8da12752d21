/*
 * Exposes a scale-wait UI entity to data binding as named, typed properties. Each static
 * descriptor names one field of the entity. Each property's getter and setter delegates to the
 * base GetValue/SetValue, keyed by that descriptor. Weight, price, unit price and tare are
 * nullable doubles, so they can be null as well as zero.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.TPV.Balance
{
    public class AttenteBalanceUIView
        : EntityViewBase<AttenteBalanceUI>
    {
        /// <summary>
        /// Instance descriptor tying this view type to its AttenteBalanceUI entity type.
        /// </summary>
        public static readonly EntityInstanceProperty<AttenteBalanceUI, AttenteBalanceUIView> AttenteBalanceUIViewInstance = new EntityInstanceProperty<AttenteBalanceUI, AttenteBalanceUIView>();

        /// <summary>
        /// Each descriptor's name string matches the wrapper property it backs, so renaming one
        /// means renaming the other.
        /// </summary>
        public static readonly EntityValueProperty<AttenteBalanceUI, AttenteBalanceUIView, string> CodeArticleProperty = new EntityValueProperty<AttenteBalanceUI, AttenteBalanceUIView, string>("CodeArticle");

        public static readonly EntityValueProperty<AttenteBalanceUI, AttenteBalanceUIView, string> LibelleArticleProperty = new EntityValueProperty<AttenteBalanceUI, AttenteBalanceUIView, string>("LibelleArticle");

        /// <summary>
        /// Nullable, so a value that has not been set can be told apart from a weight of zero.
        /// </summary>
        public static readonly EntityValueProperty<AttenteBalanceUI, AttenteBalanceUIView, double?> PoidsProperty = new EntityValueProperty<AttenteBalanceUI, AttenteBalanceUIView, double?>("Poids");

        public static readonly EntityValueProperty<AttenteBalanceUI, AttenteBalanceUIView, double?> PrixProperty = new EntityValueProperty<AttenteBalanceUI, AttenteBalanceUIView, double?>("Prix");

        public static readonly EntityValueProperty<AttenteBalanceUI, AttenteBalanceUIView, double?> PrixUnitaireProperty = new EntityValueProperty<AttenteBalanceUI, AttenteBalanceUIView, double?>("PrixUnitaire");

        /// <summary>
        /// Tare is kept as its own field, next to Poids.
        /// </summary>
        public static readonly EntityValueProperty<AttenteBalanceUI, AttenteBalanceUIView, double?> TareProperty = new EntityValueProperty<AttenteBalanceUI, AttenteBalanceUIView, double?>("Tare");

        public string CodeArticle
        {
            // Reads go through the descriptor rather than a field, so the value lives in the base
            // entity storage.
            get { return base.GetValue<string>(CodeArticleProperty); }
            // Writes also go through the base class, which receives every change to this value.
            set { base.SetValue<string>(CodeArticleProperty, value); }
        }

        public string LibelleArticle
        {
            get { return base.GetValue<string>(LibelleArticleProperty); }
            set { base.SetValue<string>(LibelleArticleProperty, value); }
        }

        public double? Poids
        {
            get { return base.GetValue<double?>(PoidsProperty); }
            set { base.SetValue<double?>(PoidsProperty, value); }
        }

        public double? Prix
        {
            get { return base.GetValue<double?>(PrixProperty); }
            set { base.SetValue<double?>(PrixProperty, value); }
        }

        public double? PrixUnitaire
        {
            get { return base.GetValue<double?>(PrixUnitaireProperty); }
            set { base.SetValue<double?>(PrixUnitaireProperty, value); }
        }

        public double? Tare
        {
            get { return base.GetValue<double?>(TareProperty); }
            set { base.SetValue<double?>(TareProperty, value); }
        }
    }
}
