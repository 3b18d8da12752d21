using System;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.UI;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.SaisieFabrication;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;
using ExoComptaMatRules = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules; // Lanlavik.GC.Common holds another

namespace Lanlavik.GC.GestionCom.Stock
{
    public class SaisieFabricationModule : SaisieMetierUIItemModule<FabricationUI, FabricationUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>, IFabricationCache, INomencConsoView, IStockProduit
    {
        #region Surcharges pour SaisieMetierUIItemModule

        ///<Propriété=/>
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockFabricationConsultation;
            }
        }

        ///<Propriété=/>
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockFabricationCreation;
            }
        }

        ///<Propriété=/>
        public override string CodeFonctionnaliteModification
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockFabricationModification;
            }
        }

        ///<Propriété=/>
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockFabricationSuppression;
            }
        }

        ///<Propriété=/>
        public override string CodeFonctionnaliteedition
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockFabricationEdition;
            }
        }

        ///<Propriété=/>
        public override int NrPieceSaisieMetier
        {
            get
            {
                // A production with no header gives piece number 0. Otherwise NrPiece must have a
                // value, because .Value throws when it is empty.
                if (CurrentItem.Fabrication == null)
                {
                    return 0;
                }
                else
                {
                    return CurrentItem.Fabrication.NrPiece.Value;
                }
            }
        }

        ///<Propriété=/>
        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get
            {
                return StockCst.IEnteteMvtSaisie.Fabrication;
            }
        }

        ///<Propriété=/>
        protected override EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                // The company is recorded only when a production is loaded; otherwise SocieteId
                // stays null.
                return new EtatFenetre { FenetreId = CommonCst.Fenetre.SaisieFabrication, SocieteId = (CurrentItem != null && CurrentItem.Fabrication != null) ? new Guid?(CurrentItem.Fabrication.SocieteId) : null };
            }
        }

        private void EtatFenetreSocieteIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Fabrication, FabricationView, Guid> e)
        {
            TraiterModifSocietePourEtatFenetre(e.CurrentValue);
        }

        #endregion Surcharges pour SaisieMetierUIItemModule


        #region Surcharges de INomencConsoView
        /// <summary>
        /// DepotID de l'article fabriqué 
        /// </summary>
        public Guid CurrentItemDepotId
        {
            get
            {
                // Only CurrentItem is checked for null, so Fabrication is assumed to be present
                // whenever an item exists. With no item, Guid.Empty is returned.
                if (this.CurrentItem != null)
                {
                    return this.CurrentItem.Fabrication.DepotId;
                }

                return Guid.Empty;
            }
        }

        ///<Propriété=/>
        public Guid CurrentItemSocieteId
        {
            get
            {
                if (this.CurrentItem != null)
                {
                    return this.CurrentItem.Fabrication.SocieteId;
                }

                return Guid.Empty;
            }
        }

        /// <summary>
        /// Objet NomencConsoView de l'entité courante
        /// </summary>
        ///<Propriété=/>
        public NomencConsoView NomencConsoView
        {
            get
            {
                if (this.CurrentItem != null)
                {
                    return this.CurrentItem.Consommation;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// la Fiche article est affichée en mode *Article*
        /// </summary>
        ///<Propriété=/>
        public bool ModeAffichageCondi
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Libellé du message de confirnation *Supprimer toutes les fournitures de la nomenclature ?* 
        /// </summary>
        ///<Propriété=/>
        public string MsgSuppressionNomenclature
        {
            get
            {
                return "GestionCom.Stock.SaisieFabricationForm.ConfirmSupprNomenclature";
            }
        }

        #endregion Surcharges de INomencConsoView

        /// <summary>
        /// Gestionnaire de données des paramètres ComptaMat
        /// </summary>
        ///<Propriété=/>
        public Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get
            {
                return this.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider>(Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider.DefaultDescription);
            }
        }

        /// <summary>
        /// Gestionnaire de données des produits
        /// </summary>
        ///<Propriété=/>
        public ProduitDataProvider ProduitDataProvider
        {
            get
            {
                return this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription);
            }
        }

        /// <summary>
        /// Gestionnaire de données du stock
        /// </summary>
        ///<Propriété=/>
        public StockDataProvider StockDataProvider
        {
            get
            {
                return this.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription);
            }
        }

        /// <summary>
        /// Gestionnaire de données des comptes tiers
        /// </summary>
        ///<Propriété=/>
        public TiersDataProvider TiersDataProvider
        {
            get
            {
                return this.InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription);
            }
        }
        /// <summary>
        /// Gestionnaire de données d'interop
        /// </summary>
        ///<Propriété=/>
        public InteropDataProvider InteropDataProvider
        {
            get
            {
                return this.InstanceFor<InteropDataProvider>(InteropDataProvider.DefaultDescription);
            }
        }


        /// <summary>
        /// Gestionnaire de données NotionCuveeUIService
        /// </summary>
        ///<Propriété=/>
        public NotionCuveeUIService NotionCuveeUIService
        {
            get
            {
                return this.InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription);
            }
        }

        /// <summary>
        /// Société par défaut pour la récupération de l'exercice comptamatière
        /// </summary>
        ///<Propriété=/>
        public Guid SocieteIdParDefaut { get; set; }

        /// <summary>
        /// Depôt par défaut pour la récupération de l'exercice comptamatière
        /// </summary>
        ///<Propriété=/>
        public Guid DepotIdParDefaut { get; set; }

        /// <summary>
        /// Retourne le RightType pour la gestion globale des alcools forts (Appelé au chargement du module)
        /// </summary>
        /// <remarks>
        /// C-ci-dessus "*fort*", "*métier*" &#201tant donné que pour la suite, tous les v&#233hicules m&#233tiers et produits d&#233riv&#233s utiliseront le m&#234me module de fabrication.&#0010;Nous d&#233signerons les v&#233hicules m&#233tiers et produits d&#233riv&#233s par avec le mot *alcool fort*.
        /// </remarks>
        ///<Propriété=/>
        public RightType AlcoolFortRightTypeGlobal { get; set; }

        /// <summary>
        /// Retourne le RightType pour la gestion globale des millésimes (Appelé au chargement du module)
        /// </summary>
        ///<Propriété=/>
        public RightType MillesimeRightTypeGlobal { get; set; }

        /// <summary>
        /// Retourne le RightType pour la gestion globale des cuvées (Appelé au chargement du module)
        /// </summary>
        ///<Propriété=/>
        public RightType CuveeRightTypeGlobal { get; set; }

        /// <summary>
        /// terme lié à la cuvée
        /// </summary>
        ///<Propriété=/>
        public string TermeCuvee
        {
            get
            {
                BusinessResult businessResult;
                string termeCuveeRes = this.NotionCuveeUIService.GetNotionCuveeResLocale("GestionCom.Stock.SaisieFabricationForm", "Colonne", InfosDossierUIContext.DefaultContext.NotionCuvee, out businessResult);
                ThrowBusinessResult(businessResult);
                return termeCuveeRes;
            }
        }

        /// <summary>
        /// Retourne le System.Visibility pour la gestion globale des clients (Appelé au chargement du module)
        /// </summary>
        ///<Propriété=/>
        public System.Windows.Visibility ClientVisibilite { get; set; }


        /// <summary>
        /// Valeur indiquant si nous sommes dans la gestion métier viticole.
        /// </summary>
        ///<Propriété=/>
        public RightType LogicielVitiRightType { get; set; }

        /// <summary>
        /// Détermine si l'éxtension de synthèse du menu de gauche doit être affiché étendue (True)
        /// </summary>
        ///<Propriété=/>
        public bool SyntheseExpanded { get; set; }

        /// <summary>
        /// Donne l'exo comptamat Negociant à conserver pour la fabrication
        /// - Entreprise facturante
        /// - Exercice
        /// </summary>
        ///<Propriété=/>
        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                // The period is looked up first with the depot of the manufactured product. If
                // none is found, the components are tried in their listed order, and the first one
                // that yields a period wins.
                ExoComptaMat exoComptaNegociant = DonnerExoComptaMatNegociant(CurrentItem.Fabrication.SocieteId, CurrentItem.Fabrication.DepotId);
                //si negociant non trouvé avec article fabriqué alors que l'on a des vins, on recherche le negociant dans l'un des vins
                if (exoComptaNegociant == null && (CurrentItem.Consommation != null && CurrentItem.Consommation.Ligne != null
                    && CurrentItem.Consommation.Ligne.CurrentItem != null && CurrentItem.Consommation.Ligne.CurrentItem.Fourniture != null))
                {
                    foreach (NomencConsoFournitureView nomencFournitureView in CurrentItem.Consommation.Ligne.CurrentItem.Fourniture)
                    {
                        // Only a component stored in another depot can give a different result. To
                        // be tried it must be a wine or alcohol, a derived product, or a capsule
                        // whose type is other than Autre; any other component is skipped.
                        if (!GuidHelper.IsEqual(nomencFournitureView.DepotId, CurrentItem.Fabrication.DepotId) && nomencFournitureView.Produit != null
                            && (nomencFournitureView.VinAlc != null || string.Equals(nomencFournitureView.Produit.TypeProduitId,
                            ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.Ordinal) || (string.Equals(
                                nomencFournitureView.Produit.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.Ordinal) &&
                                nomencFournitureView.Capsule != null && nomencFournitureView.Capsule.TypeDeCapsule != Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum.Autre)))
                        {
                            exoComptaNegociant = DonnerExoComptaMatNegociant(CurrentItem.Fabrication.SocieteId, nomencFournitureView.DepotId);
                            if (exoComptaNegociant != null)
                            {
                                break;
                            }
                        }
                    }
                }
                // The result can be null when neither the product's depot nor any qualifying
                // component gives a period. That null is passed as is to Sauver.
                return exoComptaNegociant;
            }
        }


        /// <summary>
        /// Retourne l'exo comptamat négociant.
        /// </summary>
        /// <param name="entrepriseFacturanteId">Societe portant l'agrement négociant ou producteur</param>
        /// <param name="depotId">Dépot de l'article fabriqué</param>
        /// <returns>Exocomptamat</returns>
        private ExoComptaMat DonnerExoComptaMatNegociant(Guid entrepriseFacturanteId, Guid depotId)
        {
            ExoComptaMat exoresult = null;
            // This depends on CurrentItem.Fabrication.Dt having a value, because .Value on an
            // empty nullable throws. A failed business result returns null, and
            // CheckBusinessResult is left to report it.
            BusinessResult<ExoComptaMat> exo = ExoComptaMatRules.DonnerExoComptaNegociant(entrepriseFacturanteId, depotId, CurrentItem.Fabrication.Dt.Value, this.FournisseurDonnee);
            if (CheckBusinessResult(exo))
            {
                exoresult = exo.Value;
            }
            return exoresult;
        }

        private ExoComptaMatRulesDataProviderUI _fournisseurDonnee = null;
        /// <summary>
        /// The data provider is created once on first use and then reused for every later period
        /// lookup from this module.
        /// </summary>
        private ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            get
            {
                if (_fournisseurDonnee == null)
                {
                    _fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);
                }
                return _fournisseurDonnee;
            }
        }


        private ParamStock _paramStock;

        /// <summary>
        /// Récupère les paramètres STOCK - indique si on doit mettre à jour le Prix de revient
        /// </summary>
        ///<Propriété=/>
        public ParamStock ParamStock
        {
            get
            {
                // The stock settings are fetched from the service only once and kept in the field.
                // If the load gives null, the next call asks the service again.
                if (_paramStock == null)
                {
                    BusinessResult busRes;
                    // on récupère donc les paramètres via le service
                    _paramStock = ServiceProviderHelper<IParamStockService>.Instance.ChargerParamStock(out busRes);
                    CheckBusinessResult(busRes);
                }
                return _paramStock;
            }
        }

		#region Surcharges de IFabricationCache
		/// <summary>
		/// Retourne le RightType pour le PuFabrique, le mode d'affichage diffère suivant le paramétrage STOCK
		/// </summary>
		///<Propriété=/>
		public RightType PuFabriqueRightType
		{
			get
			{
				// The unit price is shown read-only for valuation by lot, editable for valuation
				// by product, and hidden when valuation is off or uses any other type.
				if (this.ParamStock != null && this.ParamStock.ValorisationStock)
				{
				    if (this.ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.ValoLot)
				    {
				        return RightType.Accessible;
				    }
                    if (this.ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.ValoProduit)
				    {
				        return RightType.Editable;
				    }
				}

			    return RightType.Hide;
			}
		}
		#endregion Surcharges de IFabricationCache

		#region Propriétés pour Binding

		/// <summary>
		/// Permet de savoir si le module est étendu en fonction du nbr de synthèse
		/// Cette propriété ne doit pas être appelée directement, il faut appeller le champ fourniture IsExpanded de l'entité de vue
		/// </summary>
		public bool IsExpanded
		{
			get { return GetValue(IsExpandedProperty); }
			set { SetValue(IsExpandedProperty, value); }
		}
		public static readonly ViewValueProperty<ItemOfEntity<Fabrication>, UIModuleBase<ItemOfEntity<Fabrication>, UINavigationListeManager<EnteteMvtListe, EntityViewBase<EnteteMvtListe>, EnteteMvtListeNavigationModule>>, bool> IsExpandedProperty =
			new ViewValueProperty<ItemOfEntity<Fabrication>, UIModuleBase<ItemOfEntity<Fabrication>, UINavigationListeManager<EnteteMvtListe, EntityViewBase<EnteteMvtListe>, EnteteMvtListeNavigationModule>>, bool>("IsExpanded", false);

		#endregion
        #region Override de UIItemModule

        /// <summary>
        /// Initialisation du module
        /// </summary>
        public SaisieFabricationModule()
			: base(true)
		{
			this.ClientVisibilite = System.Windows.Visibility.Collapsed;

			// The viticulture flag decides which global rights are used. Outside viticulture,
			// strong alcohol, vintage and cuvée are always hidden, and the visibility services are
			// not queried.
			this.LogicielVitiRightType = RightTypeHelper.VisibilityToRightType(InfosAppliUIContext.DefaultContext.EstLogicielViticole);
			if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
			{
				this.AlcoolFortRightTypeGlobal = RightTypeHelper.VisibilityToRightType(VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.AlcoolFort).Visible);
				this.MillesimeRightTypeGlobal = RightTypeHelper.VisibilityToRightType(VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.Millesime).Visible);
				this.CuveeRightTypeGlobal = RightTypeHelper.VisibilityToRightType(VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.Cuvee).Visible);
			}
			else
			{
				this.AlcoolFortRightTypeGlobal = RightType.Hide;
				this.MillesimeRightTypeGlobal = RightType.Hide;
				this.CuveeRightTypeGlobal = RightType.Hide;
			}

			//On définit le type de saisie métier
			((EnteteMvtListeNavigationModule)this.Manager.ListeNavigation).TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.Fabrication;
            ((EnteteMvtListeNavigationModule)this.Manager.ListeNavigation).Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieFabricationForm.ArticleFabrique");

            this.Manager.OnNavigationChanged += Manager_OnNavigationChanged;
			this.Manager.OnNeedSelection += Manager_OnNeedSelection;
			this.Manager.NeedCommandBindings += Manager_NeedCommandBindings;
			IsExpandedProperty.Changed += IsExpandedProperty_Changed;
			this.Manager.SaveExecuted += Manager_SaveExecuted;
			this.Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;
            // This handler is attached to the static SocieteIdProperty, so a company change on any
            // production view reaches TraiterModifSocietePourEtatFenetre.
            FabricationView.SocieteIdProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Fabrication, FabricationView, Guid>>(EtatFenetreSocieteIdProperty_Changed);
			
			SyntheseExpanded = false;
			// The default company and depot are loaded before Add, so the consumption entity that
			// InitialiserEntiteConsommation sets up for a new item receives them.
			this.ChargerParametres();
			this.Manager.Add();
		}
        
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // Gestion des commandes sur les lignes.
            CommandBindingSaisieMetier(e);
        }

		private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
		{
			if (CurrentEntity != null)
			{
				BusinessResult busRes;

				// Supprime l'entité via le webservice.
				ServiceProviderHelper<IFabricationService>.Instance.SupprimerParId(CurrentEntity.Fabrication.Id, out busRes);

				// The entry is removed from the navigation list only after the database delete
				// succeeds. On failure the command is marked unsuccessful and the list is left as
				// it is.
				if (busRes.IsSuccess)
				{
					// Dans le cas où la suppression est ok côté BDD, 
					// on met aussi à jour la navigation coté IHM
					this.Manager.SupprimerElementCourant();
				}
				else
				{
					e.Success = false;
				}

				// dans tous les cas il peut y avoir message de warning.
				if (busRes.HasViolations())
				{
					ThrowBusinessResult(busRes);
				}
			}
		}
		
		private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
		{
			if (e.Success)
			{
				BusinessResult busRes;
                int outNrPiece = 0;

                // Sauver receives the excise-accounting period from ExoComptaNegociant, which is
                // computed here at save time from the current company, depot and date. Changing
                // any of these before saving changes which period is sent.
                ServiceProviderHelper<IFabricationService>.Instance.Sauver(CurrentEntity.Fabrication, this.ExoComptaNegociant, InfosAppliUIContext.DefaultContext.EstLogicielViticole, out outNrPiece, out busRes);


				if (busRes.IsSuccess)
				{
					// The piece number is known only after a successful save. It is written back
					// so that NrPieceSaisieMetier and the navigation entry built below show it,
					// and the view is refreshed so bound fields pick it up.
					CurrentEntity.Fabrication.NrPiece = outNrPiece;
					// Et force le rafraichissement de la vue avec la nouvelle version de l'entité FABRICATION.
                    FabricationView.FabricationViewInstance.RaisePropertiesChanged(CurrentItem.Fabrication);
                    //mettre a jour le prix de revient du produit
                    //verifier que le produit qui vient d'etre valorise est bien en paramstock == produit fabrique
                    
                    if (this.ParamStock != null && this.ParamStock.ValorisationStock && this.ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.ValoProduit)
                    {
                        //dire au service de calculer le prix de revient
                        busRes.Merge(PrixRevientUIService.MettreAJourPrixRevient(CurrentItem.Fabrication.ProduitFabrique.Id, CurrentItem.Fabrication.PuFabrique.Value));
                    }

                    //maj de la navigation
                    if (CurrentItem.IsAdded)
                    {
                        //nouvelle entité : inserter l'element dans la liste .
						this.Manager.AjouterElement(AffecterEntiteNavigation(CurrentEntity.Fabrication));
					}
					else if (CurrentItem.IsModified)
					{
                        //entité existante- repositioner l'élément dans la navigation
						this.Manager.ModifierElement(AffecterEntiteNavigation(CurrentEntity.Fabrication));
					}
				}
				else
				{
					//Echec de la sauvegarde
					e.Success = false;
				}

				// Violations are raised even after a successful save, so warnings from the save or
				// the cost-price update still reach the user.
				if (busRes.HasViolations())
				{
					ThrowBusinessResult(busRes);
				}
			}
		}

		/// <summary>
		/// Permet de charger une fabrication en fonction d'un Id fournit.
		/// </summary>
		/// <param name="idACharger">Id de la Fabrication que l'on veut récuperer</param>
		/// <returns>*True* si la fabrication est chargée</returns>
		private bool ChargerFabricationParId(Guid idACharger)
		{
			Fabrication newModel = null;
			BusinessResult busRes;

			//Renvoi la Fabrication correspondant à l'Id
			newModel = ServiceProviderHelper<IFabricationService>.Instance.ChargerParId(idACharger, out busRes);

			if (!busRes.IsSuccess)
			{
				ThrowBusinessResult(busRes);
				return false;
			}

			if (newModel != null)
			{
				// Synchronisation de l'entité Fabrication vers l'entité UI.
				FabricationUI newFabricationUI = SynchroEntiteVersEntiteUI(newModel);
				CurrentEntity = newFabricationUI;
                // The comment and the manufactured product as they were at load time are kept on
                // the item, so later code can compare them with the edited values.
                CurrentItem.Fabrication.CommentaireAvantModif = CurrentEntity.Fabrication.Commentaire;
                CurrentItem.Fabrication.ProduitFabriqueIdAvantModif = CurrentEntity.Fabrication.ProduitFabrique.Id;

				//on a bien chargé
				return true;
			}

			return false;
		}
        /// <summary>
        /// Méthode déclanchée par l'event On need selection du navigation manager
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // This marks the navigation entry that matches the production currently open, so it
            // appears selected.
            if (e.Entity.Id.Equals(CurrentItem.Fabrication.Id))
            {
                e.Selection = true;
            }
        }

		/// <summary>
		/// Permet de controler que l'utilisateur peut quitter la fabrication pour en afficher une nouvelle (Fabrication.)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
		{
			// A failed load sets Sucess to false. A load that returns no production returns false
			// without raising any message.
			e.Sucess = ChargerFabricationParId(e.Entity.Id);
		}

		/// <summary>
		/// Gérer l'affichage de l'extension de la synthèse de gauche
		/// affichée 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void IsExpandedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<Fabrication>, UIModuleBase<ItemOfEntity<Fabrication>, UINavigationListeManager<EnteteMvtListe, EntityViewBase<EnteteMvtListe>, EnteteMvtListeNavigationModule>>, bool> e)
		{
			Manager.IsExpanded = e.CurrentValue;
		}

        #endregion Override de UIItemModule

        #region Private

        private EnteteMvtListe AffecterEntiteNavigation(Fabrication nlleFabrication)
        {
            //Construction de l'entité à transmettre au navigateur de gauche
            EnteteMvtListe newEnteteMvtListe = new EnteteMvtListe
            {
                Id = nlleFabrication.Id,
                NrPiece = nlleFabrication.NrPiece,
                Dt = nlleFabrication.Dt
            };

            //mise à jour du libellé du véhicule de navigation
            string libFabrication = "";
            Produit produit;
            BusinessResult busRes;
            // A product lookup that fails throws before the label is set. A missing product gives
            // an empty label.
            produit = ProduitDataProvider.ProduitUIService.DonnerElement(nlleFabrication.ProduitFabrique.Id, out busRes);

            this.ThrowBusinessResult(busRes);

            if (produit != null)
            {
                libFabrication = produit.LibCourt;
            }
            else
            {
                libFabrication = string.Empty;
            }

            // The label is cut to 50 characters for the navigation list; for example, a
            // 63-character short name keeps its first 50.
            if (!string.IsNullOrEmpty(libFabrication) && libFabrication.Length > 50)
            {
                libFabrication = libFabrication.Substring(0, 50);
            }

            newEnteteMvtListe.Libelle = libFabrication;

            return newEnteteMvtListe;
        }

        /// <summary>
        /// Charger les paramètres dont le module à besoin (fait au chargement du module)
        /// </summary>
        private void ChargerParametres()
        {
            Lanlavik.Data.BusinessResult<DepotSociete> busRes = InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription).DonnerDepotSocieteEntreeApplication();
            // The defaults change only when the check passes and a value is returned. Otherwise
            // they stay Guid.Empty.
            if (CheckBusinessResult(busRes))
                if (busRes.Value != null)
                {
                    SocieteIdParDefaut = busRes.Value.SocieteId;
                    DepotIdParDefaut = busRes.Value.DepotId;
                }
        }

        /// <summary>
        /// Converti une entité métier Fabrication en une entité UI, qui peut donc être interprétée par WPF.
        /// </summary>
        /// <param name="Fabrication">Entité métier Fabrication</param>
        /// <returns>Entité UI Fabrication</returns>
        private FabricationUI SynchroEntiteVersEntiteUI(Fabrication fabrication)
        {
            FabricationUI Fabrication = null;

            if (fabrication != null)
            {
                Fabrication = new FabricationUI
                    {
                        Fabrication = fabrication,
                        Consommation = new NomencConso()
                    };
                //Initialisation de l'entité NomencConso que l'objet va contenir. (Corrige un bug si on saisi l'onglet "Consommation" en premier lieu)
                InitialiserEntiteConsommation(Fabrication.Consommation);
                //infos de ligne créées à partir de l'info tête de fabrication
                NomencConsoLigne nomenLigne = new NomencConsoLigne();
                //ajout de la ligne à la nomenclature
                Fabrication.Consommation.Ligne.Add(nomenLigne);
                nomenLigne.Id = fabrication.Id;
                nomenLigne.ProduitId = fabrication.ProduitFabrique.Id;
                nomenLigne.CondiId = fabrication.ProduitFabrique.CondiId;
                nomenLigne.NomencId = fabrication.NomenclatureId;
                nomenLigne.Qt = fabrication.QtFabriquee;
                // When no quantity was produced, the manufactured volume is used instead; for
                // example, QtFabriquee 0 with VolFabrique 750 gives Qt 750.
                if (nomenLigne.Qt == 0)
                    nomenLigne.Qt = (double)fabrication.VolFabrique;
                nomenLigne.ClientId = fabrication.ClientId;

                //récupération des fournitures pour l'affichage dans l'Onglet "Consommation"
                foreach (FabricationFourniture fournitureConso in fabrication.Fourniture)
                {


                    NomencConsoFourniture fourniture = new NomencConsoFourniture();
                    //ajout de la fourniture à la ligne
                    nomenLigne.Fourniture.Add(fourniture);
                    fourniture.DepotId = fournitureConso.DepotId;
                    fourniture.EmplacementId = fournitureConso.EmplacementId;
                    fourniture.ProduitId = fournitureConso.ProduitId;
                    // The stored used and available quantities are converted to double for the UI
                    // entity.
                    fourniture.Qt = Convert.ToDouble(fournitureConso.QtUtilisee);
                    fourniture.Pmpa = fournitureConso.Pmpa;
                    fourniture.UniteStockId = fournitureConso.UniteStockId;
                    fourniture.QtDispo = Convert.ToDouble(fournitureConso.QtDispo);
                    fourniture.LotId = fournitureConso.LotId;
                    fourniture.Id = fournitureConso.Id;

                    fourniture.FournisseurId = fournitureConso.FournisseurId;
                    fourniture.CondiId = fournitureConso.CondiId;
                    fourniture.CuveeId = fournitureConso.CuveeId;
                    fourniture.Degre = fournitureConso.Degre;
                    fourniture.EtatFiscalLogeId = fournitureConso.EtatFiscalLogeId;
                    fourniture.DetentionDroitId = fournitureConso.DetentionDroitId;
                    fourniture.MillesimeId = fournitureConso.MillesimeId;
                    fourniture.VolAlcPur = fournitureConso.VolAlcPur;
                    fourniture.VolUtilise = fournitureConso.VolUtilise;
                }
            }

            return Fabrication;
        }

        /// <summary>
        /// Initialise une entité NomencConso
        /// </summary>
        /// <param name="consoAInitialiser">Entité NomencConso à initialiser</param>
        public void InitialiserEntiteConsommation(NomencConso consoAInitialiser)
        {
            // The consumption entity is set up for production entry with the default company and
            // depot, with no multi-nomenclature change.
            NomencConsoRules.InitialiserEntite(NomencConsoEnum.SaisieMetier.Fabrication, this.SocieteIdParDefaut, this.DepotIdParDefaut, NomencConsoEnum.TypeChgtMultiNomenclatures.Aucun, false, false, false, true, consoAInitialiser);
        }



        #endregion Private
    }
}
