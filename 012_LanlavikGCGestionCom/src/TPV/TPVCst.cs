using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Reglements;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Fixed settings for the checkout screens. Fields are static readonly rather than const, so
    /// referencing assemblies read them at run time.
    /// </summary>
    public static class TPVCst
    {
        #region KindLookup
        public static class KindLookup
        {
            /// <summary>
            /// Lookup kind identifiers. Changing them changes which lookup is resolved.
            /// </summary>
            public static readonly string SocieteCaisse = "GC.GestionCom.SocieteCaisseTPV";
            public static readonly string SocieteCaisseMultiOuv = "GC.GestionCom.SocieteCaisseMultiOuvTPV";
        }
        #endregion

        #region Constantes

        /// <summary>
        /// Upper bound on products in a catalogue.
        /// </summary>
        public static readonly int NB_MAX_PRODUITS_CATALOGUE = 1000;
        /// <summary>
        /// Codes for the X and Z till reports, matching TypeEditionEnum.XCaisse and ZCaisse.
        /// </summary>
        public static readonly string XCaisse = "XCaisse";
        public static readonly string ZCaisse = "ZCaisse";
        public static readonly string CodeAutres = "Autres";

        //Saisie des valeurs bloquantes
        public static readonly int LongueurMaxSaisieBloquant = 10;
        /// <summary>
        /// Together with LongueurMaxSaisieBloquant = 10, an entry such as 123456.7890 uses 10
        /// characters with 4 after the decimal separator.
        /// </summary>
        public static readonly int LongueurMaxBloquantApresVirgule = 4;
		/// <summary>
		/// Both default colours are the same hex RGB value. Changing one does not change the other.
		/// </summary>
		public static readonly string CouleurParDefautProduit = "#6396C9";
        public static readonly string CouleurParDefautFiltreCatalogue = "#6396C9";

        /// <summary>
        /// Tare limit for the scale, expressed with NombreDecimalesBalance = 3 decimals.
        /// </summary>
        public static readonly double TareMaximale = 5.998;
        public static readonly int NombreDecimalesBalance = 3;
        /// <summary>
        /// Quantity cap in scale mode, held as double like the tare.
        /// </summary>
        public static readonly double QuantiteMaximumModeBalance = 100;
        /// <summary>
        /// Price caps depend on whether the product is weighed: 1000 for weighed products, 10000
        /// otherwise.
        /// </summary>
        public static readonly decimal PrixUnitaireMaximumProduitPese = 1000;
        public static readonly decimal PrixUnitaireMaximumProduitNonPese = 10000;

        //Symbole monétaire pour le mode balance
        public static readonly string SymboleMonetaireModeBalance = "€";
        /// <summary>
        /// Scale mode shows unit prices with 2 decimals, such as 12.35, while weights use 3.
        /// </summary>
        public static readonly int NombreDecimalesPrixUnitaireModeBalance = 2;

        #endregion

        #region Code lookup icones
        /// <summary>
        /// Each payment type name is paired with the code of its icon.
        /// </summary>
        public static class LookupIcone
        {
            public static readonly string Bourse = "Bourse";
            public static readonly string BourseCodeIcone = "IconeSaisieReglement";
            public static readonly string CarteBancaire = "CarteBancaire";
		    public static readonly string CarteBancaireCodeIcone = "IconeCarteBancaire";
		    public static readonly string Cheque = "Cheque";
		    public static readonly string ChequeCodeIcone = "IconeCheque";
		    public static readonly string Espece = "Espece";
		    public static readonly string EspeceCodeIcone = "IconeEspeces";
		    public static readonly string TicketRestau = "TicketRestau";
		    public static readonly string TicketRestauCodeIcone = "IconeTicketRestau";
        }

        #endregion

        #region Enumérations

        /// <summary>
        /// Order in which the entry fields take focus, starting from the article code.
        /// </summary>
        public enum ZoneFocusEnum
        {
            CodeArticle = 0,
            Quantite = 1,
            PrixUnitaire = 2,
            Remise = 3,
            Montant = 4,
            // The areas below: no file shows their values.
            ListeArticles,
            FondCaisse,
            Client,
            // Named by the till ticket's module and form: the product entry field (its code, reference or stock product:
            // the form's xETBProduitStock) as CodeArticle, the unit price as PrixUnitaire, the weight of a weighed product
            // (its quantity) as Quantite, the line amount as Montant.
            Reference = CodeArticle,
            CodeProduit = CodeArticle,
            ProduitStock = CodeArticle,
            PU = PrixUnitaire,
            Poids = Quantite,
            MontantHT = Montant,
        }
        /// <summary>
        /// ZCaisseMensuel = 3 adds a monthly Z report to the daily X and Z reports.
        /// </summary>
        public enum TypeEditionEnum
        {
            Aucun = 0,
            XCaisse = 1,
            ZCaisse = 2,
            ZCaisseMensuel=3,
            // named by callers; no file shows its code
            Consultation = 4
        }

        /// <summary>
        /// The resource key groups these descriptions for the till settings form. The short codes
        /// are what gets stored.
        /// </summary>
        [EnumDescription("GestionCom.TPV.SaisieParamGenCaisseForm")]
        public enum TypeArretObligatoireEnum
        {
            [EnumValueDescription("Quantite", Resources.ResourcesSource.User, "QUANT"), EnumMember()]
            Quantite = 0,
            [EnumValueDescription("PrixUnitaire", Resources.ResourcesSource.User, "PRIXU"), EnumMember()]
            PrixUnitaire = 1,
            [EnumValueDescription("Remise", Resources.ResourcesSource.User, "REMIS"), EnumMember()]
            Remise = 2,
            [EnumValueDescription("Montant", Resources.ResourcesSource.User, "MONTA"), EnumMember()]
            Montant = 3,
            // The stops below: no file shows their codes.
            [EnumValueDescription("Ouverture", Resources.ResourcesSource.User, "Ouverture"), EnumMember()]
            Ouverture,
            [EnumValueDescription("FondCaisse", Resources.ResourcesSource.User, "FondCaisse"), EnumMember()]
            FondCaisse,
            [EnumValueDescription("Client", Resources.ResourcesSource.User, "Client"), EnumMember()]
            Client,
            [EnumValueDescription("Destockage", Resources.ResourcesSource.User, "Destockage"), EnumMember()]
            Destockage,
        }

        /// <summary>
        /// Sort order of reports: by company then till, or by till then company.
        /// </summary>
        public enum TypeTriEditionEnum
        {
            SocieteCaisse = 0,
            CaisseSociete = 1,
            // the names the till's prints give the same sort orders: by company first, by till (site) first
            Societe = SocieteCaisse,
            Caisse = CaisseSociete,
            Site = CaisseSociete
        }

        [EnumDescription("GestionCom.TPV.SaisieParamGenCaisseForm")]
        public enum TypeDonneeExtraComptableEnum
        {
            /// <summary>
            /// The short codes AUC and QTE are the stored values, so renaming them breaks existing
            /// data.
            /// </summary>
            [EnumValueDescription("Aucune", "AUC"), EnumMember()]
            Aucune = 0,
            [EnumValueDescription("QuantiteUnitaire", "QTE"), EnumMember()]
            Quantite = 1,
            // named by the cash-movement entry: another name of Aucune
            None = Aucune,
            // named by the till settings: another name of Aucune
            Aucun = Aucune,
            // named by the cash-category entry (the categories other than cash-in); no file shows its code
            Societe = 2,
        }

        /// <summary>
        /// Accounting mode for payments. The stored codes are AUCUN, INDIV, BORCO and BORDE.
        /// </summary>
        [EnumDescription("GestionCom.Reglements.TypeComptabilisation")]
        public enum TypeComptabilisationEnum
        {
            [EnumValueDescription("Aucun", "AUCUN"), EnumMember()]
            Aucun = 0,
            [EnumValueDescription("ComptaIndiv", "INDIV"), EnumMember()]
            ComptaIndiv = 1,
            [EnumValueDescription("GenerationBorderauAvecCompta", "BORCO"), EnumMember()]
            GenerationBorderauAvecCompta = 2,
            [EnumValueDescription("GenerationBorderauSansCompta", "BORDE"), EnumMember()]
            GenerationBorderauSansCompta = 3,
            // named by the till settings (a payment method posted as the till settings say); no file shows its code
            ParameterTPV = 4
        }

        /// <summary>
        /// Daily, consolidated and monthly Z reports.
        /// </summary>
        public enum TypeEditionZCaisseEnum
        {
            Quotidienne = 0,
            Consolidee = 1,
            Mensuelle = 2,
            // named by the Z report and the monthly closing: the editions per closing over a period, consolidated over a
            // period, consolidated over a month, and the month's total; other names of Quotidienne, Consolidee and Mensuelle
            Periode = Quotidienne,
            ConsolidePeriode = Consolidee,
            ConsolideMensuel = Mensuelle,
            TotalMois = Mensuelle
        }
        #endregion

        /// <summary>
        /// Printer names that contain one of these codes are the ones used for opening the cash
        /// drawer.
        /// </summary>
        public static readonly string[] CodesRechercheImprimanteOuvertureTiroirCaisse = { "T88V", "T-40" };

        #region Code journée de caisse

        /// <summary>
        /// Day event codes for opening and closing.
        /// </summary>
        public static readonly string Ouverture = "OUVERTURE";
        public static readonly string Cloture = "CLOTURE";

        #endregion

        #region Type de la catégorie de mouvement d'espèces

        /// <summary>
        /// The codes DEPE, APPO and SORT are what gets stored, not the enum names.
        /// </summary>
        public enum TypeCategorieCaisseEnum
        {
            [EnumValueDescription("Depense", "DEPE"), EnumMember()]
            Depense = 0,
            [EnumValueDescription("Apport", "APPO"), EnumMember()]
            Apport = 1,
            [EnumValueDescription("Sortie", "SORT"), EnumMember()]
            Sortie = 2,
            // No file shows its code.
            [EnumValueDescription("Piece", "Piece"), EnumMember()]
            Piece,
            // named by callers; no file shows its code
            [EnumMember()]
            EntreeEspece = 4,
            [EnumMember()]
            SortieEspece = 5,
            [EnumMember()]
            RendusEspece = 6,
            // named by callers; no file shows its code
            [EnumMember()]
            Entree = 7,
            // named by the cash-movement entry for the categories of its contributions (apports): another name of Apport
            DesItemCaisse = Apport,
            // named by the till settings' default categories and their lists: other names of Apport, Sortie and Depense
            ApportEspeces = Apport,
            SortieEspeces = Sortie,
            DepenseEspeces = Depense,
            // named by callers (the cash-category entry: cash in, cash out, loss; the category's account lookup: till,
            // card, cheque; the category control's default); no file shows their codes
            [EnumMember()]
            ENC = 8,
            [EnumMember()]
            CRE = 9,
            [EnumMember()]
            PERTE = 10,
            [EnumMember()]
            Caisse = 11,
            [EnumMember()]
            CB = 12,
            [EnumMember()]
            Cheque = 13,
            [EnumMember()]
            CATEGORIEENTREESORTIE = 14,
        }
        #endregion

        #region Type de la catégorie de catégorie tarifaire
        
        /// <summary>
        /// Price category: a single till price or the customer's price.
        /// </summary>
        public enum TypeCategTarifaireEnum
        {
            [EnumValueDescription("UniqueTPV", "TPV"), EnumMember()]
            UniqueTPV = 0,
            [EnumValueDescription("Client", "CLIEN"), EnumMember()]
            Client = 1,           
            // named by the till ticket: the customer's category, which the ticket takes from its customer (ModifiableSurTicket)
            // and which may not change once lines are rung up (AchatPrix), as Client
            ModifiableSurTicket = Client,
            AchatPrix = Client,
        }
        #endregion

        #region Format des éditions
        public enum FormatEditionTPVEnum
        {
            A4 = 0,
            Ticket = 1,
            // named by the Z report (A4 landscape); no file shows its code
            Paysage = 2
        };
        #endregion

        #region Type des actions pour les commandes
        public enum TypeActionListeTicketEnum
        {
            Reediter = 0,
            Supprimer = 1
        };
        #endregion

        #region Onglets STAR
        /// <summary>
        /// Settings tab that is selected. The descriptions repeat the codes.
        /// </summary>
        public enum OngletParamTPVSelectionne
        {
            [EnumValueDescription("AUCUN", "AUCUN")]
            Aucun = 0,
            [EnumValueDescription("TICKT", "TICKT")]
            Ticket = 1,
            [EnumValueDescription("ARTPREF", "ARTPREF")]
            ArticlesPrefs = 2,
            [EnumValueDescription("IMPR", "IMPR")]
            Impression = 3,
            [EnumValueDescription("REGL", "REGL")]
            Reglement = 4,
            [EnumValueDescription("STOCK", "STOCK")]
            Stock = 5,
            [EnumValueDescription("CODEB", "CODEB")]
            CodeBarre = 6,
            [EnumValueDescription("NAVART", "NAVART")]
            NavigationArticles = 7,
            [EnumValueDescription("MVTESP", "MVTESP")]
            MvtEspece = 8,
            // named by callers (part 009's till-settings interop: the tab of the cash-movement categories), same value
            TPV_ParamCateg = MvtEspece,
            // named by the till settings (the cash-category tab, the payment-method tab): other names of MvtEspece and Reglement
            Categories = MvtEspece,
            ParamCateMvtEspeceTPV = MvtEspece,
            ModesReglement = Reglement,
            // named by the till's opening (the help's link to the cash-category settings): another name of MvtEspece
            MouvementsDEspece = MvtEspece,
            // named by the till's cash-movement entry (its help's link to the cash-category settings, gift vouchers and loyalty cards among them): another name of MvtEspece
            AutresModesRecherche = MvtEspece,
      }
        #endregion
    }
}
