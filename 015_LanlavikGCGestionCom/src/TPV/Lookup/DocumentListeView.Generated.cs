using System;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Documents;
namespace Lanlavik.GC.GestionCom.TPV.Lookup
{   
	/// <summary>
	/// Classe permettant de gérer les données pour la gestion de l'objet métier DocumentListe
    /// en mode View Model.
    /// </summary>
    public partial class DocumentListeView : EntityViewBase<DocumentListe>
	{
		/// <summary>
        /// La propriété StaticProperty permet de fournir l'objet métier DocumentListe, ou de récupérer la ViewModel DocumentListeView le wrappant dans une syntaxe binding :  (DocumentListeView, InstancePropertyStatic).
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<DocumentListe, DocumentListeView> DocumentListeViewInstance = new EntityInstanceProperty<DocumentListe, DocumentListeView>();
		/// <summary>
		/// DependencyProperty exposant la propriété Id.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentListe, DocumentListeView, System.Guid> IdProperty = new EntityValueProperty<DocumentListe, DocumentListeView, System.Guid>("Id");

		/// <summary>
		/// Représente le PropertyDescriptor permettant d'identifier la propriété Id.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			// Key of the wrapped DocumentListe; reads and writes go through the entity property,
			// so the view holds no separate copy.
			get
			{
				return GetValue(IdProperty);
			}
			// Writing goes through SetValue, which is what lets dependent properties be
			// re-evaluated.
			set
			{
				SetValue(IdProperty, value);
			}
		}
		
		/// <summary>
		/// DependencyProperty exposant la propriété SocieteCode.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentListe, DocumentListeView, string> SocieteCodeProperty = new EntityValueProperty<DocumentListe, DocumentListeView, string>("SocieteCode");

		/// <summary>
		/// Représente le PropertyDescriptor permettant d'identifier la propriété SocieteCode.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string SocieteCode
		{
			// Plain string passthrough; a null code is returned as is.
			get
			{
				return GetValue(SocieteCodeProperty);
			}
			set
			{
				SetValue(SocieteCodeProperty, value);
			}
		}
		
		/// <summary>
		/// DependencyProperty exposant la propriété TypeDocument.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentListe, DocumentListeView, string> TypeDocumentProperty = new EntityValueProperty<DocumentListe, DocumentListeView, string>("TypeDocument");

		/// <summary>
		/// Représente le PropertyDescriptor permettant d'identifier la propriété TypeDocument.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string TypeDocument
		{
			// Raw document type code, shown unformatted.
			get
			{
				return GetValue(TypeDocumentProperty);
			}
			set
			{
				SetValue(TypeDocumentProperty, value);
			}
		}
		
		/// <summary>
		/// DependencyProperty exposant la propriété NrDocument.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentListe, DocumentListeView, string> NrDocumentProperty = new EntityValueProperty<DocumentListe, DocumentListeView, string>("NrDocument");

		/// <summary>
		/// Représente le PropertyDescriptor permettant d'identifier la propriété NrDocument.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NrDocument
		{
			// Document number as stored; it is a string, so sorting on it is textual, with "10"
			// before "9".
			get
			{
				return GetValue(NrDocumentProperty);
			}
			set
			{
				SetValue(NrDocumentProperty, value);
			}
		}
		
		/// <summary>
		/// DependencyProperty exposant la propriété Dt.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentListe, DocumentListeView, System.Nullable<System.DateTime>> DtProperty = new EntityValueProperty<DocumentListe, DocumentListeView, System.Nullable<System.DateTime>>("Dt");

		/// <summary>
		/// Représente le PropertyDescriptor permettant d'identifier la propriété Dt.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> Dt
		{
			// Nullable; Date and Heure depend on it and both read Value directly, so setting null
			// breaks those two columns.
			get
			{
				return GetValue(DtProperty);
			}
			// Changing the date notifies Date and Heure through their DependOn("Dt") attributes.
			set
			{
				SetValue(DtProperty, value);
			}
		}
		
		/// <summary>
		/// DependencyProperty exposant la propriété ClientCode.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentListe, DocumentListeView, string> ClientCodeProperty = new EntityValueProperty<DocumentListe, DocumentListeView, string>("ClientCode");

		/// <summary>
		/// Représente le PropertyDescriptor permettant d'identifier la propriété ClientCode.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ClientCode
		{
			// Client code as stored on the list row, independent of the TiersId lookup used for
			// Nom and Prenom.
			get
			{
				return GetValue(ClientCodeProperty);
			}
			set
			{
				SetValue(ClientCodeProperty, value);
			}
		}
		
		/// <summary>
		/// DependencyProperty exposant la propriété ClientNomPrenom.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentListe, DocumentListeView, string> ClientNomPrenomProperty = new EntityValueProperty<DocumentListe, DocumentListeView, string>("ClientNomPrenom");

		/// <summary>
		/// Représente le PropertyDescriptor permettant d'identifier la propriété ClientNomPrenom.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ClientNomPrenom
		{
			// Name text carried by the row itself; Nom and Prenom are fetched separately from the
			// client record and can differ from it.
			get
			{
				return GetValue(ClientNomPrenomProperty);
			}
			set
			{
				SetValue(ClientNomPrenomProperty, value);
			}
		}
		
		/// <summary>
		/// DependencyProperty exposant la propriété TiersId.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentListe, DocumentListeView, System.Guid> TiersIdProperty = new EntityValueProperty<DocumentListe, DocumentListeView, System.Guid>("TiersId");

		/// <summary>
		/// Représente le PropertyDescriptor permettant d'identifier la propriété TiersId.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid TiersId
		{
			// Non-nullable Guid; an empty Guid is still passed to the client lookup by Nom and
			// Prenom.
			get
			{
				return GetValue(TiersIdProperty);
			}
			// Setting a new client id makes Nom and Prenom re-fetch the client.
			set
			{
				SetValue(TiersIdProperty, value);
			}
		}
		
		/// <summary>
		/// DependencyProperty exposant la propriété MontantTTC.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentListe, DocumentListeView, System.Nullable<decimal>> MontantTTCProperty = new EntityValueProperty<DocumentListe, DocumentListeView, System.Nullable<decimal>>("MontantTTC");

		/// <summary>
		/// Représente le PropertyDescriptor permettant d'identifier la propriété MontantTTC.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<decimal> MontantTTC
		{
			// Decimal tax-inclusive total; MontantTTCFormated converts it to double only for
			// display.
			get
			{
				return GetValue(MontantTTCProperty);
			}
			// A null amount makes the formatted column blank rather than zero.
			set
			{
				SetValue(MontantTTCProperty, value);
			}
		}
		
		/// <summary>
		/// DependencyProperty exposant la propriété SiteCode.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentListe, DocumentListeView, string> SiteCodeProperty = new EntityValueProperty<DocumentListe, DocumentListeView, string>("SiteCode");

		/// <summary>
		/// Représente le PropertyDescriptor permettant d'identifier la propriété SiteCode.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string SiteCode
		{
			// Site code as stored, with no formatting.
			get
			{
				return GetValue(SiteCodeProperty);
			}
			set
			{
				SetValue(SiteCodeProperty, value);
			}
		}
		
		/// <summary>
		/// DependencyProperty exposant la propriété VendeurId.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentListe, DocumentListeView, System.Guid> VendeurIdProperty = new EntityValueProperty<DocumentListe, DocumentListeView, System.Guid>("VendeurId");

		/// <summary>
		/// Représente le PropertyDescriptor permettant d'identifier la propriété VendeurId.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid VendeurId
		{
			// Non-nullable Guid used by VendeurCode to fetch the seller on each read.
			get
			{
				return GetValue(VendeurIdProperty);
			}
			// Changing the seller id re-evaluates VendeurCode.
			set
			{
				SetValue(VendeurIdProperty, value);
			}
		}
		
		/// <summary>
		/// DependencyProperty exposant la propriété DocumentDetailListe.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<DocumentListe, DocumentListeView, DocumentDetailListe, DocumentDetailListeView> DocumentDetailListeProperty = new EntityListProperty<DocumentListe, DocumentListeView, DocumentDetailListe, DocumentDetailListeView>("DocumentDetailListe");

		/// <summary>
		/// Représente le PropertyDescriptor permettant d'identifier la propriété DocumentDetailListe.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<DocumentDetailListeView> DocumentDetailListe
		{
			// Read-only: the detail list comes from the wrapped entity as views of its detail
			// rows, and there is no setter to replace it.
			get
			{
				return GetValue(DocumentDetailListeProperty);
			}
		}
		
		/// <summary>
		/// DependencyProperty exposant la propriété EstLienBalanceUtilise.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentListe, DocumentListeView, System.Nullable<bool>> EstLienBalanceUtiliseProperty = new EntityValueProperty<DocumentListe, DocumentListeView, System.Nullable<bool>>("EstLienBalanceUtilise");

		/// <summary>
		/// Représente le PropertyDescriptor permettant d'identifier la propriété EstLienBalanceUtilise.
		/// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> EstLienBalanceUtilise
		{
			// Nullable flag; null is distinct from false and stays as is, since no default is
			// applied here.
			get
			{
				return GetValue(EstLienBalanceUtiliseProperty);
			}
			set
			{
				SetValue(EstLienBalanceUtiliseProperty, value);
			}
		}
	}
	
}
