using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Badges;
using Lanlavik.Data;
using Lanlavik.Data.Expressions;
using Lanlavik.Model;
using Lanlavik.Reporting;
using Lanlavik.Reporting.FormFeed;
using Lanlavik.Reporting.FormFeed.Concurrency;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Validation.Engine;
using Lanlavik.Windows.ViewController;
using Lanlavik.Windows.Presentation;
using Lanlavik.Windows.Presentation.Controls;
using Lanlavik.Windows.Touch.Controls;
using Lanlavik.Windows.Application;
using Lanlavik.GC.GestionCom.Badges;
using Lanlavik.GC.GestionCom.FiltreEntities;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Parametre;
using Lanlavik.GC.GestionCom.Produits.PrixDegressif;
using Lanlavik.GC.GestionCom.Stock.Impressions;
using Lanlavik.GC.GestionCom.Stock.SaisieInventaire;
using Lanlavik.GC.GestionCom.Stock.SaisieInventaire.AssemblageLigneInventaire;
using Lanlavik.GC.GestionCom.Stock.SaisieInventaire.Filtres;
using Lanlavik.GC.GestionCom.Tarif.Parametre;
using Lanlavik.GC.GestionCom.UIContracts;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.Resources;
using DialogResult = Lanlavik.Windows.DialogResult;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIContracts;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.UIEntities;
using Lanlavik.GC.ComptaMat.UIService;
using Lanlavik.GC.Cuverie.UIService;
using Lanlavik.GC.Cuverie.UIEntities;
using Lanlavik.GC.GestionCom.Stock.SaisieInventaire.Impressions.TicketInventaire;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Gère l'UIItemModule pour la manipulation des entités Inventaire en mode saisie
	/// </summary>
	public partial class SaisieInventaireModule : UIItemModuleGC<Inventaire, SaisieInventaire.InventaireView, InventaireListe, InventaireNavigationModule>, IInventaireRulesDataProvider, IDisposable
	{
		/// <summary>
		/// Donne le Rightype de visibilité de la colonne 'Alcool en degré'
		/// </summary>
		[ContractVerification(false)]
		[DependOn("CurrentItem.TypeArtInventaireId")]
		public RightType ColonneAlcoolFortRightType
		{
			get
			{
				// The column is shown only for wine/alcohol inventories when the alcohol field is
				// visible in the material accounting settings.
				if (this.EstInventaireVinAlc && VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.GChamp_Is_Alc).Visible)
				{
					return RightType.Updatable;
				}
				return RightType.Hidden;
			}
		}

		[ContractVerification(false)]
		[DependOn("CurrentItem.TypeArtInventaireId")]
		public RightType ColonneDegreRightType
		{
			get
			{
				// Same condition as the strong alcohol column, but the degree becomes mandatory.
				if (this.EstInventaireVinAlc && VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.GChamp_Is_Alc).Visible)
				{
					return RightType.Mandatory;
				}
				return RightType.Hidden;
			}
		}

		/// <summary>
		/// Donne le Rightype de visibilité de la colonne 'Volume'
		/// </summary>
		[ContractVerification(false)]
		[DependOn("CurrentItem.TypeArtInventaireId")]
		public RightType ColonneVolumeRightType
		{
			get
			{
				if (this.EstInventaireVinAlc)
				{
					return  RightType.Updatable;
				}
				return RightType.Hidden;
			}
		}

		/// <summary>
		/// Donne le Rightype de visibilité de la colonne 'VolumeComptaMat'
		/// </summary>
		[ContractVerification(false)]
		[DependOn("CurrentItem.TypeInventaireId")]
		public RightType ColonneVolumeComptaMatRightType
		{
			get
			{
				if (this.CurrentItem != null)
				{
					// Only regular and list-based inventories show the accounting volume. A null
					// item hides it.
					if (this.CurrentItem.TypeInventaireId ==  StockCst.TypeInventaireEnum.Regulier || this.CurrentItem.TypeInventaireId ==  StockCst.TypeInventaireEnum.Listes || this.CurrentItem.TypeInventaireId ==  StockCst.TypeInventaireEnum.ListesAvecStock)
					{
						return RightType.Updatable;
					}
				}
				return RightType.Hidden;
			}
		}

		/// <summary>
		/// Donne le Rightype de visibilité de la colonne 'Cuvee'
		/// </summary>
		[ContractVerification(false)]
		[DependOn("CurrentItem.TypeArtInventaireId")]
		public RightType ColonneCuveeRightType
		{
			get
			{
				BusinessResult result;
				// Each read of this getter queries the active cuvées. A failed result throws
				// before the list is used.
				IEnumerable<Cuvee> listeCuveesActives = this.InstanceFor<CuveeUIService>().DonnerListe(out result);
				this.ThrowBusinessResult(result);
				if (this.EstInventaireVinAlc && listeCuveesActives.Any())
				{
					return RightType.Updatable;
				}
				return RightType.Hidden;
			}
		}

		/// <summary>
		/// Donne le Rightype de visibilité de la colonne 'Millesime'
		/// </summary>
		[ContractVerification(false)]
		[DependOn("CurrentItem.TypeArtInventaireId")]
		public RightType ColonneMillesimeRightType
		{
			get
			{
				if (this.EstInventaireVinAlc && VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.GChamp_Is_Mil).Visible)
				{
					return RightType.Updatable;
				}
				return RightType.Hidden;
			}
		}

		/// <summary>
		/// Donne le Rightype de visibilité de la colonne 'Emplacement'
		/// </summary>
		[ContractVerification(false)]
		public static RightType ColonneEmplacementRightType
		{
			get
			{
				if (VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.CINEmplacement).Visible)
				{
					return RightType.Updatable;
				}
				return RightType.Hidden;
			}
		}

		/// <summary>
		/// Donne le Rightype de visibilité de la colonne 'Lot'
		/// </summary>
		[ContractVerification(false)]
		public static RightType ColonneLotRightType
		{
			get
			{
				if (VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.CINLot).Visible)
				{
					return RightType.Updatable;
				}
				return RightType.Hidden;
			}
		}

		/// <summary>
		/// Donne le type de visibilité de la colonne 'Etat Fiscal/Loge'
		/// </summary>
		[ContractVerification(false)]
		[DependOn("CurrentItem.TypeArtInventaireId")]
		public RightType ColonneEtatFiscalLogeRightType
		{
			get
			{
				if (this.EstInventaireVinAlc && VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.CINEtatFiscalLogeAdditionel).Visible)
				{
					return RightType.Updatable;
				}
				return RightType.Hidden;
			}
		}

		/// <summary>
		/// Donne le type de visibilité de la colonne 'Détention Droit'
		/// </summary>
		[ContractVerification(false)]
		[DependOn("CurrentItem.TypeArtInventaireId")]
		[DependOn("CurrentItem.Details.Count")]
		public RightType ColonneDetentionDroitRightType
		{
			// Reads CurrentEntity.Details without a null check, so Details must be set whenever
			// the inventory is wine/alcohol. The DependOn on Details.Count refreshes this getter
			// when lines are added or removed.
			get
			{
				if (this.EstInventaireVinAlc)
				{
					// The 'Détention Droit' column appears only when at least one product has both
					// an Acquitté line and a Suspendu line. For example, product P on one line
					// with 'A' and on another with 'S' shows the column; 'A' lines for P and 'S'
					// lines only for Q keep it hidden.
					List<Guid> listeProduitDetAcquitte = CurrentEntity.Details.Where(ligne =>
						string.Equals(ligne.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal)).Select(ligne => ligne.ProduitId).ToList();

					//on verifie qu'il y a au moins une ligne avec DDP='A'
					if (listeProduitDetAcquitte.Count > 0)
					{
						List<Guid> listeProduitSuspendu = CurrentEntity.Details.Where(ligne =>
							string.Equals(ligne.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.Ordinal)).Select(ligne => ligne.ProduitId).ToList();
						if (listeProduitSuspendu.Count > 0)
						{
							//si au moins un produit de la liste de produit acquitte appartient a la liste de produit suspendu => on affiche la colonne DDP
							if (listeProduitDetAcquitte.Any(prod => listeProduitSuspendu.Contains(prod)))
							{
								return RightType.Updatable;
							}
						}
					}
				}
				return RightType.Hidden;
			}
		}


		/// <summary>
		/// Donne le Rightype de visibilité de la colonne 'Categorie Imposable' en fonction du type d'inventaire
		/// </summary>
		[ContractVerification(false)]
		[DependOn("CurrentItem.TypeArtInventaireId")]
		public RightType CategImposableRightType
		{
			get
			{
				// CurrentItem is not null-checked here, so this getter must only be read while an
				// item is loaded.
				if (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.DetailLigneImmobiliser)
				{
					return RightType.Updatable;
				}
				return RightType.Hidden;
			}
		}

		/// <summary>
		/// Donne le Rightype de visibilité de la colonne 'Dépôt'
		/// </summary>
		[ContractVerification(false)]
		[DependOn("CurrentItem.DepotsId")]
		public RightType ColonneDepotRightType
		{
			get
			{
				// The depot column appears only with more than one depot. With exactly one depot,
				// new lines get it prefilled instead.
				if (VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.CINDepot).Visible && this.CurrentItem != null && this.CurrentItem.DepotsId != null && this.CurrentItem.DepotsId.Count > 1)
				{
					return RightType.Updatable;
				}
				return RightType.Hidden;
			}
		}

		#region Gestion PMPA

		/// <summary>
		/// Donne le Rightype de visibilité de la colonne 'PMPA Theorique'
		/// </summary>
		[ContractVerification(false)]
		[DependOn("CurrentItem.EstValorisationPmpa")]
		public RightType ColonnePmpaTheoriqueRightType
		{
			get
			{
				if (this.CurrentItem != null)
				{
					// EstValorisationPmpa must have a value whenever CurrentItem exists. Reading
					// Value on an empty Nullable throws InvalidOperationException.
					if (this.CurrentItem.EstValorisationPmpa.Value)
					{
						return RightType.Updatable;
					}
				}
				return RightType.Hidden;
			}
		}

		/// <summary>
		/// Donne le Rightype de visibilité de la colonne 'PMPA Inventaire'
		/// </summary>
		[ContractVerification(false)]
		[DependOn("CurrentItem.EstValorisationPmpa")]
		public RightType ColonnePmpaInventaireRightType
		{
			get
			{
				if (this.CurrentItem != null)
				{
					// Same rule as the theoretical PMPA column. Here the column becomes mandatory
					// rather than editable.
					if (this.CurrentItem.EstValorisationPmpa.Value)
					{
						return RightType.Mandatory;
					}
				}
				return RightType.Hidden;
			}
		}

		#endregion Gestion PMPA

		/// <summary>
		/// Donne le RightType de visibilité du choix des détentions droit dans l'entête
		/// </summary>
		[ContractVerification(false)]
		[DependOn("CurrentItem.TypeArtInventaireId")]
		[DependOn("CurrentItem.DepotsId")]
		[DependOn("CurrentItem.EstEnregistre")]
		public RightType LigneTypeArtDetentionDroitRightType
		{

			get
			{
				if (this.CurrentItem == null)
				{
					return RightType.Hidden;
				}
				// The header choice is hidden only when both the article type and the duty-status
				// choice are hidden. If either is shown, it is mandatory.
				if (this.TypeArtInventaireIdRightType == RightType.Hidden && this.CurrentItem.ChoixDetentionDroitRightType == RightType.Hidden)
				{
					return RightType.Hidden;
				}
				return RightType.Mandatory;
			}
		}

		#region Gestion jauge de valorisation des stocks

		/// <summary>
		/// Donne le RightType de visibilité de jauge de valorisation des stocks dans le saisie d'inventaire
		/// </summary>
		public RightType LigneJaugeValorisationStockRightType
		{
			get { return this.GetValue(LigneJaugeValorisationStockRightTypeProperty); }
			set { this.SetValue(LigneJaugeValorisationStockRightTypeProperty, value); }
		}

		/// <summary>
		/// Donne le type de visibilité la jauge de valorisation de stock dans le saisie d'inventaire
		/// </summary>
		[ContractVerification(false)]
		[DependOn("CurrentItem.EstEnregistre")]
		public RightType ValorisationPMPARightType
		{

			get
			{
				// The gauge is considered only outside the cellar-only software, or when the ERP
				// module is active. A saved inventory always shows it as editable. An unsaved one
				// makes it mandatory only if the stock settings enable valuation.
				if (!InfosAppliUIContext.DefaultContext.EstLogicielCuve || InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
				{
					if (this.CurrentItem != null && this.CurrentItem.EstEnregistre)
					{
						return RightType.Updatable;
					}
					BusinessResult result;
					var jaugeVis =
						this.InstanceFor<ParamStockUIService>()
							.DonnerElement(out result)
							.ValorisationStock;
					this.ThrowBusinessResult(result);
					if (jaugeVis)
					{
						return RightType.Mandatory;
					}
				}
				return RightType.Hidden;
			}
		}

		#endregion Gestion jauge de valorisation des stocks

		/// <summary>
		/// Ouvre le formulaire de saisie ligne inventaire en modification pour une ligne précise
		/// </summary>
		/// <param name="vueAModifier">La vue de ligne inventaire à modifier</param>
		private Boolean OuvrirSaisieLigneEnModification(InventaireDetailView vueAModifier)
		{
			InventaireDetail ligneModifiee;
			Boolean doitAnnuler = false;
			var result = SaisieInventaireDetailFormProxy.Instance.ShowModal(this.CurrentItem.UpdatingEntity, vueAModifier.UpdatingEntity, out ligneModifiee);
			if (result == DialogResult.Validated && ligneModifiee != null)
			{
				// Contrôle d'existence de doublons dans la liste des saisies
				var vueLigneEnDoublon = this.CurrentItem.Details.FirstOrDefault(lg => !lg.Equals(vueAModifier)
					&& lg.DepotId.Equals(ligneModifiee.DepotId)
					&& lg.ProduitId.Equals(ligneModifiee.ProduitId)
					&& GuidHelper.IsEqual(lg.CondiProduitId, ligneModifiee.CondiProduitId)
					&& GuidHelper.IsEqual(lg.MillesimeId, ligneModifiee.MillesimeId)
					&& GuidHelper.IsEqual(lg.CuveeId, ligneModifiee.CuveeId)
					&& GuidHelper.IsEqual(lg.LotId, ligneModifiee.LotId)
					&& GuidHelper.IsEqual(lg.EmplacementId, ligneModifiee.EmplacementId)
					&& String.Equals(lg.DetentionDroitId, ligneModifiee.DetentionDroitId, StringComparison.Ordinal)
					&& String.Equals(lg.EtatFiscalLogeId, ligneModifiee.EtatFiscalLogeId, StringComparison.Ordinal));
				if (vueLigneEnDoublon != null)
				{
					DialogBox.Warning("GestionCom.Stock.SaisieInventaireForm.MsgAvertModifLigneEnDoublon");
					// A duplicate discards the whole edit and returns true. Callers read true as
					// "cancel".
					vueAModifier.CancelEdit();
					doitAnnuler = true;
				}
				else
				{
					vueAModifier.BeginEdit();
					vueAModifier.RecopierDonnees(ligneModifiee);
				}
			}
			else
			{
				// Reached when the form is not validated or returns no line. Only an incomplete
				// line is cancelled; a complete line keeps its values without a warning.
				BusinessResult<Boolean> testResult = vueAModifier.EstLigneIncomplete();
				if (this.CheckBusinessResult(testResult))
				{
					if (testResult.Value)
					{
						if ((this.CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Regulier || this.CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.DetailLigneImmobiliser || this.CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Listes || this.CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.ListesAvecStock) && vueAModifier.PossedeDuStock)
						{
							// Regular and fixed-detail inventories always show the warning. List
							// inventories skip it while the header check is being processed, but
							// the line is still cancelled.
							if (this.CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Regulier || this.CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.DetailLigneImmobiliser || !this._cocheEnteteEnCoursTraitement) // pas de warning si coche enTete en cours de traitement et inventaire non régulier
							{
								DialogBox.Warning("GestionCom.Stock.SaisieInventaireForm.MsgAvertAnnulLigneIncompleteAvecStock");
							}
						}
						else
						{
							DialogBox.Warning("GestionCom.Stock.SaisieInventaireForm.MsgAvertAnnulLigneIncomplete");
						}
						vueAModifier.CancelEdit();
						doitAnnuler = true;
					}
				}
			}
			return doitAnnuler;
		}

		/// <summary>
		/// Ouvre le formulaire de saisie ligne inventaire en modification pour les lignes incomplètes de la liste spécifiée
		/// </summary>
		/// <param name="listeLignesIncompletes">La liste de vue des lignes inventaire à modifier</param>
		/// <returns>True si on valide l'entête sinon on le laisse en mode modification</returns>
		private Boolean OuvrirSaisieLigneEnModification(List<InventaireDetailView> listeLignesIncompletes)
		{
			Boolean resultatValidationEntete = true;
			foreach (var itemLigneIncomplete in listeLignesIncompletes)
			{
				// Stops at the first cancelled line. That line and the ones after it do not get
				// EndEdit, and the header stays in edit mode.
				if (this.OuvrirSaisieLigneEnModification(itemLigneIncomplete))
				{
					resultatValidationEntete = false;
					break;
				}
				itemLigneIncomplete.EndEdit();
			}
			if (!resultatValidationEntete)
			{
				DialogBox.Warning("GestionCom.Stock.SaisieInventaireForm.MsgAvertEnregImpossible");
			}
			return resultatValidationEntete;
		}

		/// <summary>
		/// Ouvre le formulaire de saisie ligne inventaire en modification pour toutes les lignes ou pour une ligne précise
		/// </summary>
		/// <param name="valeurPriseEnCompte">permet d'avoir une valeur par défaut pendant le traitement</param>
		/// <param name="traiterLignesIncompletesSansStock">indique si les lignes incomplètes sans stock doivent être traitées</param>
		/// <param name="appliquerSurFamille">True si on applique le gest à validé sur la même famille article</param>
		/// <param name="vueSource"> null si on applique à toutes les lignes, ligne sur laquelle on fait le traitement sinon</param>
		/// <param name="doitAnnuler">si l'utilisateur à déjà indiqué si on doit annulé ou non</param>
		private Boolean OuvrirSaisieLigneEnModification(Boolean valeurPriseEnCompte, Boolean traiterLignesIncompletesSansStock, Boolean appliquerSurFamille, InventaireDetailView vueSource, Boolean doitAnnuler)
		{
			foreach (InventaireDetailView itemLigneIncomplete in this.CurrentItem.Details)
			{
				if (vueSource == null || !itemLigneIncomplete.Equals(vueSource))
				{
					if (appliquerSurFamille)
					{
						// With appliquerSurFamille set and no source line, every line is skipped.
						// Only lines of the source line's family are handled.
						if (vueSource == null || !itemLigneIncomplete.FamPdtId.Equals(vueSource.FamPdtId))
						{
							continue;
						}
					}

					itemLigneIncomplete.BeginEdit();
					//permet d'avoir une valeur tant que l'on a pas ouvert chaque ligne du tableau.
					MAJValeurInventaireSiPasPrisEnCompte(valeurPriseEnCompte, itemLigneIncomplete);
					// doitAnnuler is passed through each line so that an answer given on one line
					// carries on to the next.
					doitAnnuler = this.OuvrirSaisieLigneEnModification(valeurPriseEnCompte, traiterLignesIncompletesSansStock, doitAnnuler, itemLigneIncomplete);
					itemLigneIncomplete.EndEdit();
				}
			}
			return doitAnnuler;
		}

        /// <summary>
        /// Ouvre le formulaire de saisie ligne inventaire en modification 
        /// </summary>
		private Boolean OuvrirSaisieLigneEnModification(Boolean valeurPriseEnCompte, Boolean traiterLignesIncompletesSansStock, Boolean doitAnnuler, InventaireDetailView vue)
		{
			// This list starts empty on every call.
			List<Guid> listeFamillesTraitees = new List<Guid>();
			BusinessResult<bool> testResult = vue.EstLigneIncomplete();
			if (this.CheckBusinessResult(testResult))
			{
				if (testResult.Value && valeurPriseEnCompte != false)
				{
					// On ouvre juste le formulaire d'édition de la ligne, donc on n'applique pas le changement d'état de la jauge si elle est déjà à oui

					// Si la liste des familles traitées contient déjà la famille de la ligne courante, alors on ne fait rien
					Boolean traiterLigne = true;
					if (this.CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Listes || this.CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.ListesAvecStock)
					{
						if (listeFamillesTraitees.Contains((Guid)vue.FamPdtId))
						{
							traiterLigne = false;
						}
					}
					//si l'on ne traite les lignes incomplètes sans stock, alors seules les lignes avec stock seront traitées via l'ouverture du formulaire de saisie ligne inventaire
					if (traiterLigne && (vue.PossedeDuStock || traiterLignesIncompletesSansStock))
					{
						var annuler = this.OuvrirSaisieLigneEnModification(vue);
						doitAnnuler = GererAnnulationModification(valeurPriseEnCompte, doitAnnuler, listeFamillesTraitees, vue, annuler);
					}
				}
				else
				{
					//sinon cela signifit que l'on à pas de stock, et l'on peut mettre la jauge à oui sans commentaire,
					//car il n'y aura pas d'appel à la page de saisie inventaire.
					vue.EstPriseEnCompte = valeurPriseEnCompte;
				}
			}
			return doitAnnuler;
		}

		/// <summary>
		/// Ouvre le formulaire de saisie ligne inventaire en création ou saisie tabulaire selon le paramétrage du TC Inventaire
		/// </summary>
		private void OuvrirSaisieLigneEnCreation()
		{
			// List inventories use the tabular entry form, unless one of the cellar register
			// modules is active.
			if (CurrentItem.TypeInventaireId != StockCst.TypeInventaireEnum.Listes || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif)
			{
				InventaireDetail ligneCreee = new InventaireDetail();
				// Dt must be set on the header. Value throws on an empty Nullable.
				ligneCreee.Dt = CurrentItem.Dt.Value;
				ligneCreee.SocieteId = CurrentItem.SocieteId;
				ligneCreee.DetentionDroitId = CurrentItem.DetentionDroitId;
				ligneCreee.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
				// The depot is prefilled only when exactly one depot is selected. With several
				// depots it is left empty and chosen in the form.
				if (CurrentItem.DepotsId.Count == 1)
				{
					ligneCreee.DepotId = CurrentItem.DepotsId[0];
				}
				this.OuvrirSaisieLigneEnCreation(ligneCreee);
			}
			else
			{
				this.OuvrirSaisieLigneTableau(null);
			}
		}

		/// <summary>
		/// Ouvre le formulaire de saisie ligne inventaire en création en prérenseignant si besoin certaines données
		/// </summary>
		/// <param name="entiteCree">Contient toutes les propriétés saisie avant qu'une ligne de l'inventaire soit crée</param>
		private void OuvrirSaisieLigneEnCreation(InventaireDetail entiteCree)
		{
			InventaireDetail ligneCree;
			var result = SaisieInventaireDetailFormProxy.Instance.ShowModal(this.CurrentItem.UpdatingEntity, entiteCree, out ligneCree);
			//Si l'utilisateur à cliqué sur Fermer ligneCree == null && result = validated;
			if (result == DialogResult.Validated && ligneCree != null)
			{
				this.AjouterLigneDansInventaire(ligneCree);
			}
		}

		/// <summary>
		/// Ouvre le formulaire de saisie tabulaire de ligne inventaire 
		/// </summary>
		/// <param name="listeInventaireDetail">Contient la liste des détails à modifier en liste déroulante</param>
		private void OuvrirSaisieLigneTableau(List<InventaireDetail> listeInventaireDetail)
		{
			List<InventaireDetail> ligneCree;
			var result = SaisieInventaireTableauDetailFormProxy.Instance.ShowModal(this.CurrentItem.UpdatingEntity, listeInventaireDetail, out ligneCree);
			// The tabular form reports success as Closed, not Validated. Each returned line is
			// added in turn.
			if (result == DialogResult.Closed && ligneCree.IsNotNullOrEmpty())
			{
				foreach (InventaireDetail ligneCreee in ligneCree)
				{
					this.AjouterLigneDansInventaire(ligneCreee);
				}
			}
		}

		/// <summary>
		/// Vérifie que les produits sélectionnés sont bien tous reguliers ou vin/alc, pour certaines listes par famille
		/// </summary>
		/// <returns>true si c'est le cas</returns>
		public Boolean VerifierSelectionProduits(List<Guid> listeProduitId)
		{
			Requires.NotNull(listeProduitId, "listeProduitId");

			var listeRetour = true;

			// The first product with a family fixes the expected type. Any non-wine family is
			// stored as FAMILLE_ARTICLE, and each later family must then have exactly that
			// TypeFamArt. Products without a family are skipped, and an empty list returns true.
			var typeFamille = (String) null;
			foreach (var produitId in listeProduitId)
			{
				BusinessResult prodResult;
				Produit produitUtilise = this.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(produitId, out prodResult);
				this.ThrowBusinessResult(prodResult);
				if (produitUtilise != null && !produitUtilise.FamPdtId.IsNullOrEmpty())
				{
					BusinessResult famResult;
					var familleProduit = this.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(produitUtilise.FamPdtId.Value, out famResult);
					this.ThrowBusinessResult(famResult);
					if (familleProduit != null)
					{
						// Si le type de la famille n'a pas été renseigné, on le fait maintenant
						if (String.IsNullOrEmpty(typeFamille))
						{
							if (String.Equals(familleProduit.TypeFamArt, ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL, StringComparison.Ordinal))
							{
								typeFamille = ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL;
							}
							else
							{
								typeFamille = ProduitCst.FamArtTypeFamille.FAMILLE_ARTICLE;
							}
						}
						// Sinon on vérifie la cohérence entre le type de la famille et celui de la famille précédemment renseignée
						else if (!String.Equals(typeFamille, familleProduit.TypeFamArt, StringComparison.Ordinal))
						{
							listeRetour = false;
							// The first mismatch is enough, so the remaining products are not
							// loaded.
							break;
						}
					}
				}
			}
			return listeRetour;
		}

		/// <summary>
		/// Initialise l'inventaire régulier avec des produits de la sélection
		/// </summary>
		public void InitialiserRegulierAvecProduits(List<Guid> listeProduitId)
		{
			Requires.NotNull(listeProduitId, "listeProduitId");

			// The proxy type is set before Add so that the new item is created as a regular
			// inventory.
			const StockCst.TypeInventaireEnum TYPE_INVENTAIRE = StockCst.TypeInventaireEnum.Regulier;
			this.TypeInventaireProxy = TYPE_INVENTAIRE;
			this.Manager.Add();
			if (this.CurrentItem != null)
			{
				this.CurrentItem.ProposeArticlesSelectionnes = true;
				this.CurrentItem.ListeSelectionProduits = listeProduitId;

				// Si on sélectionne au moins un produit
				if (listeProduitId.Count > 0)
				{
					BusinessResult prodResult;
					Produit produitUtilise = this.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(listeProduitId[0], out prodResult);
					this.ThrowBusinessResult(prodResult);
					if (produitUtilise != null && !produitUtilise.FamPdtId.IsNullOrEmpty())
					{
						BusinessResult famResult;
						var familleProduit = this.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(produitUtilise.FamPdtId.Value, out famResult);
						this.ThrowBusinessResult(famResult);
						if (familleProduit != null)
						{
							// Si c'est une famille de type Vin/Alc
							if (String.Equals(familleProduit.TypeFamArt, ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL, StringComparison.Ordinal))
							{
								this.CurrentItem.TypeArtInventaireId = StockCst.StockTypeArticleEnum.Vin;
							}
							else
							{
								this.CurrentItem.TypeArtInventaireId = StockCst.StockTypeArticleEnum.Article;
							}
						}
					}
				}
			}
		}

		#region IInventaireRulesDataProvider Members

		#region ImpressionEnteteInventaireCache

		/// <summary>
		/// Donne le cache des données a imprimer de l'inventaire
		/// </summary>
		public Cache<int, ImpressionEnteteInventaire> ImpressionEnteteInventaireCache
		{
			get
			{
				return this.InstanceFor<Cache<int, ImpressionEnteteInventaire>>(ImpressionInventaireRG.ImpressionEnteteInventaireCacheDescription);
			}
		}

		#endregion ImpressionEnteteInventaireCache

		#region ImpressionLigneInventaireCache

		/// <summary>
		/// Donne le cache des lignes de données a imprimer de l'inventaire
		/// </summary>
		public Cache<int, ImpressionLigneInventaire> ImpressionLigneInventaireCache
		{
			get
			{
				return this.InstanceFor<Cache<int, ImpressionLigneInventaire>>(ImpressionInventaireRG.ImpressionLigneInventaireCacheDescription);
			}
		}

		#endregion ImpressionLigneInventaireCache

		#endregion IInventaireRulesDataProvider Members
	}
}
