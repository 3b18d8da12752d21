/*
 * Backs the SSCC traceability window: from an SSCC number it asks the document service which
 * documents and document lines carry it, loads those documents with their parties and addresses,
 * loads each distinct billed and delivered client, and builds one information row per document.
 * The search runs as a view command, and a non-empty command parameter (the text typed in the
 * form) takes precedence over the bound NrSSCC value. Service failures are raised through
 * ThrowBusinessResult. When no document matches, a warning dialog is shown and the list is
 * emptied. The constructor also hooks the manager's format-state events, so the window layout is
 * saved and restored under this window's id, with no document model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.GC;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions.TracabiliteSSCC;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;
using Lanlavik.GC.GestionCom;


namespace Lanlavik.GC.GestionCom.Expeditions
{
    using Client = Lanlavik.GC.GestionCom.Tiers.Client;
    using Common = Lanlavik.GC.Common;
    using TypeDocumentEnum = Lanlavik.GC.GestionCom.Documents.DocumentCst.TypeDocumentEnum;
    /// <summary>
    /// Module de la fenetre de la traçabilité des SSCC
    /// </summary>
    public class TracabiliteSSCCModule : UICustomModule<InfosTracabiliteUI>
    {
        #region fields
        /// <summary>
        /// Captured from the first form that raises LoadFormatState; later loads keep that first
        /// value.
        /// </summary>
        private UIFormatStateManager _formatStateManager;
        /// <summary>
        /// Created once in the constructor; both format-state handlers read only its FenetreId.
        /// </summary>
        private GC.Common.EtatFenetre infosEtatFenetre;
        #endregion fields

        #region Constructeur

        /// <summary>
        /// Constructeur par défaut
        /// </summary>        
        public TracabiliteSSCCModule()
        {
            // Pour saisie métier
            this.Manager.LoadFormatState += this.Manager_LoadFormatState;
            this.Manager.SaveFormatState += this.Manager_SaveFormatState;
            // Must exist before the manager raises either event, since each handler skips its work
            // when this is null.
            infosEtatFenetre = new GC.Common.EtatFenetre() { FenetreId = Common.CommonCst.Fenetre.TracabiliteSsccForm };
        }

        private void Manager_SaveFormatState(object sender, FormatStateEventArgs e)
        {
            if (infosEtatFenetre != null)
            {
                // Stores the layout under this window's id and no document model, so one layout is
                // shared by every use of the window.
                GC.Common.EtatFenetreSaisieMetierManager.Sauver(
                    this,
                    e.MainFormatState,
                    fenetreId: infosEtatFenetre.FenetreId,
                    modeleDocumentId: null,
                    businessResult: out var businessResult);
                // A failed save surfaces as a business error instead of being silently lost.
                ThrowBusinessResult(businessResult);
            }
        }

        private void Manager_LoadFormatState(object sender, FormatStateEventArgs e)
        {
            // Only the first sender is kept, and only when it is a UIFormBase; other senders leave
            // the field null.
            if (this._formatStateManager == null)
            {
                var senderForm = sender as UIFormBase;
                if (senderForm != null)
                {
                    this._formatStateManager = senderForm.FormatStateManager;
                }
            }

            if (infosEtatFenetre != null)
            {
                // Reads back the layout saved by Manager_SaveFormatState under the same window id.
                var etat = GC.Common.EtatFenetreSaisieMetierManager.Charger(this, fenetreId: infosEtatFenetre.FenetreId, modeleDocumentId: null, businessResult: out var businessResult);
                ThrowBusinessResult(businessResult);

                // When nothing was stored, e.MainFormatState is left as it is, so the form keeps
                // its default layout.
                if (etat != null)
                {
                    e.MainFormatState = etat;
                }
            }
        }
        #endregion Constructeur

        #region Propriétés

        /// <summary>
        /// Command pour le bouton rechecher
        /// </summary>
        public ViewCommand RechercherSSCCCommand
        {
            get
            {
                return GetValue(RechercherSSCCCommandProperty);
            }
        }

        /// <summary>
        /// Command pour le bouton rechecher
        /// </summary>
        private static void RechercherSSCCCommandProperty_Execute(object sender
            , ViewCommandExecutedEventArgs<TracabiliteSSCCModule> e)
        {
            // ListeInformations
            List<InfosTracabiliteDocumentUI> informationsDocument = new List<InfosTracabiliteDocumentUI>();

            // Appel d'une méthode pour récupérer le numéro de document facturé ET le numéro de document livré
            BusinessResult businessResult;
            // on vérifie le paramètre
            string nrSSCC = string.Empty;

            // The form passes the text box content on Return; a button binding may pass nothing,
            // which falls back to the bound NrSSCC.
            var param = (string)e.Parameter;

            if (!String.IsNullOrEmpty(param))
            {
                nrSSCC = param;
            }
            else
            {
                nrSSCC = e.EntityView.NrSSCC;
            }

            // A blank number is rejected with a fatal violation before any service call.
            if (String.IsNullOrEmpty(nrSSCC))
            {
                BusinessResult _businessResult = new BusinessResult();
                _businessResult.Violations.Add(BusinessErrorKindsGestionCom.Expedition.NumeroSSCCObligatoire, BusinessViolationLevel.Fatal, BusinessErrorResGestionCom.Expedition.NumeroSSCCObligatoire);
                e.EntityView.ThrowBusinessResult(_businessResult);
                return;
            }
            else
            {
                // on déclenche une recherche
                Dictionary<Guid, Guid> docs = ServiceModel.ServiceProviderHelper<GestionCom.Documents.IDocumentService>.Instance.ObtenirDocumentParSSCC(nrSSCC.TrimStart('0'), out businessResult);
                // The lookup strips leading zeros, so "000123" and "123" find the same documents.
                // The dictionary maps each document id to the id of the line that carries the
                // SSCC.
                if (!businessResult.IsSuccess)
                {
                    e.EntityView.ThrowBusinessResult(businessResult);
                    return;
                }


                // on recherche l'existence de documents pour le numéro de SSCC saisi
                if (docs.Any())
                {
                    // Liste ListeDocumentId
                    List<Guid> listeDocumentIds = new List<Guid>();

                    // Only the keys, the document ids, are needed to load the documents.
                    foreach (KeyValuePair<Guid, Guid> pair in docs)
                    {
                        listeDocumentIds.Add(pair.Key);
                    }

                    BusinessResult _businessResult;

                    // Parties and both address kinds are loaded for the row fields, and line
                    // history is loaded for the delivery origin.
                    List<DocumentBase> documents = e.EntityView.InstanceFor(DocumentUIService.DefaultDescription).ChargerListeDocuments(
                        listeDocumentIds,
                        DocumentChargementEnum.Tiers |
                        DocumentChargementEnum.AdressesFact |
                        DocumentChargementEnum.AdressesLivr,
                        DocumentDetailChargementEnum.Historique,
                        out _businessResult);

                    e.EntityView.ThrowBusinessResult(_businessResult);


                    // Collects the billed and delivered client ids without duplicates, so a client
                    // shared by several documents is loaded once. For example, two invoices to
                    // client A, one delivered to B, give the ids A and B.
                    List<Guid> listTiersIds = new List<Guid>();

                    foreach (DocumentBase item in documents)
                    {
                        if (!listTiersIds.Contains(item.DocumentTiers.TiersId))
                        {
                            listTiersIds.Add(item.DocumentTiers.TiersId);
                        }

                        if (item.DocumentTiers.TiersLivreId.HasValue)
                        {
                            if (!listTiersIds.Contains(item.DocumentTiers.TiersLivreId.Value))
                            {
                                listTiersIds.Add(item.DocumentTiers.TiersLivreId.Value);
                            }
                        }
                    }

                    List<Client> listTiers = new List<Client>();

                    foreach (Guid tiersId in listTiersIds)
                    {
                        listTiers.Add(e.EntityView.InstanceFor(ClientUIService.DefaultDescription).DonnerElement(tiersId, out _businessResult));
                        // Errors are merged into the search result, which succeeded, so one failed
                        // load makes the whole result fail.
                        businessResult.Merge(_businessResult);
                    }

                    // Stops before the list is touched, so rows from a previous search stay
                    // visible.
                    if (!businessResult.IsSuccess)
                    {
                        e.EntityView.ThrowBusinessResult(businessResult);
                        return;
                    }

                    e.EntityView.Entity.Informations.Clear();

                    foreach (DocumentBase document in documents)
                    {
                        InfosTracabiliteDocumentUI infos = new InfosTracabiliteDocumentUI();
                        // Clients are matched from the preloaded list instead of being fetched
                        // again for each document.
                        Client clientFact = listTiers.Find(c => GuidHelper.IsEqual(c.Id, document.DocumentTiers.TiersId));
                        // Without a delivered party the delivered client stays null, and its code
                        // and name are left unset.
                        Client clientLiv = document.DocumentTiers.TiersLivreId.HasValue ? listTiers.Find(c => GuidHelper.IsEqual(c.Id, document.DocumentTiers.TiersLivreId)) : null;

                        infos.CodeClientFacture = clientFact.Code;
                        infos.NomClientFacture = clientFact.NomComplet;

                        if (clientLiv != null)
                        {
                            infos.CodeClientLivre = clientLiv.Code;
                            infos.NomClientLivre = clientLiv.NomComplet;
                        }

                        infos.AdresseFacture = document.AdresseFacturation.AdressePostale.Libelle;
                        infos.AdresseLivre = document.AdresseLivraison.AdressePostale.Libelle;

                        infos.NrDocument = document.NrDocument;

                        // The line id stored by the search for this document selects the line
                        // carrying the SSCC; its history and delivery date fill the row.
                        DocumentDetailBase detail = document.Lignes.Find(l => GuidHelper.IsEqual(l.Id, docs[document.Id]));

                        infos.DtFacturation = document.Dt.ToShortDateString();

                        // A delivery number is filled only for an invoice whose line originates
                        // from a document of type "LV"; otherwise it stays unset.
                        if (document.TypeDocument == TypeDocumentEnum.Facture && detail.DocumentDetailHistorique.OrigineTypeDoc == "LV")
                        {
                            infos.NrLivraison = detail.DocumentDetailHistorique.OrigineNrDoc;
                        }

                        infos.DtLivraison = detail.DtLivraison.ToShortDateString();

                        // The company column shows the code of the billing company's Dossier;
                        // errors are merged and raised once after the loop.
                        infos.Societe = e.EntityView.InstanceFor(GC.Common.Tiers.EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(document.SocieteId, out _businessResult).Dossier.Code;
                        businessResult.Merge(_businessResult);

                        informationsDocument.Add(infos);
                    }

                    // After ThrowBusinessResult, a failed result still returns here, so the list
                    // is replaced only when every load succeeded.
                    e.EntityView.ThrowBusinessResult(businessResult);
                    if (!businessResult.IsSuccess) return;

                    // The old rows are removed before the new ones are added, so each search
                    // replaces the list instead of appending to it.
                    e.EntityView.Informations.Clear();
                    e.EntityView.Informations.AddRangeEntity(informationsDocument);
                    return;
                }
            }

            // Reached only when the search found no document, since every other path has already
            // returned.
            DialogBox.Warning("GestionCom.Expeditions.TracabiliteSSCCForm.PasDeSSCC");

            // Clearing the list after the warning ensures no rows from an earlier SSCC remain on
            // screen.
            if (e.EntityView.Informations.Any())
                e.EntityView.Informations.Clear();
        }

        /// <summary>
        /// Informations
        /// </summary>
        public ListView<TracabiliteSSCC.InfosTracabiliteDocumentUIView> Informations
        {
            get
            {
                // Backed by InformationsProperty; the search command fills it with one view per
                // document found.
                return GetValue(InformationsProperty);
            }
        }

        /// <summary>
        /// Le numéro de SSCC à rechercher
        /// </summary>
        public string NrSSCC
        {
            get
            {
                // Bound to the form's entry field; used by the search only when the command
                // parameter is empty.
                return GetValue(NrSSCCProperty);
            }
            set
            {
                SetValue(NrSSCCProperty, value);
            }
        }
        #endregion Propriétés

        #region Propriétés statiques

        /// <summary>
        /// Command de rechecher
        /// </summary>
        public static readonly ViewCommandProperty<TracabiliteSSCCModule> RechercherSSCCCommandProperty =
        new ViewCommandProperty<TracabiliteSSCCModule>("RechercherSSCCCommand", RechercherSSCCCommandProperty_Execute);

        /// <summary>
        /// Informations
        /// </summary>
        public static readonly EntityListProperty<TracabiliteSSCCModule, InfosTracabiliteDocumentUI, TracabiliteSSCC.InfosTracabiliteDocumentUIView> InformationsProperty =
            new EntityListProperty<TracabiliteSSCCModule, InfosTracabiliteDocumentUI, TracabiliteSSCC.InfosTracabiliteDocumentUIView>("Informations");

        /// <summary>
        /// Le numéro de SSCC à rechercher
        /// </summary>
        public static readonly ViewValueProperty<TracabiliteSSCCModule, string> NrSSCCProperty =
            new ViewValueProperty<TracabiliteSSCCModule, string>("NrSSCC");

        #endregion Propriétés statiques
    }
}
