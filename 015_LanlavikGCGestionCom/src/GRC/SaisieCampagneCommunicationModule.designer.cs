namespace Lanlavik.GC.GestionCom.GRC
{
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using Lanlavik.Data;
	using Lanlavik.Data.Internal;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.GestionCom.Tiers;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Input;

	public partial class SaisieCampagneCommunicationModule
	{
		#region Champs

		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, TravauxClientModule> TravauxClientModuleProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, TravauxClientModule>("TravauxClientModule");

		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, TravauxFournisseurModule> TravauxFournisseurModuleProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, TravauxFournisseurModule>("TravauxFournisseurModule");

		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, EtapeFilArianeEnum> EtapeFilArianeProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, EtapeFilArianeEnum>("EtapeFilAriane");
			
		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, string> NomGroupeGRCProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, string>("NomGroupeGRC");

		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, int> NbreMailsMaxProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, int>("NbreMailsMax");

		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, int> NbreMailsRestantProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, int>("NbreMailsRestant");

		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, TypeTiersEnum> TypeTiersProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, TypeTiersEnum>("TypeTiers");

		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, string> CodeCollaborateurProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, string>("CodeCollaborateur");

		public TravauxClientModule TravauxClientModule
		{
			get
			{
				return base.GetValue(TravauxClientModuleProperty);
			}
			set
			{
				base.SetValue(TravauxClientModuleProperty, value);
			}
		}

		public TravauxFournisseurModule TravauxFournisseurModule
		{
			get
			{
				return base.GetValue(TravauxFournisseurModuleProperty);
			}
			set
			{
				base.SetValue(TravauxFournisseurModuleProperty, value);
			}
		}

		public Dictionary<int, string> NomsEtapesCreation { get; } = CampagneCommunicationRules.DonnerNomsEtapesCreationCampagne();

		public EtapeFilArianeEnum EtapeFilAriane
		{
			get
			{
				return base.GetValue(EtapeFilArianeProperty);
			}
			set
			{
				base.SetValue(EtapeFilArianeProperty, value);
			}
		}

		public string NomGroupeGRC
		{
			get
			{
				return base.GetValue(NomGroupeGRCProperty);
			}
			set
			{
				base.SetValue(NomGroupeGRCProperty, value);
			}
		}

		public int NbreMailsMax
		{
			get
			{
				return base.GetValue(NbreMailsMaxProperty);
			}
			set
			{
				base.SetValue(NbreMailsMaxProperty, value);
			}
		}

		public int NbreMailsRestant
		{
			get
			{
				return base.GetValue(NbreMailsRestantProperty);
			}
			set
			{
				base.SetValue(NbreMailsRestantProperty, value);
			}
		}

		public TypeTiersEnum TypeTiers
		{
			get
			{
				return base.GetValue(TypeTiersProperty);
			}
			set
			{
				base.SetValue(TypeTiersProperty, value);
			}
		}

		public string CodeCollaborateur
		{
			get
			{
				return base.GetValue(CodeCollaborateurProperty);
			}
			set
			{
				base.SetValue(CodeCollaborateurProperty, value);
			}
		}

		#endregion Fin Champs

		#region Commandes

		public static readonly ViewCommandProperty<SaisieCampagneCommunicationModule> AllerSurEtapePrecedenteCommandProperty
			= new ViewCommandProperty<SaisieCampagneCommunicationModule>("AllerSurEtapePrecedenteCommand", AllerSurEtapePrecedenteCommandProperty_Execute);

		public static readonly ViewCommandProperty<SaisieCampagneCommunicationModule> AllerSurEtapeSuivanteCommandProperty
			= new ViewCommandProperty<SaisieCampagneCommunicationModule>("AllerSurEtapeSuivanteCommand", AllerSurEtapeSuivanteCommandProperty_Execute);

		public static readonly ViewCommandProperty<SaisieCampagneCommunicationModule> SauvegarderCommandProperty
			= new ViewCommandProperty<SaisieCampagneCommunicationModule>("SauvegarderCommand", SauvegarderCommandProperty_Execute, SauvegarderCommandProperty_CanExecute);

		public static readonly ViewCommandProperty<SaisieCampagneCommunicationModule> AnnulerCommandProperty
			= new ViewCommandProperty<SaisieCampagneCommunicationModule>("AnnulerCommand", AnnulerCommandProperty_Execute);

		public ViewCommand AllerSurEtapePrecedenteCommand
		{
			get
			{
				return base.GetValue(AllerSurEtapePrecedenteCommandProperty);
			}
		}

		public ViewCommand AllerSurEtapeSuivanteCommand
		{
			get
			{
				return base.GetValue(AllerSurEtapeSuivanteCommandProperty);
			}
		}

		public ViewCommand SauvegarderCommand
		{
			get
			{
				return base.GetValue(SauvegarderCommandProperty);
			}
		}

		public ViewCommand AnnulerCommand
		{
			get
			{
				return base.GetValue(AnnulerCommandProperty);
			}
		}

		private static void AllerSurEtapePrecedenteCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCampagneCommunicationModule> e)
		{
			switch (e.EntityView.CurrentItem.CampagneCommunication.EtapeCreation)
			{
				case EtapeCreationEnum.GestionModele:
					break;

				case EtapeCreationEnum.SelectionDestinataire:
					e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.GestionModele;
					break;
				case EtapeCreationEnum.ListeGeneree:
					e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.SelectionDestinataire;
					break;
				default:
					break;
			}
		}

		private static void AllerSurEtapeSuivanteCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCampagneCommunicationModule> e)
		{
			switch (e.EntityView.CurrentItem.CampagneCommunication.EtapeCreation)
			{
				case EtapeCreationEnum.GestionModele:
					e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.SelectionDestinataire;
					break;
				case EtapeCreationEnum.SelectionDestinataire:
					e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.EnvoyerCampagne;
					break;
				default:
					break;
			}
		}

		private static void SauvegarderCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieCampagneCommunicationModule> e)
		{
			e.CanExecute = e.EntityView.EditState == EditState.Edited;
		}

		private static void SauvegarderCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCampagneCommunicationModule> e)
		{
			if (e.EntityView.IsRecordable)
			{
				e.EntityView.Manager.SaveExecutedDefault(sender);
			}
		}

		private static void AnnulerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCampagneCommunicationModule> e)
		{
			e.EntityView.CancelEdit();
			UIFormProxy<SaisieCampagneCommunicationFormProxy>.Instance.FermerFenetre();
			UIFormProxy<SaisieListeCampagneCommunicationFormProxy>.Instance.Show(e.EntityView.TypeTiers);
		}

		#endregion Fin Commandes

		#region Propriétés dépendantes

		[DependOn("CurrentItem.CampagneCommunication.EtapeCreation")]
		public Visibility VisibiliteBoutonPrecedent
		{
			get
			{
				if ((base.CurrentItem != null) && (base.CurrentItem.CampagneCommunication != null))
				{
					switch (base.CurrentItem.CampagneCommunication.EtapeCreation)
					{
						case EtapeCreationEnum.GestionModele:
							return Visibility.Hidden;

						case EtapeCreationEnum.SelectionDestinataire:
							return Visibility.Visible;
						case EtapeCreationEnum.ListeGeneree:
							return Visibility.Visible;

						default:
							return Visibility.Hidden;
					}
				}

				return Visibility.Hidden;
			}
		}

		[DependOn("CurrentItem.CampagneCommunication.EtapeCreation")]
		public Visibility VisibiliteBoutonSuivant
		{
			get
			{
				if ((base.CurrentItem != null) && (base.CurrentItem.CampagneCommunication != null))
				{
					switch (base.CurrentItem.CampagneCommunication.EtapeCreation)
					{
						case EtapeCreationEnum.GestionModele:
							return Visibility.Visible;

						case EtapeCreationEnum.SelectionDestinataire:
							return Visibility.Visible;
						case EtapeCreationEnum.ListeGeneree:
							return Visibility.Hidden;

						default:
							return Visibility.Hidden;
					}
				}

				return Visibility.Hidden;
			}
		}

		public static Visibility VisibiliteZoneEntreprise
		{
			get 
			{
				if(InfosDossierUIContext.DefaultContext.PossedeModuleMultiSocActif)
				{
					return Visibility.Visible;
				}

				return Visibility.Collapsed;
			}
		}

		public Visibility VisibiliteZoneGRC
		{
			get 
			{
				Visibility visibility;
				if (InfosDossierUIContext.DefaultContext.PossedeModuleGRCActif)
				{
					visibility = Visibility.Visible;

					if (InfosDossierUIContext.DefaultContext.PossedeOptionAchatActive)
					{
						this.NomGroupeGRC = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.GenererRCF");
					}
					else
					{
						this.NomGroupeGRC = ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.GenererRC");
					}
				}
				else
				{
					visibility = Visibility.Collapsed;
				}

				return visibility;
			}
		}

		/// <summary>
		/// Affiche à l'étape GestionModele
		/// </summary>
		[DependOn("CurrentItem.CampagneCommunication.EtapeCreation")]
		public Visibility VisibiliteEtapeCreationCampagne
		{
			get
			{
				if ((base.CurrentItem != null) && (base.CurrentItem.CampagneCommunication != null))
				{
					switch (base.CurrentItem.CampagneCommunication.EtapeCreation)
					{
						case EtapeCreationEnum.GestionModele:
							return Visibility.Visible;

						case EtapeCreationEnum.SelectionDestinataire:
							return Visibility.Collapsed;
						case EtapeCreationEnum.ListeGeneree:
							return Visibility.Collapsed;

						default:
							return Visibility.Visible;
					}
				}

				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Affiche les travaux clients uniquement s'il s'agit d'une campagne de communications clients
		/// </summary>
		[DependOn("TypeTiers")]
		public Visibility VisibiliteZoneTravauxClients
		{
			get 
			{
				if(TypeTiers == TypeTiersEnum.Client)
				{
					return Visibility.Visible;
				}
				else
				{
					return Visibility.Collapsed;
				}
			}
		}
		/// <summary>
		/// Affiche les travaux fournisseurs uniquement s'il s'agit d'une campagne de communications fournisseurs
		/// </summary>
		[DependOn("TypeTiers")]
		public Visibility VisibiliteZoneTravauxFournisseurs
		{
			get
			{
				if (TypeTiers == TypeTiersEnum.Fournisseur)
				{
					return Visibility.Visible;
				}
				else
				{
					return Visibility.Collapsed;
				}
				
			}
		}

		/// <summary>
		/// Affiche uniquement à l'étape SelectionDestinataire
		/// </summary>
		[DependOn("CurrentItem.CampagneCommunication.EtapeCreation")]
		public Visibility VisibiliteEtapeChoixDestinataires
		{
			get
			{
				if ((base.CurrentItem != null) && (base.CurrentItem.CampagneCommunication != null))
				{
					switch (base.CurrentItem.CampagneCommunication.EtapeCreation)
					{
						case EtapeCreationEnum.GestionModele:
							return Visibility.Collapsed;

						case EtapeCreationEnum.SelectionDestinataire:
							return Visibility.Visible;
						case EtapeCreationEnum.ListeGeneree:
							return Visibility.Collapsed;

						default:
							return Visibility.Collapsed;
					}
				}

				return Visibility.Collapsed;
			}
		}


		public Visibility VisibiliteActionCommerciale
		{
			set 
			{
				base.SetValue(VisibiliteActionCommercialeProperty, value);
			}
			get 
			{
				if (TypeTiers == TypeTiersEnum.Client)
				{
					return Visibility.Visible;
				}
				else if(TypeTiers == TypeTiersEnum.Fournisseur)
				{
					return Visibility.Collapsed;
				}
				return Visibility.Collapsed;
			}
		}

		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, Visibility> VisibiliteBoutonPrecedentProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, Visibility>("VisibiliteBoutonPrecedent");

		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, Visibility> VisibiliteBoutonSuivantProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, Visibility>("VisibiliteBoutonSuivant");

		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, Visibility> VisibiliteZoneEntrepriseProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, Visibility>("VisibiliteZoneEntreprise");

		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, Visibility> VisibiliteZoneGRCProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, Visibility>("VisibiliteZoneGRC");

		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, Visibility> VisibiliteEtapeCreationCampagneProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, Visibility>("VisibiliteEtapeCreationCampagne");

		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, Visibility> VisibiliteZoneTravauxClientsProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, Visibility>("VisibiliteZoneTravauxClients");

		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, Visibility> VisibiliteZoneTravauxFournisseursProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, Visibility>("VisibiliteZoneTravauxFournisseurs");

		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, Visibility> VisibiliteEtapeChoixDestinatairesProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, Visibility>("VisibiliteEtapeChoixDestinataires");

		public static readonly ViewValueProperty<SaisieCampagneCommunicationModule, Visibility> VisibiliteActionCommercialeProperty = new ViewValueProperty<SaisieCampagneCommunicationModule, Visibility>("VisibiliteActionCommerciale");

		#endregion Fin Propriétés dépendantes
	}
}
