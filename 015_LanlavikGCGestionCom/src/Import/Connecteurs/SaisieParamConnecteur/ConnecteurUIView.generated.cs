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
	public class ConnecteurUIView : EntityViewBase<ConnecteurUI>
	{
		public static readonly ViewValueProperty<ConnecteurUIView, bool> EstSynchronisableProperty = new ViewValueProperty<ConnecteurUIView, bool>("EstSynchronisable");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ConnecteurUI, ConnecteurUIView> ConnecteurUIViewInstance = new EntityInstanceProperty<ConnecteurUI, ConnecteurUIView>();
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConnecteurUI, ConnecteurUIView, Guid> IdProperty = new EntityValueProperty<ConnecteurUI, ConnecteurUIView, Guid>("Id");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<ConnecteurUI, ConnecteurUIView, Connecteur, ConnecteurView> ConnecteurProperty = new EntityReferenceProperty<ConnecteurUI, ConnecteurUIView, Connecteur, ConnecteurView>("Connecteur");
		
		static ConnecteurUIView()
		{
			ConnecteurUIView.ConnecteurUIViewInstance.SetDefaultValues += ConnecteurUIViewInstance_SetDefaultValues;
		}
		
		private static void ConnecteurUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ConnecteurUI, ConnecteurUIView> e)
		{
			e.NewEntity.Connecteur = new Connecteur();
			e.NewEntity.Connecteur.ParamEnvoiArticles = new ParamEnvoiArticlesConnecteur();
			e.NewEntity.Connecteur.ParamEnvoiClients = new ParamEnvoiClientsConnecteur();
			e.NewEntity.Connecteur.ParamReceptionDocuments = new ParamReceptionDocumentsConnecteur();
			e.NewEntity.Connecteur.ParamReceptionTiers = new ParamReceptionTiersConnecteur();
		}
		
		public bool EstSynchronisable
		{
			get
			{
				return this.GetValue(EstSynchronisableProperty);
			}
			set
			{
				this.SetValue(EstSynchronisableProperty, value);
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("Connecteur.EtatSynchro.TypeEtatSynchro")]
		public object IconeEtatSynchro
		{
			get
			{
				if (this.Connecteur.EtatSynchro != null)
				{
					switch (this.Connecteur.EtatSynchro.TypeEtatSynchro)
					{
						case TypeEtatSynchroConnecteurEnum.Synchro:
							return Lanlavik.Progiciel.Windows.Application.Current.Resources["IconeValide"];
						case TypeEtatSynchroConnecteurEnum.EnCours:
							return Lanlavik.Progiciel.Windows.Application.Current.Resources["Icone-654E0FA"];
					}
				}
				return Lanlavik.Progiciel.Windows.Application.Current.Resources[""];
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("Connecteur.EtatSynchro.AttenteReception")]
		public string LibelleAttenteReception
		{
			get
			{
				if (this.Connecteur.EtatSynchro != null)
				{
					if (this.Connecteur.EtatSynchro.AttenteReception.HasValue)
					{
						if (this.Connecteur.EtatSynchro.AttenteReception.Value)
						{
							return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieSynchroListeConnecteurForm.DonneesAttenteReception");
						}
					}
				}
				return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieSynchroListeConnecteurForm.AucuneDonneeReceptionner");
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("Connecteur.EtatSynchro.DtDerniereReception")]
		public string LibelleDerniereReception
		{
			get
			{
				if (this.Connecteur.EtatSynchro != null)
				{
					if (this.Connecteur.EtatSynchro.DtDerniereReception.HasValue)
					{
						return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieSynchroListeConnecteurForm.DerniereReception", this.Connecteur.EtatSynchro.DtDerniereReception.Value.ToString("dd/MM/yyyy - HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
					}
				}
				return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieSynchroListeConnecteurForm.AucuneReceptionFaite");
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("Connecteur.EtatSynchro.DtDernierEnvoi")]
		public string LibelleDernierEnvoi
		{
			get
			{
				if (this.Connecteur.EtatSynchro != null)
				{
					if (this.Connecteur.EtatSynchro.DtDernierEnvoi.HasValue)
					{
						return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieSynchroListeConnecteurForm.DernierEnvoi", this.Connecteur.EtatSynchro.DtDernierEnvoi.Value.ToString("dd/MM/yyyy - HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
					}
				}
				return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieSynchroListeConnecteurForm.AucunEnvoiFait");
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("Connecteur.EtatSynchro.AttenteReception")]
		public System.Windows.Media.Brush CouleurLibelleAttenteReception
		{
			get
			{
				if (this.Connecteur.EtatSynchro != null)
				{
					if (this.Connecteur.EtatSynchro.AttenteReception.HasValue)
					{
						if (this.Connecteur.EtatSynchro.AttenteReception.Value)
						{
							return System.Windows.Media.Brushes.Orange;
						}
					}
				}
				return System.Windows.Media.Brushes.Black;
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("Connecteur.EtatSynchro.AttenteReception")]
		public System.Windows.FontStyle FontStyleLibelleAttenteReception
		{
			get
			{
				if (this.Connecteur.EtatSynchro != null)
				{
					if (this.Connecteur.EtatSynchro.AttenteReception.HasValue)
					{
						if (this.Connecteur.EtatSynchro.AttenteReception.Value)
						{
							return System.Windows.FontStyles.Normal;
						}
					}
				}
				return System.Windows.FontStyles.Italic;
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("Connecteur.EtatSynchro.AttenteReception")]
		[Lanlavik.Data.DependOnAttribute("EstSynchronisable")]
		public Lanlavik.Rights.RightType BoutonReceptionRightType
		{
			get
			{
				if (this.Connecteur.EtatSynchro != null)
				{
					if (this.Connecteur.EtatSynchro.AttenteReception.HasValue && this.Connecteur.EtatSynchro.AttenteReception.Value)
					{
						if (this.Connecteur.TypeConnecteur == TypeConnecteurEnum.Serveur)
						{
							if (this.EstSynchronisable)
							{
								return Lanlavik.Rights.RightType.Required;
							}
						}
						else
						{
							return Lanlavik.Rights.RightType.Required;
						}
					}
				}
				if (this.Connecteur.TypeConnecteur == TypeConnecteurEnum.Webservice)
				{
					return Lanlavik.Rights.RightType.Required;
				}
				return Lanlavik.Rights.RightType.Verification;
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("EstSynchronisable")]
		public Lanlavik.Rights.RightType BoutonEnvoiRightType
		{
			get
			{
				if (this.Connecteur.TypeConnecteur == TypeConnecteurEnum.Serveur)
				{
					if (this.EstSynchronisable)
					{
						return Lanlavik.Rights.RightType.Required;
					}
					return Lanlavik.Rights.RightType.Verification;
				}
				else
				{
					return Lanlavik.Rights.RightType.Required;
				}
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
		public ConnecteurView Connecteur
		{
			get
			{
				return this.GetValue(ConnecteurProperty);
			}
		}
	}
}
