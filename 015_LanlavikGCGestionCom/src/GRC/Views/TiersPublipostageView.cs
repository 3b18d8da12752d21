/*
 * Gives typed, one-property-per-field access to TiersPublipostage data: contact names, titles,
 * main, delivery and billing-contact addresses, postal codes, towns, country, phone, fax and
 * email. Each value has one static descriptor created with its name. A matching instance property
 * passes that descriptor to the base class's GetValue or SetValue, so this class keeps no
 * per-instance state of its own. Static fields are initialised in declaration order when the type
 * is first used, so TiersPublipostageViewInstance is built before every value descriptor. The only
 * reference descriptor, ListeZonesLibres, returns a nested ClientFournisseurListeZonesLibresView
 * and has a getter but no setter.
 */
namespace Lanlavik.GC.GestionCom.GRC.Views
{
    /// <summary>
    /// Groupe de méthodes pour créer la vue de l'entité TiersPublipostage dans le domaine [GC.GestionCom.GRC.Views].
    /// </summary>
    /// <remarks>Les chaînes entre (//Start) et (//End) sont automatiquement régénérées. La perte des modifications peut être provoquée lors de la modification de ces chaînes.</remarks>
    public class TiersPublipostageView : Lanlavik.Windows.Data.EntityViewBase<TiersPublipostage>
    {

        /// <summary>
        /// Constructeur EntityView de l'entité TiersPublipostage.
        /// </summary>
        public TiersPublipostageView()
            : base()
        {
        }



        //Start Calculated Properties

        //End Calculated Properties



        //Start InstanceProperty

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView> TiersPublipostageViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView>();

        //End InstanceProperty


        //Start PropertyDescription

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> AdresseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("Adresse");
        /// <summary>
        /// Descriptor for the delivery street address. It has the same three type arguments as
        /// AdresseProperty, so only the string literal tells the two apart. The literal is spelled
        /// exactly like the property AdresseLivraison that reads through it. The compiler cannot
        /// check a string literal against a member name, so a rename must change both by hand.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> AdresseLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("AdresseLivraison");
        /// <summary>
        /// Descriptor for the billing contact's street address. Like every descriptor here it is
        /// static readonly: one object is shared by all TiersPublipostageView instances and cannot
        /// be replaced once the type initialiser has run. Per-view values are reached only by
        /// handing this shared object to the base class.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> AdresseResponsableFacturationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("AdresseResponsableFacturation");
        /// <summary>
        /// Descriptor for the post-office box of the main address. The literal keeps the property's
        /// exact spelling, BoitePostal, so any text search or name-based lookup must use that form.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> BoitePostalProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("BoitePostal");
        /// <summary>
        /// Descriptor for the delivery post-office box. It pairs with BoitePostalProperty the same
        /// way each Livraison descriptor pairs with its main-address counterpart: same string type,
        /// name plus the Livraison suffix.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> BoitePostalLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("BoitePostalLivraison");
        /// <summary>
        /// Descriptor for the Cedex part of the main address. It is typed string like its siblings,
        /// so the property reads and writes it as text with no conversion in this class.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> CedexProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("Cedex");
        /// <summary>
        /// Descriptor for the delivery Cedex. Its name differs from CedexProperty only by the
        /// Livraison suffix, which is the only thing that keeps the two values apart.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> CedexLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("CedexLivraison");
        /// <summary>
        /// Descriptor for the record's Code value. It is a plain string value descriptor, not a
        /// reference, so the Code property has both a getter and a setter.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("Code");
        /// <summary>
        /// Descriptor for the billing contact's INSEE commune code. The main and delivery addresses
        /// have no matching INSEE descriptor here, so this value exists only for the billing
        /// contact.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> CodeInseeCommuneResponsableFacturationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("CodeInseeCommuneResponsableFacturation");
        /// <summary>
        /// Descriptor for the postal code of the main address. It is held as a string, so leading
        /// zeros and non-numeric characters pass through this class unchanged.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> CodePostalProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("CodePostal");
        /// <summary>
        /// Descriptor for the distribution office's postal code. The literal matches the property
        /// name CodePostalBureauDistibution as spelled here. That spelling differs from the
        /// delivery counterpart CodePostalBureauDistributionLivraison, so a text search on one name
        /// will not find the other.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> CodePostalBureauDistibutionProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("CodePostalBureauDistibution");
        /// <summary>
        /// Descriptor for the delivery distribution office's postal code. Its spelling of
        /// Distribution differs from the one in CodePostalBureauDistibutionProperty, so keep each
        /// literal equal to its own property name rather than aligning the two.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> CodePostalBureauDistributionLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("CodePostalBureauDistributionLivraison");
        /// <summary>
        /// Descriptor for the delivery postal code. Like CodePostalProperty it is a string, so the
        /// code's format is whatever callers store.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> CodePostalLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("CodePostalLivraison");
        /// <summary>
        /// Descriptor for the billing contact's postal code. It is one of the
        /// ResponsableFacturation group: Adresse, CodeInseeCommune, CodePostal, Commune,
        /// Complement, Nom, Prenom and Titre.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> CodePostalResponsableFacturationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("CodePostalResponsableFacturation");
        /// <summary>
        /// Descriptor for the town of the main address. The ...Commune descriptors that follow add
        /// a BureauDistribution, Livraison or ResponsableFacturation suffix to this base name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> CommuneProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("Commune");
        /// <summary>
        /// Descriptor for the distribution office's town. It goes with
        /// CodePostalBureauDistibutionProperty, which holds that office's postal code.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> CommuneBureauDistributionProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("CommuneBureauDistribution");
        /// <summary>
        /// Descriptor for the delivery distribution office's town. It goes with
        /// CodePostalBureauDistributionLivraisonProperty in the same way the main-address pair goes
        /// together.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> CommuneBureauDistributionLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("CommuneBureauDistributionLivraison");
        /// <summary>
        /// Descriptor for the delivery town. Its name literal must stay distinct from every other
        /// literal in this class, because all of these value descriptors share the same type
        /// arguments.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> CommuneLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("CommuneLivraison");
        /// <summary>
        /// Descriptor for the billing contact's town. It sits next to
        /// CodeInseeCommuneResponsableFacturationProperty, but the two are independent: setting one
        /// does not change the other anywhere in this class.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> CommuneResponsableFacturationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("CommuneResponsableFacturation");
        /// <summary>
        /// Descriptor for the extra address line of the main address. It is a string like the other
        /// address parts, and nothing here combines it with Adresse.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> ComplementProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("Complement");
        /// <summary>
        /// Descriptor for the delivery address's extra line. It follows the same Livraison naming
        /// rule as the other delivery descriptors.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> ComplementLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("ComplementLivraison");
        /// <summary>
        /// Descriptor for the billing contact's extra address line. It completes that contact's
        /// address together with AdresseResponsableFacturationProperty.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> ComplementResponsableFacturationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("ComplementResponsableFacturation");
        /// <summary>
        /// Descriptor for the email address. No format rule is attached in this class: the
        /// descriptor is built with its name only.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> EmailProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("Email");
        /// <summary>
        /// Descriptor for the fax number. Phone-style values are strings here, so separators and
        /// country prefixes are kept exactly as stored.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> FaxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("Fax");
        /// <summary>
        /// Descriptor for the record identifier. It is the only value descriptor whose third type
        /// argument is System.Guid rather than string. Its Id property must therefore call
        /// GetValue&lt;System.Guid&gt;, and code reading it gets a non-nullable value type.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, System.Guid>("Id");
        /// <summary>
        /// Descriptor for the main contact name. It is the base of the Nom family: Livraison,
        /// ResponsableFacturation and ResponsableLivraison variants follow.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> NomProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("Nom");
        /// <summary>
        /// Descriptor for the delivery name. Unlike the address fields, the Nom, Prenom and Titre
        /// families also have a ResponsableLivraison variant, so a delivery contact is described
        /// separately from the delivery address.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> NomLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("NomLivraison");
        /// <summary>
        /// Descriptor for the billing contact's name. Together with the matching Prenom and Titre
        /// descriptors it makes up that contact's full salutation.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> NomResponsableFacturationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("NomResponsableFacturation");
        /// <summary>
        /// Descriptor for the delivery contact's name. There is no AdresseResponsableLivraison
        /// descriptor, so only the name, first name and title exist for this role.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> NomResponsableLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("NomResponsableLivraison");
        /// <summary>
        /// Descriptor for the country of the main address. It is stored as a string, not as a
        /// reference to another entity view.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> PaysProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("Pays");
        /// <summary>
        /// Descriptor for the delivery country. There is no billing-contact country descriptor, so
        /// that contact has no country value in this view.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> PaysLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("PaysLivraison");
        /// <summary>
        /// Descriptor for the main contact's first name. It pairs with NomProperty and
        /// TitreProperty.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> PrenomProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("Prenom");
        /// <summary>
        /// Descriptor for the delivery first name, the partner of NomLivraisonProperty.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> PrenomLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("PrenomLivraison");
        /// <summary>
        /// Descriptor for the billing contact's first name, the partner of
        /// NomResponsableFacturationProperty.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> PrenomResponsableFacturationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("PrenomResponsableFacturation");
        /// <summary>
        /// Descriptor for the delivery contact's first name, the partner of
        /// NomResponsableLivraisonProperty.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> PrenomResponsableLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("PrenomResponsableLivraison");
        /// <summary>
        /// Descriptor for the telephone number. As with FaxProperty, only one main-contact variant
        /// exists; there are no delivery or billing telephone descriptors.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> TelephoneProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("Telephone");
        /// <summary>
        /// Descriptor for the main contact's title or salutation. It opens the Titre family, which
        /// has the same four variants as Nom and Prenom.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> TitreProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("Titre");
        /// <summary>
        /// Descriptor for the delivery title. It follows the same suffix rule as the other
        /// Livraison descriptors.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> TitreLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("TitreLivraison");
        /// <summary>
        /// Descriptor for the billing contact's title.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> TitreResponsableFacturationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("TitreResponsableFacturation");
        /// <summary>
        /// Descriptor for the delivery contact's title, the last of the ResponsableLivraison trio
        /// with Nom and Prenom.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> TitreResponsableLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("TitreResponsableLivraison");
        /// <summary>
        /// The only reference descriptor in this class. It adds a fourth type argument, the entity
        /// type ClientFournisseurListeZonesLibres, and its view type
        /// ClientFournisseurListeZonesLibresView. That lets the base class hand back a nested view
        /// object instead of a plain value, which is why the matching property is typed as the
        /// view, not the entity.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView> ListeZonesLibresProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeZonesLibres, ClientFournisseurListeZonesLibresView>("ListeZonesLibres");
        /// <summary>
        /// Descriptor for the trading name. It is declared after the reference descriptor, and
        /// static fields are initialised in textual order, so it is created last of all the
        /// descriptors.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string> NomCommercialProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TiersPublipostage, Lanlavik.GC.GestionCom.GRC.Views.TiersPublipostageView, string>("NomCommercial");
        //End PropertyDescription



        //Start Properties

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Adresse
        {
            // Reads the main address by passing the shared AdresseProperty descriptor to the base
            // class. The type argument string must match the descriptor's third type argument.
            get
            {
                // Calling base.GetValue explicitly binds to the base class's implementation even
                // if a member with the same name is later added to this class.
                return base.GetValue<string>(AdresseProperty);
            }
            // The setter forwards the value without trimming or null checks. Null and empty
            // strings reach the base class exactly as given.
            set
            {
                // SetValue infers its value type from the descriptor, so a value of the wrong type
                // is rejected at compile time rather than at run time.
                base.SetValue(AdresseProperty, value);
            }
        }

        /// <summary>
        /// Delivery street address. Reads and writes go straight through the base class with
        /// AdresseLivraisonProperty, so this property and Adresse never affect each other here.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string AdresseLivraison
        {
            get
            {
                return base.GetValue<string>(AdresseLivraisonProperty);
            }
            set
            {
                base.SetValue(AdresseLivraisonProperty, value);
            }
        }

        /// <summary>
        /// Billing contact's street address, read and written through
        /// AdresseResponsableFacturationProperty with no conversion in this class.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string AdresseResponsableFacturation
        {
            get
            {
                return base.GetValue<string>(AdresseResponsableFacturationProperty);
            }
            set
            {
                base.SetValue(AdresseResponsableFacturationProperty, value);
            }
        }

        /// <summary>
        /// Main-address post-office box. The property name and its descriptor literal share the
        /// BoitePostal spelling.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string BoitePostal
        {
            get
            {
                return base.GetValue<string>(BoitePostalProperty);
            }
            set
            {
                base.SetValue(BoitePostalProperty, value);
            }
        }

        /// <summary>
        /// Delivery post-office box, stored independently of BoitePostal.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string BoitePostalLivraison
        {
            get
            {
                return base.GetValue<string>(BoitePostalLivraisonProperty);
            }
            set
            {
                base.SetValue(BoitePostalLivraisonProperty, value);
            }
        }

        /// <summary>
        /// Main-address Cedex, kept as text.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Cedex
        {
            get
            {
                return base.GetValue<string>(CedexProperty);
            }
            set
            {
                base.SetValue(CedexProperty, value);
            }
        }

        /// <summary>
        /// Delivery Cedex, reached through its own descriptor, so changing Cedex leaves this
        /// untouched.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CedexLivraison
        {
            get
            {
                return base.GetValue<string>(CedexLivraisonProperty);
            }
            set
            {
                base.SetValue(CedexLivraisonProperty, value);
            }
        }

        /// <summary>
        /// Record code as a string. Nothing in this class enforces uniqueness or a format.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get
            {
                return base.GetValue<string>(CodeProperty);
            }
            set
            {
                base.SetValue(CodeProperty, value);
            }
        }

        /// <summary>
        /// Billing contact's INSEE commune code, passed to and from the base class unchanged.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeInseeCommuneResponsableFacturation
        {
            get
            {
                return base.GetValue<string>(CodeInseeCommuneResponsableFacturationProperty);
            }
            set
            {
                base.SetValue(CodeInseeCommuneResponsableFacturationProperty, value);
            }
        }

        /// <summary>
        /// Main-address postal code. Because it is a string, a value such as 01000 keeps its
        /// leading zero.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodePostal
        {
            get
            {
                return base.GetValue<string>(CodePostalProperty);
            }
            set
            {
                base.SetValue(CodePostalProperty, value);
            }
        }

        /// <summary>
        /// Distribution office's postal code. The getter and setter both use
        /// CodePostalBureauDistibutionProperty, so the property name and descriptor keep the same
        /// spelling.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodePostalBureauDistibution
        {
            get
            {
                return base.GetValue<string>(CodePostalBureauDistibutionProperty);
            }
            set
            {
                base.SetValue(CodePostalBureauDistibutionProperty, value);
            }
        }

        /// <summary>
        /// Delivery distribution office's postal code, spelled with the full word Distribution,
        /// unlike CodePostalBureauDistibution.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodePostalBureauDistributionLivraison
        {
            get
            {
                return base.GetValue<string>(CodePostalBureauDistributionLivraisonProperty);
            }
            set
            {
                base.SetValue(CodePostalBureauDistributionLivraisonProperty, value);
            }
        }

        /// <summary>
        /// Delivery postal code, independent of CodePostal.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodePostalLivraison
        {
            get
            {
                return base.GetValue<string>(CodePostalLivraisonProperty);
            }
            set
            {
                base.SetValue(CodePostalLivraisonProperty, value);
            }
        }

        /// <summary>
        /// Billing contact's postal code.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodePostalResponsableFacturation
        {
            get
            {
                return base.GetValue<string>(CodePostalResponsableFacturationProperty);
            }
            set
            {
                base.SetValue(CodePostalResponsableFacturationProperty, value);
            }
        }

        /// <summary>
        /// Main-address town.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commune
        {
            get
            {
                return base.GetValue<string>(CommuneProperty);
            }
            set
            {
                base.SetValue(CommuneProperty, value);
            }
        }

        /// <summary>
        /// Distribution office's town.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CommuneBureauDistribution
        {
            get
            {
                return base.GetValue<string>(CommuneBureauDistributionProperty);
            }
            set
            {
                base.SetValue(CommuneBureauDistributionProperty, value);
            }
        }

        /// <summary>
        /// Delivery distribution office's town.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CommuneBureauDistributionLivraison
        {
            get
            {
                return base.GetValue<string>(CommuneBureauDistributionLivraisonProperty);
            }
            set
            {
                base.SetValue(CommuneBureauDistributionLivraisonProperty, value);
            }
        }

        /// <summary>
        /// Delivery town.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CommuneLivraison
        {
            get
            {
                return base.GetValue<string>(CommuneLivraisonProperty);
            }
            set
            {
                base.SetValue(CommuneLivraisonProperty, value);
            }
        }

        /// <summary>
        /// Billing contact's town. It is separate from the INSEE code of the same contact.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CommuneResponsableFacturation
        {
            get
            {
                return base.GetValue<string>(CommuneResponsableFacturationProperty);
            }
            set
            {
                base.SetValue(CommuneResponsableFacturationProperty, value);
            }
        }

        /// <summary>
        /// Extra line of the main address.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Complement
        {
            get
            {
                return base.GetValue<string>(ComplementProperty);
            }
            set
            {
                base.SetValue(ComplementProperty, value);
            }
        }

        /// <summary>
        /// Extra line of the delivery address.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ComplementLivraison
        {
            get
            {
                return base.GetValue<string>(ComplementLivraisonProperty);
            }
            set
            {
                base.SetValue(ComplementLivraisonProperty, value);
            }
        }

        /// <summary>
        /// Extra line of the billing contact's address.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ComplementResponsableFacturation
        {
            get
            {
                return base.GetValue<string>(ComplementResponsableFacturationProperty);
            }
            set
            {
                base.SetValue(ComplementResponsableFacturationProperty, value);
            }
        }

        /// <summary>
        /// Email address. It is stored and returned as given, with no validation here.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Email
        {
            get
            {
                return base.GetValue<string>(EmailProperty);
            }
            set
            {
                base.SetValue(EmailProperty, value);
            }
        }

        /// <summary>
        /// Fax number as text.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Fax
        {
            get
            {
                return base.GetValue<string>(FaxProperty);
            }
            set
            {
                base.SetValue(FaxProperty, value);
            }
        }

        /// <summary>
        /// Identifier of the record. It is the only value property typed System.Guid.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                // The type argument must be System.Guid to match IdProperty. Asking for any other
                // type would no longer agree with the descriptor's declared value type.
                return base.GetValue<System.Guid>(IdProperty);
            }
            set
            {
                // The Guid passes to SetValue as a value type, so it can never be null here.
                base.SetValue(IdProperty, value);
            }
        }

        /// <summary>
        /// Main contact name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Nom
        {
            get
            {
                return base.GetValue<string>(NomProperty);
            }
            set
            {
                base.SetValue(NomProperty, value);
            }
        }

        /// <summary>
        /// Delivery name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomLivraison
        {
            get
            {
                return base.GetValue<string>(NomLivraisonProperty);
            }
            set
            {
                base.SetValue(NomLivraisonProperty, value);
            }
        }

        /// <summary>
        /// Billing contact's name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomResponsableFacturation
        {
            get
            {
                return base.GetValue<string>(NomResponsableFacturationProperty);
            }
            set
            {
                base.SetValue(NomResponsableFacturationProperty, value);
            }
        }

        /// <summary>
        /// Delivery contact's name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomResponsableLivraison
        {
            get
            {
                return base.GetValue<string>(NomResponsableLivraisonProperty);
            }
            set
            {
                base.SetValue(NomResponsableLivraisonProperty, value);
            }
        }

        /// <summary>
        /// Country of the main address.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Pays
        {
            get
            {
                return base.GetValue<string>(PaysProperty);
            }
            set
            {
                base.SetValue(PaysProperty, value);
            }
        }

        /// <summary>
        /// Delivery country.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string PaysLivraison
        {
            get
            {
                return base.GetValue<string>(PaysLivraisonProperty);
            }
            set
            {
                base.SetValue(PaysLivraisonProperty, value);
            }
        }

        /// <summary>
        /// Main contact's first name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Prenom
        {
            get
            {
                return base.GetValue<string>(PrenomProperty);
            }
            set
            {
                base.SetValue(PrenomProperty, value);
            }
        }

        /// <summary>
        /// Delivery first name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string PrenomLivraison
        {
            get
            {
                return base.GetValue<string>(PrenomLivraisonProperty);
            }
            set
            {
                base.SetValue(PrenomLivraisonProperty, value);
            }
        }

        /// <summary>
        /// Billing contact's first name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string PrenomResponsableFacturation
        {
            get
            {
                return base.GetValue<string>(PrenomResponsableFacturationProperty);
            }
            set
            {
                base.SetValue(PrenomResponsableFacturationProperty, value);
            }
        }

        /// <summary>
        /// Delivery contact's first name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string PrenomResponsableLivraison
        {
            get
            {
                return base.GetValue<string>(PrenomResponsableLivraisonProperty);
            }
            set
            {
                base.SetValue(PrenomResponsableLivraisonProperty, value);
            }
        }

        /// <summary>
        /// Telephone number as text.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Telephone
        {
            get
            {
                return base.GetValue<string>(TelephoneProperty);
            }
            set
            {
                base.SetValue(TelephoneProperty, value);
            }
        }

        /// <summary>
        /// Main contact's title.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Titre
        {
            get
            {
                return base.GetValue<string>(TitreProperty);
            }
            set
            {
                base.SetValue(TitreProperty, value);
            }
        }

        /// <summary>
        /// Delivery title.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TitreLivraison
        {
            get
            {
                return base.GetValue<string>(TitreLivraisonProperty);
            }
            set
            {
                base.SetValue(TitreLivraisonProperty, value);
            }
        }

        /// <summary>
        /// Billing contact's title.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TitreResponsableFacturation
        {
            get
            {
                return base.GetValue<string>(TitreResponsableFacturationProperty);
            }
            set
            {
                base.SetValue(TitreResponsableFacturationProperty, value);
            }
        }

        /// <summary>
        /// Delivery contact's title.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TitreResponsableLivraison
        {
            get
            {
                return base.GetValue<string>(TitreResponsableLivraisonProperty);
            }
            set
            {
                base.SetValue(TitreResponsableLivraisonProperty, value);
            }
        }

        /// <summary>
        /// Nested view over the free-zone list, exposed through the reference descriptor. It is the
        /// only property without a setter, so callers can read the nested view but cannot assign a
        /// different one through this class.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ClientFournisseurListeZonesLibresView ListeZonesLibres
        {
            get
            {
                // The type argument here is the view type ClientFournisseurListeZonesLibresView,
                // not the entity type. It must match the fourth type argument of
                // ListeZonesLibresProperty.
                return base.GetValue<ClientFournisseurListeZonesLibresView>(ListeZonesLibresProperty);
            }
        }

        /// <summary>
        /// Trading name, read and written through NomCommercialProperty like the other string
        /// properties.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomCommercial
        {
            get
            {
                // Reads the trading name the same way as Nom, but through its own descriptor, so
                // the two names are stored apart.
                return base.GetValue<string>(NomCommercialProperty);
            }
            set
            {
                // Stores the trading name unchanged. As with every setter here, null is forwarded
                // to the base class as is.
                base.SetValue(NomCommercialProperty, value);
            }
        }
        //End Properties
    }
}
