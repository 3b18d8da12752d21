/*
 * Lookup over pending documents, fetched from the document service with the current filter entity
 * and listed newest first by Dt. Only the newest document gets its detail lines while loading; any
 * other gets them when it becomes the current item. Before Ok runs while
 * LienBalanceHelper.EstLienBalanceConnecteeActif() is false, it blocks a selected document whose
 * EstLienBalanceUtilise is set and shows a warning. The delete command asks for confirmation and
 * saves a deleted-document record with the client and site code. It then deletes the pending
 * document and reloads the list or cancels the lookup.
 */
namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using Lanlavik;
	using Lanlavik.Data;
	using Lanlavik.Data.Query;
	using Lanlavik.Data.Query.Internal;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Host;
	using Lanlavik.Windows.Input;
	using Lanlavik.Windows.Lookups;
	using Lanlavik.GC.GestionCom.Documents;
	using Lanlavik.ServiceModel;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.GestionCom.Tiers;

	public class ListeDocumentAttenteLookupModule : UICustomLookupModule<ListeDocumentAttenteLookupModule, DocumentListe, DocumentListeView, Guid, DocumentListeFiltre>
	{
		#region Constructeur

		public ListeDocumentAttenteLookupModule()
		{
			// The current-item handler loads details on demand, and the preview handler can veto
			// the Ok command before it runs.
			this.ItemsProperty.CurrentItemChange += new EventHandler<CurrentItemChangeEventArgs<DocumentListeView>>(this.ItemsProperty_CurrentItemChange);
			this.Manager.PreviewCommandExecuted += new System.EventHandler<PreviewCommandEventArgs>(Manager_PreviewCommandExecuted);
		}

		#endregion

		#region Privé

		/// <summary>
		/// Si postAction Ok sur document en attente non encore chargé (désynchro au niveau de la balance)
		/// modifier canExecute à false
		/// Affichage message 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Manager_PreviewCommandExecuted(object sender, PreviewCommandEventArgs e)
		{
			// Only the Ok command is inspected, and only when the link check returns false; every
			// other command passes through untouched.
			if(e.Command == UICommands.Ok && !LienBalanceHelper.EstLienBalanceConnecteeActif())
			{
				// With no selection FirstOrDefault yields Guid.Empty; with several selected keys
				// only the first is checked.
				Guid docId = this.SelectedKeys.FirstOrDefault();
				
				if (!GuidHelper.IsNullOrEmpty(docId))
				{
					DocumentListeView doc = this.Items.FirstOrDefault(d => GuidHelper.IsEqual(docId, d.Id));
					
					if (doc != null)
					{
						if (doc.EstLienBalanceUtilise.Value)
						{
							DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.TPV.Lookup.ListeDocumentAttente.ImpossibleRecupDocBalance"));
							// Setting CanExecute to false in the preview keeps Ok from closing the
							// lookup with this document.
							e.CanExecute = false;
						}
					}
				}
			}
		}

		void ItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<DocumentListeView> e)
		{
			// Chargement des détails à la volée
			if (this.IsShow && e.NewCurrentItem != null && e.NewCurrentItem.DocumentDetailListe.Count == 0)
			{
				try
				{
					// The finally block turns the wait status off even when the service call or
					// ThrowBusinessResult throws.
					Wait.EnableWaitStatus();

					var result = ServiceProviderHelper<IDocumentService>.Instance.RecupererListeDocumentDetailAttente(e.NewCurrentItem.Id);

					if (result.IsSuccess)
					{
						// Detail lines are added only on success; the result is then passed to the
						// item's ThrowBusinessResult in both cases.
						e.NewCurrentItem.DocumentDetailListe.AddRangeEntity(result.Value) ;
					}

					e.NewCurrentItem.ThrowBusinessResult(result);
				}
				finally
				{
					Wait.DisableWaitStatus();
				}
			}
		}

		protected override DocumentListe KeyToEntity(Guid key)
		{
			// Builds a key-only entity carrying just the Id.
			return new DocumentListe() { Id = key };
		}

		protected override IEnumerable<DocumentListe> LoadEntities()
		{
			try
			{
				Wait.EnableWaitStatus();

				// Both service results are merged into this one, so a failure in either call ends
				// in the same ThrowBusinessResult path.
				var result = new BusinessResult();

				var resultListeDocument = ServiceProviderHelper<IDocumentService>.Instance.RecupererListeDocumentAttenteFiltre(this.Params.Entity);

				result.Merge(resultListeDocument);

				if (result.IsSuccess)
				{
					// Sorted newest first: documents dated 10:00 and 11:30 come back as 11:30 then
					// 10:00, and docAttente is the 11:30 one.
					var orderList = resultListeDocument.Value.OrderByDescending(dl => dl.Dt);
					var docAttente = orderList.FirstOrDefault();
					
					if (docAttente != null)
					{
						// Only this newest document gets its details eagerly; the others rely on
						// the current-item handler.
						var resultListeDocumentDetailAttente = ServiceProviderHelper<IDocumentService>.Instance.RecupererListeDocumentDetailAttente(docAttente.Id);
						
						result.Merge(resultListeDocumentDetailAttente);
						
						if (result.IsSuccess)
						{
							docAttente.DocumentDetailListe.AddRange(resultListeDocumentDetailAttente.Value);
						}
						else
						{
							this.ThrowBusinessResult(result);
							return null;
						}
					}
					
					// The returned sequence is a deferred query, so it re-sorts
					// resultListeDocument.Value each time it is enumerated.
					return orderList;
				}
				else
				{
					this.ThrowBusinessResult(result);
				}

				return null;
			}
			finally
			{
				// Runs on every exit, including the early null returns, so the wait status never
				// stays on.
				Wait.DisableWaitStatus();
			}
		}

		#endregion

		#region Propriétés

		/// <summary>
		/// Vaut Visible si il existe un document en attente; Collapsed autrement.
		/// </summary>
		[DependOn("Items.Count")]
		public Visibility ListeDocumentVisibility
		{
			get
			{
				if (this.Items.Count > 0)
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
		/// Vaut Visible si il n'existe pas de document en attente; Collapsed autrement.
		/// </summary>
		[DependOn("ListeDocumentVisibility")]
		public Visibility MessagePasDeDocumentAReprendreVisibility
		{
			get
			{
				if (this.ListeDocumentVisibility == Visibility.Visible)
				{
					return Visibility.Collapsed;
				}
				else
				{
					return Visibility.Visible;
				}
			}
		}

		/// <summary>
		/// Retourne le symbole de la devise courante.
		/// </summary>
		public string SymboleDevise
		{
			get
			{
				// Each read calls DeviseCourante, which queries the currency service again; the
				// symbol is an empty string when no currency is returned.
				var devise = DeviseCourante;

				if (devise != null)
				{
					return devise.Symbole;
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Retourne la devise courante, la devise pivot de la société ou nul.
		/// </summary>
		public Devise DeviseCourante
		{
			get
			{
				Devise devise = null;

				BusinessResult result;
				// The currency is kept only when the call succeeded and returned a value;
				// otherwise null is returned.
				var d = InstanceFor<DeviseUIService>(UIAncServiceCacheBase<DeviseUIService, string, Devise>.DefaultDescription).DonnerDeviseCourante(out result);

				if(result.IsSuccess && d != null)
				{
					devise = d;	
				}

				return devise;
			}
		}

		#endregion

		#region Commandes

		/// <summary>
		/// The static handler receives the module through e.EntityView.
		/// </summary>
		public static readonly ViewCommandProperty<ListeDocumentAttenteLookupModule> SupprimerDocumentAttenteCommandProperty =
			new ViewCommandProperty<ListeDocumentAttenteLookupModule>("SupprimerDocumentAttenteCommand", SupprimerDocumentAttenteCommandProperty_Execute);

		public ViewCommand SupprimerDocumentAttenteCommand
		{
			get
			{
				return this.GetValue(ListeDocumentAttenteLookupModule.SupprimerDocumentAttenteCommandProperty);
			}
		}

		private static void SupprimerDocumentAttenteCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ListeDocumentAttenteLookupModule> e)
		{
			// The first button maps to Cancel and closes with false; choosing it leaves the
			// document untouched.
			var buttons = new List<DialogButtonDescription>()
			    {
			        new DialogButtonDescription ()
			        {
			            Button = DialogHostFlags.Cancel,
			            Content = ApplicationResources.Instance.GetString("GestionCom.TPV.Lookup.ListeDocumentAttente.PoursuivreSuppression "),
			            WindowDialogResult = false
			        },
			        new DialogButtonDescription ()
			        {
			            Button=DialogHostFlags.OK
			        }
			    };

			if (Lanlavik.Windows.DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.Lookup.ListeDocumentAttente.SuppressionHistorisee"), buttons) == DialogResult.Cancel)
			{
				return;
			}

			// The document to delete is the list's current item, not the SelectedKeys used by the
			// Ok check.
			var doc = (DocumentListe)(e.EntityView.Items.CurrentItem).Entity;

			BusinessResult result;
			var tiers = e.EntityView.InstanceFor<ClientUIService>(UIAncServiceCacheBase<ClientUIService, Guid, Client>.DefaultDescription).DonnerElement(doc.TiersId, out result);

			var resultSite =  e.EntityView.InstanceFor<SiteUIService>(UIAncServiceCacheBase<SiteUIService, Guid, Site>.DefaultDescription).DonnerElement(UIContextBase<InfosDossierUIContext>.DefaultContext.SiteId);
			// Merging the site result means a failed client or site lookup keeps the
			// deleted-document record from being saved.
			result.Merge(resultSite);

			// When the site lookup fails, site.Code is read from a blank Site; the conversion
			// still runs, but result has already failed, so nothing is saved.
			var site = new Site();

			if(resultSite.IsSuccess)
			{
				site = resultSite.Value;
			}

			var docSupprime = DocumentTransformation.DocumentListeVersDocumentSupprimeListe(doc, tiers, site.Code, true, UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId);

			// Sur un site central, il faut que la synchro GC_DOCUMENT_SUPPRIME soit synchronisée immédiatement
			if (UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
			{
				docSupprime.EtatSynchroId = EnumHelper.GetDataValue(CommonCst.EtatSynchro.SynchroImmediate);
			}
			else
			{
				docSupprime.EtatSynchroId = EnumHelper.GetDataValue(CommonCst.EtatSynchro.NonSynchronise);
			}

			// The deleted-document record is saved first, so the pending document is deleted only
			// after that save succeeds.
			if (result.IsSuccess)
			{
				result.Merge(ServiceProviderHelper<IDocumentService>.Instance.SauverDocumentSupprime(docSupprime, UIContextBase<InfosDossierUIContext>.DefaultContext.SiteId));
			}
			
			if(result.IsSuccess)
			{
				result.Merge(ServiceProviderHelper<IDocumentService>.Instance.SupprimerDocumentAttente(doc.Id));

				e.EntityView.CheckBusinessResult(result);

				// Count still includes the just-deleted document: with 3 items the list is
				// cleared, reloaded to 2 and the first made current; with 1 nothing would remain,
				// so the lookup is cancelled.
				if(e.EntityView.Items.Count > 1)
				{
					e.EntityView.Items.Clear();
					e.EntityView.LoadItems(false);
					e.EntityView.Items.MoveCurrentToFirst();
				}
				else
				{
					UICommands.Cancel.Execute();
				}
			}
		}

		#endregion
	}
}
