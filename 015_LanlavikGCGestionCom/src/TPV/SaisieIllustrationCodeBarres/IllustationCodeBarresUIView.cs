/*
 * Exposes an IllustationCodeBarresUI entity as typed properties, each read and written through the
 * base class's GetValue/SetValue with the matching static descriptor declared at the top. The
 * properties form two parallel groups: barcode string, article code, prefix, weight and price, and
 * an Exemple set with the same types. Two read-only properties turn Prix and ExemplePrix into
 * display text. They use the current currency's monetary format when the module's currency service
 * supplies one, and otherwise plain culture formatting. The currency is looked up again on every
 * read and nothing is cached, so the view keeps no state beyond the values held by the base class.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Globalization;
namespace Lanlavik.GC.GestionCom.TPV.SaisieIllustrationCodeBarres
{
    /// <summary>
    /// View of entity IllustationCodeBarresUI
    /// </summary>
    public class IllustationCodeBarresUIView : EntityViewBase<IllustationCodeBarresUI>
    {

        #region Declaration of the Properties

        #region Properties associated with the Entity

        /// <summary>
        /// Declaration of the instance represented by the view
        /// </summary>
        public static readonly EntityInstanceProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView> IllustationCodeBarresUIViewInstance = new EntityInstanceProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView>();

        /// <summary>
        /// The ChaineCodeBarres associated property
        /// </summary>
        public static readonly EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, string> ChaineCodeBarresProperty = new EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, string>("ChaineCodeBarres");

        /// <summary>
        /// The CodeArticle associated property
        /// </summary>
        public static readonly EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, string> CodeArticleProperty = new EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, string>("CodeArticle");

        /// <summary>
        /// The Prefixe associated property
        /// </summary>
        public static readonly EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, string> PrefixeProperty = new EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, string>("Prefixe");

        /// <summary>
        /// The Poids associated property
        /// </summary>
        public static readonly EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, Double?> PoidsProperty = new EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, Double?>("Poids");

        /// <summary>
        /// The Prix associated property
        /// </summary>
        public static readonly EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, Decimal?> PrixProperty = new EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, Decimal?>("Prix");

        /// <summary>
        /// The ExempleChaineCodeBarres associated property
        /// </summary>
        public static readonly EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, string> ExempleChaineCodeBarresProperty = new EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, string>("ExempleChaineCodeBarres");

        /// <summary>
        /// The ExempleCodeArticle associated property
        /// </summary>
        public static readonly EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, string> ExempleCodeArticleProperty = new EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, string>("ExempleCodeArticle");

        /// <summary>
        /// The ExemplePrefixe associated property
        /// </summary>
        public static readonly EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, string> ExemplePrefixeProperty = new EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, string>("ExemplePrefixe");

        /// <summary>
        /// The ExemplePoids associated property
        /// </summary>
        public static readonly EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, Double?> ExemplePoidsProperty = new EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, Double?>("ExemplePoids");

        /// <summary>
        /// The ExemplePrix associated property
        /// </summary>
        public static readonly EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, Decimal?> ExemplePrixProperty = new EntityValueProperty<IllustationCodeBarresUI, IllustationCodeBarresUIView, Decimal?>("ExemplePrix");
        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// ChaineCodeBarres
        /// </summary>
        public string ChaineCodeBarres
        {
            // The accessors pass ChaineCodeBarresProperty, so renaming the property without
            // renaming the descriptor leaves them paired by the descriptor alone.
            get { return GetValue<string>(ChaineCodeBarresProperty); }
            set { SetValue<string>(ChaineCodeBarresProperty, value); }
        }

        /// <summary>
        /// CodeArticle
        /// </summary>
        public string CodeArticle
        {
            get { return GetValue<string>(CodeArticleProperty); }
            set { SetValue<string>(CodeArticleProperty, value); }
        }

        /// <summary>
        /// Prefixe
        /// </summary>
        public string Prefixe
        {
            get { return GetValue<string>(PrefixeProperty); }
            set { SetValue<string>(PrefixeProperty, value); }
        }

        /// <summary>
        /// Poids
        /// </summary>
        public Double? Poids
        {
            // Poids is nullable, so an unset weight reads as null rather than 0.
            get { return GetValue<Double?>(PoidsProperty); }
            set { SetValue<Double?>(PoidsProperty, value); }
        }

        /// <summary>
        /// Prix
        /// </summary>
        public Decimal? Prix
        {
            // Prix is the value PrixEnDevise formats, and that property is marked
            // DependOn("Prix").
            get { return GetValue<Decimal?>(PrixProperty); }
            set { SetValue<Decimal?>(PrixProperty, value); }
        }

        /// <summary>
        /// ExempleChaineCodeBarres
        /// </summary>
        public string ExempleChaineCodeBarres
        {
            // The Exemple properties mirror the main ones type for type but use their own
            // descriptors, so each set is read and written independently.
            get { return GetValue<string>(ExempleChaineCodeBarresProperty); }
            set { SetValue<string>(ExempleChaineCodeBarresProperty, value); }
        }

        /// <summary>
        /// ExempleCodeArticle
        /// </summary>
        public string ExempleCodeArticle
        {
            get { return GetValue<string>(ExempleCodeArticleProperty); }
            set { SetValue<string>(ExempleCodeArticleProperty, value); }
        }

        /// <summary>
        /// ExemplePrefixe
        /// </summary>
        public string ExemplePrefixe
        {
            get { return GetValue<string>(ExemplePrefixeProperty); }
            set { SetValue<string>(ExemplePrefixeProperty, value); }
        }

        /// <summary>
        /// ExemplePoids
        /// </summary>
        public Double? ExemplePoids
        {
            get { return GetValue<Double?>(ExemplePoidsProperty); }
            set { SetValue<Double?>(ExemplePoidsProperty, value); }
        }

        /// <summary>
        /// ExemplePrix
        /// </summary>
        public Decimal? ExemplePrix
        {
            // ExemplePrix feeds ExemplePrixEnDevise, which carries DependOn("ExemplePrix").
            get { return GetValue<Decimal?>(ExemplePrixProperty); }
            set { SetValue<Decimal?>(ExemplePrixProperty, value); }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public IllustationCodeBarresUIView()
            : base()
        {
        }
        #endregion

        #region Method

        /// <summary>
        /// Formatage de la propriété Prix en devise
        /// </summary>
        [DependOn("Prix")]
        public string PrixEnDevise
        {
            get
            {
                // Starting from an empty string means a null Prix displays as nothing rather than
                // as "0".
                string returnValue = string.Empty;
                if (this.Prix.HasValue)
                {
                    // DeviseCourante is a computed getter that calls the currency service on each
                    // access, so this check and the formatting call below query the service twice
                    // for one result.
                    if (DeviseCourante != null)
                    {
                        // The helper builds a format string from the currency and the true flag,
                        // and CurrentUICulture still supplies the digit grouping and decimal
                        // separator.
                        returnValue = this.Prix.Value.ToString(StringFormatHelperGC.FormatTextMonetaire(DeviseCourante, true), CultureInfo.CurrentUICulture);
                    }
                    else
                    {
                        // Without a currency the amount is formatted as a bare number, for example
                        // 12.5 gives "12,5" under fr-FR and "12.5" under en-US, with no currency
                        // symbol.
                        returnValue = this.Prix.Value.ToString(CultureInfo.CurrentUICulture);
                    }
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Formatage de la propriété ExemplePrix en devise
        /// </summary>
        [DependOn("ExemplePrix")]
        public string ExemplePrixEnDevise
        {
            get
            {
                // Same steps as PrixEnDevise applied to ExemplePrix: a null value gives an empty
                // string, and a value is formatted with or without the currency.
                string returnValue = string.Empty;
                if (this.ExemplePrix.HasValue)
                {
                    if (DeviseCourante != null)
                    {
                        // As in PrixEnDevise, DeviseCourante is read a second time here, so the
                        // service is called again.
                        returnValue = this.ExemplePrix.Value.ToString(StringFormatHelperGC.FormatTextMonetaire(DeviseCourante, true), CultureInfo.CurrentUICulture);
                    }
                    else
                    {
                        // Fallback when no currency is available, giving culture-formatted digits
                        // only.
                        returnValue = this.ExemplePrix.Value.ToString(CultureInfo.CurrentUICulture);
                    }
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Propriété retournant la devise courante
        /// </summary>
        private Devise DeviseCourante
        {
            get
            {
                // A null result tells both formatting properties to use plain culture formatting;
                // this happens when Module is null or the lookup yields nothing usable.
                Devise returnValue = null;
                if (Module != null)
                {
                    BusinessResult localResult;
                    // The service is obtained from the module under the cache base's
                    // DefaultDescription, and the outcome of the lookup comes back through the out
                    // parameter.
                    Devise deviseCourane = Module.InstanceFor<DeviseUIService>(UIAncServiceCacheBase<DeviseUIService, string, Devise>.DefaultDescription).DonnerDeviseCourante(out localResult);
                    // A currency is kept only when the call reports success and returns an object,
                    // so a successful call that returns null still leaves returnValue null.
                    if (localResult.IsSuccess && deviseCourane != null)
                    {
                        returnValue = deviseCourane;
                    }
                    // The result is passed to ThrowBusinessResult whether or not it succeeded, and
                    // only after returnValue has already been settled.
                    ThrowBusinessResult(localResult);
                }
                // Nothing is stored, so every read repeats the module check and the service call.
                return returnValue;
            }
        }
        #endregion


    }

}
