using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Import.Tiers.AssistantImportTiers
{
	/// <summary>View for entity AssistantImportTiersUI</summary>
	public class AssistantImportTiersUIView : EntityViewBase<AssistantImportTiersUI>
	{
		#region Collection

		#region PropriétéCollection
		/// <summary>Descriptor for view property AssistantImportTiersUIView.AssistantImportTiersUIViewInstance</summary>       
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<AssistantImportTiersUI, AssistantImportTiersUIView>
			AssistantImportTiersUIViewInstance = new EntityInstanceProperty<AssistantImportTiersUI, AssistantImportTiersUIView>();

		/// <summary>Descriptor for view property AssistantImportTiersUIView.CompteCentralisateur</summary>       
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, string>
			CompteCentralisateurProperty = new EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, string>("CompteCentralisateur");

		/// <summary>Descriptor for view property AssistantImportTiersUIView.EmplacementFichierXml</summary>       
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, string>
			EmplacementFichierXmlProperty = new EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, string>("EmplacementFichierXml");

		/// <summary>Descriptor for view property AssistantImportTiersUIView.AdresseLivraisonPremiereColonne</summary>       
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, string>
			AdresseLivraisonPremiereColonneProperty = new EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, string>("AdresseLivraisonPremiereColonne");

		/// <summary>Descriptor for view property AssistantImportTiersUIView.ContactPremiereColonne</summary>       
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, string>
			ContactPremiereColonneProperty = new EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, string>("ContactPremiereColonne");

		/// <summary>Descriptor for view property AssistantImportTiersUIView.AdresseLivraisonDerniereColonne</summary>       
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, string>
			AdresseLivraisonDerniereColonneProperty = new EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, string>("AdresseLivraisonDerniereColonne");

		/// <summary>Descriptor for view property AssistantImportTiersUIView.ContactDerniereColonne</summary>       
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, string>
			ContactDerniereColonneProperty = new EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, string>("ContactDerniereColonne");

		/// <summary>Descriptor for view property AssistantImportTiersUIView.AdresseLivraisonNombreColonne</summary>       
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, int?>
			AdresseLivraisonNombreColonneProperty = new EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, int?>("AdresseLivraisonNombreColonne");

		/// <summary>Descriptor for view property AssistantImportTiersUIView.ContactNombreColonne</summary>       
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, int?>
			ContactNombreColonneProperty = new EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, int?>("ContactNombreColonne");

		/// <summary>Descriptor for view property AssistantImportTiersUIView.CodificationAuto</summary>       
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, bool?>
			CodificationAutoProperty = new EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, bool?>("CodificationAuto");

		/// <summary>Descriptor for view property AssistantImportTiersUIView.SeparerNomPrenom</summary>       
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, bool?>
			SeparerNomPrenomProperty = new EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, bool?>("SeparerNomPrenom");

		/// <summary>Descriptor for view property AssistantImportTiersUIView.SeparerTitre</summary>       
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, bool?>
			SeparerTitreProperty = new EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, bool?>("SeparerTitre");

		/// <summary>Descriptor for view property AssistantImportTiersUIView.AssistantTransformationFichier</summary>       
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<AssistantImportTiersUI, AssistantImportTiersUIView, Lanlavik.GC.Common.Import.AssistantTransformationFichierUI, Lanlavik.GC.Common.Import.AssistantTransformationFichierUIView>
			AssistantTransformationFichierProperty = new EntityReferenceProperty<AssistantImportTiersUI, AssistantImportTiersUIView, Lanlavik.GC.Common.Import.AssistantTransformationFichierUI, Lanlavik.GC.Common.Import.AssistantTransformationFichierUIView>("AssistantTransformationFichier");

		/// <summary>Descriptor for view property AssistantImportTiersUIView.ListeImportTierUI</summary>       
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<AssistantImportTiersUI, AssistantImportTiersUIView, ImportTierUI, ImportTierUIView>
			ListeImportTierUIProperty = new EntityListProperty<AssistantImportTiersUI, AssistantImportTiersUIView, ImportTierUI, ImportTierUIView>("ListeImportTierUI");

		/// <summary>Descriptor for view property AssistantImportTiersUIView.ListeClientFournisseurUI</summary>       
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<AssistantImportTiersUI, AssistantImportTiersUIView, Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ClientFournisseurUIView>
			ListeClientFournisseurUIProperty = new EntityListProperty<AssistantImportTiersUI, AssistantImportTiersUIView, Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ClientFournisseurUIView>("ListeClientFournisseurUI");

		/// <summary>Descriptor for view property AssistantImportTiersUIView.ChoixAction</summary>       
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, ChoixActionEnum>
			ChoixActionProperty = new EntityValueProperty<AssistantImportTiersUI, AssistantImportTiersUIView, ChoixActionEnum>("ChoixAction");

		/// <summary>Descriptor for view property AssistantImportTiersUIView.CompteCentralisateurKey</summary>       
		public static readonly ViewValueProperty<AssistantImportTiersUIView, EntityKey>
			CompteCentralisateurKeyProperty = new ViewValueProperty<AssistantImportTiersUIView, EntityKey>("CompteCentralisateurKey");
		#endregion

		#region Properties
		/// <summary>Get or set CompteCentralisateurKey</summary>
		public EntityKey CompteCentralisateurKey
		{
			get { return GetValue(CompteCentralisateurKeyProperty); }
			set { SetValue(CompteCentralisateurKeyProperty, value); }
		}

		/// <summary>Get TypeFichierXML</summary>      
		[DependOn("ChoixAction")]
		public bool TypeFichierXML
		{
			get
			{
				if (ChoixAction == ChoixActionEnum.Csv)
				{
					return false;
				}

				return true;
			}
		}

		/// <summary>Get TypeFichierCSV</summary>      
		[DependOn("ChoixAction")]
		public bool TypeFichierCSV
		{
			get
			{
				if (ChoixAction == ChoixActionEnum.Csv)
				{
					return true;
				}

				return false;
			}
		}
		#endregion

		#endregion

		#region Propriétés

		#region ViewProperty
		/// <summary>Get or set CompteCentralisateur</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CompteCentralisateur
		{
			get { return GetValue(CompteCentralisateurProperty); }
			set { SetValue(CompteCentralisateurProperty, value); }
		}
		/// <summary>Get or set EmplacementFichierXml</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string EmplacementFichierXml
		{
			get { return GetValue(EmplacementFichierXmlProperty); }
			set { SetValue(EmplacementFichierXmlProperty, value); }
		}
		/// <summary>Get or set AdresseLivraisonPremiereColonne</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string AdresseLivraisonPremiereColonne
		{
			get { return GetValue(AdresseLivraisonPremiereColonneProperty); }
			set { SetValue(AdresseLivraisonPremiereColonneProperty, value); }
		}
		/// <summary>Get or set ContactPremiereColonne</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ContactPremiereColonne
		{
			get { return GetValue(ContactPremiereColonneProperty); }
			set { SetValue(ContactPremiereColonneProperty, value); }
		}
		/// <summary>Get or set AdresseLivraisonDerniereColonne</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string AdresseLivraisonDerniereColonne
		{
			get { return GetValue(AdresseLivraisonDerniereColonneProperty); }
			set { SetValue(AdresseLivraisonDerniereColonneProperty, value); }
		}
		/// <summary>Get or set ContactDerniereColonne</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ContactDerniereColonne
		{
			get { return GetValue(ContactDerniereColonneProperty); }
			set { SetValue(ContactDerniereColonneProperty, value); }
		}
		/// <summary>Get or set AdresseLivraisonNombreColonne</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? AdresseLivraisonNombreColonne
		{
			get { return GetValue(AdresseLivraisonNombreColonneProperty); }
			set { SetValue(AdresseLivraisonNombreColonneProperty, value); }
		}
		/// <summary>Get or set ContactNombreColonne</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? ContactNombreColonne
		{
			get { return GetValue(ContactNombreColonneProperty); }
			set { SetValue(ContactNombreColonneProperty, value); }
		}
		/// <summary>Get or set CodificationAuto</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? CodificationAuto
		{
			get { return GetValue(CodificationAutoProperty); }
			set { SetValue(CodificationAutoProperty, value); }
		}
		/// <summary>Get or set SeparerNomPrenom</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? SeparerNomPrenom
		{
			get { return GetValue(SeparerNomPrenomProperty); }
			set { SetValue(SeparerNomPrenomProperty, value); }
		}
		/// <summary>Get or set SeparerTitre</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? SeparerTitre
		{
			get { return GetValue(SeparerTitreProperty); }
			set { SetValue(SeparerTitreProperty, value); }
		}
		/// <summary>Get AssistantTransformationFichier</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.Common.Import.AssistantTransformationFichierUIView AssistantTransformationFichier
		{
			get { return GetValue(AssistantTransformationFichierProperty); }
		}
		/// <summary>Get ListeImportTierUI</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<Lanlavik.GC.GestionCom.Import.Tiers.AssistantImportTiers.ImportTierUIView> ListeImportTierUI
		{
			get { return GetValue(ListeImportTierUIProperty); }
		}
		/// <summary>Get ListeClientFournisseurUI</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ClientFournisseurUIView> ListeClientFournisseurUI
		{
			get { return GetValue(ListeClientFournisseurUIProperty); }
		}
		/// <summary>Get or set ChoixAction</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ChoixActionEnum ChoixAction
		{
			get { return GetValue(ChoixActionProperty); }
			set { SetValue(ChoixActionProperty, value); }
		}
		#endregion

		#endregion Propriétés

		static AssistantImportTiersUIView()
		{
			AssistantImportTiersUIViewInstance.SetDefaultValues += AssistantImportTiersUIViewInstance_SetDefaultValues;
			ChoixActionProperty.Changed += ChoixActionProperty_Changed;
			CompteCentralisateurKeyProperty.Changed += CompteCentralisateurKeyProperty_Changed;
		}

		private static void CompteCentralisateurKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AssistantImportTiersUI, AssistantImportTiersUIView, EntityKey> e)
		{
			if (e.CurrentValue != null)
			{
				e.EntityView.CompteCentralisateur = e.CurrentValue["NumeroCompte"].ToString();
			}
			else
			{
				e.EntityView.CompteCentralisateur = string.Empty;
			}
		}

		private static void ChoixActionProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AssistantImportTiersUI, AssistantImportTiersUIView, ChoixActionEnum> e)
		{
			//Quand on change le choix, on vide le nom du fichier
			e.EntityView.AssistantTransformationFichier.FichierSource.SetValueWithoutEdit(Lanlavik.GC.Common.Import.FichierSourceUIView.NameProperty, string.Empty);
		}

		static void AssistantImportTiersUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<AssistantImportTiersUI, AssistantImportTiersUIView> e)
		{
			e.NewEntity.ChoixAction = ChoixActionEnum.Csv;
			Lanlavik.GC.Common.Import.AssistantTransformationFichierUI assistantTransformationFichier = new Lanlavik.GC.Common.Import.AssistantTransformationFichierUI();
			e.NewEntity.AssistantTransformationFichier = assistantTransformationFichier;
			Lanlavik.GC.Common.Import.FichierSourceUI fichierSource = new Lanlavik.GC.Common.Import.FichierSourceUI();
			e.NewEntity.AssistantTransformationFichier.FichierSource = fichierSource;
			Lanlavik.GC.Common.Import.FichierDestinationUI fichierDestination = new Lanlavik.GC.Common.Import.FichierDestinationUI();
			e.NewEntity.AssistantTransformationFichier.FichierDestination = fichierDestination;
		}
	}
}
