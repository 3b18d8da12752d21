using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.TPV
{
	public partial class SaisieTicketModule
	{
		#region Evènements

		#region QuantiteUnitaire

		/// <summary>
		/// Evénement se produsiant notamment lors de l'utilisation du clavier numérique du TPV
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void QuantiteUnitaireProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DocDetailUI, DocDetailUIView, double?> e)
		{

			// The EnChangementQuantiteUnitaire state is held for the whole price update, and the
			// finally block always clears it, even when MajPrixTPV or the history entry throws, so
			// the line is never left flagged as changing.
			States.Include(e.EntityView.EnChangementQuantiteUnitaire);
			try
			{
				MajPrixTPV();
				// The history entry records the new quantity only after the price has been
				// recalculated; a null quantity is logged as an empty string.
				AjouteChangementProprieteDocDetail(sender, DocHistorique, ProprieteDocDetailEnum.QuantiteUnitaire, e.CurrentValue.ToString());
			}
			finally
			{
				States.Exclude(e.EntityView.EnChangementQuantiteUnitaire);
			}
		}

		#endregion

		#region DetailCurrentItemChange

		private void DetailsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<DocDetailUIView> e)
		{
			CodeProduitRightType = RightType.Show;
			if (UtiliseAfficheurClient)
			{
				if (e.ListView.IsEmpty)		// Liste vide => message d'attente
				{
					ControlerResultatAfficheur(_managerAfficheur.AfficherMessageAttente());
				}

				// With an empty list the display shows the waiting message. When the list has
				// lines but no current item, the last line is shown instead.
				if (!e.ListView.IsEmpty && e.NewCurrentItem == null)
				{
					AfficherTemporairementLigneCouranteSurAfficheurClient(e.ListView.Last().LibelleCourt, e.ListView.Last().Produit.Id, e.ListView.Last().PrixUnitaireTTCRemise,
						e.ListView.Last().QuantiteFormatTPV, e.ListView.Last().MontantTTC, e.ListView.Last().UniteVenteCodeTPV, DeviseCourante, this, e.ListView.Last().GratuiteId, TPVRules.EstPeseeManuelle(e.ListView.Last().UpdatingEntity));
				}
				else if (e.NewCurrentItem != null && !e.NewCurrentItem.LibelleCourt.IsNullOrEmpty() && e.OldCurrentItem != null)
				{
					AfficherTemporairementLigneCouranteSurAfficheurClient(e.NewCurrentItem.LibelleCourt, e.NewCurrentItem.Produit.Id, e.NewCurrentItem.PrixUnitaireTTCRemise,
						e.NewCurrentItem.QuantiteFormatTPV, e.NewCurrentItem.MontantTTC, e.NewCurrentItem.UniteVenteCodeTPV, DeviseCourante, this, e.NewCurrentItem.GratuiteId, TPVRules.EstPeseeManuelle(e.NewCurrentItem.UpdatingEntity));
				}
			}
		}

		#endregion

		#region EstFactureProperty_Changed

		private void EstFactureProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<DocumentUI>, SaisieTicketModule, Boolean> e)
		{
			// The edit is opened before the document type and payment modes change, so both
			// changes belong to the same edit of the ticket.
			CurrentItem.BeginEdit();

			// Si facture => Type de document spécial "Facture"

			if (EstFacture)
			{
				CurrentItem.TypeDocument = DocumentCst.TypeDocumentEnum.Facture;

				// An invoice gets a "no payment" mode. Switching back to a credit note removes
				// only the first mode with that code, using an ordinal comparison.
				var modeRglt = new ModeReglement { Code = ReglementCst.ModeReglementCode.Aucun, Libelle = ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.AucunRglt"), CodeIcone = ReglementCst.CodeIconeModeRglt.NonAutoriser };
				CurrentItem.ModesReglement.AddEntity(modeRglt);

			}
			else
			{
				CurrentItem.TypeDocument = DocumentCst.TypeDocumentEnum.AvoirDepart;
				var itemSelection = CurrentItem.ModesReglement.Where(m => String.Equals(m.Code, ReglementCst.ModeReglementCode.Aucun, StringComparison.Ordinal)).FirstOrDefault();
				if (itemSelection != null)
				{
					CurrentItem.ModesReglement.Remove(itemSelection);
				}

			}
		}

		#endregion

		#region ProduitKeyProperty_Changed

		/// <summary>
		/// On contôle que le produit sélectionné soit bien un produit mouvementé dans le dépot par défaut du produit.
		/// Il peut arriver que l'on sélectionne un produit non mouvementé dans le dépot
		/// Ceci peut arriver si :
		/// Il y a plusieurs dépots
		/// Le paramétrage est fait pour chercher le dépot par défaut du produit (ParamCaisse.UtiliseSiteOuDepot =0 ou 1)
		/// Les stocks ne sont pas stockés (stock en calcul)
		/// Pour gérer cela l'idée est de checker si le dépot est valide (superviseur) et si ce n'est pas le cas de changer le dépot par le dépot courant.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, EntityKey> e)
		{
			if (e.CurrentValue != null)
			{
				CodeProduitRightType = RightType.Show;
			}

			// The depot check runs on every product-key change, including when the key is cleared;
			// only the access right is limited to a non-null key.
			GererDepotArticle(e.EntityView.ProduitUtilise, e.EntityView.ParentView as DocDetailUIView);
		}

		/// <summary>
		/// Force le depot par défaut si besoin
		/// </summary>
		/// <param name="produit"></param>
		/// <param name="ligne"></param>
		private void GererDepotArticle(Produit produit, DocDetailUIView ligne)
		{
			var result = new BusinessResult();

			var paramGenCaisse = TPVDataProvider.ParamGenCaisseUIService.DonnerElementParSiteId(SiteCaisseId);
			result.Merge(paramGenCaisse);

			// The product's default depot is loaded only when the till settings were read
			// successfully and the rule says stock is drawn from the product's depot; in that case
			// DepotDefautId is expected to have a value.
			if (result.IsSuccess && TPVRules.EstDestockageDepotArticle(paramGenCaisse.Value, produit, SiteCaisseId, SocieteIdCaisse))
			{
				var depot = StockDataProvider.DepotUIService.DonnerElement(produit.DepotDefautId.Value);
				result.Merge(depot);

				if (depot.IsSuccess)
				{
					if (!TPVRules.EstDepotSurSociete(depot.Value, SocieteIdCaisse))
					{
						var societe = CommonDataProvider.EntrepriseFacturanteUIService.DonnerElement(SocieteIdCaisse);
						result.Merge(societe);

						// If the depot does not belong to the till's company, the user is asked
						// whether to keep the line. Answering No removes it; answering Yes keeps
						// the line without changing its depot.
						if (result.IsSuccess && DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.DepotNonAttacheSociete", produit.Code, depot.Value.Code, societe.Value.Dossier.Code), MessageBoxButton.YesNo) == MessageBoxResult.No)
						{
							// The line is removed through a deferred dispatcher call at Loaded
							// priority, so the removal waits until the current product-key change
							// has finished instead of deleting the row from inside its own
							// property-change handler.
							Dispatcher.CurrentDispatcher.BeginInvoke((System.Action)(() =>
								{
									SupprimerLigne(ligne);
								}), DispatcherPriority.Loaded);
						}
					}
					else
					{
						// The depot is written to the details' current item, not to the ligne
						// parameter, so this assumes the changed line is the current one.
						CurrentItem.Details.CurrentItem.DepotId = produit.DepotDefautId.Value;
					}
				}
			}

			// Every failure merged along the way is reported once here, including a failed depot
			// load that skipped the rest of the checks.
			CheckBusinessResult(result);
		}
		#endregion

		#region EtatDocumentChanged
		/// <summary>
		/// Définit si l'état documentaire doit pouvoir se déclencher sur le module.
		/// L'événement est déclenché lorsque l'état documentaire dresse la liste des
		/// modules sur lesquels il doit envoyer l'avis des services.
		/// </summary>
		/// <param name="sender">Le module qui a déclenché l'événement.</param>
		/// <param name="e">Les paramètres de l'événement.</param>
		private void SaisieTicketModule_Notified(object sender, EtatDocumentEventArgs e)
		{
			e.DocumentEnCours = VerifPeutMettreEnAttenteDocument();

		}

		#endregion

		#region TickettAttenteLookup_Initialize

		/// <summary>
		/// Initialise la recherche des tickets d'attente.
		/// Réalisé côté interface pour que la recherche sur les tickets d'attente soit faite uniquement sur les société de la journée en cours.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListeDocumentAttenteLookup_Initialize(object sender, InitializeLookupModuleEventArgs<DocumentListeFiltre> e)
		{
#pragma warning disable CA1062
			// Only the network till module restricts the search to the companies of today's till
			// day; otherwise no company filter is added.
			if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleTPVReseau)
			{
				var journeeCaisse = InstanceFor<JourneeCaisseUIService>(JourneeCaisseUIService.DefaultDescription).DonnerElementParSiteId(SiteCaisseId);

				if (CheckBusinessResult(journeeCaisse) && journeeCaisse.Value != null)
				{
					e.Params.ListeSocieteId.AddRange(journeeCaisse.Value.ListeJourneeCaisseSociete.Select(jcs => jcs.SocieteId));
				}
			}
#pragma warning restore CA1062
		}
		#endregion
		#endregion

		#region Command
		#region HistoriqueClientCommand
		/// <summary>
		/// Permet d'ouvrir la fenêtre avec l'historique du client courant
		/// </summary>
		[DependOn("CurrentItem.TiersId")]
		public ViewCommand HistoriqueClientCommand
		{
			get { return GetValue(HistoriqueClientCommandProperty); }
		}

		private static void HistoriqueClientCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieTicketModule> e)
		{
			if (e.EntityView.CurrentItem != null)
			{
				// When no ticket is loaded, CanExecute is left at its default value.
				e.CanExecute = !e.EntityView.CurrentItem.TiersId.IsNullOrEmpty();
			}
		}

		private static void HistoriqueClientCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
		{
			// The customer id is checked again at execution, and the history opens only when the
			// current customer has been loaded.
			if (!e.EntityView.CurrentItem.TiersId.IsNullOrEmpty())
			{
				if (e.EntityView.CurrentItem.ClientCourant != null)
				{
					HistoriqueClientFormProxy.Instance.ShowDialog(e.EntityView.CurrentItem.ClientCourant, DialogHostButton.Close);
				}
			}
		}
		#endregion HistoriqueClientCommand

		#region CreationNouveauClientCommand
		/// <summary>
		/// Crée un nouveau client par l'interface de base, et le sélectionne
		/// </summary>
		public ViewCommand CreationNouveauClientCommand
		{
			get { return GetValue(CreationNouveauClientCommandProperty); }
		}

		private static void CreationNouveauClientCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
		{
			var nouveau = new Tiers.Client();
			if (SaisieClientFormProxy.Instance.ShowDialog(nouveau, DialogHostButton.Validate) == DialogResult.Validate)
			{
				// The new customer is selected only when the dialog is validated; otherwise the
				// ticket keeps its customer.
				e.EntityView.CurrentItem.TiersId = nouveau.Id;
			}
		}
		#endregion CreationNouveauClientCommand

		#region FicheClientCommand
		/// <summary>
		/// Permet d'ouvrir la fiche du client courant
		/// </summary>
		[DependOn("CurrentItem.TiersId")]
		public ViewCommand FicheClientCommand
		{
			get { return GetValue(FicheClientCommandProperty); }
		}

		private static void FicheClientCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieTicketModule> e)
		{
			e.CanExecute = e.EntityView.ClientCourant != null;
		}

		private static void FicheClientCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
		{
			var modif = new ParamClientFournisseurUI
			{
				CodeTiers = e.EntityView.ClientCourant.Code,
				NePasAfficherNavigateur = true,
				OuvertureDepuisTPV = true
			};
			SaisieClientFormProxy.Instance.ShowDialog(modif);

			if (!e.EntityView.ClientCourant.Id.IsNullOrEmpty())
			{
				// Gestion des bons d'achat
				e.EntityView.CurrentItem.RemisePiedPrecedente = e.EntityView.ClientCourant.RemisePied;

				#region Changement de catégorie tarifaire
				// on garde en mémoire la catégorie tarifaire pour comparer avec la nouvelle
				var catTarifaire = e.EntityView.ClientCourant.CategorieTarifaire;

				// On vide le résultat en cache de manière à ce que le changement de remise de pied soit pris en compte par le service
				e.EntityView.TiersDataProvider.ClientUIService.InvaliderElement(e.EntityView.ClientCourant.Id);
				Tiers.Client clientIj;
				BusinessResult resultBDD;
				clientIj = e.EntityView.TiersDataProvider.ClientUIService.ChargerElementParCode(e.EntityView.ClientCourant.Code, out resultBDD, false);

				if (e.EntityView.CheckBusinessResult(resultBDD))
				{
					// Si on a changé de catégorie tarifaire, on relance le calcul des lignes
					if (e.EntityView.ClientCourant.RemiseLigne != clientIj.RemiseLigne || !String.Equals(catTarifaire, clientIj.CategorieTarifaire, StringComparison.Ordinal))
					{
						e.EntityView.ControlerChangementCategTarifaire();
					}

					// The flag is toggled rather than set to true, so every edit of the customer
					// record changes its value and raises a change notification even when it was
					// already set.
					e.EntityView.CurrentItem.FicheClientModifiee = !e.EntityView.CurrentItem.FicheClientModifiee;

					var result = e.EntityView.TPVDataProvider.ParamGenCaisseUIService.DonnerElementPourSite(e.EntityView.SiteCaisseId);
					e.EntityView.CheckBusinessResult(result);
					// The ticket takes the customer's price category only when the till settings
					// say the category comes from the customer; under any other setting the ticket
					// keeps its current one.
					if (result.IsSuccess && result.Value != null && result.Value.TypeCategTarifaire == TPVCst.TypeCategTarifaireEnum.Client)
					{
						e.EntityView.CurrentItem.CategorieTarifaire = clientIj.CategorieTarifaire;
					}
				}

				#endregion
			}
		}
		#endregion FicheClientCommand
		/// <summary>
		/// Permet d'ouvrir la fenêtre de saisie avancée d'une ligne de ticket courante
		/// </summary>
		public ViewCommand SelectionAvanceCommand { get { return GetValue(SelectionAvanceCommandProperty); } }

		private static void SelectionAvanceCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
		{
			ParamAvanceeLigneTicketUI param;
			param = new ParamAvanceeLigneTicketUI
						{
							LotId = e.EntityView.CurrentItem.Details.CurrentItem.Produit.LotId ?? Guid.Empty,
							EmballageId = e.EntityView.CurrentItem.Details.CurrentItem.EmballageId ?? Guid.Empty,
							SocieteId = e.EntityView.CurrentItem.SocieteId,
							DepotId = e.EntityView.CurrentItem.Details.CurrentItem.DepotId,
							EmplacementId = e.EntityView.CurrentItem.Details.CurrentItem.EmplacementId,
							ProduitId = e.EntityView.CurrentItem.Details.CurrentItem.Produit.Id,
							UniteStockId = e.EntityView.CurrentItem.Details.CurrentItem.Produit.UniteStockId
						};

			if (SaisieAvanceeLigneTicketFormProxy.Instance.ShowDialog(param, DialogHostButton.Validate) == DialogResult.Validate)
			{
				// The line and its product are put into edit mode before the values come back from
				// the dialog; they are only assigned when the dialog is validated.
				e.EntityView.CurrentItem.Details.CurrentItem.BeginEdit();
				e.EntityView.CurrentItem.Details.CurrentItem.EmballageId = param.EmballageId;
				e.EntityView.CurrentItem.Details.CurrentItem.Produit.BeginEdit();
				e.EntityView.CurrentItem.Details.CurrentItem.Produit.LotId = param.LotId;
			}
		}

		/// <summary>
		/// Positionne un nouveau produit de mode de sélection avancée.
		/// </summary>
		public ViewCommand SelectionArticleCommand { get { return GetValue(SelectionArticleCommandProperty); } }

		private static void SelectionArticleCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
		{
			if (!e.EntityView.ControlerClientAbsent())
			{
				// The command parameter must be a boxed Guid; any other value makes this cast
				// throw. No line is added when ControlerClientAbsent returns true.
				var produit = (Guid)e.Parameter;
				e.EntityView.AjouterLigneSuivantProduit(produit);
			}
		}

		/// <summary>
		/// Lance l'action de voir la fiche produit catalogue
		/// </summary>
		public ViewCommand OuvertureCatalogueCommand { get { return GetValue(OuvertureCatalogueCommandProperty); } }

		private static void OuvertureCatalogueCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
		{
			e.EntityView.OuvrirCatalogue();
		}

		/// <summary>
		/// Lance l'action de voir la fiche produit catalogue quand on clique sur le menu conrtextuel
		/// </summary>
		public ViewCommand OuvertureCatalogueRapideCommand { get { return GetValue(OuvertureCatalogueRapideCommandProperty); } }

		private static void OuvertureCatalogueRapideCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
		{
			// A parameter that is not a string is passed on as null.
			var codeProduit = e.Parameter as String;
			e.EntityView.OuvrirCatalogueRapide(codeProduit);
		}
		#endregion

		public ViewCommand BtPnPressCommand { get { return GetValue(BtPnPressCommandProperty); } }
	}
}
