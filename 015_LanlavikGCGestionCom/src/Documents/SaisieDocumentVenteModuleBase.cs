using System;
using Lanlavik.Windows.Data;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente;
using Lanlavik.Windows.Users;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Contrats;
using Lanlavik.GC.GestionCom.Caissier;
using Lanlavik.GC.GestionCom.Devis;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Achats;
using Lanlavik.GC.GestionCom.Ventes;

namespace Lanlavik.GC.GestionCom.Documents
{
	/// <summary>
	/// Module de saisie de document de vente (facture, commande, devis, bon au palox)
	/// </summary>
	public class SaisieDocumentVenteModuleBase : AncSaisieDocumentModule<DocumentUI, DocumentUIView>, IStockProduit
	{
		/// <summary>
		/// Recupère le depotId de la ligne courante du document, ou Guid.Empty sinon
		/// </summary>
		public Guid CurrentItemDepotId
		{
			get
			{
				// Both the document and its current detail line must exist; with no selected line
				// the caller gets Guid.Empty rather than a null reference error.
				if (CurrentItem != null && CurrentItem.Details.CurrentItem != null)
				{
					return CurrentItem.Details.CurrentItem.DepotId;
				}
				return Guid.Empty;
			}
		}

		/// <summary>
		/// Recupère le SocieteId de la saisie, ou Guid.Empty sinon
		/// </summary>
		public Guid CurrentItemSocieteId
		{
			get
			{
				// With no document loaded the result is Guid.Empty, so callers must treat
				// Guid.Empty as "no company".
				if (CurrentItem != null)
				{
					return CurrentItem.SocieteId;
				}
				return Guid.Empty;
			}
		}

		#region constructeur

		/// <summary>
		/// Constructeur de la saisie de document de vente
		/// </summary>
		public SaisieDocumentVenteModuleBase(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
		{
			// These handlers are attached to shared view instances, so every module built adds its
			// own handler to the same events.
			DocumentUIView.DocumentUIViewInstance.SetDefaultValues += new EventHandler<Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<DocumentUI, DocumentUIView>>(DocumentUIViewInstance_SetDefaultValues);
			DocDetailUIView.DocDetailUIViewInstance.SetDefaultValues += new EventHandler<Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<DocDetailUI, DocDetailUIView>>(DocDetailUIViewInstance_SetDefaultValues);

			// Saving is routed through Enregistrement, and its result decides whether the save
			// counts as successful.
			Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
		}

		/// <summary>
		/// Demande l'initialisation d'une nouvelle ligne de document
		/// </summary>
		private void DocDetailUIViewInstance_SetDefaultValues(object sender, Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<DocDetailUI, DocDetailUIView> e)
		{
			InitialiserDocDetailUI(e.NewEntity);
		}

		/// <summary>
		/// Demande l'initialisation d'un nouveau document
		/// </summary>
		private void DocumentUIViewInstance_SetDefaultValues(object sender, Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<DocumentUI, DocumentUIView> e)
		{
			// Derived-class defaults are applied first, so the client rules run afterwards and can
			// override them.
			InitialiserDocumentUI(e.NewEntity);
			// The client rules are taken from the current document when there is one.
			if (this.CurrentItem != null && this.CurrentItem.DocumentVenteClientRules != null)
			{
				BusinessResult businessResult;
				// The business result from the client rules is discarded, so their violations
				// never block document creation.
				this.CurrentItem.DocumentVenteClientRules.InitialiserDocumentVente(e.NewEntity, out businessResult);
			}
		}

		/// <summary>
		/// Gestion de l'enregistrement
		/// </summary>
		private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
		{
			// ApresEnregistrement runs only after a successful save, never after a failed one.
			e.Success = Enregistrement();
			if (e.Success)
			{
				ApresEnregistrement();
			}
		}

		#endregion constructeur

		#region méthode

		/// <summary>
		/// Méthode d'initialisation de la saisie : doit être surchargée
		/// dans les classes dérivées à l'initialisation du module 
		/// </summary>
		public virtual void InitialiserSaisie()
		{
		}

		/// <summary>
		/// Initialisation du DocumentUI : doit être surchargée dans les classes dérivées
		/// </summary>
		/// <param name="documentUI">DocumentUI en cours d'initialisation</param>
		protected virtual void InitialiserDocumentUI(DocumentUI documentUI)
		{
		}

		/// <summary>
		/// Initialisation du DocDetailUI
		/// </summary>
		/// <param name="docDetailUI">DocDetailUI concernée</param>
		protected virtual void InitialiserDocDetailUI(DocDetailUI docDetailUI)
		{
		}

		/// <summary>
		/// Intervient après la méthode 'Enregistrement'
		/// </summary>
		protected virtual void ApresEnregistrement()
		{
		}

		/// <summary>
		/// Méthode à modifier pour préciser les colonnes à visibles ou non etc...
		/// Intervient au Init() du Module
		/// </summary>
		protected virtual void InitialisationPropViewValue()
		{
		}

		/// <summary>
		/// Méthode d'enregistrement
		/// </summary>
		protected virtual bool Enregistrement()
		{
			BusinessResult businessResult;
			// The edited copy (UpdatingEntity) is converted and sent to the service, not the
			// displayed entity.
			Document document =
				DocumentInteropServiceProxy.Instance.SauverDocument(
				DocumentUITransformation.DocumentUIVersDocument(base.CurrentItem.UpdatingEntity), out businessResult);
			if (!businessResult.IsSuccess)
			{
				// Business errors are thrown here, so the return below is reached only on success.
				ThrowBusinessResult(businessResult);
			}
			else if (document != null)
			{
				// The saved document returned by the service is copied back into the existing
				// entity, and change notifications are raised so the screen shows server-side
				// values.
				DocumentUITransformation.DocumentVersDocumentUIExistant(CurrentEntity, document);
				DocumentUIView.DocumentUIViewInstance.RaisePropertiesChanged(CurrentItem);
			}
			return businessResult.IsSuccess;
		}
		#endregion méthode
	}
}
