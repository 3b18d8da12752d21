using System;
using System.Reflection;
using System.Windows;

using IW.Windows;

using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Progiciel.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Prototype.CFGIP.Controls;

using IW.Reporting;
using IW.Reporting.Facades;

using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.SaisiePerte;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.Common.Droits;

namespace Lanlavik.GC.GestionCom.Stock {
    using ExoComptaMatRules = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules;
	/// <summary>
	/// Module saisie Pertes
	/// </summary>
	public class SaisiePerteModule : SaisieMetierUIItemModule<Perte, SaisiePerte.PerteView, EnteteMvtListe, EnteteMvtListeNavigationModule>, IStockProduit
	{
		#region Variables privees

		/// <summary>
		/// Loaded lazily by ParametreStock and kept for the module's lifetime; a failed load leaves
		/// it set, so the next read returns it without re-showing the errors.
		/// </summary>
		private ParamStock _parametreStock;
		private ExoComptaMatRulesDataProviderUI _fournisseurDonnee;

		#endregion

		#region SaisieMetierBase

		/// <summary>
		/// Retourne le numero de piece dans le service metier
		/// </summary>
		/// <remarks>
		/// Utile pour les mises a jour des "theoriques attendus" dans l'entete de
		/// la liste de navigation (donc ne doit pas necessairement focuser une reindexation de la 
		/// navigation si le numero est different de l'entete)
		/// </remarks>
		public override int NrPieceSaisieMetier
		{
			get
			{
				// Throws if NrPiece has no value, so read it only after a save has assigned the
				// number.
				return base.CurrentItem.NrPiece.Value;
			}
		}

		/// <summary>
		/// Retourne le type de mouvement de saisie pour l'en-tete (ROC Stock/Mvt Contenant/Enr/Mode d'edition)
		/// </summary>
		public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
		{
			get { return StockCst.IEnteteMvtSaisie.Perte; }
		}

		/// <summary>
		/// Code de fonctionnalite de consultation
		/// </summary>
		public override string CodeFonctionnaliteConsultation
		{
			get { return IdentifiantsFonctionnalites.Stocks.MvtStockPertesConsultation; }
		}

		/// <summary>
		/// Code de fonctionnalite de creation
		/// </summary>
		public override string CodeFonctionnaliteCreation
		{
			get { return IdentifiantsFonctionnalites.Stocks.MvtStockPertesCreation; }
		}

		/// <summary>
		/// Code de fonctionnalite de modification
		/// </summary>
		public override string CodeFonctionnaliteModification
		{
			get { return IdentifiantsFonctionnalites.Stocks.MvtStockPertesModification; }
		}

		/// <summary>
		/// Code de fonctionnalite de suppression
		/// </summary>
		public override string CodeFonctionnaliteSuppression
		{
			get { return IdentifiantsFonctionnalites.Stocks.MvtStockPertesSuppression; }
		}

		/// <summary>
		/// Code de fonctionnalite d'edition
		/// </summary>
		public override string CodeFonctionnaliteedition
		{
			get
			{ return IdentifiantsFonctionnalites.Stocks.MvtStockPertesEdition; }
		}

		#endregion

		#region Proprietes

		/// <summary>
		/// Donne la clef de l'etat
		/// </summary>
		/// <remarks>
		/// permet de restaurer la position et la taille de la fenetre
		/// La societe permet de restaurer les colonnes
		/// </remarks>
		protected override EtatFenetre GetInfosEtatFenetre
		{
			get
			{
				return new EtatFenetre()
				{
					FenetreId = CommonCst.Fenetre.SaisiePerte,
					SocieteId = CurrentItem?.SocieteId
				};
			}
		}

		/// <summary>
		/// Donner une valeur de terme de cuvee modifiable via la sauvegarde locale
		/// </summary>
		public string TermeCuvee
		{
			get
			{
				BusinessResult oBrseult;

				// The label depends on the dossier's cuvee notion and can be overridden by a local
				// resource keyed on this form and the "Colonne" entry.
				string retour = NotionCuveeUIService.GetNotionCuveeResLocale
					("GestionCom.Stock.SaisiePerteForm",
					"Colonne",
					InfosDossierUIContext.DefaultContext.NotionCuvee,
					out oBrseult);

				ThrowBusinessResult(oBrseult); ;

				return retour;
			}
		}

		#region Cumuls

		/// <summary>
		/// Visibilite globale pour l'etat fiscal
		/// </summary>
		/// <remarks>
		/// En degradation avec l'entete de mouvements
		/// </remarks>
		public Visibility EtatFiscalLogeVisibiliteGlobale
		{
			get;
			set;
		}

		/// <summary>
		/// Visibilite globale pour le millesime
		/// </summary>
		public Visibility MillesimeVisibiliteGlobale
		{
			get;
			set;
		}

		#endregion

		/// <summary>
		/// Paramètres de stock pour le dossier courant
		/// </summary>
		public ParamStock ParametreStock
		{
			get
			{
				if (_parametreStock == null)
				{
					BusinessResult oBResult;
					// The value is stored before violations are checked, so after a failure the
					// next access returns the loaded object instead of null.
					_parametreStock = ServiceProviderHelper<IParamStockService>.Instance.ChargerParamStock(out oBResult);

					if (oBResult.HasViolations())
					{
						AffichageErreurs.Afficher(oBResult);
						return null;
					}
					else
					{
						return _parametreStock;
					}
				}
				else
                {
					return _parametreStock;
				}
			}
		}

		/// <summary>
		/// Exercice Comptable Négociant en fonction de la date de l'entete
		/// </summary>
		/// <remarks>Catch les BusinessResult Exceptions</remarks>
		public ExoComptaMat ExoComptaNegociant
		{
			get
			{
				ExoComptaMat oExoComptaCourant = null;

				// The accounting year depends on company, depot and document date; Dt must have a
				// value or .Value throws before the rules run.
				var br = ExoComptaMatRules.DonnerExoComptaNegociant(CurrentItem.SocieteId, CurrentItem.DepotId, CurrentItem.Dt.Value, FournisseurDonnee);

				// When the rules report a problem this returns null, and Sauver then receives a
				// null year.
				if (CheckBusinessResult(br))
				{
					oExoComptaCourant = br.Value;
				}

				return oExoComptaCourant;
			}
		}

		/// <summary>
		/// Visibilité du bouton "non commercialisable", visible uniquement si le registre de cave est actif
		/// </summary>
		public static Visibility NonCommercialisableVisibilite
		{
			get
			{
				// Either cave register module, integrated or standalone, is enough to show the
				// button.
				if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif ||
					InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
				{
					return Visibility.Visible;
				}

				return Visibility.Collapsed;
			}
		}

		#endregion

		private ExoComptaMatRulesDataProviderUI FournisseurDonnee
		{
			get
			{
				if (_fournisseurDonnee == null)
				{
					// Created once per module, since it needs this module as its context.
					_fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);
				}
				return _fournisseurDonnee;
			}
		}

		/// <summary>
		/// Service UI des notions cuvees
		/// </summary>
		public NotionCuveeUIService NotionCuveeUIService
		{
			get { return InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription); }
		}

		/// <summary>
		/// Retourne l'identifiant du depot actuel
		/// </summary>
		public Guid CurrentItemDepotId
		{
			get
			{
				if (CurrentItem != null)
				{
					return CurrentItem.DepotId;
				}
				return Guid.Empty;
			}
		}

		/// <summary>
		/// Retourne l'identifiant de la societe de l'element actuel
		/// </summary>
		public Guid CurrentItemSocieteId
		{
			get
			{
				if (CurrentItem != null)
				{
					return CurrentItem.SocieteId;
				}
				return Guid.Empty;
			}
		}

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public SaisiePerteModule() : base(true)
		{
			// Set before the navigation list is configured and before Manager.Add, so the first
			// blank entry already has its column visibility.
			MillesimeVisibiliteGlobale = BoolToVisibility(VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.Millesime).Visible);
			
			if (ParametreStock != null)
			{
				EtatFiscalLogeVisibiliteGlobale = BoolToVisibility(ParametreStock.StockPhyBtParFisca);
            }
			else
            {
				EtatFiscalLogeVisibiliteGlobale = Visibility.Visible;
			}
			
			// Handlers must be attached before Manager.Add, which opens a new blank loss as soon
			// as the screen is built.
			Manager.SaveExecuted += Manager_SaveExecuted;
			Manager.DeleteCurrentItem += new EventHandler<ExecutedEventArgs>(Manager_DeleteCurrentItem);

			Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.Perte;
			// The header mirrors the label built in AffecterEntiteNavigation: loss type,
			// separator, comment.
			Manager.ListeNavigation.Libelle = string.Concat(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisiePerteForm.TypePerte"), " - ", ApplicationResources.Instance.GetString("GestionCom.Stock.SaisiePerteForm.Commentaire"));

			Manager.OnNavigationChanged += Manager_OnNavigationChanged;
			Manager.OnNeedSelection += Manager_OnNeedSelection;

            Manager.NeedCommandBindings += Manager_NeedCommandBindings;

			Manager.Add();
		}

		/// <summary>
		/// Implémentation du evenement NeedCommandBindings du manager
		/// </summary>
		void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
		{
            CommandBindingSaisieMetier(e);
		}

        
		private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
		{
			if (CurrentEntity != null)
			{
				BusinessResult oBResult;

				//on supprime la Perte a l'aide de son identifiant
				ServiceProviderHelper<IPerteService>.Instance.SupprimerParId(CurrentEntity.Id, false, false, out oBResult);

				// On failure the item stays in the navigation list and e.Success reports the
				// refusal to the manager.
				if (oBResult.HasViolations())
				{
					e.Success = false;
					if (oBResult.HasViolations())
					{
						AffichageErreurs.Afficher(oBResult);
						return;
					}                    
				}
				else
				{
					//on supprime l'element de la navigation
					Manager.SupprimerElementCourant();   
				}                   
			}            
		}

		/// <summary>
		/// Gere la sauvegarde
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
		{
			// Skip the service call when the manager's own validation already failed.
			if (e.Success)
			{
				BusinessResult oBResult;
				int nrPiece = 0;

				ExoComptaMat exoMatCourant = ExoComptaNegociant;

				//on la sauvegarde
				ServiceProviderHelper<IPerteService>.Instance.Sauver(CurrentEntity, exoMatCourant, out nrPiece, false, false, true, out oBResult);

                // The piece number only exists after a successful save, so it is written back here
                // and never before.
                if (oBResult.IsSuccess)
                {
                    //on ajoute le dernier numero a l'entite (on ne peut pas le recuperer avant car la sauvegarde peut lever une erreur)
                    CurrentEntity.NrPiece = nrPiece;
                    // Refresh bindings so the new number appears before the navigation entry is
                    // built from the entity.
                    PerteView.PerteViewInstance.RaisePropertiesChanged(CurrentItem);

                    //on l'ajoute a la navigation (edit ou ajout en fonction de l'etat)
                    if (CurrentItem.IsAdded)
                    {
                        Manager.AjouterElement(AffecterEntiteNavigation(CurrentEntity));
                    }
                    else if (CurrentItem.IsModified)
                    {
                        Manager.ModifierElement(AffecterEntiteNavigation(CurrentEntity));
                    }
                    else
                    {
                        AffichageErreurs.Afficher(oBResult);
                    }

                    // Runs only after a successful save, because the cached strengths must match
                    // what the server now holds.
                    ViderCachesSuiteSauvegarde();
                }
                else
                {
                    e.Success = false;
                    if (!oBResult.IsSuccess)
                    {
                        ThrowBusinessResult(oBResult);
                    }
					                   
                }
                
            }
		}

        /// <summary>
        /// For bulk wine/spirit lines, the cached vintage or non-vintage strength is invalidated
        /// when the entered degree differs from it, so the next read reloads the stored value.
        /// Example: cache 12.5, line 13.0 leads to invalidation; equal values keep the cache.
        /// </summary>
        private void ViderCachesSuiteSauvegarde()
        {
            // BUG 322254 : Les degres des vins et alcools sont réinitialisés de manière incorrecte.
            foreach (PerteDetailView unDetail in CurrentItem.Details)
            {
                // Si on utilise un produit de type vin/alcool vrac...
                if (String.Equals(unDetail.ProduitDetail.Produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    // ... avec gestion des degres...
                    if (unDetail.ProduitDetail.Degre.HasValue)
                    {
                        // ...on recupere son vin/alcool...
                        var brVinAlc = ProduitRules.DonnerVinAlcDuProduit(unDetail.ProduitDetail.Produit.Id, InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement,
                            InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerElement, InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement);
                        // Lines whose wine/spirit cannot be resolved are skipped silently.
                        if (CheckBusinessResult(brVinAlc))
                        {
                            if (brVinAlc.Value != null)
                            {
                                // ... s'il est millesime...
                                if (brVinAlc.Value.Millesime && unDetail.ProduitDetail.MillesimeId.HasValue)
                                {
                                    // ... on recupere son vin/alcool/millesime...
                                    BusinessResult oBResult;
                                    var vinAlcMill = InstanceFor<VinAlcMillesimeUIService>(VinAlcMillesimeUIService.DefaultDescription).DonnerElementParEntityKey(brVinAlc.Value.Id, unDetail.ProduitDetail.MillesimeId.Value, out oBResult);
                                    CheckBusinessResult(oBResult);

                                    // ...si on ne le trouve pas ou que ses degres ont ete modifies...
                                    if (vinAlcMill == null || !MathHelper.IsDoubleNull(unDetail.ProduitDetail.Degre.Value - vinAlcMill.Degre))
                                    {
                                        // ...on vide le cache pour demander au serveur de re remettre les degres d'origine.
                                        InstanceFor<VinAlcMillesimeUIService>(VinAlcMillesimeUIService.DefaultDescription).InvaliderListe();
                                    }
                                }
                                // ...s'il n'est pas millesime...
                                else
                                {
                                    // ... s'il a ete modifie...
                                    if (!MathHelper.IsDoubleNull(brVinAlc.Value.DegreNonMillesime - unDetail.ProduitDetail.Degre.Value))
                                    {
                                        // ...on vide le cache du vin/alcool dans le cuverie.
                                        InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).InvaliderListe();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // FIN BUG 322254
        }

		/// <summary>
		/// Charger la Perte correspondant a l'id passe en parametre
		/// </summary>
		/// <param name="idACharger">id de la perte a charger</param>
		/// <returns>True si tout se passe bien sinon False</returns>
		/// <remarks>
		/// il est primordial, en terme de perf, que la requete de chargement soit la plus legere.
		/// elle ne doit pas exister avec l'inclusion de tous les graphes, mais bien de que la perte
		/// et de ses details
		/// </remarks>
		private Boolean ChargerPerteParId(Guid idACharger)
		{
			Perte oPerte = null;
			BusinessResult oBResult;
			oPerte = ServiceProviderHelper<IPerteService>.Instance.ChargerParId(idACharger, out oBResult);

			// A failed load leaves the current item unchanged and e.Sucess false, so navigation
			// does not switch.
			if (!oBResult.IsSuccess)
			{
				AffichageErreurs.Afficher(oBResult);
				return false;
			}
			else if(oPerte != null)
			{
                // With the ERP module, each container must be mapped to its current content before
                // the entity reaches the view.
                if (InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                {
                    TransformerContenantIdEnContenuId(oPerte);
                }
                // le chargement est complet

                CurrentEntity = oPerte;
				// Applied after CurrentEntity is set, because it works on the new CurrentItem;
				// EndEdit then marks the loaded state as unmodified.
				CurrentItem.AccessibiliteSocieDepotEmplt();
				EndEdit();
				
				return true;
			}
			return false;
		}

		/// <summary>
		/// Affecte une entite d'en tete de navigation a partir d'une entite nrmale.
		/// </summary>
		/// <param name="nllePerte">Perte dont les pertinences vont etre selectionnees</param>
		/// <returns>Perte optimisee en lecture pour etre passee dans la navigation</returns>
		private static EnteteMvtListe AffecterEntiteNavigation (Perte nllePerte)
		{
			EnteteMvtListe oEnteteMvtListe = new EnteteMvtListe();
			oEnteteMvtListe.Id = nllePerte.Id;
			oEnteteMvtListe.NrPiece = nllePerte.NrPiece;
			oEnteteMvtListe.Dt = nllePerte.Dt;

			String str = "";
			// Unlisted loss types leave the label empty, giving " - comment".
			switch (nllePerte.TypePerte)
			{
				case StockCst.TypePerteEnum.Casse:
					str = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisiePerteForm.RBCasse");
					break;

				case StockCst.TypePerteEnum.Divers:
					str = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisiePerteForm.RBDivers");
					break;

				case StockCst.TypePerteEnum.Douane:
					str = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisiePerteForm.Douane");
					break;

				case StockCst.TypePerteEnum.Elaboration:
					str = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisiePerteForm.RBElaboration");
					break;

				case StockCst.TypePerteEnum.EnLies:
					str = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisiePerteForm.RBEnLies");
					break;

				case StockCst.TypePerteEnum.Manipulations:
					str = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisiePerteForm.RBManipulation");
					break;

				case StockCst.TypePerteEnum.MiseEnBouteille:
					str = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisiePerteForm.RBMiseBt");
					break;
							
				case StockCst.TypePerteEnum.Stockage:
					str = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisiePerteForm.RBStockage");
					break;
			}

			// On concatene la valeur str (ressource) et le champ commentaire, de plus on ajoute un separateur afin 
			// d'identifier le type de la perte et son commentaire
			str = str + " - " + nllePerte.Commentaire;

			// On teste si la longueur de la concatenation depasse la longueur max de la colonne en base
			// Si oui on tronque le resultat de la concatenation 
			if (str.Length > 50)
			{
				str = str.Substring(0, 50);
			}

			oEnteteMvtListe.Libelle = str;
			
			return oEnteteMvtListe;
		}

		/// <summary>
		/// Le manager demande la mise a jour du composant de selection
		/// </summary>
		/// <param name="sender">expediteur</param>
		/// <param name="e">parametres</param>
		private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
		{
			//on recupere l'itemdefset en cours de la liste de navigation
			if(e.Entity.Id.Equals(CurrentItem.Id))
			{
				e.Selection = true;
			}
		}

		private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
		{
			e.Sucess = ChargerPerteParId(e.Entity.Id);
		}
        public static RightType ContenantRightType
        {
            get
            {
                if (InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                {
                    return RightType.Read;
                }
                return RightType.None;
            }
        }

        public void TransformerContenantIdEnContenuId(Perte unePerte)
        {
            foreach (PerteDetail entree in unePerte.Details)
            {
                // A null detail or one without containers keeps its existing content list
                // unchanged.
                if (entree != null && entree.ProduitDetail.ListeContenantId.Count > 0)
                {
                    entree.ProduitDetail.ListeContenuId.Clear();
                    // Pour chaque detail de perte, on récupère le(s) dernier(s) contenus correspondant au(x) contenant(s)
                    foreach (Guid contenantId in entree.ProduitDetail.ListeContenantId)
                    {
                        // The key combines container and document date, so contents are looked up
                        // as of the loss date, not today.
                        EntityKey key = EntityKey.Create(new ContenusDuJour() { ContenantId = contenantId, Date = unePerte.Dt });
                        BusinessResult oBResult;
                        ContenusDuJour contenusDuJour = InstanceFor<InventaireDataProvider>(InventaireDataProvider.DefaultDescription).ContenusDuJourUIService.DonnerElement(key, out oBResult);
                        if (oBResult.IsSuccess && contenusDuJour != null)
                        {
                            // Only the last entry of the day's content list is kept for each
                            // container.
                            entree.ProduitDetail.ListeContenuId.Add(contenusDuJour.ListeContenusDuJour[contenusDuJour.ListeContenusDuJour.Count - 1].Id);
                        }
                        // Errors are raised only after the success branch, so a failing lookup
                        // stops the loop at that container.
                        ThrowBusinessResult(oBResult);
                    }
                }
            }
        }
    }
}
