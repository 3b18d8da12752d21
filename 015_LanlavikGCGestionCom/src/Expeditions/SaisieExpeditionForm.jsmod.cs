/*
 * Prints the shipment screen's documents: pallet labels, article labels, product preparation,
 * packing proposal and shipping slip, and it flags documents for the packing list. Each command
 * first saves pending changes when the module is recordable. It then picks documents according to
 * the selected tab (`OngletSelectionne`) and the selections on `CurrentItem`, and calls a print
 * service. The service's `BusinessResult` is merged into `br`. On success, the matching "already
 * edited" flag is set on the selected documents. Errors travel in `br` and are raised through
 * `ThrowBusinessResult` or `CheckBusinessResult`.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Expeditions.Proxies;
using System.Runtime.InteropServices;
using Lanlavik.GC.GestionCom.Rules;
using System.Data;
using Lanlavik.Tools.GC;
using System.Linq.Expressions;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Class SaisieExpeditionModule
	/// </summary>
	public partial class SaisieExpeditionModule : UIItemModuleGC<ExpeditionUI, SaisieExpedition.ExpeditionUIView, ExpeditionListe, ExpeditionListeNavigationModule>,
											INotifySelectAllChanginOnColisage
	{

		#region Methodes privées

		/// <summary>
		/// Imprimer ETQ Palette
		/// </summary>
		/// <param name="estImpressionGroupee"></param>
		/// <param name="br"></param>
		private void ImprimerEtiquettePalette(bool estImpressionGroupee, out BusinessResult br)
		{
			br = new BusinessResult();
			// Pending changes are saved first, but the save result is ignored here. The
			// preparation, proposal and slip commands do check it and stop if the save fails.
			if (IsRecordable)
				Manager.SaveExecutedDefault(this);

			// On the article recap tab, pallets are not chosen directly. The pallet selection is
			// rebuilt from the document selection: every pallet is cleared, then each pallet with
			// at least one detail from a selected document is selected again.
			if (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.RecapitulatifArticle)
			{
				foreach (PalettisationUIView palette in CurrentItem.PalettisationsUI)
				{
					palette.IsSelected = false;
				}

				foreach (PalettisationUIView palette in CurrentItem.PalettisationsUI)
				{
					foreach (PalettisationDetailUIView paletteDetail in palette.Details)
					{
						foreach (SelectionDocumentIdView doc in CurrentItem.Documents.SelectedItems)
						{
							// Example: pallet P has details from documents A and B, and only B is
							// selected. A's detail matches nothing. B's detail matches, so P is
							// selected.
							if (paletteDetail.DocumentId.IsEqual(doc.DocumentId))
							{
								palette.IsSelected = true;
								// This break leaves the document loop. The check below then leaves
								// the detail loop, so a pallet stops being scanned once it is
								// selected.
								break;
							}
						}
						if (palette.IsSelected)
							break;
					}
				}
			}


			// If no pallet ends up selected (for example, none of the selected documents is
			// palletised), an error is added and nothing is printed.
			if (CurrentItem.PalettisationsUI.SelectedItems.Any())
			{
				var lstStrIdDetailDocument = new List<Guid>();
				var param = new RecapEditionEtiquetteInterop()
				{
					NumeroExpedition = CurrentItem.Nr.Value,
					DateExpedition = CurrentItem.DtExpedition.Value
				};

				//récupération du champ unique
				var champsUnique = ImpressionExpeditionInteropServiceProxy.Instance.ChargerInfosChampsUnique(CurrentItem.Id, lstStrIdDetailDocument, out br);
				// `br` now holds the result of loading the unique fields, which replaces the empty
				// result created above. If the load fails or returns null, `ChampsUnique` stays
				// unset but printing still goes ahead.
				if (br.IsSuccess && champsUnique != null)
				{
					// The loaded values are overridden before conversion: preparation instructions
					// are blanked, and the shipping instructions and common pallet comment come
					// from the screen.
					champsUnique.ConsignesPreparation = string.Empty;
					champsUnique.ConsignesExpedition = CurrentItem.ConsignesExpedition;
					champsUnique.CommentaireCommunPalette = CurrentItem.CommentairePalette;
					param.ChampsUnique = ExpeditionRules.ChampsUniqueEnChampsUniqueInterop(champsUnique);
				}

				// SSCC packing starts as true and is cleared as soon as one selected pallet has a
				// null or empty `PalettesIdentites`, so it stays true only when every selected
				// pallet has identities.
				param.ColisageAvecSSCC = true;
				foreach (PalettisationUIView paletteUi in CurrentItem.PalettisationsUI.SelectedItems)
				{
					// On commence à n° dep
					int numeroSelection = paletteUi.NrDebut.Value;
					// Tant qu'on n'est pas à la fin de la finie, on balance nos N° de palettes dans la string
					while (numeroSelection <= paletteUi.NrFin.Value)
					{
						// This builds a comma-separated list of pallet numbers across all selected
						// pallets. Example: a pallet with `NrDebut` 3 and `NrFin` 5, then one with
						// 8 to 8, gives "3,4,5,8". A range whose end is below its start adds
						// nothing. The null-or-empty test prevents a leading comma.
						param.ListeNumerosPalettes += (param.ListeNumerosPalettes.IsNullOrEmpty() ? "" : ",") + Convert.ToString(numeroSelection, CultureInfo.InvariantCulture);
						numeroSelection += 1;
					}
					param.ColisageAvecSSCC = param.ColisageAvecSSCC && paletteUi.PalettesIdentites != null && paletteUi.PalettesIdentites.Any();
				}

				param.ExpeditionId = Convert.ToString(CurrentItem.Id, CultureInfo.InvariantCulture);
				param.EstImpressionGroupee = estImpressionGroupee;
				// The returned flag reports that the user abandoned the print. It is passed on so
				// the documents are not marked as printed in that case.
				bool abandon = ImpressionExpeditionInteropServiceProxy.Instance.ImprimerEtiquettePalette(param, out var resultat);
				br.Merge(resultat);

				MiseAJourEtatEditionEtiquettePalettesSurDocumentApresEdition(br, abandon);
			}
			else
			{
				//Pas de ligne selectionées
				br.AddError(BusinessErrorKindsGestionCom.Expedition.EditionEtiquette, BusinessErrorResGestionCom.Expedition.AucunePaletteSelectionnee);
			}
		}

		/// <summary>
		/// MiseAJourEtatEditionEtiquettePalettesSurDocumentApresEdition
		/// </summary>
		/// <param name="br"></param>
		/// <param name="abandon"></param>
		private void MiseAJourEtatEditionEtiquettePalettesSurDocumentApresEdition(BusinessResult br, bool abandon)
		{
			// Documents are marked only when the merged result is a success and the print was not
			// abandoned. Only selected documents not yet flagged are touched, each put into edit
			// mode if it was not already.
			if (br.IsSuccess && !abandon)
			{
				//passage des documents à l'Etat Imprimé sur le document principal
				foreach (var doc in CurrentItem.Documents)
				{
					if (doc.IsSelected)
					{
						if (!doc.EstEtiquettePaletteEditee.GetValueOrDefault())
						{
							if (!doc.IsEditing)
								doc.BeginEdit();
							doc.EstEtiquettePaletteEditee = true;
						}
					}
				}
			}
		}

		#endregion Methodes privées

		#region Pilotage des controles graphiques

		#region ///***** Commandes *****///

		/// <summary>
		/// EtiquettesArticlesCommand
		/// </summary>
		public ViewCommand EtiquettesArticlesCommand
		{
			get { return GetValue(EtiquettesArticlesCommandProperty); }
		}

		/// <summary>
		/// EtiquettesArticlesCommand_Executed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void EtiquettesArticlesCommand_Executed(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
		{
			BusinessResult br;
			// This prints individually rather than grouped. `br` is raised once more here after
			// the method has raised it itself.
			e.EntityView.ImprimerEtiquetteArticle(false, out br);
			e.EntityView.ThrowBusinessResult(br);
		}

		/// <summary>
		/// Imprimer ETQ Article
		/// </summary>
		/// <param name="estImpressionGroupee"></param>
		/// <param name="br"></param>
		private void ImprimerEtiquetteArticle(bool estImpressionGroupee, out BusinessResult br)
		{
			br = new BusinessResult();
			if (CurrentItem.IsRecordable)
				Manager.SaveExecutedDefault(this);

			if (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.RecapitulatifArticle)
			{
				// On the recap tab, the recap lines are reloaded in the article-label loading mode
				// before the selection is read, so the selected details reflect that mode.
				CurrentItem.InitialiserRecapLigne(DocumentChargementEnum.RecapitulatifInitialisationEtiquetteArticles,
												  DocumentDetailChargementEnum.RecapitulatifInitialisationEtiquetteArticles);
			}

			List<DocumentDetailBase> listeDetails = CurrentItem.RecapArticlesUI.RechercheLesElementsSelectionnes();
			// An empty selection adds the "no article selected" error instead of calling the print
			// service.
			if (listeDetails.Count > 0)
			{
				var param = new RecapEditionEtiquetteArticleInterop { ListeDocDetailId = new GuidNullableCollectionContainer() };
				var lstStrIdDocument = new List<Guid>();

				foreach (DocumentDetailBase detail in listeDetails)
				{
					// Each selected detail id is sent as an invariant-culture string inside the
					// container the interop parameter expects.
					param.ListeDocDetailId.Items.Add(new GuidNullableContainer { GuidString = Convert.ToString(detail.Id, CultureInfo.InvariantCulture) });
				}

				//récupération du champ unique
				var champsUnique = ImpressionExpeditionInteropServiceProxy.Instance.ChargerInfosChampsUnique(CurrentItem.Id, lstStrIdDocument, out br);
				// Unlike pallet labels, printing happens here only when the unique fields load
				// successfully and are not null. A failed load leaves its errors in `br`. A null
				// result with success prints nothing and adds no error.
				if (br.IsSuccess && champsUnique != null)
				{
					// Only the shipping instructions are overridden. The preparation instructions
					// keep their loaded value here, whereas pallet labels blank them.
					champsUnique.ConsignesExpedition = CurrentItem.ConsignesExpedition;
					param.ChampsUnique = ExpeditionRules.ChampsUniqueEnChampsUniqueInterop(champsUnique);
					param.NumeroExpedition = CurrentItem.Nr.Value;
					param.DateExpedition = CurrentItem.DtExpedition.Value;
					param.EstImpressionGroupee = estImpressionGroupee;
					ImpressionExpeditionInteropServiceProxy.Instance.ImprimerEtiquetteArticle(param, out var resultat);
					br.Merge(resultat);
				}
			}
			else
			{
				//Pas de ligne selectionées
				br.AddError(BusinessErrorKindsGestionCom.Expedition.EditionEtiquette, BusinessErrorResGestionCom.Expedition.AucunArticleSelectionne);
			}

			ThrowBusinessResult(br);
		}

		/// <summary>
		/// Commande de preparation des produits
		/// </summary>
		public ViewCommand PreparationProduitsCommand
		{
			get { return GetValue(PreparationProduitsCommandProperty); }
		}

		/// <summary>
		/// PreparationProduitsCommandProperty_Execute
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void PreparationProduitsCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
		{
			var br = new BusinessResult();
			// This starts as true so that a non-recordable module prints without saving. If the
			// save returns false, nothing is printed, and `br` remains the empty result raised at
			// the end.
			var enregistrementBeforeSave = true;
			if (e.EntityView.IsRecordable)
			{
				enregistrementBeforeSave = e.EntityView.Manager.SaveExecutedDefault(e.EntityView);
			}
			if (enregistrementBeforeSave)
			{
				var resultat = new BusinessResult();
				using (var iletServiceAgent = new ImpressionPreparationProduit())
				{
					iletServiceAgent.SetContext(e.EntityView.Context);
					RetourImpressionExpedition retourImpressionPrepa;
					// On the recap tab, the document list is built with `true`. On other tabs it
					// is built with `false`, after a warning shown when the packing selection is
					// partial. The warning does not stop the print.
					if (e.EntityView.CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.RecapitulatifArticle)
					{
						retourImpressionPrepa = iletServiceAgent.Imprimer(e.EntityView.CurrentEntity.Id, e.EntityView.ListeVisuelleDocument(true), null, false, out resultat);
					}
					else
					{
                        //ado 35093 : si sélection partielle colisage, on controle
                        if (ExpeditionUIRules.EstSelectionPartielleColisage(e.EntityView.CurrentItem))
                        {
                            DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisieExpeditionForm.PreparationProduitTousDocuments"));
                        }
						retourImpressionPrepa = iletServiceAgent.Imprimer(e.EntityView.CurrentEntity.Id, e.EntityView.ListeVisuelleDocument(false), null, false, out resultat);
					}
					br.Merge(resultat);
					// Flags are set only when the merge succeeded and the service reports a
					// correct print.
					if (br.IsSuccess && retourImpressionPrepa.EstImpressionCorrect)
					{
						foreach (var doc in e.EntityView.CurrentItem.Documents)
						{
							// On the recap tab only selected documents are flagged. On any other
							// tab, every document of the shipment is flagged, whatever its
							// selection.
							if (doc.IsSelected || e.EntityView.CurrentItem.OngletSelectionne != ExpeditionCst.OngletExpeditionSelectionne.RecapitulatifArticle)
							{
								if (!doc.EstPreparationProduitsEditee.GetValueOrDefault())
								{
									// `isEditing` records whether this code opened the edit, so
									// `EndEdit` only closes edits it began. A document already
									// being edited is left in edit mode for its current owner to
									// commit.
									var isEditing = false;
									if (!doc.IsEditing)
									{
										doc.BeginEdit();
										isEditing = true;
									}
									doc.EstPreparationProduitsEditee = true;

									if (isEditing)
									{
										doc.EndEdit();
									}
								}
							}
						}
					}
				}
			}

			e.EntityView.ThrowBusinessResult(br);
		}

		/// <summary>
		/// Commande proposition de colisage
		/// </summary>
		public ViewCommand PropositionColisageCommand
		{
			get { return GetValue(PropositionColisageCommandProperty); }
		}

		/// <summary>
		/// PropositionColisageCommandProperty_Execute
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void PropositionColisageCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
		{
			var br = new BusinessResult();
			var enregistrementBeforeSave = true;
			if (e.EntityView.IsRecordable)
			{
				enregistrementBeforeSave = e.EntityView.Manager.SaveExecutedDefault(e.EntityView);
			}
			if (enregistrementBeforeSave)
			{
				var resultat = new BusinessResult();
				// The agent is created outside a `using` block, and the `finally` below disposes
				// it even when printing or flagging throws.
				ImpressionPropositionColisage iletServiceAgent = new ImpressionPropositionColisage();
				try
				{
					iletServiceAgent.SetContext(e.EntityView.Context);
					RetourImpressionExpedition retourImpressionPropoColis;
					if (e.EntityView.CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.RecapitulatifArticle)
					{
						retourImpressionPropoColis = iletServiceAgent.Imprimer(e.EntityView.CurrentEntity.Id, e.EntityView.ListeVisuelleDocument(true), null, false, out resultat);
					}
					else
					{
                        //ado 35093 : si sélection partielle colisage, on controle
                        if (ExpeditionUIRules.EstSelectionPartielleColisage(e.EntityView.CurrentItem))
                        {
                            DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisieExpeditionForm.PropositionColisageTousDocuments"));
                        }
                        retourImpressionPropoColis = iletServiceAgent.Imprimer(e.EntityView.CurrentEntity.Id, e.EntityView.ListeVisuelleDocument(false), null, false, out resultat);
					}
					br.Merge(resultat);
					if (br.IsSuccess && retourImpressionPropoColis.EstImpressionCorrect)
					{
						foreach (var doc in e.EntityView.CurrentItem.Documents)
						{
							if (doc.IsSelected || e.EntityView.CurrentItem.OngletSelectionne != ExpeditionCst.OngletExpeditionSelectionne.RecapitulatifArticle)
							{
								if (!doc.EstPropositionColisageEditee.GetValueOrDefault())
								{
									var isEditing = false;
									if (!doc.IsEditing)
									{
										doc.BeginEdit();
										isEditing = true;
									}
									doc.EstPropositionColisageEditee = true;

									if (isEditing)
									{
										doc.EndEdit();
									}
								}
							}
						}
					}
				}
				finally
				{
					iletServiceAgent.Dispose();
				}
			}
			e.EntityView.ThrowBusinessResult(br);
		}

		/// <summary>
		/// Commande Bordereau d'expedition
		/// </summary>
		public ViewCommand BordereauExpeditionCommand
		{
			get { return GetValue(BordereauExpeditionCommandProperty); }
		}

		/// <summary>
		/// BordereauExpeditionCommandProperty_Execute
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void BordereauExpeditionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
		{
			var br = new BusinessResult();
			var enregistrementBeforeSave = true;
			if (e.EntityView.IsRecordable)
			{
				enregistrementBeforeSave = e.EntityView.Manager.SaveExecutedDefault(e.EntityView);
			}

			// The empty-selected-documents check runs even when the save failed. Its errors are
			// merged into `br` and block the print alongside a failed save.
			var brControlListeVide = ExpeditionRules.ControlerListeDocumentVide(e.EntityView.ListeVisuelleDocument(true));
			br.Merge(brControlListeVide);

			// Printing needs both a successful save (or a non-recordable module) and a non-empty
			// selected document list.
			if (enregistrementBeforeSave && br.IsSuccess)
			{
				//ado 35093 : si sélection partielle colisage, on controle
				if(ExpeditionUIRules.EstSelectionPartielleColisage(e.EntityView.CurrentItem))
				{
					// The partial-packing warning is shown on every tab for the slip, and printing
					// continues after it.
					DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisieExpeditionForm.BordereauExpeditionTousDocuments"));
				}
				var resultat = new BusinessResult();
				ImpressionBordereauExpedition iletServiceAgent = new ImpressionBordereauExpedition();
				try
				{
					iletServiceAgent.SetContext(e.EntityView.Context);
					//Pour le bordereau expedition toujours prendre que les documents sélectionnés
                    RetourImpressionExpedition retourImpressionBordereau = iletServiceAgent.Imprimer(e.EntityView.CurrentEntity.Id, e.EntityView.ListeVisuelleDocument(true), e.EntityView.ListeVisuelleColisage(true), null,null, false, out resultat);
					// The slip receives both the selected documents and the selected packing from
					// `ListeVisuelleColisage(true)`.
					br.Merge(resultat);
					if (br.IsSuccess && retourImpressionBordereau.EstImpressionCorrect)
					{
						foreach (var doc in e.EntityView.CurrentItem.Documents)
						{
							// Only selected documents get the slip flag, whatever the tab, which
							// matches the selected-only list passed to the service.
							if (doc.IsSelected)
							{
								if (!doc.EstBordereauExpeditionEditee.GetValueOrDefault())
								{
									var isEditing = false;
									if (!doc.IsEditing)
									{
										doc.BeginEdit();
										isEditing = true;
									}
									doc.EstBordereauExpeditionEditee = true;

									if (isEditing)
									{
										doc.EndEdit();
									}
								}
							}
						}
					}
				}
				finally
				{
					iletServiceAgent.Dispose();
				}
			}
			e.EntityView.ThrowBusinessResult(br);

		}

		/// <summary>
		/// PackingListCommand
		/// </summary>
		public ViewCommand PackingListCommand
		{
			get { return GetValue(PackingListCommandProperty); }
		}

		/// <summary>
		/// PackingListCommandProperty_Execute
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void PackingListCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
		{
			// No printing happens here. Every selected document is flagged as packing-list edited
			// (including ones already flagged), and the shipment is then saved.
			foreach (SelectionDocumentIdView doc in e.EntityView.CurrentItem.Documents)
			{
				if (doc.IsSelected)
				{
					var isEditing = false;
					if (!doc.IsEditing)
					{
						doc.BeginEdit();
						isEditing = true;
					}
					doc.EstPackingListEditee = true;
					if (isEditing)
					{
						doc.EndEdit();
					}
				}
			}

			BusinessResult br;
			// Saving persists the flags just set. Its result goes through `CheckBusinessResult`
			// rather than `ThrowBusinessResult` as the other commands use.
			e.EntityView.Sauver(true, out br);
			e.EntityView.CheckBusinessResult(br);

		}

		/// <summary>
		/// AvisExpeditionMailCommand
		/// </summary>
		public ViewCommand AvisExpeditionMailCommand
		{
			get { return GetValue(AvisExpeditionMailCommandProperty); }
		}

		#endregion ///***** Commandes *****///


		#endregion // Pilotage des controles graphiques

	}
}
