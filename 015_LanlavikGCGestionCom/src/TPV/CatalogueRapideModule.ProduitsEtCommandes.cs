using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.GestionCom.TPV.Catalogue;

namespace Lanlavik.GC.GestionCom.TPV
{
	/// <summary>
	/// Module de catalogue en mode rapide
	/// </summary>
	public partial class CatalogueRapideModule
	{
		/// <summary>
		/// Param en entrée pour le catalogue rapide
		/// </summary>
		private ParamCatalogueRapideUI _param;

		#region Propriétés

		/// <summary>
		/// Site ID TPV
		/// </summary>
		private System.Guid _siteId { get; set; }
		/// <summary>
		/// Code ou libelle (partiel ou pas) à rechercher dans les articles
		/// </summary>
		private string _codeLibelleRecherche { get; set; }
		/// <summary>
		/// Regroupement des produits par catégorie
		/// </summary>
		public bool EstRegrouperParCategorie { get; set; }

		/// <summary>
		/// Null until InitialiserCatalogueRapide has supplied the parameters.
		/// </summary>
		public string CategorieTarifaire 
		{ 
		    get 
		    {
		        if (_param != null)
		        {
			        return _param.CategorieTarifaire;
		        }
		        else
		        {
		            return null;
		        }
		    }
		}

		/// <summary>
		/// Type de tri par défaut
		/// </summary>
		public ModeTriCatalogueTPVEnum TriParDefaut { get; set; }

		#endregion

		#region Méthodes

		/// <summary>
		/// Filtre suivant contenant le code ou libelle avec code et libelle liés déjà renseignés
		/// </summary>
		/// <param name="codeLibelleRecherche">Code</param>
		public void FiltrerSuivantCodeLibelle(string codeLibelleRecherche)
		{
			this._codeLibelleRecherche = codeLibelleRecherche;

			// Null parameters mean the current filter is kept and only the text criterion changes.
			ChargerListeProduits(null);
		}

		/// <summary>
		/// Chargement du catalogue via le paramRemontée depuis le ticket
		/// </summary>
		/// <param name="paramDefaut"></param>
		public void ChargementDepuisTicket(ParamCatalogueRapideUI paramDefaut)
		{
			//On remonte tous les filtres
			RemonterFilAriane(this.ListeFiltreCatalogueUI[0].FiltreCatalogue.TypeFiltre, this);

			//On charge la liste des produits
			ChargerListeProduits(paramDefaut);
		}

		/// <summary>
		/// Chargement de la liste des produits du catalogue rapide
		/// </summary>
		/// <param name="paramDefaut"></param>
		private void ChargerListeProduits(ParamCatalogueRapideUI paramDefaut)
		{
			if (paramDefaut != null)
			{
				// A model filter sends the catalogue back to the first filter; any other type
				// moves to that filter and, when a value code is given, selects it and opens the
				// next filter.
				if (paramDefaut.TypeFiltre != Produits.ProduitCst.CompoCodeNotion.Modele)
				{
					//On récupère le "visuel" du filtre contenant la valeur filtrée courante
					FiltreCatalogueUIView filtreCatalogueEnCours = this.ListeFiltreCatalogueUI.First(item => item.FiltreCatalogue.TypeFiltre == paramDefaut.TypeFiltre);

					//On change de filtre dans le visuel
					this.ListeFiltreCatalogueUI.MoveCurrentTo(filtreCatalogueEnCours);

					// First throws if no filter has the requested type, or if no possible value
					// has the code, so the ticket must send codes that exist in this site's
					// filters.
					if (!string.IsNullOrWhiteSpace(paramDefaut.CodeValeurFiltreCatalogue))
					{
						string libelleValeurFiltre = string.Empty;
						var fliterCatalogue = this.ListeFiltreCatalogueUI.CurrentItem.FiltreCatalogue.ListeValeursPossibles.First(item => Object.Equals(item.Code, paramDefaut.CodeValeurFiltreCatalogue));
						if (fliterCatalogue != null)
						{
							//on récupère le libelle de la valeur choisie
							libelleValeurFiltre = this.ListeFiltreCatalogueUI.CurrentItem.FiltreCatalogue.ListeValeursPossibles.First(item => Object.Equals(item.Code, paramDefaut.CodeValeurFiltreCatalogue)).Libelle;

							if (!string.IsNullOrWhiteSpace(libelleValeurFiltre))
							{
								//On positionne cette valeur sur le filtre courant
								fliterCatalogue.SetValueWithoutEdit(ValeurFiltreCatalogueView.EstSelectionneProperty, true);

								//On descend dans le filtre suivant
								this.ListeFiltreCatalogueUI.MoveCurrentToNext();

								//On met à jour la valeur séléctionnée dans le filtre suivant:
								this.ListeFiltreCatalogueUI.CurrentItem.SetValueWithoutEdit(Catalogue.FiltreCatalogueUIView.LibelleFiltreSelectionneProperty, libelleValeurFiltre);

								//On rend visible le filtre suivant
								this.ListeFiltreCatalogueUI.CurrentItem.SetValueWithoutEdit(Catalogue.FiltreCatalogueUIView.EstVisibleProperty, true);
							}
						}
					}
				}
				else
				{
					//On se positionne directement sur le premier filtre
					this.ListeFiltreCatalogueUI.MoveCurrentToFirst();
				}
			}

			//On récupère le filtre courant et à partir de ce filtre, on charge le visuel
			FiltreCatalogueView fcv = this.ListeFiltreCatalogueUI.CurrentItem.FiltreCatalogue;
			// Always ends by loading from the current filter, whether or not parameters were
			// given.
			ChargementVisuel(this, fcv);
		}

		/// <summary>
		/// Charge la liste des produits BaseUI suivant le filtre catalogue en paramètre
		/// </summary>
		/// <param name="filtreEnCours">Filtre de catalogue en cours de chargement (null pour remplacer par le filtre EnCours</param>
		/// <returns>Liste de produits base</returns>
		private System.Collections.Generic.List<Produits.ProduitBaseUI> ChargerListeProduitBaseUI(FiltreCatalogue filtreEnCours)
		{
			Tiers.SiteSocie tiersSiteSocie = null;
			if (filtreEnCours == null)
			{
				// Null means the filter being edited in the current breadcrumb position is used.
				filtreEnCours = this.ListeFiltreCatalogueUI.CurrentItem.FiltreCatalogue.UpdatingEntity;
			}

			System.Collections.Generic.List<Produits.ProduitBaseUI> result = new System.Collections.Generic.List<Produits.ProduitBaseUI>();
			Guid? depotId = null;

			// On vérifie s'il y a un dépot TPV  transversal en vigueur
			Guid siteId = this._siteId;
			var brParamGenCaisse = this.InstanceFor<ParamGenCaisseUIService>().DonnerElementParSiteId(siteId);
			if (this.CheckBusinessResult(brParamGenCaisse))
			{
				if (brParamGenCaisse.Value != null)
				{
					if (brParamGenCaisse.Value.ParametresSitesSocietes != null)
					{
						if (brParamGenCaisse.Value.ParametresSitesSocietes.Count > 0)
						{
							// Looks for the entry matching both this site and the current company;
							// with no match the depot falls back to the site/company record below.
							tiersSiteSocie = brParamGenCaisse.Value.ParametresSitesSocietes.FirstOrDefault(p => p.SiteId.IsEqual(siteId) && p.SocieId.IsEqual(this.SocieteId));
						}
					}
				}
			}
			if (tiersSiteSocie != null)
				depotId = tiersSiteSocie.TPVDepotId;

			// With no TPV depot configured, the depot of the site/company record is used;
			// DepotId.Value throws if that record has no depot.
			if (depotId.IsNullOrEmpty())
			{
				BusinessResult sitesocieBR;
				depotId = this.InstanceFor<GestionCom.Tiers.SiteSocieUIService>().DonnerElementParEntityKey(siteId, this.SocieteId, out sitesocieBR).DepotId.Value;
				this.CheckBusinessResult(sitesocieBR);
			}

			Produits.ProduitBaseChargementFilter pbFilter = CatalogueUIRules.TransformerFiltresEnProduitBaseChargementFilter(this.ListeFiltreCatalogueUI);

			// The same text is set as both the code and the label, so a match on either one
			// qualifies a product.
			if (!string.IsNullOrWhiteSpace(this._codeLibelleRecherche))
			{
				pbFilter.CodeArticle = this._codeLibelleRecherche;
				pbFilter.LibelleArticle = this._codeLibelleRecherche;
			}

			Produits.ProduitBaseChargementEnum ProduitBaseChargementEnum = Produits.ProduitBaseChargementEnum.Principaux | Produits.ProduitBaseChargementEnum.Achat |
														Produits.ProduitBaseChargementEnum.Stocks | Produits.ProduitBaseChargementEnum.Vente;
			
			// Nutritional values are loaded only when images are shown, since only the product
			// sheet with images uses them.
			if (this.ImageProduitVisibility == System.Windows.Visibility.Visible)
			{
				ProduitBaseChargementEnum |= Produits.ProduitBaseChargementEnum.ValeurNutritionnelles;

			}

			// 02/06/2015 *** Ajout du filtre pour récuperer le stock	
			Produits.ProduitBaseChargementFilterCompl PBFilterCompl = new Produits.ProduitBaseChargementFilterCompl
			{ // Contient le filtre de recherche sur le stock 
				StockSocieteId = this.SocieteId, // Société à rechercher
				StockDepotId = depotId     // Dépot à rechercher      
			};

			if (_param != null)
			{
				// Prices are read in the ticket's price category when the catalogue was opened
				// from a ticket.
				PBFilterCompl.CategTarifaire = _param.CategorieTarifaire;
			}

			if (tiersSiteSocie != null)
			{
				PBFilterCompl.ReprendreDepotArticle = tiersSiteSocie.ReprendreDepotArticle;
			}


            // The load is capped at TPVCst.NB_MAX_PRODUITS_CATALOGUE; going over it is reported as
            // a violation, handled by GererViolationProduits.
            BusinessResult<List<Produits.ProduitBase>> brListeProduitBase = this.InstanceFor<Produits.ProduitDataProvider>()
                .ProduitBaseUIService.ChargerListeProduitTPV(ProduitBaseChargementEnum, pbFilter, PBFilterCompl, true, TPVCst.NB_MAX_PRODUITS_CATALOGUE);

			if (brListeProduitBase.IsSuccess)
			{
				Produits.FiltreProduitPeseeEnum filtreProduitPesee = Produits.FiltreProduitPeseeEnum.Tous;
				if (this.EstFiltrageProduitEnPesee)
				{
					filtreProduitPesee = Produits.FiltreProduitPeseeEnum.Pesée;
				}
				result.AddRange(CatalogueUIRules.DonnerListeVisuelleProduits(brListeProduitBase.Value, this.ListeFiltreCatalogueUI, this._codeLibelleRecherche, filtreProduitPesee, filtreEnCours));

				// Grouping and sorting run after the visual filtering, on the final list only.
				result = CatalogueUIRules.RegrouperParCategorie(result, this.EstRegrouperParCategorie, this.TriParDefaut);

				this.DoitAffinerChargementProduit = false;
				this.AucunArticleDispoPourTPV = false;
			}
			else
			{
				// Expected violations are removed here so that the CheckBusinessResult call below
				// only reports the unexpected ones.
				this.GererViolationProduits(brListeProduitBase);
			}

			// Runs on both branches; on success it can still report warnings.
			this.CheckBusinessResult(brListeProduitBase);

			return result;
		}

		/// <summary>
		/// Méthode de gestion des violations sur le chargement des produits.
		/// S'il y a une violation :
		/// - DoitAffinerFiltres, dans ce cas la colonne des produits ne doit pas s'afficher et un message doit indiquer à l'utilisateur d'affiner sa sélection pour voir les articles correspondants
		/// - DoitAffecterArticles ou AucunProduitPourFiltre, dans ce cas la violation est retirée du résultat
		/// </summary>
		/// <param name="brListeProduitBase"></param>
		private void GererViolationProduits(BusinessResult<List<Produits.ProduitBase>> brListeProduitBase)
		{
			// Only the first matching kind in this order is handled: refine, then assign, then no
			// product. Any other violations stay in the result.
			if (brListeProduitBase.HasViolations(BusinessErrorKindsGestionCom.CatalogueTPV.DoitAffinerFiltres))
			{
				// Too many products: the list is hidden and the refine message is shown instead.
				this.EstChargementPartiel = true;
				this.DoitAffinerChargementProduit = true;
				BusinessViolation violation = brListeProduitBase.Violations.FirstOrDefault(cbr => cbr.ErrorKind == BusinessErrorKindsGestionCom.CatalogueTPV.DoitAffinerFiltres);
				brListeProduitBase.Violations.Remove(violation);
			}
			else if (brListeProduitBase.HasViolations(BusinessErrorKindsGestionCom.CatalogueTPV.DoitAffecterArticles))
			{
				this.AucunArticleDispoPourTPV = true;
				var violation = brListeProduitBase.Violations.FirstOrDefault(cbr => cbr.ErrorKind == BusinessErrorKindsGestionCom.CatalogueTPV.DoitAffecterArticles);
				brListeProduitBase.Violations.Remove(violation);
			}
			else if (brListeProduitBase.HasViolations(BusinessErrorKindsGestionCom.CatalogueTPV.AucunProduitPourFiltre))
			{
				this.DoitAffinerChargementProduit = false;
				BusinessViolation violation = brListeProduitBase.Violations.FirstOrDefault(cbr => cbr.ErrorKind == BusinessErrorKindsGestionCom.CatalogueTPV.AucunProduitPourFiltre);
				brListeProduitBase.Violations.Remove(violation);
			}
		}


		public void FermerFicheProduit()
		{
			this.EstFicheProduitOuverte = false;
		}

		public void ProduitSuivant()
		{
			if (!this.ListeProduits.IsNullOrEmpty())
			{
				// VisualCurrentPosition is 1-based here: position Count is the last product, so
				// moving stops there.
				if (this.ListeProduits.VisualCurrentPosition < this.ListeProduits.Count)
				{
					this.ListeProduits.MoveCurrentToNext();
				}
			}
		}

		public void ProduitPrecedent()
		{
			if (!this.ListeProduits.IsNullOrEmpty())
			{
				// Position 1 is the first product, so moving back stops there.
				if (this.ListeProduits.VisualCurrentPosition > 1)
				{
					this.ListeProduits.MoveCurrentToPrevious();
				}
			}
		}

		/// <summary>
		/// ListeFiltreCatalogueUIService
		/// </summary>
		public Catalogue.FiltreCatalogueListeUIService FiltreCatalogueListeUIService { get { return this.InstanceFor<Catalogue.FiltreCatalogueListeUIService>(); } }

		/// <summary>
		/// Initialisation du Catalogue Rapide. Cette méthode a 2 effets :
		/// 1] la valeur du filtre de recherche sur le code ou
		///		le libelle est utilisé pour déterminer s'il faut
		///		afficher uniquement des produits dont le code ou le
		///		libelle commence par la chaîne indiquée
		///
		/// 2] la société est utilisé pour déterminer s'il faut vider
		///		le cache des produits (s'il y a eu un changement de société)
		/// </summary>
		/// <param name="param">Paramètres d'entrée du ProduitBase</param>
		public void InitialiserCatalogueRapide(ParamCatalogueRapideUI param)
		{
			this._param = param;
			this._codeLibelleRecherche = param.CodeArticle;
			// The stock cache is cleared only when an already known company changes; on the first
			// call SocieteId is still empty, so nothing is cleared.
			if (!this.SocieteId.IsNullOrEmpty() && !this.SocieteId.IsEqual(param.SocieteId))
			{
				this.InstanceFor<Produits.ProduitBaseUIService>().InvaliderCache(Produits.ProduitBaseChargementEnum.SituationStock);
			}
			// SocieteId is a value property, so an edit must be open before it is set.
			if (!this.IsEditing)
			{
				this.BeginEdit();
			}
			this.SocieteId = param.SocieteId;
		}
		#endregion

		#region Commandes

		#region FermerCatalogueCommand
		/// <summary>
		/// Commande pour fermer le catalogue
		/// </summary>
		public Lanlavik.Windows.Input.ViewCommand FermerCatalogueCommand
		{
			get
			{
				return this.GetValue(FermerCatalogueCommandProperty);
			}
		}
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewCommandProperty<CatalogueRapideModule> FermerCatalogueCommandProperty =
			new Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewCommandProperty<CatalogueRapideModule>("FermerCatalogueCommand", delegate(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<CatalogueRapideModule> e)
			{
				// The product sheet is closed first so that the next opening starts on the list.
				if (e.EntityView.EstFicheProduitOuverte)
				{
					e.EntityView.EstFicheProduitOuverte = false;
				}
				Lanlavik.Windows.UIFormProxy<CatalogueRapideFormProxy>.Instance.FermerCatalogue();
			});
		#endregion

		#region OuvrirFicheProduitCommand
		/// <summary>
		/// Commande pour ouvrir la fiche produit
		/// </summary>
		public Lanlavik.Windows.Input.ViewCommand OuvrirFicheProduitCommand
		{
			get
			{
				return this.GetValue(OuvrirFicheProduitCommandProperty);
			}
		}
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewCommandProperty<CatalogueRapideModule> OuvrirFicheProduitCommandProperty =
			new Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewCommandProperty<CatalogueRapideModule>("OuvrirFicheProduitCommand", delegate(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<CatalogueRapideModule> e)
			{
				Guid idProduitSelectionne = Guid.Empty;

				// The parameter must be a product id string; any other value opens the sheet on
				// the current product. First throws if the id is not in the list.
				if (Guid.TryParse(e.Parameter.ToString(), out idProduitSelectionne))
				{
					Produits.ProduitBaseUIView produitSelectionne = e.EntityView.ListeProduits.First(item => Object.Equals(item.Id, idProduitSelectionne));
					e.EntityView.ListeProduits.MoveCurrentTo(produitSelectionne);
				}

				e.EntityView.EstFicheProduitOuverte = true; 
			});
		#endregion

		#region FermerFicheProduitCommand
		/// <summary>
		/// Commande pour fermer la fiche produit
		/// </summary>
		public Lanlavik.Windows.Input.ViewCommand FermerFicheProduitCommand
		{
			get
			{
				return this.GetValue(FermerFicheProduitCommandProperty);
			}
		}
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewCommandProperty<CatalogueRapideModule> FermerFicheProduitCommandProperty =
			new Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewCommandProperty<CatalogueRapideModule>("FermerFicheProduitCommand", delegate(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<CatalogueRapideModule> e) { e.EntityView.FermerFicheProduit(); });
		#endregion

		#region ProduitSuivantCommand
		/// <summary>
		/// Commande pour passer au produit suivant
		/// </summary>
		public Lanlavik.Windows.Input.ViewCommand ProduitSuivantCommand
		{
			get
			{
				return this.GetValue(ProduitSuivantCommandProperty);
			}
		}
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewCommandProperty<CatalogueRapideModule> ProduitSuivantCommandProperty =
			new Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewCommandProperty<CatalogueRapideModule>("ProduitSuivantCommand",
				delegate(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<CatalogueRapideModule> e) { e.EntityView.ProduitSuivant(); }, delegate(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<CatalogueRapideModule> e) { e.CanExecute = (!e.EntityView.ListeProduits.IsNullOrEmpty() && e.EntityView.ListeProduits.VisualCurrentPosition < e.EntityView.ListeProduits.FilteredCount); },
				Lanlavik.Windows.Input.CanExecuteTrigger.Always);
		#endregion

		#region ProduitPrecedentCommand
		/// <summary>
		/// Commande pour revenir au produit précédent
		/// </summary>
		public Lanlavik.Windows.Input.ViewCommand ProduitPrecedentCommand
		{
			get
			{
				return this.GetValue(ProduitPrecedentCommandProperty);
			}
		}
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewCommandProperty<CatalogueRapideModule> ProduitPrecedentCommandProperty =
			new Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewCommandProperty<CatalogueRapideModule>("ProduitPrecedentCommand",
				delegate(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<CatalogueRapideModule> e) { e.EntityView.ProduitPrecedent(); }, delegate(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<CatalogueRapideModule> e) { e.CanExecute = (!e.EntityView.ListeProduits.IsNullOrEmpty() && e.EntityView.ListeProduits.VisualCurrentPosition > 1); },
				Lanlavik.Windows.Input.CanExecuteTrigger.Always);
		#endregion

		#region SelectionnerProduitCommand
		/// <summary>
		/// Commande pour sélectionner un produit
		/// </summary>
		public Lanlavik.Windows.Input.ViewCommand SelectionnerProduitCommand
		{
			get
			{
				return this.GetValue(SelectionnerProduitCommandProperty);
			}
		}
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewCommandProperty<CatalogueRapideModule> SelectionnerProduitCommandProperty =
			new Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewCommandProperty<CatalogueRapideModule>("SelectionnerProduitCommand", delegate(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<CatalogueRapideModule> e)
			{
				System.Guid idProduit;
				// Without ticket parameters the catalogue still closes but nothing is sent back to
				// the ticket.
				if (e.EntityView._param != null && System.Guid.TryParse(e.Parameter.ToString(), out idProduit))
				{
					e.EntityView._param.ProduitSelectionneId = idProduit;
				}

				Lanlavik.Windows.UIFormProxy<CatalogueRapideFormProxy>.Instance.FermerCatalogue();
			});
		#endregion

		#region FiltrerCommand
		/// <summary>
		/// Commande pour se déplacer dans le filtre
		/// </summary>
		public Lanlavik.Windows.Input.ViewCommand FiltrerCommand
		{
			get
			{
				return this.GetValue(FiltrerCommandProperty);
			}
		}
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewCommandProperty<CatalogueRapideModule> FiltrerCommandProperty =
			new Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewCommandProperty<CatalogueRapideModule>("FiltrerCommand",
				delegate(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<CatalogueRapideModule> e)
				{
					// Marks the current value as selected and moves to the next filter before
					// reloading, so the load includes the new selection.
					DescendreFilAriane((e.Parameter as string), e.EntityView);
					CatalogueRapideModule.ChargementVisuel(e.EntityView, e.EntityView.ListeFiltreCatalogueUI.CurrentItem.FiltreCatalogue);
				});
		#endregion
		#region FilArianeCommand
		/// <summary>
		/// Commande pour se déplacer dans le fil d'ariane
		/// </summary>
		public Lanlavik.Windows.Input.ViewCommand FilArianeCommand
		{
			get
			{
				return this.GetValue(FilArianeCommandProperty);
			}
		}
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewCommandProperty<CatalogueRapideModule> FilArianeCommandProperty =
			new Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewCommandProperty<CatalogueRapideModule>("FilArianeCommand",
				delegate(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<CatalogueRapideModule> e)
				{
					// Non-notion parameters are ignored, so the breadcrumb does not move.
					Produits.ProduitCst.CompoCodeNotion? notion = e.Parameter as Produits.ProduitCst.CompoCodeNotion?;
					if (notion.HasValue)
					{
						RemonterFilAriane(notion.Value, e.EntityView);
						CatalogueRapideModule.ChargementVisuel(e.EntityView, e.EntityView.ListeFiltreCatalogueUI.CurrentItem.FiltreCatalogue);
					}
				});
		#endregion
		#endregion

		#region Propriétés génériques tiers GestionCom
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewValueProperty<CatalogueRapideModule, bool> DoitAffinerChargementProduitProperty =
			new Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewValueProperty<CatalogueRapideModule, bool>("DoitAffinerChargementProduit");
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewValueProperty<CatalogueRapideModule, bool> EstChargementPartielProperty =
			new Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewValueProperty<CatalogueRapideModule, bool>("EstChargementPartiel");
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewValueProperty<CatalogueRapideModule, bool> EstFicheProduitOuverteProperty =
			new Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewValueProperty<CatalogueRapideModule, bool>("EstFicheProduitOuverte");

		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewValueProperty<CatalogueRapideModule, bool> AucunArticleDispoPourTPVProperty =
			new Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewValueProperty<CatalogueRapideModule, bool>("AucunArticleDispoPourTPV");

		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewValueProperty<CatalogueRapideModule, bool> EstFiltrageProduitEnPeseeProperty = 
			new Lanlavik.Windows.Data.Internal.ViewBase<CatalogueRapideUI>.ViewValueProperty<CatalogueRapideModule, bool>("EstFiltrageProduitEnPesee");
		#endregion

		#region Propriétés calculées
		/// <summary>
		/// The text is refreshed when the current position changes; a change in Count alone does
		/// not refresh it. Example: "3/12".
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("ListeProduits.VisualCurrentPosition")]
		public string PositionProduitSelectionne
		{
			get
			{
				return string.Format(System.Globalization.CultureInfo.CurrentUICulture, "{0}/{1}", this.ListeProduits.VisualCurrentPosition, this.ListeProduits.Count);
			}
		}
		[Lanlavik.Data.DependOnAttribute("ListeProduits.VisualCurrentPosition")]
		public GestionCom.Produits.ProduitBaseUIView ProduitSelectionne
		{
			get
			{
				return this.ListeProduits.CurrentItem;
			}
		}

		[Lanlavik.Data.DependOnAttribute("AucunArticleDispoPourTPV")]
		[Lanlavik.Data.DependOnAttribute("EstFicheProduitOuverte")]
		[Lanlavik.Data.DependOnAttribute("DoitAffinerChargementProduit")]
		public System.Windows.Visibility ListeProduitVisibility
		{
			get
			{
				// The list is hidden while the sheet is open, while the user must refine the
				// filter, or when no article is available.
				if (this.EstFicheProduitOuverte || this.DoitAffinerChargementProduit || this.AucunArticleDispoPourTPV)
				{
					return System.Windows.Visibility.Collapsed;
				}
				else
				{
					return System.Windows.Visibility.Visible;
				}
			}
		}
		[Lanlavik.Data.DependOnAttribute("EstFicheProduitOuverte")]
		[Lanlavik.Data.DependOnAttribute("DoitAffinerChargementProduit")]
		public System.Windows.Visibility FicheProduitVisibility
		{
			get
			{
				if (this.EstFicheProduitOuverte && !this.DoitAffinerChargementProduit)
				{
					return System.Windows.Visibility.Visible;
				}
				else
				{
					return System.Windows.Visibility.Collapsed;
				}
			}
		}
		[Lanlavik.Data.DependOnAttribute("DoitAffinerChargementProduit")]
		public System.Windows.Visibility MessageAffinageFiltreVisibility
		{
			get
			{
				if (this.DoitAffinerChargementProduit)
				{
					return System.Windows.Visibility.Visible;
				}
				else
				{
					return System.Windows.Visibility.Collapsed;
				}
			}
		}
		[Lanlavik.Data.DependOnAttribute("AucunArticleDispoPourTPV")]
		public System.Windows.Visibility MessageAffinageAffecterArticlesVisibility
		{
			get
			{
				if (this.AucunArticleDispoPourTPV)
				{
					return System.Windows.Visibility.Visible;
				}
				else
				{
					return System.Windows.Visibility.Collapsed;
				}
			}
		}

		/// <summary>
		/// Droit pour rendre les filtres disponibles
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("EstFicheProduitOuverte")]
		public Lanlavik.Rights.RightType FiltreDisponibleRightType
		{
			get
			{
				// An open sheet blocks the filters; otherwise they stay Denied.
				if (this.EstFicheProduitOuverte)
				{
					return Rights.RightType.Blocked;
				}
				else
				{
					return Rights.RightType.Denied;
				}
			}
		}

		/// <summary>
		/// Visibilité de l'image du produit
		/// </summary>
		public System.Windows.Visibility ImageProduitVisibility { get; set; }

		/// <summary>
		/// Visibilité de la case à cocher de filtre des produits en pesée
		/// </summary>
		public static System.Windows.Visibility FiltrageEnPeseeVisibility
		{
			get
			{
				// Checked on every read, so it follows the live state of the scale link.
				if (!LienBalanceHelper.EstLienBalanceConnecteeActif())
				{
					return System.Windows.Visibility.Collapsed;
				}
				else
				{
					return System.Windows.Visibility.Visible;
				}
			}
		}		
		
		/// <summary>
		/// Doit affiner le chargement des produits (nombre trop grand)
		/// </summary>
		public bool DoitAffinerChargementProduit
		{
			get
			{
				return this.GetValue(DoitAffinerChargementProduitProperty);
			}
			set
			{
				this.SetValue(DoitAffinerChargementProduitProperty, value);
			}
		}

		/// <summary>
		/// S'il s'agit d'un catalogue partiel
		/// </summary>
		public bool EstChargementPartiel
		{
			get
			{
				return this.GetValue(EstChargementPartielProperty);
			}
			set
			{
				this.SetValue(EstChargementPartielProperty, value);
			}
		}

		/// <summary>
		/// La fiche produit est ouverte
		/// </summary>
		public bool EstFicheProduitOuverte
		{
			get
			{
				return this.GetValue(EstFicheProduitOuverteProperty);
			}
			set
			{
				this.SetValue(EstFicheProduitOuverteProperty, value);
			}
		}

		/// <summary>
		/// Aucun article dispo pour le TPV
		/// </summary>
		public bool AucunArticleDispoPourTPV
		{
			get
			{
				return this.GetValue(AucunArticleDispoPourTPVProperty);
			}
			set
			{
				this.SetValue(AucunArticleDispoPourTPVProperty, value);
			}
		}	
		#endregion

		/// <summary>
		/// Filtre en pesée seulement
		/// </summary>
		public bool EstFiltrageProduitEnPesee
		{
			get
			{
				return this.GetValue(EstFiltrageProduitEnPeseeProperty);
			}
			set
			{
				this.SetValue(EstFiltrageProduitEnPeseeProperty, value);
			}
		}

		[Lanlavik.Data.DependOnAttribute("ListeProduits.Count")]
		public string LibelleNombreProduitsAffiches
		{
			get
			{
				// Zero products shows the "no product" text instead of a count.
				if (this.ListeProduits.Count <= 0)
				{
					return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.TPV.CatalogueRapideForm.AucunProduit");
				}
				else
				{
					return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.TPV.CatalogueRapideForm.NombreProduits", this.ListeProduits.Count);
				}
			}
		}		
		
		/// <summary>
		/// Largeur de la liste des produits
		/// </summary>
		public int LargeurListeProduit { get; set; }
		/// <summary>
		/// Nombre de colonnes pour la vitualisation
		/// </summary>
		public int NombreColonnesPourVirtualisation { get; set; }
		#region Méthodes static

		/// <summary>
		/// Met à jour le visuel des filtres en "remontant" tous les filtres avant le filtre en param, pour les visualiser en remontant jusqu'à l'arrivée sur le filtre désigné
		/// </summary>
		/// <param name="typeFiltre">Notion du filtre à désigner comme étant le filtre courant</param>
		/// <param name="entityView">Entité</param>
		private static void RemonterFilAriane(Produits.ProduitCst.CompoCodeNotion typeFiltre, CatalogueRapideModule entityView)
		{
			Lanlavik.Windows.Data.ListView<Catalogue.FiltreCatalogueUIView> listeFiltreVisual = entityView.ListeFiltreCatalogueUI;

			//On parcourt les filtres affichés à l'envers (à partir du dernier affiché)
			for (int i = listeFiltreVisual.Count - 1; i >= 0; i--)
			{
				//On détermine la valeur sélectionnée du filtre courant
				ValeurFiltreCatalogueView vfc = listeFiltreVisual[i].FiltreCatalogue.ListeValeursPossibles.FirstOrDefault(v => (v.EstSelectionne.HasValue && v.EstSelectionne.Value));

				//S'il y à une valeur sélectionnée, on l'enlève
				if (vfc != null)
					vfc.SetValueWithoutEdit(ValeurFiltreCatalogueView.EstSelectionneProperty, false);

				//Si une valeur était sélectionnée ou si le filtre est affiché, on masque les valeurs du filtre
				if (vfc != null || listeFiltreVisual[i].EstVisible.Value)
				{
					foreach (ValeurFiltreCatalogueView vfcMasque in listeFiltreVisual[i].FiltreCatalogue.ListeValeursPossibles)
					{
						vfcMasque.SetValueWithoutEdit(ValeurFiltreCatalogueView.EstVisibleProperty, false);
					}
				}

				//Si le filtre est affiché visuellement, on doit remonter les selections
				if (listeFiltreVisual[i].EstVisible.Value)
				{
					//S'il s'agit du filtre du type demandé, on s'arrête là (on a bien remonté jusqu'au filtre désiré)
					if (listeFiltreVisual[i].FiltreCatalogue.TypeFiltre == typeFiltre)
					{
						// The target filter keeps its visibility; filters above it are not
						// touched.
						break;
					}
					else
					{
						//On met à jour les informations du filtre suivant
						listeFiltreVisual[i].SetValueWithoutEdit(Catalogue.FiltreCatalogueUIView.LibelleFiltreSelectionneProperty, listeFiltreVisual[i].FiltreCatalogue.Libelle);
						//Le filtre suivant devient non visible
						listeFiltreVisual[i].SetValueWithoutEdit(Catalogue.FiltreCatalogueUIView.EstVisibleProperty, false);
					}
				}
			}
			//On se déplace sur la première valeur de filtre en cours
			entityView.ListeFiltreCatalogueUI.CurrentItem.FiltreCatalogue.ListeValeursPossibles.MoveCurrentToFirst();
		}

		/// <summary>
		/// Descend dans le catalogue visuel suivant le libelle du filtre ou une valeur déjà positionnée panser à faire mettre le libelled de cette valeur dans le libelle du filtre
		/// </summary>
		/// <param name="libelle">libelle du filtre qui passe en filtre selectionné</param>
		/// <param name="entityView">Entité</param>
		private static void DescendreFilAriane(string libelle, CatalogueRapideModule entityView)
		{
			// Assumes a current value exists in the current filter and that a next filter follows;
			// the last filter has none.
			entityView.ListeFiltreCatalogueUI.CurrentItem.FiltreCatalogue.ListeValeursPossibles.CurrentItem.SetValueWithoutEdit(ValeurFiltreCatalogueView.EstSelectionneProperty, true);
			entityView.ListeFiltreCatalogueUI.MoveCurrentToNext();
			if (!string.IsNullOrWhiteSpace(libelle))
			{
				entityView.ListeFiltreCatalogueUI.CurrentItem.SetValueWithoutEdit(Catalogue.FiltreCatalogueUIView.LibelleFiltreSelectionneProperty, libelle);
			}
			entityView.ListeFiltreCatalogueUI.CurrentItem.SetValueWithoutEdit(Catalogue.FiltreCatalogueUIView.EstVisibleProperty, true);
			entityView.ListeFiltreCatalogueUI.CurrentItem.FiltreCatalogue.ListeValeursPossibles.MoveCurrentToFirst();
		}

		private static void ChargementVisuel(CatalogueRapideModule entityView, FiltreCatalogueView filtreEnCoursView)
		{
			if (filtreEnCoursView == null)
			{
				filtreEnCoursView = entityView.ListeFiltreCatalogueUI.CurrentItem.FiltreCatalogue;
			}

			//On fait un clone (deep copy) des valeurs possibles du filtre courant, afin de les rendre invisble pour le bind de l'UI
			FiltreCatalogue filtreCatalogue = Lanlavik.Data.CloneableManager.DeepCopy(filtreEnCoursView.UpdatingEntity);
			foreach (ValeurFiltreCatalogue valeur in filtreCatalogue.ListeValeursPossibles)
			{
				valeur.EstVisible = false;
			}

			//On charge les produits suivant les filtre visuels
			System.Collections.Generic.List<Produits.ProduitBaseUI> produits = entityView.ChargerListeProduitBaseUI(filtreCatalogue);
			//Mise à jour de la visibilité des valeurs du filtre après recherche
			//On filtre les filtres disponibiles avec les produits disponible
			CatalogueUIRules.PositionnerVisibiliteValeursPossibles(filtreEnCoursView.ListeValeursPossibles, filtreCatalogue.ListeValeursPossibles);
			//on met à jour la liste des produits et on insère le flag sélectionné dans les bonnes cases

			entityView.Entity.ListeProduits.Clear();
			// The backing entity list is replaced, then the view refreshed, so bindings see a
			// single update.
			entityView.Entity.ListeProduits.AddRange(produits);
			entityView.ListeProduits.Refresh();

			//on charge la liste pour les virtualisations
			System.Collections.Generic.List<LigneProduitBaseUI> lignesProduitsNewList = CatalogueUIRules.VirtualisationList(produits, entityView.NombreColonnesPourVirtualisation);

			entityView.Entity.LignesProduitsAffiches.Clear();
			entityView.Entity.LignesProduitsAffiches.AddRange(lignesProduitsNewList);
			entityView.LignesProduitsAffiches.Refresh();

			//que le premier produits 
			if (entityView.ListeProduits.Count > 0)
			{
				entityView.ListeProduits.MoveCurrentToFirst();
				entityView.LignesProduitsAffiches.MoveCurrentToFirst();
			}				

			//Si on à trouvé aucun produit pour ce filtre on bloque le fil d'ariane
			if (produits.Count == 0)
			{
				// With no product found, the value visibility is worked out again, taking into
				// account whether the load was cut short for refinement.
				CatalogueUIRules.DeterminerVisibiliteValeursPossibles(filtreEnCoursView.TypeFiltre, filtreEnCoursView.ListeValeursPossibles, entityView.ListeProduits, entityView.DoitAffinerChargementProduit);
			}
			//On se déplace sur la première valeur de filtre en cours
			entityView.ListeFiltreCatalogueUI.CurrentItem.FiltreCatalogue.ListeValeursPossibles.MoveCurrentToFirst();
		}

		#endregion
	}
}
