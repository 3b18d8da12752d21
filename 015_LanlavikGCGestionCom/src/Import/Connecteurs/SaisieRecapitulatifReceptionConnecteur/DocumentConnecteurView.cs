using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.ValidationRules;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteur
{
	[SuppressMessage("Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "AUTO GENERE")]
	[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public class DocumentConnecteurView : EntityViewBase<DocumentConnecteur>
	{
		/// <summary>
		/// Cette propriété sert de propriété d'affichage pour les document dans les listes,
		/// La propriété n'a pas de validation, et son affichage composé est défini dans le fichier DocumentConnecteurView.
		/// </summary>
		public string LibelleDocument
        {
            get
            {
                string sRes = string.Empty;
                sRes += NumeroDocumentExterne + " - ";
                if (!string.IsNullOrWhiteSpace(PrenomClient))
                    sRes += PrenomClient;
                if (!string.IsNullOrWhiteSpace(PrenomClient) && !string.IsNullOrWhiteSpace(NomClient))
                    sRes += "/";
                if (!string.IsNullOrWhiteSpace(NomClient))
                    sRes += NomClient;
                if (MontantDocument.HasValue)
                    sRes += " - " + MontantDocument.Value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "€";
                if (!string.IsNullOrEmpty(ModeDeReglement))
                    sRes += " - " + ModeDeReglement;
                return sRes;
            }
        }
        /// <summary>
        /// Action à appliquer au document pendant l'import.
        /// </summary>
        public ActionDocumentConnecteurEnum Action
        {
            get { return GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }
        /// <summary>
        /// Représente la propriété <see cref="Action"/>
        /// </summary>
        public static readonly ViewBase<DocumentConnecteur>.ViewValueProperty<DocumentConnecteurView, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteur.ActionDocumentConnecteurEnum> ActionProperty = new ViewBase<DocumentConnecteur>.ViewValueProperty<DocumentConnecteurView, ActionDocumentConnecteurEnum>("Action", default(ActionDocumentConnecteurEnum));

		/// <summary>
		/// Identification du type d'instance <see cref="DocumentConnecteur"/> pour la désignation en tant qu'entité en cours d'édition.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<DocumentConnecteur, DocumentConnecteurView> DocumentConnecteurViewInstance = new EntityInstanceProperty<DocumentConnecteur, DocumentConnecteurView>();

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.AdresseFacturation" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> AdresseFacturationProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("AdresseFacturation");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.AdresseFacturation" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String AdresseFacturation
		{
			get { return this.GetValue(AdresseFacturationProperty); }
			set { this.SetValue(AdresseFacturationProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.AdresseLivraison" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> AdresseLivraisonProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("AdresseLivraison");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.AdresseLivraison" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String AdresseLivraison
		{
			get { return this.GetValue(AdresseLivraisonProperty); }
			set { this.SetValue(AdresseLivraisonProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.CategorieTarifaire" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> CategorieTarifaireProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("CategorieTarifaire");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.CategorieTarifaire" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String CategorieTarifaire
		{
			get { return this.GetValue(CategorieTarifaireProperty); }
			set { this.SetValue(CategorieTarifaireProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.CodeClient" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> CodeClientProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("CodeClient");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.CodeClient" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String CodeClient
		{
			get { return this.GetValue(CodeClientProperty); }
			set { this.SetValue(CodeClientProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.CodeLiv" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> CodeLivProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("CodeLiv");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.CodeLiv" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String CodeLiv
		{
			get { return this.GetValue(CodeLivProperty); }
			set { this.SetValue(CodeLivProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.CommuneFacturation" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> CommuneFacturationProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("CommuneFacturation");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.CommuneFacturation" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String CommuneFacturation
		{
			get { return this.GetValue(CommuneFacturationProperty); }
			set { this.SetValue(CommuneFacturationProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.CommuneLivraison" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> CommuneLivraisonProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("CommuneLivraison");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.CommuneLivraison" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String CommuneLivraison
		{
			get { return this.GetValue(CommuneLivraisonProperty); }
			set { this.SetValue(CommuneLivraisonProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.CPFacturation" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> CPFacturationProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("CPFacturation");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.CPFacturation" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String CPFacturation
		{
			get { return this.GetValue(CPFacturationProperty); }
			set { this.SetValue(CPFacturationProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.CPLivraison" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> CPLivraisonProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("CPLivraison");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.CPLivraison" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String CPLivraison
		{
			get { return this.GetValue(CPLivraisonProperty); }
			set { this.SetValue(CPLivraisonProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.DateDocumentExterne" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, DateTime?> DateDocumentExterneProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, DateTime?>("DateDocumentExterne");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.DateDocumentExterne" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? DateDocumentExterne
		{
			get { return this.GetValue(DateDocumentExterneProperty); }
			set { this.SetValue(DateDocumentExterneProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.Depot" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> DepotProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("Depot");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.Depot" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String Depot
		{
			get { return this.GetValue(DepotProperty); }
			set { this.SetValue(DepotProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.FraisPort" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Decimal?> FraisPortProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Decimal?>("FraisPort");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.FraisPort" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Decimal? FraisPort
		{
			get { return this.GetValue(FraisPortProperty); }
			set { this.SetValue(FraisPortProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.FraisPortHT" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Decimal?> FraisPortHTProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Decimal?>("FraisPortHT");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.FraisPortHT" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Decimal? FraisPortHT
		{
			get { return this.GetValue(FraisPortHTProperty); }
			set { this.SetValue(FraisPortHTProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.Id" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Guid> IdProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Guid>("Id");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.Id" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get { return this.GetValue(IdProperty); }
			set { this.SetValue(IdProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.ModeDeReglement" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> ModeDeReglementProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("ModeDeReglement");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.ModeDeReglement" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String ModeDeReglement
		{
			get { return this.GetValue(ModeDeReglementProperty); }
			set { this.SetValue(ModeDeReglementProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.ModeFraisPort" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> ModeFraisPortProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("ModeFraisPort");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.ModeFraisPort" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String ModeFraisPort
		{
			get { return this.GetValue(ModeFraisPortProperty); }
			set { this.SetValue(ModeFraisPortProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.MontantDocument" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Decimal?> MontantDocumentProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Decimal?>("MontantDocument");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.MontantDocument" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Decimal? MontantDocument
		{
			get { return this.GetValue(MontantDocumentProperty); }
			set { this.SetValue(MontantDocumentProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.MontantHTDocument" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Decimal?> MontantHTDocumentProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Decimal?>("MontantHTDocument");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.MontantHTDocument" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Decimal? MontantHTDocument
		{
			get { return this.GetValue(MontantHTDocumentProperty); }
			set { this.SetValue(MontantHTDocumentProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.MontantRestantDu" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Decimal?> MontantRestantDuProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Decimal?>("MontantRestantDu");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.MontantRestantDu" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Decimal? MontantRestantDu
		{
			get { return this.GetValue(MontantRestantDuProperty); }
			set { this.SetValue(MontantRestantDuProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.NomClient" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> NomClientProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("NomClient");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.NomClient" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String NomClient
		{
			get { return this.GetValue(NomClientProperty); }
			set { this.SetValue(NomClientProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.NomFichier" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> NomFichierProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("NomFichier");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.NomFichier" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String NomFichier
		{
			get { return this.GetValue(NomFichierProperty); }
			set { this.SetValue(NomFichierProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.NumeroDocumentExterne" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> NumeroDocumentExterneProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("NumeroDocumentExterne");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.NumeroDocumentExterne" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String NumeroDocumentExterne
		{
			get { return this.GetValue(NumeroDocumentExterneProperty); }
			set { this.SetValue(NumeroDocumentExterneProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.PaysFacturation" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> PaysFacturationProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("PaysFacturation");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.PaysFacturation" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String PaysFacturation
		{
			get { return this.GetValue(PaysFacturationProperty); }
			set { this.SetValue(PaysFacturationProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.PaysLivraison" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> PaysLivraisonProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("PaysLivraison");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.PaysLivraison" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String PaysLivraison
		{
			get { return this.GetValue(PaysLivraisonProperty); }
			set { this.SetValue(PaysLivraisonProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.PrenomClient" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> PrenomClientProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("PrenomClient");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.PrenomClient" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String PrenomClient
		{
			get { return this.GetValue(PrenomClientProperty); }
			set { this.SetValue(PrenomClientProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.ReglementAGenerer" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Boolean?> ReglementAGenererProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Boolean?>("ReglementAGenerer");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.ReglementAGenerer" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? ReglementAGenerer
		{
			get { return this.GetValue(ReglementAGenererProperty); }
			set { this.SetValue(ReglementAGenererProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.RistournePied" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Decimal?> RistournePiedProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Decimal?>("RistournePied");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.RistournePied" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Decimal? RistournePied
		{
			get { return this.GetValue(RistournePiedProperty); }
			set { this.SetValue(RistournePiedProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.RistournePiedHT" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Decimal?> RistournePiedHTProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, Decimal?>("RistournePiedHT");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.RistournePiedHT" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Decimal? RistournePiedHT
		{
			get { return this.GetValue(RistournePiedHTProperty); }
			set { this.SetValue(RistournePiedHTProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.SituationTVA" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> SituationTVAProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("SituationTVA");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.SituationTVA" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String SituationTVA
		{
			get { return this.GetValue(SituationTVAProperty); }
			set { this.SetValue(SituationTVAProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.Transporteur" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> TransporteurProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("Transporteur");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.Transporteur" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String Transporteur
		{
			get { return this.GetValue(TransporteurProperty); }
			set { this.SetValue(TransporteurProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.TypeFacturation" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> TypeFacturationProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("TypeFacturation");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.TypeFacturation" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String TypeFacturation
		{
			get { return this.GetValue(TypeFacturationProperty); }
			set { this.SetValue(TypeFacturationProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à la liste d'entités <see cref="DocumentConnecteur.Details"/>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<DocumentConnecteur, DocumentConnecteurView, DetailDocumentConnecteur, DetailDocumentConnecteurView> DetailsProperty = new EntityListProperty<DocumentConnecteur, DocumentConnecteurView, DetailDocumentConnecteur, DetailDocumentConnecteurView>("Details");

		/// <summary>
		/// Obtient la liste des instances <see cref="DetailDocumentConnecteurView"/> issu de la propriété <see cref="DocumentConnecteur.Details" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<DetailDocumentConnecteurView> Details
		{
			get { return this.GetValue(DetailsProperty); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.NomClientFacturation" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> NomClientFacturationProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("NomClientFacturation");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.NomClientFacturation" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String NomClientFacturation
		{
			get { return this.GetValue(NomClientFacturationProperty); }
			set { this.SetValue(NomClientFacturationProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.NomClientLivraison" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> NomClientLivraisonProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("NomClientLivraison");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.NomClientLivraison" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String NomClientLivraison
		{
			get { return this.GetValue(NomClientLivraisonProperty); }
			set { this.SetValue(NomClientLivraisonProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.PrenomClientFacturation" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> PrenomClientFacturationProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("PrenomClientFacturation");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.PrenomClientFacturation" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String PrenomClientFacturation
		{
			get { return this.GetValue(PrenomClientFacturationProperty); }
			set { this.SetValue(PrenomClientFacturationProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.PrenomClientLivraison" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> PrenomClientLivraisonProperty = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("PrenomClientLivraison");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.PrenomClientLivraison" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String PrenomClientLivraison
		{
			get { return this.GetValue(PrenomClientLivraisonProperty); }
			set { this.SetValue(PrenomClientLivraisonProperty, value); }
		}

		/// <summary>
		/// Propriété permettant la liaison stricte à l'entité <see cref="DocumentConnecteur.Telephone1" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String> Telephone1Property = new EntityValueProperty<DocumentConnecteur, DocumentConnecteurView, String>("Telephone1");

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="DocumentConnecteur.Telephone1" />.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String Telephone1
		{
			get { return this.GetValue(Telephone1Property); }
			set { this.SetValue(Telephone1Property, value); }
		}

	}
}
