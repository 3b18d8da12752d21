/*
 * Drives data entry of a distillery stock movement. The constructor configures the navigation list
 * for that movement type, subscribes to navigation, selection, command, save and delete events,
 * then calls Add on the manager. Moving in the list loads the record by id through the distillery
 * service and makes it current. Saving sends the current entity to the service, adds or replaces
 * the matching list entry, and copies the server-assigned fields back into the current item.
 * Deleting calls the service first and drops the list entry only when that result is accepted. The
 * remaining members supply the permission codes and, for IStockProduit, the current item's depot
 * and company ids.
 */
using System;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.UI.Dialogs;
using Lanlavik.GC.UIContracts;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Gère la saisie d'une distillerie
	/// </summary>
	public class SaisieDistillerieModule : SaisieMetierUIItemModule<DistillerieUI, GC.GestionCom.Stock.SaisieDistillerie.DistillerieUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>, IStockProduit, ISaisieDistillerieModule
	{
		#region Constructeurs

		/// <summary>
		/// Constructeur de l'objet
		/// </summary> 
		public SaisieDistillerieModule() : base(true)
		{
			this.Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.Distillerie;
			this.Manager.ListeNavigation.Libelle = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDistillerieForm.Commentaire");
			this.Manager.OnNavigationChanged += new NavigationListeHandler<EnteteMvtListe, EntityViewBase<EnteteMvtListe>>(Manager_OnNavigationChanged);
			this.Manager.OnNeedSelection += new NavigationListeSelectionHandler<EnteteMvtListe, EntityViewBase<EnteteMvtListe>>(Manager_OnNeedSelection);

			Manager.NeedCommandBindings += new EventHandler<GetCommandBindingsEventArgs>(Manager_NeedCommandBindings);
			Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
			Manager.DeleteCurrentItem += new EventHandler<ExecutedEventArgs>(Manager_DeleteCurrentItem);

			Manager.Add();
		}

		private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
		{
			CommandBindingSaisieMetier(e);
		}

		void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
		{
			// A list entry counts as selected when its id matches the current distillery's id,
			// compared through GuidHelper.IsEqual.
			e.Selection = GuidHelper.IsEqual(e.Entity.Id, this.CurrentItem.Distillerie.Id);
		}

		#region Méthodes privées
		private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
		{
			if (this.CurrentItem != null)
			{
				// The list entry is removed only when CheckBusinessResult accepts the service's
				// delete result; otherwise the list and current item stay as they were.
				if (this.CheckBusinessResult(ServiceProviderHelper<IDistillerieService>.Instance.SupprimerDistillerieParId(this.CurrentItem.Distillerie.Id)))
				{
					Manager.SupprimerElementCourant();
				}

			}
		}
		void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
		{
			// The boolean from ChargerParId tells the navigation manager whether the move
			// succeeded.
			e.Sucess = ChargerParId(e.Entity.Id);
		}

		private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
		{
			BusinessResult<Distillerie> result = ServiceProviderHelper<IDistillerieService>.Instance.SauverDistillerie(this.CurrentEntity.Distillerie);
			// CheckBusinessResult is called before the success test so the service's messages are
			// handled even when saving failed; its return value is not used here.
			this.CheckBusinessResult(result);
			if (result.IsSuccess && result.Value != null)
			{
				// IsAdded and IsModified are read before the Refresh below and decide whether a
				// new list entry is added or the existing one replaced; an item that is neither
				// leaves the list untouched.
				if (CurrentItem.IsAdded)
				{
					Manager.AjouterElement(DonnerEntiteNavigation(result.Value));
				}
				else if (CurrentItem.IsModified)
				{
					Manager.ModifierElement(DonnerEntiteNavigation(result.Value));
				}

				// Piece number, ids and system date assigned by the service are copied back with
				// SetValueWithoutEdit rather than through the normal property setters.
				this.CurrentItem.Distillerie.SetValueWithoutEdit<GC.GestionCom.Stock.SaisieDistillerie.DistillerieView, Nullable<Int32>>(SaisieDistillerie.DistillerieView.NrPieceProperty, result.Value.NrPiece);
				this.CurrentItem.Distillerie.SetValueWithoutEdit<GC.GestionCom.Stock.SaisieDistillerie.DistillerieView, Guid>(SaisieDistillerie.DistillerieView.IdProperty, result.Value.Id);
				this.CurrentItem.Distillerie.SetValueWithoutEdit<GC.GestionCom.Stock.SaisieDistillerie.DistillerieView, Guid>(SaisieDistillerie.DistillerieView.MvtComptaMatIdProperty, result.Value.MvtComptaMatId);
				this.CurrentItem.Distillerie.SetValueWithoutEdit<GC.GestionCom.Stock.SaisieDistillerie.DistillerieView, Guid>(SaisieDistillerie.DistillerieView.MvtStockIdProperty, result.Value.MvtStockId);
				this.CurrentItem.Distillerie.SetValueWithoutEdit<GC.GestionCom.Stock.SaisieDistillerie.DistillerieView, Nullable<DateTime>>(SaisieDistillerie.DistillerieView.DtSystemeProperty, result.Value.DtSysteme);

				this.CurrentItem.MettreAJourSvgDonneesStock(true);
				this.CurrentItem.Refresh();
			}
		}

		private bool ChargerParId(Guid distillerieId)
		{
			// An empty id skips the service call, so this default result goes to
			// CheckBusinessResult while distillerie stays null and the method returns false.
			BusinessResult<Distillerie> result = new BusinessResult<Distillerie>();
			DistillerieUI distillerie = null;

			if (!GuidHelper.IsNullOrEmpty(distillerieId))
			{
				result = ServiceProviderHelper<IDistillerieService>.Instance.ChargerDistillerieParId(distillerieId);

				// Si l'entité est correctement récupérée
				if (result.IsSuccess)
				{
					distillerie = new DistillerieUI() { Distillerie = result.Value };

					// The manager's current item changes only after a successful load; on failure
					// the previous item stays current.
					Manager.MoveCurrentTo(distillerie);
				}

				
			}
			// On teste les messages remontés par le service et on retourne le succès du chargement
			return (CheckBusinessResult(result) && (distillerie != null));
		}

		/// <summary>
		/// Builds the list entry from a saved distillery, with its Commentaire used as the entry's
		/// Libelle.
		/// </summary>
		private static EnteteMvtListe DonnerEntiteNavigation(Distillerie uneDistillerie)
		{
			return new EnteteMvtListe()
			{
				Dt = uneDistillerie.Dt,
				Id = uneDistillerie.Id,
				Libelle = uneDistillerie.Commentaire,
				NrPiece = uneDistillerie.NrPiece
			};
		}


		#endregion
		#endregion

		#region ISaisieMetierCommun

		public override int NrPieceSaisieMetier
		{
			// Unlike the IStockProduit properties below, this getter does not check CurrentItem
			// for null.
			get { return this.CurrentItem.Entity.Distillerie.NrPiece; }
		}

		public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
		{
			get { return StockCst.IEnteteMvtSaisie.Distillerie; }
		}

		#endregion

		public override string CodeFonctionnaliteedition
		{
			get { return IdentifiantsFonctionnalites.Stocks.MvtStockDistiPDEdition; }
		}

		public override string CodeFonctionnaliteCreation
		{
			get { return IdentifiantsFonctionnalites.Stocks.MvtStockDistiPDCreation; }
		}

		public override string CodeFonctionnaliteModification
		{
			get { return IdentifiantsFonctionnalites.Stocks.MvtStockDistiPDModification; }
		}

		public override string CodeFonctionnaliteSuppression
		{
			get { return IdentifiantsFonctionnalites.Stocks.MvtStockDistiPDSuppression; }
		}

		public override string CodeFonctionnaliteConsultation
		{
			get { return IdentifiantsFonctionnalites.Stocks.MvtStockDistiPDConsultation; }
		}

		#region Implémentation de l'interface IStockProduit

		public Guid CurrentItemDepotId
		{
			// Guid.Empty is returned when there is no current item.
			get { return (this.CurrentItem != null) ? this.CurrentItem.Entity.Distillerie.DepotId : Guid.Empty; }
		}

		public Guid CurrentItemSocieteId
		{
			get { return (this.CurrentItem != null) ? this.CurrentItem.Entity.Distillerie.SocieteId : Guid.Empty; }
		}

		#endregion
	}
}
