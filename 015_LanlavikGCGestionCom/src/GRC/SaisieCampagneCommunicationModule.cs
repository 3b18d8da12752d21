namespace Lanlavik.GC.GestionCom.GRC
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.Linq;
	using System.Windows;
	using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
	using Lanlavik.Data;
	using Lanlavik.Data.Internal;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.GestionCom.GRC;
	using Lanlavik.GC.GestionCom.GRC.Odyssey;
	using Lanlavik.GC.GestionCom.GRC.UIRules;
	using Lanlavik.GC.GestionCom.GRC.UIServices;
	using Lanlavik.GC.GestionCom.Interop;
	using Lanlavik.GC.GestionCom.Tiers;
	using Lanlavik.Net;
	using Lanlavik.Progiciel.Data.Licence;
	using Lanlavik.Progiciel.ServiceModel;
	using Lanlavik.ServiceModel;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Input;

	/// <summary>
	/// Module métier permettant la saisie<br />
	/// d'une campagne de communication 
	/// </summary>
	public partial class SaisieCampagneCommunicationModule : UIItemModule<CampagneCommunicationUI, CampagneCommunicationUIView>
	{
		#region Champs privés

		private bool _initialisationFiltreCampagne;

		private bool _navigationEtapeSelectionDestinataire;

		#endregion

		#region Constructeur

		/// <summary>
		/// SaisieCampagneCommunicationModule
		/// </summary>
		public SaisieCampagneCommunicationModule()
			: base(UIModuleBaseOptions.NotNotifyEditing)
		{
			CampagneCommunicationUIView.CampagneCommunicationUIViewInstance.Initialized += CampagneCommunicationUIViewInstance_Initialized;
			CampagneCommunicationUIView.CampagneCommunicationUIViewInstance.SetDefaultValues += CampagneCommunicationUIViewInstance_SetDefaultValues;
			Manager.SaveExecuted += Manager_SaveExecuted;
			Manager.AfterLoadFormatState += Manager_AfterLoadFormatState;

			EtapeFilArianeProperty.Changing += EtapeFilArianeProperty_Changing;
			EtapeFilArianeProperty.Changed += EtapeFilArianeProperty_Changed;

			// The handlers above are attached before Add, so they are in place when the new item
			// is created.
			this.Manager.Add();
		}

		private void Manager_AfterLoadFormatState(object sender, EventArgs e)
		{
			// pour pouvoir charger le fitlre par default alors la fenetre a ete charge
			if (!this._initialisationFiltreCampagne)
			{
				// The flag is set before loading so that the default filter is applied only once
				// per initialisation.
				this._initialisationFiltreCampagne = true;
				this.InitialiserFiltreAvecValeursParDefaut();
			}
		}

		private void InitialiserFiltreAvecValeursParDefaut()
		{
			//On n'utilise pas l'autre variable Typetiers, car sinon 
			//les variables globales (les objet de type UIModuleFactory) peuvent contenir 
			// des valeurs en trop pour les modules.
			if (this.TypeTiers == TypeTiersEnum.Client)
			{
				// A campaign that already has a saved filter reopens with it. Otherwise the
				// default campaign filter is applied: tiers with e-mail, visible, accepting
				// commercial contact.
				if (!base.CurrentItem.CampagneCommunication.FiltreSauvegardeId.IsNullOrEmpty())
				{
					// on initialise le filtre visuel avec le filtre stocké en base
					if (this.TravauxClientModule.FiltreVisuelManagerModule.EtatFenetreId.IsNullOrEmpty())
					{
						// The saved id is applied only when no filter is loaded yet, so a filter
						// the user already has is not overwritten.
						this.TravauxClientModule.FiltreVisuelManagerModule.BeginEdit();
						this.TravauxClientModule.FiltreVisuelManagerModule.EtatFenetreId = base.CurrentItem.CampagneCommunication.FiltreSauvegardeId;
					}
				}
				else
				{
					// sinon on initialise avec le filtre visuel par défaut de la campagne
					if (this.TravauxClientModule.FiltreVisuelManagerModule.EtatFenetreId.IsNullOrEmpty())
					{
						this.TravauxClientModule.Filtres.TravauxClientFournisseurFiltre.FiltreStandard.TiersPossedeEmail = true;
						this.TravauxClientModule.Filtres.TravauxClientFournisseurFiltre.FiltreStandard.TiersSansEmail = false;
						this.TravauxClientModule.Filtres.TravauxClientFournisseurFiltre.FiltreStandard.TiersVisible = true;
						this.TravauxClientModule.Filtres.TravauxClientFournisseurFiltre.FiltreStandard.TiersNonVisible = false;
						this.TravauxClientModule.Filtres.TravauxClientFournisseurFiltre.FiltreGRC.BeginEdit();
						this.TravauxClientModule.Filtres.TravauxClientFournisseurFiltre.FiltreGRC.AccepteContactsCommerciaux = true;
					}
				}
			}
			else if (this.TypeTiers == TypeTiersEnum.Fournisseur)
			{
				if (!base.CurrentItem.CampagneCommunication.FiltreSauvegardeId.IsNullOrEmpty())
				{
					// on initialise le filtre visuel avec le filtre stocké en base
					if (this.TravauxFournisseurModule.FiltreVisuelManagerModule.EtatFenetreId.IsNullOrEmpty())
					{
						this.TravauxFournisseurModule.FiltreVisuelManagerModule.BeginEdit();
						this.TravauxFournisseurModule.FiltreVisuelManagerModule.EtatFenetreId = base.CurrentItem.CampagneCommunication.FiltreSauvegardeId;
					}
				}
				else
				{
					// sinon on initialise avec le filtre visuel par défaut de la campagne
					if (this.TravauxFournisseurModule.FiltreVisuelManagerModule.EtatFenetreId.IsNullOrEmpty())
					{
						this.TravauxFournisseurModule.Filtres.TravauxClientFournisseurFiltre.FiltreStandard.TiersPossedeEmail = true;
						this.TravauxFournisseurModule.Filtres.TravauxClientFournisseurFiltre.FiltreStandard.TiersSansEmail = false;
						this.TravauxFournisseurModule.Filtres.TravauxClientFournisseurFiltre.FiltreStandard.TiersVisible = true;
						this.TravauxFournisseurModule.Filtres.TravauxClientFournisseurFiltre.FiltreStandard.TiersNonVisible = false;
						this.TravauxFournisseurModule.Filtres.TravauxClientFournisseurFiltre.FiltreGRC.BeginEdit();
						this.TravauxFournisseurModule.Filtres.TravauxClientFournisseurFiltre.FiltreGRC.AccepteContactsCommerciaux = true;
					}
				}
			}
		}

		#endregion

		#region Méthodes publiques

		/// <summary>
		/// Initialise la campagne de communication en cours
		/// </summary>
		/// <param name="infosFenetreCampagneCommunication">campagne à continuer ou à dupliquer et type de tiers concernés (fournisseurs ou clients)</param>
		public void InitialiserCampagneCommunication(InfosFenetreCampagneCommunication infosFenetreCampagneCommunication)
		{
			Requires.NotNull(infosFenetreCampagneCommunication, "infosFenetreCampagneCommunication");

			// si l'on continue une campagne en cours, on récupère la campagne en cours en base
			if (infosFenetreCampagneCommunication.CampagneCommunication != null)
			{
				if (infosFenetreCampagneCommunication.Dupliquer)
				{
					this.DupliquerCampagneCommunication(infosFenetreCampagneCommunication.CampagneCommunication);
				}
				else
				{
					this.ContinuerCampagneCommunication(infosFenetreCampagneCommunication.CampagneCommunication);
				}
			}
			// TypeTiers is assigned after continue or duplicate, which replace the current item's
			// campaign, so the type is written onto the final campaign.
			this.TypeTiers = infosFenetreCampagneCommunication.Typetiers;
			base.CurrentItem.CampagneCommunication.BeginEdit();
			base.CurrentItem.CampagneCommunication.TypeTiers = this.TypeTiers;

			if (this.TypeTiers == TypeTiersEnum.Client)
			{
				TravauxClientModule = UIModuleFactory.CreateModule<TravauxClientModule>(new TravauxModuleOption("TravauxModuleOptions", true) { OwnerModule = this });
				this.TravauxClientModule.FiltreVisuelManagerModule.ApresChargementFiltre += FiltreVisuelManagerModule_ApresChargementFiltre;
				this.TravauxClientModule.FiltreVisuelManagerModule.ApresEffacementFiltre += FiltreVisuelManagerModule_ApresEffacementFiltre;
				//on empeche le chargement "auto" du filtre 
				// on le charge volontaitement via _initialisationFiltreCampagne
				this.TravauxClientModule.FiltreVisuelManagerModule.EtatFenetreManager.ChargerFiltreParDefaut = false;
			}
			else if (this.TypeTiers == TypeTiersEnum.Fournisseur)
			{
				TravauxFournisseurModule = UIModuleFactory.CreateModule<TravauxFournisseurModule>(new TravauxModuleOption("TravauxModuleOptions", true) { OwnerModule = this });
				this.TravauxFournisseurModule.FiltreVisuelManagerModule.ApresChargementFiltre += FiltreVisuelManagerModule_ApresChargementFiltre;
				this.TravauxFournisseurModule.FiltreVisuelManagerModule.ApresEffacementFiltre += FiltreVisuelManagerModule_ApresEffacementFiltre;
				//on empeche le chargement "auto" du filtre 
				// on le charge volontaitement via _initialisationFiltreCampagne
				this.TravauxFournisseurModule.FiltreVisuelManagerModule.EtatFenetreManager.ChargerFiltreParDefaut = false;
			}

			// The flag is reset after the recipient module is created. Filter loads before
			// AfterLoadFormatState are then not written to the campaign.
			this._initialisationFiltreCampagne = false;

			// Mettre à jour la date de la dernière récupération des tiers désabonnés (récupération ou MAJ ) début de la campagne
			this.CheckBusinessResult(this.MettreAJourDesabonnementsOdyssey());
		}

		private void FiltreVisuelManagerModule_ApresEffacementFiltre(object sender, EtatFenetreEventArgs e)
		{
			if (this.TypeTiers == TypeTiersEnum.Client)
			{
				// Clearing the filter also updates the stored id, possibly to empty, but only when
				// it differs, to avoid a needless edit.
				if (!this.TravauxClientModule.FiltreVisuelManagerModule.EtatFenetreId.IsEqual(base.CurrentItem.CampagneCommunication.FiltreSauvegardeId))
				{
					base.CurrentItem.CampagneCommunication.BeginEdit();
					base.CurrentItem.CampagneCommunication.FiltreSauvegardeId = this.TravauxClientModule.FiltreVisuelManagerModule.EtatFenetreId;
				}
			}
			else if (this.TypeTiers == TypeTiersEnum.Fournisseur)
			{
				if (!this.TravauxFournisseurModule.FiltreVisuelManagerModule.EtatFenetreId.IsEqual(base.CurrentItem.CampagneCommunication.FiltreSauvegardeId))
				{
					base.CurrentItem.CampagneCommunication.BeginEdit();
					base.CurrentItem.CampagneCommunication.FiltreSauvegardeId = this.TravauxFournisseurModule.FiltreVisuelManagerModule.EtatFenetreId;
				}
			}

		}

		private void FiltreVisuelManagerModule_ApresChargementFiltre(object sender, EtatFenetreEventArgs e)
		{
			// Envoyer l'identifiant au modèle View qui le stockera en base
			// par défaut il est null
			if (this._initialisationFiltreCampagne)
			{
				if (this.TypeTiers == TypeTiersEnum.Client)
				{
					if (!this.TravauxClientModule.FiltreVisuelManagerModule.EtatFenetreId.IsEqual(base.CurrentItem.CampagneCommunication.FiltreSauvegardeId))
					{
						base.CurrentItem.CampagneCommunication.BeginEdit();
						base.CurrentItem.CampagneCommunication.FiltreSauvegardeId = this.TravauxClientModule.FiltreVisuelManagerModule.EtatFenetreId;
					}
				}
				else if (this.TypeTiers == TypeTiersEnum.Fournisseur)
				{
					if (!this.TravauxFournisseurModule.FiltreVisuelManagerModule.EtatFenetreId.IsEqual(base.CurrentItem.CampagneCommunication.FiltreSauvegardeId))
					{
						base.CurrentItem.CampagneCommunication.BeginEdit();
						base.CurrentItem.CampagneCommunication.FiltreSauvegardeId = this.TravauxFournisseurModule.FiltreVisuelManagerModule.EtatFenetreId;
					}
				}
			}
		}

		#endregion

		#region Méthodes redéfinies

		/// <summary>
		/// RaiseDependOn
		/// </summary>
		/// <param name="propertyName">propertyName</param>
		protected override void RaiseDependOn(string propertyName)
		{
			base.RaiseDependOn(propertyName);

			// Reaching EnvoyerCampagne closes this window and returns to the campaign list for the
			// same tiers type.
			if (string.Equals(propertyName, "EtapeFilAriane", StringComparison.Ordinal))
			{
				if (this.EtapeFilAriane == EtapeFilArianeEnum.EnvoyerCampagne)
				{
					UIFormProxy<SaisieCampagneCommunicationFormProxy>.Instance.FermerFenetre();
					UIFormProxy<SaisieListeCampagneCommunicationFormProxy>.Instance.Show(this.TypeTiers);
				}
			}
		}

		#endregion
		#region Evenements

		private void CampagneCommunicationUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CampagneCommunicationUI, CampagneCommunicationUIView> e)
		{
			//Récupération du collaborateur correspondant à l'utilisateur connecté
			BusinessResult<Guid> brIdColla = ServiceProviderHelper<IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(ClientContext.Current.AuthenticatedUser.Id);

			if (this.CheckBusinessResult(brIdColla))
			{
				var collaborateursListes = base.InstanceFor<CollaborateurUIService>(CollaborateurUIService.DefaultDescription).DonnerListe(out BusinessResult brCollas);
				if (this.CheckBusinessResult(brCollas) && collaborateursListes.IsNullOrEmpty() == false)
				{
					Collaborateur collaborateur;
					// si on n'a pas pu récupérer un identifiant de collab alors on cherche avec l'identifiant de l'utilisateur connecté
					if (!brIdColla.Value.IsNullOrEmpty())
					{
						collaborateur = collaborateursListes.FirstOrDefault(c => c.Id.IsEqual(brIdColla.Value));
					}
					else
					{
						collaborateur = collaborateursListes.FirstOrDefault(c => c.Id.IsEqual(ClientContext.Current.AuthenticatedUser.Id));
					}
					// If no collaborator matches, CodeCollaborateur keeps its previous value.
					if (collaborateur != null)
					{
						CodeCollaborateur = collaborateur.Code;
					}

				}
			}

		}

		private void CampagneCommunicationUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<CampagneCommunicationUI, CampagneCommunicationUIView> e)
		{
			this.EtapeFilAriane = CampagneCommunicationRules.ConvertirEtapeCreationCampagneVersEtapeFilAriane(base.CurrentItem.CampagneCommunication.EtapeCreation);

			// The licence e-mail volume is matched on its code without regard to case.
			Volume volume = ClientContext.Current.InstalledLicence.Volumes.FirstOrDefault(v => string.Equals(v.Code, CommonCst.Protection2013.Volumetries.Emails, StringComparison.OrdinalIgnoreCase));

			if (volume != null)
			{
				// Without an e-mail volume in the licence, NbreMailsMax keeps its default, so the
				// remaining quota is derived from that default.
				this.NbreMailsMax = (int)volume.Value;
			}

			// Récupération de la volumétrie dans le token.
			BusinessResult<Dictionary<string, int?>> brVolumetries = ServiceProviderHelper<IProtectionService>.Instance.ObtenirVolumetries();

			if (this.CheckBusinessResult(brVolumetries) && brVolumetries.Value != null)
			{
				if (brVolumetries.Value[CommonCst.Protection2013.Volumetries.Emails].HasValue && brVolumetries.Value[CommonCst.Protection2013.Volumetries.Emails] > 0)
				{
					// Remaining quota is the licence maximum minus the count in the token. For
					// example, 5000 - 1200 gives 3800. A missing, null or zero count leaves the
					// full maximum.
					this.NbreMailsRestant = this.NbreMailsMax - (brVolumetries.Value[CommonCst.Protection2013.Volumetries.Emails].Value);
				}
				else
				{
					this.NbreMailsRestant = this.NbreMailsMax;
				}
			}
			else
			{
				this.NbreMailsRestant = this.NbreMailsMax;
			}
		}

		private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
		{
			this.SauvegarderCampagne(false);
		}

		/// <summary>
		/// Capter les changements d'étapes pour pouvoir appliquer des validations avant de changer d'étape
		/// Permet aussi d'éviter le changement d'étape si une condition n'est pas remplie. (par exemple si la cinnection internet n'est pas présente)
		/// </summary>
		private void EtapeFilArianeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ItemOfEntity<CampagneCommunicationUI>, SaisieCampagneCommunicationModule, EtapeFilArianeEnum> e)
		{
			// Changer d'étape uniquement par le fil d'ariane.==> On n'y est pas. Changer d'étape en cliquant sur les boutons Suivant et Précédent reste permis.
			if (e.CurrentValue != EtapeFilArianeEnum.Aucun)
			{
				// on ne peut pas passer de l'étape s1 à l'étape 3 directement par le fil d'ariane
				// On doit passer par l'étape 2
				if (e.CurrentValue == EtapeFilArianeEnum.GestionModele && e.ProposedValue == EtapeFilArianeEnum.EnvoyerCampagne)
				{
					// annuler le changement de valeur de la propriété EtapeFilAriane
					e.CancelValue = true;
				}
				else
				{
					// si ça n'est pas valide on annule le chgt d'étape
					if (!e.EntityView.CurrentItem.Validate(CultureInfo.CurrentCulture))
					{
						// annuler le changement de valeur de la propriété EtapeFilAriane
						e.CancelValue = true;
					}
					else if (e.ProposedValue == EtapeFilArianeEnum.EnvoyerCampagne)
					{
						// si pas de connection internet alors on ne peut pas envoyer == 
						if (!InternetConnection.CheckInternetConnection(true))
						{
							DialogBox.ShowInformation(BusinessErrorResGestionCom.CampagneCommunication.ConnectionInternetIndisponibleEnvoi);

							// annuler le changement de valeur de la propriété EtapeFilAriane
							e.CancelValue = true;
						}
					}
				}
			}
		}

		private void EtapeFilArianeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<CampagneCommunicationUI>, SaisieCampagneCommunicationModule, EtapeFilArianeEnum> e)
		{
			// étape 1
			switch (this.EtapeFilAriane)
			{
				case EtapeFilArianeEnum.GestionModele:
					base.CurrentItem.CampagneCommunication.SetValueWithoutEdit(CampagneCommunicationView.EtapeCreationProperty, EtapeCreationEnum.GestionModele);
					break;

				// étape 2 
				case EtapeFilArianeEnum.SelectionDestinataire:
					base.CurrentItem.CampagneCommunication.BeginEdit();
					base.CurrentItem.CampagneCommunication.EtapeCreation = EtapeCreationEnum.SelectionDestinataire;
					this._navigationEtapeSelectionDestinataire = true;
					break;

				// le passage à l'étape 3 suit la séquence :
				// générer la liste d'adresses ==> 
				// envoyer la liste d'adresses et les infos pour la campagne vers Odyssey ==>
				// sauvegarder l'étape en cours et mettre à jour la volumétrie
				// en cas d'échec on revient à l'étape 2
				case EtapeFilArianeEnum.EnvoyerCampagne:
					// The order matters. The address list must exist before it is uploaded, and
					// the upload must succeed before the send page is opened.
					BusinessResult<string> brListeAdressesTiers = this.GenererListeAdressesOdyssey();
					if (this.CheckBusinessResult(brListeAdressesTiers))
					{
						// on ne propose à l'utilisateur de reaccepter les tiers que si on envoi vers de tiers clients / fournisseurs
						// si on envoi vers salariés, on ne propose rien
						if (TypeTiers == TypeTiersEnum.Client)
						{
							if (!e.EntityView.TravauxClientModule.Filtres.TravauxClientFournisseurFiltre.FiltreGRC.AccepteContactsCommerciaux.GetValueOrDefault() &&
								DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.SelectionClientsDesabonnes"), MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
							{
								// Setting the step back re-enters the Changing and Changed
								// handlers for SelectionDestinataire. Returning here skips the
								// save at the end of this method.
								e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.SelectionDestinataire;
								return;
							}
						}
						else if (TypeTiers == TypeTiersEnum.Fournisseur)
						{
							if (!e.EntityView.TravauxFournisseurModule.Filtres.TravauxClientFournisseurFiltre.FiltreGRC.AccepteContactsCommerciaux.GetValueOrDefault() &&
								DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.SelectionFournisseursDesabonnes"), MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
							{
								e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.SelectionDestinataire;
								return;
							}
						}

						// SauvegarderFiltreCampagne returns true when the user cancels or no
						// filter could be saved. In that case the step is cancelled.
						if (this.SauvegarderFiltreCampagne())
						{
							e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.SelectionDestinataire;
							return;
						}
						else
						{
							// The quota check and the summary dialog only run once the filter has
							// been saved.
							BusinessResult<bool> brControleCampagne = ControlerDestinatairesCampagne(e);

							if (!this.CheckBusinessResult(brControleCampagne) || !brControleCampagne.Value)
							{
								e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.SelectionDestinataire;
								return;
							}
						}
					}
					else
					{
						e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.SelectionDestinataire;
						return;
					}

					// A successful result can still carry a null value. That case also sends the
					// user back to recipient selection.
					if (brListeAdressesTiers.Value != null)
					{
						if (this.CheckBusinessResult(this.EnvoyerListeAdressesTiersOdyssey((brListeAdressesTiers.Value))))
						{
							if (this.CheckBusinessResult(this.EnvoyerCampagneVersOdyssey()))
							{
								// The step is stored as ListeGeneree before saving, so the
								// persisted campaign records that the list was uploaded. If the
								// save fails, it is put back to SelectionDestinataire.
								base.CurrentItem.CampagneCommunication.SetValueWithoutEdit(CampagneCommunicationView.EtapeCreationProperty, EtapeCreationEnum.ListeGeneree);

								// The second argument asks the service to also update the quota
								// used.
								if (CheckBusinessResult(ServiceProviderHelper<ICampagneCommunicationService>.Instance.SauverCampagneCommunication(base.CurrentEntity.CampagneCommunication, true)))
								{
									CacheHelper.ClearAllCache(CampagneCommunicationUIService.CampagneCommunicationCacheDescription);
								}
								else
								{
									base.CurrentItem.CampagneCommunication.SetValueWithoutEdit(CampagneCommunicationView.EtapeCreationProperty, EtapeCreationEnum.SelectionDestinataire);
									e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.SelectionDestinataire;
									return;
								}
							}
							else
							{
								e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.SelectionDestinataire;
								return;
							}
						}
						else
						{
							e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.SelectionDestinataire;
							return;
						}
					}
					else
					{
						e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.SelectionDestinataire;
						return;
					}
					// This is only reached when generation, upload, the send page and the save
					// have all succeeded.
					break;

				default:
					break;
			}

			// Saving happens after every successful step change that left the item edited. Early
			// returns above skip it.
			if (this.EditState == EditState.Edited)
			{
				this.Manager.SaveExecutedDefault(sender);
			}
		}

		private BusinessResult<string> GenererListeAdressesOdyssey()
		{
			BusinessResult<string> brListeTiers = new BusinessResult<string>();

			// Selon l'onglet utilisé pour la sélection des tiers
			if (this.TypeTiers == TypeTiersEnum.Client)
			{
				brListeTiers = this.GenererListeAdressesClientsOdyssey(TravauxClientModule.DonnerListeSelectionne());
			}
			else if (this.TypeTiers == TypeTiersEnum.Fournisseur)
			{
				brListeTiers = this.GenererListeAdressesFournisseursOdyssey(TravauxFournisseurModule.DonnerListeSelectionne());
			}
			
			return brListeTiers;
		}

		#endregion

		#region Méthodes

		private static BusinessResult<bool> ControlerDestinatairesCampagne(UpdatablePropertyChangedEventArgs<ItemOfEntity<CampagneCommunicationUI>, SaisieCampagneCommunicationModule, EtapeFilArianeEnum> e)
		{
			BusinessResult<bool> brControleCampagne = new BusinessResult<bool>();

			// si le nombre de destinataires est calculé
			if (e.EntityView.CurrentItem.CampagneCommunication.NbDestinataires.HasValue)
			{
				// On commence par contrôler que la campagne passe la volumétrie mails souscrite.
				// Le contrôle du passage de la volumétrie se fait au moment du lancement de l’envoi de la campagne.
				BusinessResult<bool> brVolumetrieMails = e.EntityView.ControlerVolumetrieMails();
				brControleCampagne.Merge(brVolumetrieMails);

				// On a quota error or a refusal, the result is returned with Value false, so the
				// summary dialog is not shown.
				if (!brVolumetrieMails.IsSuccess || !brVolumetrieMails.Value)
				{
					return brControleCampagne;
				}

				// Passage par la fenêtre récapitulative uniquement s'il n'y a pas d'erreur de volumétrie
				brControleCampagne.Value = ValiderCampagneAvantEnvoi(e.EntityView.CurrentEntity);
			}

			return brControleCampagne;
		}

		/// <summary>
		/// Initialisation d'une campagne qui n'est pas envoyée. On récupère les infos pour continuer la campagne en cours.
		/// </summary>
		/// <param name="campagneCommunication">Campagne en cours</param>
		private void ContinuerCampagneCommunication(CampagneCommunication campagneCommunication)
		{
			CampagneCommunicationUI campagneCommunicationUI = new CampagneCommunicationUI()
			{
				CampagneCommunication = campagneCommunication
			};

			this.Manager.MoveCurrentTo(campagneCommunicationUI);
			// The breadcrumb step is derived from the stored creation step, so a continued
			// campaign resumes where it stopped.
			this.EtapeFilAriane = CampagneCommunicationRules.ConvertirEtapeCreationCampagneVersEtapeFilAriane(base.CurrentItem.CampagneCommunication.EtapeCreation);
		}

		/// <summary>
		/// Initialisation d'une campagne pour la logique de duplication. 
		/// On ne récupère que les informations pouvant être dupliquée. P.E. contenu d'une campagne envoyée, mais filtre de tiers toujours actif
		/// </summary>
		/// <param name="campagneCommunicationADupliquer">Campagne à dupliquer</param>
		private void DupliquerCampagneCommunication(CampagneCommunication campagneCommunicationADupliquer)
		{
			CampagneCommunication campagneCommunication = CampagneCommunicationRules.DupliquerCampagneCommunication(campagneCommunicationADupliquer);

			// On passe par un CampagneCmmunication de type View pour ne pas modifier l'id de la campagne en cours de création
			campagneCommunication.Id = this.CurrentItem.CampagneCommunication.Id;
			this.CurrentItem.CampagneCommunication.SetValues(campagneCommunication, true);

			this.EtapeFilAriane = CampagneCommunicationRules.ConvertirEtapeCreationCampagneVersEtapeFilAriane(base.CurrentItem.CampagneCommunication.EtapeCreation);
		}

		/// <summary>
		/// Met à jour les liste de tiers desabonnes sur Odyssey pour avoir une date 
		/// à laquelle se baser pour récupérer les tiers qui veulent communiquer. 
		/// </summary>
		private BusinessResult MettreAJourDesabonnementsOdyssey()
		{
			BusinessResult brMAJDesabonnements = new BusinessResult();

			//s'il y a une connexion internet
			if (InternetConnection.CheckInternetConnection(true))
			{
				var brParamCampagneCommunication = this.InstanceFor<ParamCampagneCommunicationUIService>(ParamCampagneCommunicationUIService.DefaultDescription).DonnerElement();
				brMAJDesabonnements.Merge(brParamCampagneCommunication);
				// Without parameters, no request is sent, because the credentials come from them.
				if (!brParamCampagneCommunication.IsSuccess || brParamCampagneCommunication.Value == null)
				{
					return brMAJDesabonnements;
				}

				// pour récupérer la liste des mails en désabonnement, on doit récupérer l'ID de la liste "Désabonnés"
				var brInfosDesabonnementOdyssey = InitialiserWebServiceRESTHelper()
					.LancerRequeteGET<List<InfosListeDesabonnementOdyssey>, ErreurOdyssey>(
					CampagneCommunicationRules.CreerRequeteRecuperationIdsListesDesabonnesOdyssey(),
					CampagneCommunicationRules.InitialiserHeadersRequetesOdyssey(brParamCampagneCommunication.Value.IdentifiantOdyssey, brParamCampagneCommunication.Value.MdpOdyssey),
					out ErreurOdyssey erreurOdyssey);

				brMAJDesabonnements.Merge(brInfosDesabonnementOdyssey);
				brMAJDesabonnements.Merge(CampagneCommunicationRules.AjouterErreurWebServiceOdyssey(erreurOdyssey));

				if (!brMAJDesabonnements.IsSuccess || brInfosDesabonnementOdyssey.Value == null)
				{
					return brMAJDesabonnements;
				}

				// Only the entry whose Media equals this code is used. If none matches, the id
				// stays null and no update is made.
				InfosListeDesabonnementOdyssey desabonnesOdyssey = brInfosDesabonnementOdyssey.Value.Find(x => string.Equals(x.Media, "5", StringComparison.Ordinal));

				string idListeAdressesTiersDesabonnes = null;
				if (desabonnesOdyssey != null)
				{
					idListeAdressesTiersDesabonnes = desabonnesOdyssey.IdListeOdyssey;
				}

				// ne mettre à jour la liste des desabonnes que si on a récupéré l'id
				if (!idListeAdressesTiersDesabonnes.IsNullOrEmptyWithTrim())
				{
					brMAJDesabonnements.Merge(this.MettreAJourListeTiersDesabonnes(brParamCampagneCommunication.Value, idListeAdressesTiersDesabonnes));
				}
			}

			return brMAJDesabonnements;
		}

		private BusinessResult MettreAJourListeTiersDesabonnes(ParamCampagneCommunication paramCampagneCommunication, string idListeAdressesDesabonnees)
		{
			BusinessResult brDesabonnesOdyssey = new BusinessResult();

			var brGetListeMailsTiersDesabonnes = InitialiserWebServiceRESTHelper()
					.LancerRequeteGET<ListeEmailsDesabonnesOdyssey, ErreurOdyssey>(
					CampagneCommunicationRules.CreerRequeteRecuperationListeDesabonnesOdyssey(idListeAdressesDesabonnees),
					CampagneCommunicationRules.InitialiserHeadersRequetesOdyssey(paramCampagneCommunication.IdentifiantOdyssey, paramCampagneCommunication.MdpOdyssey),
					out ErreurOdyssey erreurOdyssey);

			brDesabonnesOdyssey.Merge(brGetListeMailsTiersDesabonnes);
			brDesabonnesOdyssey.Merge(CampagneCommunicationRules.AjouterErreurWebServiceOdyssey(erreurOdyssey));

			if (!brDesabonnesOdyssey.IsSuccess || brGetListeMailsTiersDesabonnes.Value == null)
			{
				return brDesabonnesOdyssey;
			}

			if (brGetListeMailsTiersDesabonnes.Value != null && !brGetListeMailsTiersDesabonnes.Value.EmailsDesabonnes.IsNullOrEmpty())
			{
				// The unsubscribed e-mails are matched against tiers of the current type by the
				// service.
				List<string> emailsDesabonnes = brGetListeMailsTiersDesabonnes.Value.EmailsDesabonnes.Select(x => x.Email).ToList();

				BusinessResult<List<TiersCommunOdyssey>> brDesabonnementsMAJ = ServiceProviderHelper<ITiersService>.Instance.MettreAJourAbonnementTiersAvecEmails(emailsDesabonnes, this.TypeTiers);
				brDesabonnesOdyssey.Merge(brDesabonnementsMAJ);

				if (!brGetListeMailsTiersDesabonnes.IsSuccess)
				{
					return brDesabonnesOdyssey;
				}

				List<string> codesTiersAbonnementsMAJ = new List<string>();
				if (!brDesabonnementsMAJ.Value.IsNullOrEmpty())
				{
					if (TypeTiers == TypeTiersEnum.Client || TypeTiers == TypeTiersEnum.Fournisseur)
					{
						// Only tiers of the campaign's own type lose commercial-contact
						// acceptance.
						codesTiersAbonnementsMAJ.AddRange(brDesabonnementsMAJ.Value.Where(x => x.TypeTiers == TypeTiers).Select(y => y.Code));
					}

					if (!codesTiersAbonnementsMAJ.IsNullOrEmpty())
					{
						ActionComInteropServiceProxy.Instance.RetirerAcceptActComPourListeCodeTiers(codesTiersAbonnementsMAJ);
					}

					// The user is shown which tiers were marked as unsubscribed.
					CampagneCommunicationUIRules.AfficherTiersDesabonnes(brDesabonnementsMAJ.Value);
				}
			}

			return brDesabonnesOdyssey;
		}

		/// <summary>
		/// Permet de générer et contrôler une liste d'adresses mails pour les tiers bons pour envoi de la campagne
		/// La bonne cohérence campagne <-> Contacts est contrôlée à la souscription ET avant l'envoi de la campagne
		/// Avant chaque campagne, on contrôle les emails des contacts des tiers cibles pour ne pas envoyer vers des emails incorrects (hors DLL Odyssey)
		/// Ne contrôle pas si les adresses sont actifs
		/// Ne contrôle pas si les tiers ont souscrit à la liste
		/// </summary>
		private BusinessResult<string> GenererListeAdressesClientsOdyssey(List<ClientListe> listeClients)
		{
			BusinessResult<string> brListeAdressesTiers = new BusinessResult<string>();

			// Discrimination avant la génération des adresses
			if (!listeClients.IsNullOrEmpty())
			{
				// Récupérer la liste des contacts.
				BusinessResult<List<TiersCommunOdyssey>> brListeContactsTiers = ServiceProviderHelper<IContactService>.Instance.ChargerListeContactsOdysseyAvecListeIdTiers(listeClients.Select(x => x.Id).ToList());
				brListeAdressesTiers.Merge(brListeContactsTiers);

				if (!brListeContactsTiers.IsSuccess)
				{
					return brListeAdressesTiers;
				}

				// Récupérer la liste des Clients.
				BusinessResult<List<TiersCommunOdyssey>> brListeClientsTiers = ServiceProviderHelper<IClientService>.Instance.ChargerListeClientsOdysseyAvecListeIdTiers(listeClients.Select(x => x.Id).ToList());
				brListeAdressesTiers.Merge(brListeClientsTiers);

				if (!brListeClientsTiers.IsSuccess)
				{
					return brListeAdressesTiers;
				}

				// Ajouter les liste à réévalué le retour du ws (on ne s'intéresse qu'aux destinataires qui veulent communiquer)
				List<TiersCommunOdyssey> subTiersAReevaluer = brListeClientsTiers.Value;
				// subTiersAReevaluer is the same list instance as brListeClientsTiers.Value. These
				// contacts are therefore also part of the list passed to CreerListeAdressesTiers
				// below. Only contacts that accept commercial contact are added.
				subTiersAReevaluer.AddRange(brListeContactsTiers.Value.Where(x => x.AccepteContactsCommerciaux));
				// The count is taken after the contacts are added, so it covers both tiers and
				// their contacts.
				int nbAdressesTiersRetournees = subTiersAReevaluer.Count;

				// Générer la liste des emails pour les envoyer vers Odyssey
				BusinessResult<string> brGenererListeAdresses = CampagneCommunicationRules.CreerListeAdressesTiers(brListeClientsTiers.Value);
				// An empty generated list means no valid address at all. The step is then blocked
				// with an error and NbDestinataires is left unchanged.
				if (!brGenererListeAdresses.Value.IsNullOrEmpty())
				{
					// si on n'a pas eu d'erreur dans la génération de liste on veut mettre à jour le nb de destinatires
					// uniquement mettre à jour le nb de destinataire si la liste est bonne
					// // rappel : on peut avoir des destinataires mais pas d'email associés
					nbAdressesTiersRetournees -= (brGenererListeAdresses.Violations.Count);
					base.CurrentItem.CampagneCommunication.SetValueWithoutEdit(CampagneCommunicationView.NbDestinatairesProperty, nbAdressesTiersRetournees);
				}
				else
				{
					brListeAdressesTiers.AddError(BusinessErrorKindsGestionCom.CampagneCommunication.AucunTiersSelectionne, BusinessErrorResGestionCom.CampagneCommunication.AucunTiersValideSelectionne);
				}

				/* On notifie l'utilisateur que tous les mails n'ont pas pu être récupérés
				* si on n'a aucun mail de trouvé ==> DonneeObligatoire
				* si on a un email incorrecte + des valides ==> FormatDonneeNonValide */
				if (brGenererListeAdresses.HasViolations(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire) ||
					brGenererListeAdresses.HasViolations(BusinessErrorKindsCommon.ErreursCommunes.FormatDonneeNonValide))
				{
					CampagneCommunicationUIRules.AfficherTiersEmailErreur(brGenererListeAdresses);
				}

				// On ne veut pas bloquer le passage de l'étape si on a un evénement lorsqu'on a un email incorrect
				// mais on veut quand même remonter les évènements de la génération de liste "au cas où"
				brListeAdressesTiers.Merge(brGenererListeAdresses);
				// The list value is kept even when there are violations, so invalid e-mails alone
				// do not stop the move to the next step.
				brListeAdressesTiers.Value = brGenererListeAdresses.Value;
			}
			else
			{
				brListeAdressesTiers.AddError(BusinessErrorKindsGestionCom.CampagneCommunication.AucunTiersSelectionne, BusinessErrorResGestionCom.CampagneCommunication.AucunTiersSelectionne);
			}

			return brListeAdressesTiers;
		}

		/// <summary>
		/// Voir doc GenererListeAdressesClientsOdyssey
		/// </summary>
		private BusinessResult<string> GenererListeAdressesFournisseursOdyssey(List<FournisseurListe> listeFournisseurs)
		{
			BusinessResult<string> brListeAdressesTiers = new BusinessResult<string>();

			// Discrimination avant la génération des adresses
			if (!listeFournisseurs.IsNullOrEmpty())
			{
				// Récupérer la liste des contacts.
				BusinessResult<List<TiersCommunOdyssey>> brListeContactsTiers = ServiceProviderHelper<IContactService>.Instance.ChargerListeContactsOdysseyAvecListeIdTiers(listeFournisseurs.Select(x => x.Id).ToList());
				brListeAdressesTiers.Merge(brListeContactsTiers);

				if (!brListeContactsTiers.IsSuccess)
				{
					return brListeAdressesTiers;
				}

				// Récupérer la liste des Fournisseurs.
				BusinessResult<List<TiersCommunOdyssey>> brListeFournisseursTiers = ServiceProviderHelper<IFournisseurService>.Instance.ChargerListeFournisseursOdysseyAvecListeIdTiers(listeFournisseurs.Select(x => x.Id).ToList());
				brListeAdressesTiers.Merge(brListeFournisseursTiers);

				if (!brListeFournisseursTiers.IsSuccess)
				{
					return brListeAdressesTiers;
				}

				// Ajouter les liste à réévalué le retour du ws (on ne s'intéresse qu'aux destinataires qui veulent communiquer)
				List<TiersCommunOdyssey> subTiersAReevaluer = brListeFournisseursTiers.Value;
				// As on the client path, only contacts that accept commercial contact are
				// added. As on the client side, this list is the same
				// instance later passed to CreerListeAdressesTiers.
				subTiersAReevaluer.AddRange(brListeContactsTiers.Value.Where(x => x.AccepteContactsCommerciaux));
				int nbAdressesTiersRetournees = subTiersAReevaluer.Count;

				// Générer la liste des emails pour les envoyer vers Odyssey
				BusinessResult<string> brGenererListeAdresses = CampagneCommunicationRules.CreerListeAdressesTiers(brListeFournisseursTiers.Value);
				if (!brGenererListeAdresses.Value.IsNullOrEmpty())
				{
					// si on n'a pas eu d'erreur dans la génération de liste on veut mettre à jour le nb de destinatires
					// uniquement mettre à jour le nb de destinataire si la liste est bonne
					// // rappel : on peut avoir des destinataires mais pas d'email associés
					nbAdressesTiersRetournees -= (brGenererListeAdresses.Violations.Count);
					base.CurrentItem.CampagneCommunication.SetValueWithoutEdit(CampagneCommunicationView.NbDestinatairesProperty, nbAdressesTiersRetournees);
				}
				else
				{
					brListeAdressesTiers.AddError(BusinessErrorKindsGestionCom.CampagneCommunication.AucunTiersSelectionne, BusinessErrorResGestionCom.CampagneCommunication.AucunTiersValideSelectionne);
				}

				if (brGenererListeAdresses.HasViolations(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire) ||
					brGenererListeAdresses.HasViolations(BusinessErrorKindsCommon.ErreursCommunes.FormatDonneeNonValide))
				{
					CampagneCommunicationUIRules.AfficherTiersEmailErreur(brGenererListeAdresses);
				}

				// On ne veut pas bloquer le passage de l'étape si on a un evénement lorsqu'on a un email incorrect
				// mais on veut quand même remonter les évènements de la génération de liste "au cas où"
				brListeAdressesTiers.Merge(brGenererListeAdresses);
				brListeAdressesTiers.Value = brGenererListeAdresses.Value;

			}
			else
			{
				brListeAdressesTiers.AddError(BusinessErrorKindsGestionCom.CampagneCommunication.AucunTiersSelectionne, BusinessErrorResGestionCom.CampagneCommunication.AucunTiersSelectionne);
			}

			return brListeAdressesTiers;
		}

		private BusinessResult EnvoyerListeAdressesTiersOdyssey(string listeMailsControles)
		{
			BusinessResult brResultatSendCampaign = new BusinessResult();

			ListeTiersOdyssey listeTiersPourOdyssey = new ListeTiersOdyssey()
			{
				Contenu = StringHelperGc.EncoderBase64String(listeMailsControles),
				Nom = CampagneCommunicationRules.CreerNomFichierListeAdresses(base.CurrentItem.CampagneCommunication.NomCampagne)
			};

			var brParamCampagneCommunication = this.InstanceFor<ParamCampagneCommunicationUIService>(ParamCampagneCommunicationUIService.DefaultDescription).DonnerElement();
			brResultatSendCampaign.Merge(brParamCampagneCommunication);

			if (brParamCampagneCommunication.IsSuccess && brParamCampagneCommunication.Value != null)
			{
				WebServiceRESTHelper webServiceREST = InitialiserWebServiceRESTHelper();
				brResultatSendCampaign.Merge(webServiceREST.LancerRequetePOST<ListeTiersOdyssey, ListeTiersOdyssey, ErreurOdyssey>(
					CampagneCommunicationRules.CreerRequeteGenerationListeAdressesCampagneOdyssey(),
					CampagneCommunicationRules.InitialiserHeadersRequetesOdyssey(brParamCampagneCommunication.Value.IdentifiantOdyssey, brParamCampagneCommunication.Value.MdpOdyssey),
					listeTiersPourOdyssey,
					out ErreurOdyssey errWS));

				brResultatSendCampaign.Merge(CampagneCommunicationRules.AjouterErreurWebServiceOdyssey(errWS));
			}

			return brResultatSendCampaign;
		}

		private BusinessResult EnvoyerCampagneVersOdyssey()
		{
			BusinessResult brResultatSendCampaign = new BusinessResult();

			var brParamCampagneCommunication = this.InstanceFor<ParamCampagneCommunicationUIService>(ParamCampagneCommunicationUIService.DefaultDescription).DonnerElement();
			brResultatSendCampaign.Merge(brParamCampagneCommunication);

			if (brParamCampagneCommunication.IsSuccess && brParamCampagneCommunication.Value != null)
			{
				try
				{
					ProcessStartInfo PSI = new ProcessStartInfo(
						CampagneCommunicationRules.CreerURLEnvoiCampagneMailOdyssey(
							base.CurrentEntity.CampagneCommunication,
							CampagneCommunicationRules.CreerNomFichierListeAdresses(base.CurrentEntity.CampagneCommunication.NomCampagne),
							brParamCampagneCommunication.Value.IdentifiantOdyssey,
							brParamCampagneCommunication.Value.MdpOdyssey).AbsoluteUri);

					// The send page URL is opened as a process. Any exception is turned into a
					// business error, so the step falls back instead of crashing.
					Process.Start(PSI);
				}
				catch (Exception ex)
				{
					brResultatSendCampaign.AddError(BusinessErrorKindsCommon.WebServices.ErreurInattendue, ex.Message);
				}
			}

			return brResultatSendCampaign;
		}

		private static bool ValiderCampagneAvantEnvoi(CampagneCommunicationUI campagne)
		{
			return UIFormProxy<RecapitulatifCampagneCommunicationFormProxy>.Instance.ShowDialog(campagne) == DialogResult.OK;
		}

		private BusinessResult<bool> ControlerVolumetrieMails()
		{
			// Value starts at true, so a campaign under the threshold passes without any dialog.
			BusinessResult<bool> brControlerVolumetrie = new BusinessResult<bool>() { Value = true };

			// 4 > Le contrôle rapport entre Nb Max – Nb Utilisé > 20 % avec mise à jour dans le token le contrôle est fonction des paramètres website (date démarrsage compteur envois)
			brControlerVolumetrie.Merge(CampagneCommunicationRules.ControlerVolumetrie(this.CurrentItem.CampagneCommunication.NbDestinataires.Value, this.NbreMailsRestant, this.NbreMailsMax));

			// The ratio warning is only shown when the rules check passed and some quota remains.
			// When NbreMailsRestant is 0 or less, only ControlerVolumetrie decides.
			if (brControlerVolumetrie.IsSuccess
				&& this.NbreMailsRestant > 0)
			{
				// Worked example: with NbreMailsMax 1000, NbreMailsRestant 300 and 150 recipients,
				// (300 - 150) * 100 / 1000 = 15, which is under 20, so the user is warned. The
				// division is decimal, so a value such as 19.9 is not truncated to 19.
				if (((Convert.ToDecimal(this.NbreMailsRestant - this.CurrentItem.CampagneCommunication.NbDestinataires.Value) * 100) / this.NbreMailsMax) < 20)
				{
					string nbDestinataires = this.CurrentItem.CampagneCommunication.NbDestinataires.Value.ToString(CultureInfo.CurrentCulture);
					int nbMailsRestantsPostCampagne = (this.NbreMailsRestant - this.CurrentItem.CampagneCommunication.NbDestinataires.Value);

					// Récupération de la date de démarrage du compteur envoi
					var brParamCampagneCommunication = this.InstanceFor<ParamCampagneCommunicationUIService>(ParamCampagneCommunicationUIService.DefaultDescription).DonnerElement();

					if (!brParamCampagneCommunication.IsSuccess)
					{
						brControlerVolumetrie.Merge(brParamCampagneCommunication);
						return brControlerVolumetrie;
					}

					if (brParamCampagneCommunication.Value != null)
					{
						// Récupérer le jour et le mois du demarrage compteur envois (l'année sera remplacée pour la suite du traitement)
						if (brParamCampagneCommunication.Value.DtDemarrage.HasValue)
						{
							// Only the month and day of DtDemarrage are kept. The year is replaced
							// by the current one so the message shows the next counter refill
							// date.
							DateTime dtDemarrageCompteurEnvois = new DateTime(DateTime.Today.Year,
								brParamCampagneCommunication.Value.DtDemarrage.Value.Month,
								Math.Min(brParamCampagneCommunication.Value.DtDemarrage.Value.Day,
									DateTime.DaysInMonth(DateTime.Today.Year, brParamCampagneCommunication.Value.DtDemarrage.Value.Month)));

							// si la date de démarrage du compteur envois est antérieure ou égale à la date du jour,
							// ajouter 1 an à cette date
							// (la date de démarrage du compteur envois n'est jamais modifiée à cause d'un souci avec Odyssey)
							if (DateHelper.IsGreaterThanOrEqualTo(DateTime.Today, dtDemarrageCompteurEnvois))
							{
								dtDemarrageCompteurEnvois = dtDemarrageCompteurEnvois.AddYears(1);
							}
							string dateProchaineAlimentationCompteur = dtDemarrageCompteurEnvois.ToShortDateString();

							// Alimenter le message avec le nb de destinatires - nb maxi de mails restants
							if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.CampagneCommunication.LimiteNbreMailProche",
									nbDestinataires,
									nbMailsRestantsPostCampagne.ToString(CultureInfo.CurrentCulture),
									dateProchaineAlimentationCompteur.ToString(CultureInfo.CurrentCulture)),
									MessageBoxButton.YesNo)
								== MessageBoxResult.No)
							{
								// Answering No turns Value to false without adding an error.
								// ControlerDestinatairesCampagne then returns early and the step
								// goes back to recipient selection.
								brControlerVolumetrie.Value = false;
							}
						}
					}
				}
			}

			return brControlerVolumetrie;
		}

		/// <summary>
		/// Permet les infos d'initialisation des webservices REST.
		/// </summary>
		/// <returns>Informations d'initialisation des webservices REST</returns>
		private static WebServiceRESTHelper InitialiserWebServiceRESTHelper()
		{
			// All external requests use DataContract JSON for both request and response.
			return new WebServiceRESTHelper(TypeSerialisationEnum.DataContract)
			{
				LecteurReponse = new DataContractJsonLecteurResponse(),
				RedacteurRequete = new DataContractJsonRedacteurRequete()
			};
		}

		/// <summary>
		/// Sauvegarde la campagne de communication en cours
		/// Sauvegarde également le volume utilisé en base en fonction du nombre de destinatires
		/// </summary>
		private void SauvegarderCampagne(bool mettreAJourVolumetrie)
		{
			CampagneCommunication campagne = new CampagneCommunication();
			// The service receives a deep copy, so the step adjustment below does not change the
			// item shown on screen.
			Lanlavik.Data.CloneableManager.DeepCopy(base.CurrentEntity.CampagneCommunication, campagne);

			// Once the user has navigated to recipient selection, a save made while the item still
			// says GestionModele records SelectionDestinataire instead.
			if (this._navigationEtapeSelectionDestinataire && base.CurrentItem.CampagneCommunication.EtapeCreation == EtapeCreationEnum.GestionModele)
			{
				campagne.EtapeCreation = EtapeCreationEnum.SelectionDestinataire;
			}
			
			var brCampagne = ServiceProviderHelper<ICampagneCommunicationService>.Instance.SauverCampagneCommunication(campagne, mettreAJourVolumetrie);

			if (this.CheckBusinessResult(brCampagne))
			{
				CacheHelper.ClearAllCache(CampagneCommunicationUIService.CampagneCommunicationCacheDescription);

				// A true value from the service leads to reloading the parameters, which include
				// the quota data, on next access.
				if (brCampagne.Value)
				{
					this.InstanceFor<ParamCampagneCommunicationUIService>(ParamCampagneCommunicationUIService.DefaultDescription).InvaliderElement();
				}
			}
		}

		private bool SauvegarderFiltreCampagne()
		{
			bool annulationChgtEtape = false;

			CancelEventArgs cancelEvent = new CancelEventArgs();

			// Without a saved filter, the user chooses. Cancel stops the step, Yes saves a new
			// filter, and No continues without saving one.
			if (this.CurrentItem.CampagneCommunication.FiltreSauvegardeId.IsNullOrEmpty())
			{
				MessageBoxResult reponseUtilisateur = DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCampagneCommunication.SauvegardeFiltre"), MessageBoxButton.YesNoCancel);

				if (reponseUtilisateur == MessageBoxResult.Cancel)
				{
					annulationChgtEtape = true;
				}
				else if (reponseUtilisateur == MessageBoxResult.Yes)
				{
					annulationChgtEtape = this.SauvegarderFiltre();
				}
			}
			else
			{
				if (this.TypeTiers == TypeTiersEnum.Client)
				{
					// With an existing saved filter, the filter is saved again and can be
					// cancelled through cancelEvent.
					this.TravauxClientModule.SauvegarderFiltre(cancelEvent);

					if (cancelEvent.Cancel)
					{
						annulationChgtEtape = true;
					}
				}
				else if (this.TypeTiers == TypeTiersEnum.Fournisseur)
				{
					this.TravauxFournisseurModule.SauvegarderFiltre(cancelEvent);

					if (cancelEvent.Cancel)
					{
						annulationChgtEtape = true;
					}
				}
			}

			return annulationChgtEtape;
		}

		private bool SauvegarderFiltre()
		{
			bool annulationChgtEtape = false;

			if (this.TypeTiers == TypeTiersEnum.Client)
			{
				this.TravauxClientModule.FiltreVisuelManagerModule.EtatFenetreManager.SauverFiltre();

				// An empty id after SauverFiltre means no filter was saved. The step change is
				// then cancelled.
				if (this.TravauxClientModule.FiltreVisuelManagerModule.EtatFenetreId.IsNullOrEmpty())
				{
					annulationChgtEtape = true;
				}
				else
				{
					// The value is set without edit so that storing the id does not by itself mark
					// the campaign as edited.
					base.CurrentItem.CampagneCommunication.SetValueWithoutEdit(CampagneCommunicationView.FiltreSauvegardeIdProperty, this.TravauxClientModule.FiltreVisuelManagerModule.EtatFenetreId);
				}
			}
			else if (this.TypeTiers == TypeTiersEnum.Fournisseur)
			{
				this.TravauxFournisseurModule.FiltreVisuelManagerModule.EtatFenetreManager.SauverFiltre();

				if (this.TravauxFournisseurModule.FiltreVisuelManagerModule.EtatFenetreId.IsNullOrEmpty())
				{
					annulationChgtEtape = true;
				}
				else
				{
					base.CurrentItem.CampagneCommunication.SetValueWithoutEdit(CampagneCommunicationView.FiltreSauvegardeIdProperty, this.TravauxFournisseurModule.FiltreVisuelManagerModule.EtatFenetreId);
				}
			}

			return annulationChgtEtape;
		}

		#endregion
	}
}
