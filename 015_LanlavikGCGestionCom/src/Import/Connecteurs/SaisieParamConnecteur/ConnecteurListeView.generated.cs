namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur
{
	using System;
	using System.Windows;
	using IW.WPFToolkit.Controls;
	using IW.WPFToolkit.Controls.Primitives;
	using System.Windows.Controls;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data.PropertyDescription;
	
	/// <summary>
	/// Provides a view of the entity that is suitable for the data model.
	/// </summary>
	public class ConnecteurListeView : EntityViewBase<ConnecteurListe>
	{
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ConnecteurListe, ConnecteurListeView> ConnecteurListeViewInstance = new EntityInstanceProperty<ConnecteurListe, ConnecteurListeView>();
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConnecteurListe, ConnecteurListeView, string> CodeProperty = new EntityValueProperty<ConnecteurListe, ConnecteurListeView, string>("Code");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConnecteurListe, ConnecteurListeView, string> CodeFiltreArticleProperty = new EntityValueProperty<ConnecteurListe, ConnecteurListeView, string>("CodeFiltreArticle");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConnecteurListe, ConnecteurListeView, string> CodeFiltreClientProperty = new EntityValueProperty<ConnecteurListe, ConnecteurListeView, string>("CodeFiltreClient");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConnecteurListe, ConnecteurListeView, Nullable<bool>> EnvoyerContactsProperty = new EntityValueProperty<ConnecteurListe, ConnecteurListeView, Nullable<bool>>("EnvoyerContacts");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConnecteurListe, ConnecteurListeView, Nullable<bool>> GenererReglementProperty = new EntityValueProperty<ConnecteurListe, ConnecteurListeView, Nullable<bool>>("GenererReglement");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConnecteurListe, ConnecteurListeView, Guid> IdProperty = new EntityValueProperty<ConnecteurListe, ConnecteurListeView, Guid>("Id");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConnecteurListe, ConnecteurListeView, ModeCommunicationConnecteurEnum> ModeCommunicationProperty = new EntityValueProperty<ConnecteurListe, ConnecteurListeView, ModeCommunicationConnecteurEnum>("ModeCommunication");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConnecteurListe, ConnecteurListeView, Nullable<bool>> ReceptionnerTousLesClientsProperty = new EntityValueProperty<ConnecteurListe, ConnecteurListeView, Nullable<bool>>("ReceptionnerTousLesClients");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConnecteurListe, ConnecteurListeView, Nullable<TypeSelectionEnvoiConnecteurEnum>> SelectionArticlesProperty = new EntityValueProperty<ConnecteurListe, ConnecteurListeView, Nullable<TypeSelectionEnvoiConnecteurEnum>>("SelectionArticles");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConnecteurListe, ConnecteurListeView, Nullable<TypeSelectionEnvoiConnecteurEnum>> SelectionClientProperty = new EntityValueProperty<ConnecteurListe, ConnecteurListeView, Nullable<TypeSelectionEnvoiConnecteurEnum>>("SelectionClient");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConnecteurListe, ConnecteurListeView, TypeConnecteurEnum> TypeConnecteurProperty = new EntityValueProperty<ConnecteurListe, ConnecteurListeView, TypeConnecteurEnum>("TypeConnecteur");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConnecteurListe, ConnecteurListeView, Lanlavik.GC.GestionCom.Documents.DocumentCst.TypeDocumentEnum> TypeDocumentGenereProperty = new EntityValueProperty<ConnecteurListe, ConnecteurListeView, Lanlavik.GC.GestionCom.Documents.DocumentCst.TypeDocumentEnum>("TypeDocumentGenere");
		
		[Lanlavik.Data.DependOnAttribute("SelectionArticles")]
		public string LibelleEnvoiArticles
		{
			get
			{
				return ConnecteurRules.DefinirLibelleEnvoiArticles(this.SelectionArticles, this.CodeFiltreArticle);
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("SelectionClient")]
		[Lanlavik.Data.DependOnAttribute("EnvoyerContacts")]
		public string LibelleEnvoiClients
		{
			get
			{
				string retour = string.Empty;
				if (this.TypeConnecteur != TypeConnecteurEnum.Serveur)
				{
					retour = ConnecteurRules.DefinirLibelleEnvoiClients(this.SelectionClient, this.EnvoyerContacts.Value, this.CodeFiltreClient);
				}
				else
				{
					retour = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamListeConnecteurForm.NonConcerne");
				}
				return retour;
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("TypeDocumentGenere")]
		public string LibelleReceptionDocuments
		{
			get
			{
				return ConnecteurRules.DefinirLibelleReceptionDocument(this.TypeDocumentGenere, this.GenererReglement.Value);
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("ReceptionnerTousLesClients")]
		public string LibelleReceptionTiers
		{
			get
			{
				return ConnecteurRules.DefinirLibelleReceptionTiers(this.ReceptionnerTousLesClients.Value);
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("TypeConnecteur")]
		public string LibelleTypeConnecteur
		{
			get
			{
				return Lanlavik.Data.EnumHelper.GetResourceString<TypeConnecteurEnum>(this.TypeConnecteur);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Code
		{
			get
			{
				return this.GetValue(CodeProperty);
			}
			set
			{
				this.SetValue(CodeProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CodeFiltreArticle
		{
			get
			{
				return this.GetValue(CodeFiltreArticleProperty);
			}
			set
			{
				this.SetValue(CodeFiltreArticleProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CodeFiltreClient
		{
			get
			{
				return this.GetValue(CodeFiltreClientProperty);
			}
			set
			{
				this.SetValue(CodeFiltreClientProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<bool> EnvoyerContacts
		{
			get
			{
				return this.GetValue(EnvoyerContactsProperty);
			}
			set
			{
				this.SetValue(EnvoyerContactsProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<bool> GenererReglement
		{
			get
			{
				return this.GetValue(GenererReglementProperty);
			}
			set
			{
				this.SetValue(GenererReglementProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get
			{
				return this.GetValue(IdProperty);
			}
			set
			{
				this.SetValue(IdProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ModeCommunicationConnecteurEnum ModeCommunication
		{
			get
			{
				return this.GetValue(ModeCommunicationProperty);
			}
			set
			{
				this.SetValue(ModeCommunicationProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<bool> ReceptionnerTousLesClients
		{
			get
			{
				return this.GetValue(ReceptionnerTousLesClientsProperty);
			}
			set
			{
				this.SetValue(ReceptionnerTousLesClientsProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<TypeSelectionEnvoiConnecteurEnum> SelectionArticles
		{
			get
			{
				return this.GetValue(SelectionArticlesProperty);
			}
			set
			{
				this.SetValue(SelectionArticlesProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<TypeSelectionEnvoiConnecteurEnum> SelectionClient
		{
			get
			{
				return this.GetValue(SelectionClientProperty);
			}
			set
			{
				this.SetValue(SelectionClientProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public TypeConnecteurEnum TypeConnecteur
		{
			get
			{
				return this.GetValue(TypeConnecteurProperty);
			}
			set
			{
				this.SetValue(TypeConnecteurProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.GestionCom.Documents.DocumentCst.TypeDocumentEnum TypeDocumentGenere
		{
			get
			{
				return this.GetValue(TypeDocumentGenereProperty);
			}
			set
			{
				this.SetValue(TypeDocumentGenereProperty, value);
			}
		}
	}
}
