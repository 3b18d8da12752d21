/*
 * Keeps the in-memory operation history of the ticket being entered at the till and sends it to
 * the document service. History entries go into the shared DocHistorique list. The document gets a
 * single Creation entry. Detail lines get Annulation entries. Property changes are stored as one
 * entry per property, which is overwritten when the property changes again. Deleting the ticket
 * adds a Suppression entry and detaches the recorded entries from their document and line ids.
 * SauverHistorique stamps the document type, can purge entries that carry no information, saves,
 * and clears the list on success. The same class also exposes the customer-display visibility
 * switches and data provider accessors.
 */
namespace Lanlavik.GC.GestionCom.TPV
{
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Rules;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.ComponentModel;
    using Lanlavik.GC.Common.Contracts;
    using Lanlavik.GC.Display;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Reglements;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.Scale;
    using Lanlavik.GC.TicketCadeau;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Services.Exceptions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using Lanlavik.GC.ComptaMat.Client.UI;

    public partial class SaisieTicketModule : SaisieDocumentVenteModuleBase
    {
        #region Déclaration

        /// <summary>
        /// Only document-level meta entries receive the number; detail and property entries are
        /// left as they are.
        /// </summary>
        private static void HistoriqueOperationMettreAJourNrDocument(List<HistoriqueOperation> docHistorique, string nrDocument)
        {
            foreach (HistoriqueOperationMetaDocument unMeta in docHistorique.OfType<HistoriqueOperationMetaDocument>())
            {
                unMeta.HistoriqueDocument.DocumentNr = nrDocument;
            }
        }

        /// <summary>
        /// Makes sure the history holds a document Creation entry before other entries are attached
        /// to it, and adds one built from CurrentItem when none exists.
        /// </summary>
        private void HistoriqueOperationInitialisationTicket(List<HistoriqueOperation> docHistorique, string codeVendeur)
        {
            if (CurrentItem == null)
            {
                return;
            }

            // A Creation entry is added unless a document meta entry of type Creation is already
            // present; a list whose only document entry is a Suppression still gets one.
            bool creeNouvelleOperation = true;
            if (docHistorique == null)
            {
                docHistorique = new List<HistoriqueOperation>();
            }
            else if (docHistorique.Count > 0)
            {
                List<HistoriqueOperationMetaDocument> colDocument = docHistorique.OfType<HistoriqueOperationMetaDocument>().ToList();
                if (colDocument.Any())
                {
                    creeNouvelleOperation = !colDocument.Exists(item => item.TypeOperation == TypeHistoriqueOperationEnum.Creation);
                }
            }

            if (creeNouvelleOperation)
            {
                HistoriqueOperationMetaDocument unMeta = CurrentItem.DocumentUIVersHistoriqueOperationMetaDocument(TypeHistoriqueOperationEnum.Creation, codeVendeur);
                docHistorique.Add(unMeta);
            }
        }

        /// <summary>
        /// Appends an entry while keeping timestamps ordered, so an entry dated within one second
        /// after the last entry is pushed forward.
        /// </summary>
        private void AjouterHistoriqueOperation(HistoriqueOperation operation)
        {
            // Index of the last stored entry, not a count.
            int nbOperation = this.DocHistorique.Count - 1;
            HistoriqueOperation derniereOperationEnregistree = null;
            if (nbOperation > 0)
            {
                derniereOperationEnregistree = this.DocHistorique.ElementAt(nbOperation);
                // Example: last entry at 10:00:00 and new entry at 10:00:00.4; since 10:00:00 >=
                // 09:59:59.4, the new entry is re-dated 10:00:01. A new entry at 10:00:01.5 keeps
                // its own time.
                if (derniereOperationEnregistree.DateHeure >= operation.DateHeure.AddSeconds(-1))
                {
                    operation.DateHeure = derniereOperationEnregistree.DateHeure.AddSeconds(1);
                }
            }

            this.DocHistorique.Add(operation);
        }

        /// <summary>
        /// Records the deletion of the ticket in the history and then clears the document and line
        /// identifiers held by the recorded entries.
        /// </summary>
        private void HistoriqueOperationSuppression(DocumentUIView documentUiView)
        {
            if (documentUiView == null)
            {
                return;
            }

            // With no history and no detail lines, there is nothing to trace, so no deletion entry
            // is written.
            if (!DocHistorique.Any() && !this.UpdatingEntity.CurrentItem.Details.Any())
            {
                return;
            }

            // The Creation entry must exist first so that the history shows both the creation and
            // the deletion of the document.
            HistoriqueOperationInitialisationTicket(DocHistorique, VendeurCourant.Code);
            // A line still being added is traced as cancelled before the document deletion is
            // recorded.
            if (CurrentItem != null && CurrentItem.Details != null && CurrentItem.Details.CurrentItem != null && CurrentItem.Details.CurrentItem.IsAdding)
            {
                DocDetailUIView_HistoriqueOperationTracee(CurrentItem.Details.CurrentItem, null);
            }

            // indique que le doc a été supprimé
            AjouterHistoriqueOperation(documentUiView.DocumentUIVersHistoriqueOperationMetaDocument(TypeHistoriqueOperationEnum.Suppression, VendeurCourant.Code));

            // enlève les liens
            foreach (HistoriqueOperationMetaDocument unMetaDoc in this.DocHistorique.OfType<HistoriqueOperationMetaDocument>().Where(dfm => dfm.TypeOperation == TypeHistoriqueOperationEnum.Creation))
            {
                // Only Creation entries are cleared; the Suppression entry just added keeps its
                // identifiers.
                unMetaDoc.HistoriqueDocument.DocumentId = Guid.Empty;
                unMetaDoc.HistoriqueDocument.DocumentNr = null;
            }

            // Every detail meta entry loses its line id, including the Annulation entries added
            // above.
            foreach (HistoriqueOperationMetaDocDetail unMetaDocDetail in this.DocHistorique.OfType<HistoriqueOperationMetaDocDetail>())
            {
                unMetaDocDetail.HistoriqueDocDetail.DocDetailId = Guid.Empty;
            }
        }

        /// <summary>
        /// Only events raised by a DocumentUIView are recorded; other senders are ignored.
        /// </summary>
        private void AjouteChangementProprieteDocument(object sender, List<HistoriqueOperation> docHistorique, ProprieteDocumentEnum propriete, string valeur)
        {
            if (!(sender is DocumentUIView))
            {
                return;
            }

            this.AjouteChangementProprieteDocument(docHistorique, propriete, valeur);
        }

        /// <summary>
        /// Records a document-level property change, keeping one entry per property that is linked
        /// to the document Creation entry.
        /// </summary>
        private void AjouteChangementProprieteDocument(List<HistoriqueOperation> docHistorique, ProprieteDocumentEnum propriete, string valeur)
        {
            if (docHistorique == null || docHistorique.Count == 0)
            {
                return;
            }

            // Nothing is recorded until at least one detail-line entry exists in the history.
            if (!docHistorique.OfType<HistoriqueOperationMetaDocDetail>().Any())
            {
                return;
            }

            // C'est juste normalement juste pour les docs détails
            this.HistoriqueOperationInitialisationTicket(docHistorique, this.VendeurCourant.Code);

            // This can still be empty after the initialisation call, because that call returns
            // without adding anything when CurrentItem is null.
            IEnumerable<HistoriqueOperationMetaDocument> colMetaDocument = docHistorique.OfType<HistoriqueOperationMetaDocument>();
            if (!colMetaDocument.Any())
            {
                return;
            }

            HistoriqueOperationMetaDocument unMeta = colMetaDocument.FirstOrDefault(item => item.TypeOperation == TypeHistoriqueOperationEnum.Creation);
            if (unMeta == null)
            {
                return;
            }

            IEnumerable<HistoriqueOperationSurProprieteDocument> colProp = docHistorique.OfType<HistoriqueOperationSurProprieteDocument>();
            HistoriqueOperationSurProprieteDocument operationProp = null;
            if (colProp.Any())
            {
                // An existing entry matches when it belongs to the same Creation entry (EtatId
                // equals HistoriqueDocument.Id) and concerns the same property.
                operationProp = colProp.FirstOrDefault(item => object.Equals(item.EtatId, unMeta.HistoriqueDocument.Id) && object.Equals(item.Propriete, propriete));
            }

            // Example: setting the same property twice, first to "A" then to "B", leaves a single
            // entry with value "B" and the time of the second change.
            if (operationProp != null)
            {
                operationProp.DateHeure = DateTime.Now;
                operationProp.Valeur = valeur;
            }
            else
            {
                operationProp = new HistoriqueOperationSurProprieteDocument
                {
                    CodeUtilisateur = VendeurCourant.Code,
                    DateHeure = DateTime.Now,
                    EtatId = unMeta.HistoriqueDocument.Id,
                    Id = Guid.NewGuid(),
                    Propriete = propriete,
                    TypeOperation = TypeHistoriqueOperationEnum.Modification,
                    Valeur = valeur,
                };

                docHistorique.Add(operationProp);
            }
        }

        /// <summary>
        /// Records a property change on a detail line, but only for a line that already has a meta
        /// entry in the history, matched on its line id.
        /// </summary>
        private void AjouteChangementProprieteDocDetail(object sender, List<HistoriqueOperation> docHistorique, ProprieteDocDetailEnum propriete, string valeur)
        {
            DocDetailUIView laViewDocDetail = sender as DocDetailUIView;
            if (laViewDocDetail == null)
            {
                return;
            }

            if (docHistorique == null || docHistorique.Count == 0)
            {
                return;
            }

            IEnumerable<HistoriqueOperationMetaDocDetail> colMetaDocDetail = docHistorique.OfType<HistoriqueOperationMetaDocDetail>();
            if (!colMetaDocDetail.Any())
            {
                return;
            }

            // Lines with no recorded meta entry, such as ordinary lines with no cancellation
            // traced, return here and their changes are not recorded.
            HistoriqueOperationMetaDocDetail unMeta = colMetaDocDetail.FirstOrDefault(item => GuidHelper.IsEqual(item.HistoriqueDocDetail.DocDetailId, laViewDocDetail.Id));
            if (unMeta == null)
            {
                return;
            }

            IEnumerable<HistoriqueOperationSurProprieteDocDetail> colProp = docHistorique.OfType<HistoriqueOperationSurProprieteDocDetail>();
            HistoriqueOperationSurProprieteDocDetail operationProp = null;
            if (colProp.Any())
            {
                operationProp = colProp.FirstOrDefault(item => object.Equals(item.EtatId, unMeta.HistoriqueDocDetail.Id) && object.Equals(item.Propriete, propriete));
            }

            // An existing entry for the same line entry and property is updated in place instead
            // of being duplicated.
            if (operationProp != null)
            {
                operationProp.DateHeure = DateTime.Now;
                operationProp.Valeur = valeur;
            }
            else
            {
                // The document Creation entry is only ensured when a new property entry is
                // created.
                this.HistoriqueOperationInitialisationTicket(docHistorique, this.VendeurCourant.Code);

                operationProp = new HistoriqueOperationSurProprieteDocDetail
                {
                    CodeUtilisateur = this.VendeurCourant.Code,
                    DateHeure = DateTime.Now,
                    EtatId = unMeta.HistoriqueDocDetail.Id,
                    Id = Guid.NewGuid(),
                    Propriete = propriete,
                    TypeOperation = TypeHistoriqueOperationEnum.Modification,
                    Valeur = valeur,
                };

                docHistorique.Add(operationProp);
            }
        }

        /// <summary>
        /// Initialise le statut de synchro pour l'historique du document correspondant au site courant.
        /// </summary>
        private static CommonCst.EtatSynchro EtatSynchroId
        {
            // Site when the folder runs on a central site, Caisse otherwise; SauverHistorique
            // passes it to the service with the history.
            get
            {
                return InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral ? CommonCst.EtatSynchro.Site : CommonCst.EtatSynchro.Caisse;
            }
        }

        #endregion Gestion de l'hisorique d'opération

        #region affichage client

        /// <summary>
        /// Both visibility properties below depend on this value: the total button is shown when
        /// the customer display is used, and the total text block is shown otherwise, so exactly
        /// one of them is visible.
        /// </summary>
        public bool UtiliseAfficheurClient
        {
            get { return this.GetValue(UtiliseAfficheurClientProperty); }
            set { this.SetValue(UtiliseAfficheurClientProperty, value); }
        }

        [DependOn("UtiliseAfficheurClient")]
        public Visibility VisibiliteBoutonAfficherTotal
        {
            get
            {
                if (UtiliseAfficheurClient)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        [DependOn("UtiliseAfficheurClient")]
        public Visibility VisibiliteTextBlockTotal
        {
            get
            {
                if (!UtiliseAfficheurClient)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        #endregion affichage client

        /// <summary>
        /// Each provider accessor asks InstanceFor for the instance matching the provider's
        /// DefaultDescription.
        /// </summary>
        public ProduitDataProvider ProduitDataProvider
        {
            get { return this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription); }
        }

        public ReglementDataProvider ReglementDataProvider
        {
            get { return this.InstanceFor<ReglementDataProvider>(ReglementDataProvider.DefaultDescription); }
        }

        public ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get { return this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription); }
        }

        private GestionComDataProvider GestionComDataProvider
        {
            get { return this.InstanceFor<GestionComDataProvider>(GestionComDataProvider.DefaultDescription); }
        }

        /// <summary>
        /// A failed display result opens the modal that turns the display off. The call is queued
        /// on the current thread's dispatcher, so it runs after the caller has returned.
        /// </summary>
        private void ControlerResultatAfficheur(BusinessResult br)
        {
            if (!br.IsSuccess)
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                    {
                        OuvrirModaleDesactiverAfficheur(br);
                    }));
            }
        }

        #region Historique Operations

        /// <summary>
        /// The list has no setter. Every history method here adds to it or changes it in place, and
        /// it is emptied only after a successful save.
        /// </summary>
        public List<HistoriqueOperation> DocHistorique
        {
            get { return this.GetValue(DocHistoriqueProperty); }
        }

        #region Event

        /// <summary>
        /// Traces the cancellation of a detail line that has a product. The deletion path also
        /// calls it directly with null event arguments.
        /// </summary>
        private void DocDetailUIView_HistoriqueOperationTracee(object sender, EventArgs e)
        {
            if (CurrentItem == null)
            {
                return;
            }

            DocDetailUIView docDetailEmetteur = sender as DocDetailUIView;
            if (docDetailEmetteur != null && docDetailEmetteur.ProduitUtilise != null)
            {
                List<HistoriqueOperationMetaDocDetail> listeOperation = this.DocHistorique.OfType<HistoriqueOperationMetaDocDetail>().ToList();
                bool creeNouvelleOperation = true;
                if (listeOperation.Count > 0)
                {
                    // At most one Annulation entry is kept per line id, so a second notification
                    // for the same line adds nothing.
                    creeNouvelleOperation = !listeOperation.Exists(item => GuidHelper.IsEqual(item.HistoriqueDocDetail.DocDetailId, docDetailEmetteur.Id) && item.TypeOperation == TypeHistoriqueOperationEnum.Annulation);
                }

                if (creeNouvelleOperation && VendeurCourant != null)
                {
                    // The document Creation entry is ensured before the line entry is appended.
                    HistoriqueOperationInitialisationTicket(this.DocHistorique, this.VendeurCourant.Code);
                    this.DocHistorique.Add(docDetailEmetteur.DocDetailUIVersHistoriqueOperationMetaDocDetail(TypeHistoriqueOperationEnum.Annulation, this.VendeurCourant.Code));
                }
            }
        }

        #endregion

        #region Méthode

        /// <summary>
        /// Saves the history through IDocumentService and returns the service result;
        /// RenouvelerSession runs whatever the outcome.
        /// </summary>
        public BusinessResult SauverHistorique(bool avecPurgeHistorique)
        {
            BusinessResult br = new BusinessResult();
            // CurrentItem supplies the document type for every document meta entry before the
            // save.
            foreach (HistoriqueOperationMetaDocument unMetaDocument in this.DocHistorique.OfType<HistoriqueOperationMetaDocument>())
            {
                unMetaDocument.HistoriqueDocument.TypeDocument = CurrentItem.TypeDocument;
            }

            // The purge can reduce the list to nothing, and in that case the service is not
            // called.
            if (avecPurgeHistorique)
            {
                // Purger l'historique qui ne sont pas nécessaire
                List<HistoriqueOperation> docPurgerHistorique = PurgerHistorique(this.DocHistorique);
                if (docPurgerHistorique.Count > 0)
                {
                    br = ServiceProviderHelper<IDocumentService>.Instance.SauverHistoriqueOperationDocument(docPurgerHistorique, SocieteId, this.SiteCaisseId, EtatSynchroId);
                }
            }
            else if (this.DocHistorique.Count > 0)
            {
                br = ServiceProviderHelper<IDocumentService>.Instance.SauverHistoriqueOperationDocument(this.DocHistorique, SocieteId, this.SiteCaisseId, EtatSynchroId);
            }

            // On success the whole DocHistorique is cleared, including entries the purge left out
            // of the save.
            if (br.IsSuccess)
            {
                this.DocHistorique.Clear();
            }

            RenouvelerSession();

            return br;
        }

        /// <summary>
        /// Enlève les infos inutiles de l'historique suite à une annulation de ticket
        /// </summary>
        /// <param name="docHistorique"></param>
        /// <returns></returns>
        private static List<HistoriqueOperation> PurgerHistorique(List<HistoriqueOperation> docHistorique)
        {
            // Builds the list of entries to save. Detail entries are filtered first, then document
            // entries are kept depending on what remains, and property entries are always kept.
            List<HistoriqueOperation> listeAGarder = new List<HistoriqueOperation>();
            //On garde si
            //1 - Si un nouveau doc total a été créé
            //2 - Si il reste des docs detail
            //3 - Si il on garde aussi les opération créer mais supprimer sauf si suppression de doc

            List<HistoriqueOperationMetaDocument> docMetaOperation = docHistorique.OfType<HistoriqueOperationMetaDocument>().ToList();
            List<HistoriqueOperationMetaDocDetail> docDetailMetaOperation = docHistorique.OfType<HistoriqueOperationMetaDocDetail>().ToList();
            List<HistoriqueOperationSurProprieteDocument> docProprieteOperation = docHistorique.OfType<HistoriqueOperationSurProprieteDocument>().ToList();
            List<HistoriqueOperationSurProprieteDocDetail> docDetailProprieteOperation = docHistorique.OfType<HistoriqueOperationSurProprieteDocDetail>().ToList();


            // Reset at the end of every iteration so that one line's decision does not carry over
            // to the next.
            bool garder = false;

            // With at most one document entry, non-Annulation line entries are kept. An Annulation
            // entry is kept only if its line has a property change or another meta entry with the
            // same line id.
            if (docMetaOperation.Count <= 1)
            {// annulé un doc n'est pas fait
                foreach (HistoriqueOperationMetaDocDetail uneOpe in docDetailMetaOperation)
                {
                    // Si une création est supprimée, on enlève tous les actions autour de ce doc détail
                    if (uneOpe.TypeOperation == TypeHistoriqueOperationEnum.Annulation)
                    {
                        if (docDetailProprieteOperation.Exists(item => GuidHelper.IsEqual(item.EtatId, uneOpe.HistoriqueDocDetail.Id)))
                        {
                            garder = true;
                        }

                        // More than one meta entry for the same line id means the cancellation is
                        // part of a longer trail for that line, so it is kept.
                        if (docDetailMetaOperation.Count(item => GuidHelper.IsEqual(item.HistoriqueDocDetail.DocDetailId, uneOpe.HistoriqueDocDetail.DocDetailId)) > 1)
                        {
                            garder = true;
                        }
                    }
                    else
                    {
                        garder = true;
                    }

                    if (garder)
                    {
                        listeAGarder.Add(uneOpe);
                    }

                    garder = false;
                }
            }
            else
            {
                // With several document entries, for example a Creation and a Suppression, every
                // line entry is kept.
                listeAGarder.AddRange(docDetailMetaOperation);
            }

            // Example: a history holding a Creation entry and a single Annulation line entry with
            // no property changes drops the line entry in the loop. Nothing matches here, and the
            // next test fails because the lone entry is a Creation, so the result is empty and
            // nothing is saved.
            if (docMetaOperation.Count > 1 || docDetailProprieteOperation.Count > 0 ||  docProprieteOperation.Count > 0 || listeAGarder.Count > 0)
            {
                // Au moins une action sur doc, ou une action avec date originel
                listeAGarder.AddRange(docMetaOperation);
            }
            else if (docMetaOperation.Count == 1 && docMetaOperation.First().TypeOperation != TypeHistoriqueOperationEnum.Creation)
            {
                // Action non locale
                listeAGarder.AddRange(docMetaOperation);
            }

            // Property entries are kept without filtering, after the meta entries.
            if (docDetailProprieteOperation.Count != 0)
            {
                listeAGarder.AddRange(docDetailProprieteOperation);
            }
            if (docProprieteOperation.Count != 0)
            {
                listeAGarder.AddRange(docProprieteOperation);
            }

            return listeAGarder;
        }

        #endregion

        #endregion
    }
}
