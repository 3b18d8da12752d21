/*
 * Groups two shipment-entry actions: opening the quantitative discount distribution assistant for
 * the documents selected on the current shipment, and printing parcel labels for the selected
 * colisage lines. Both actions save the current item first when it is recordable, then work on
 * data loaded through the data providers and interop service proxies. Problems are collected in a
 * BusinessResult instead of being thrown at once, and the command handlers or CheckBusinessResult
 * report them at the end. Label printing builds a RecapEditionEtiquetteInterop from the colisage
 * views, per-document summaries and unique shipment fields, then hands it to the print service in
 * a single call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;

using Lanlavik.Data;
using Lanlavik.Data.EntityDescription;
using Lanlavik.Data.EntityQuery;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.EntityDescription;
using Lanlavik.Windows.Data.EntityViews;
using Lanlavik.Windows.Data.ObjectServices;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Utils;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DataService;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UI.Dialogs;

using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.GestionCom.Controls;

using Lanlavik.GC.GestionCom.TPV;

using Lanlavik.GC.GestionCom.Interop;

using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.DocumentAttachements;
using Lanlavik.GC.GestionCom.AffectationDevise.UIEntities;
using Lanlavik.GC.GestionCom.Produits;

using Lanlavik.GC.GestionCom.Produits.UIEntities;

using Lanlavik.GC.GestionCom.Stocks;

using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;

using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.UIEntities;


using Lanlavik.GC.GestionCom.Stocks.UIEntities;

using Lanlavik.GC.GestionCom.Save;

using Lanlavik.ComponentModel;

using Lanlavik.GC.GestionCom.POSApp.Oppenheimer;
using Lanlavik.GC.GestionCom.POSApp.UIHelpers;
using Lanlavik.GC.Common.Login.UIEntityViews;
using Lanlavik.GC.GestionCom.Documents.Devises.UIEntities;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Controls.Stocks;
using Lanlavik.GC.GestionCom.Tiers.UIHelpers;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class SaisieExpeditionModule : UIItemModuleGC<ExpeditionUI, SaisieExpedition.ExpeditionUIView, ExpeditionListe, ExpeditionListeNavigationModule>, INotifySelectAllChanginOnColisage
    {
        #region Commandes

        #region Transferer la saisie

        #region Assistant Remise quantitative

        /// <summary>
        /// Méthode appelée à partir du bouton "Assistant remise quantitative" sur l'onglet écran
        /// </summary>
        public void OuvrirAssistantRemiseQuantitative()
        {
            // br is replaced by the out parameters of the service calls below, so it always
            // reflects the most recent load; errors from the checks are then added to that same
            // instance.
            BusinessResult br = new BusinessResult();
            string docComptabilisees = string.Empty;
            // Starts true and can only move to false: while it is true it takes each document's
            // EstRemiseQuantitative, and once false it stays false. Documents without
            // DocumentInformation leave it unchanged, so an empty document list keeps it true.
            bool tousDocEnRemiseQuantitative = true;
            // Only the information and tiers parts of each document are needed for the checks, so
            // detail lines are not loaded (Aucun).
            DocumentChargementEnum docChargementEnum = DocumentChargementEnum.DocInformations |
                                                       DocumentChargementEnum.DocTiers;
            DocumentDetailChargementEnum docDetailChargementEnum = DocumentDetailChargementEnum.Aucun;

            List<Guid> listeDocClientGuid = new List<Guid>();


            // The default save runs before anything is loaded, so the documents read back below
            // match what is on screen.
            if (this.CurrentItem.IsRecordable)
            {
                Manager.SaveExecutedDefault(this);
            }

            // A failure to load the price categories is thrown at once and stops the method; later
            // failures are reported through CheckBusinessResult instead.
            IEnumerable<CategorieTarifaireInterop> listeCategorieTarifaire = InstanceFor<TiersDataProvider>().CategorieTarifaireUIService.DonnerListe(out br);

            if (!br.IsSuccess)
            {
                ThrowBusinessResult(br);
                return;
            }


            // The assistant needs at least one price category for which
            // EstCategorieTarifaireRemiseQuantitative is true; without one, no document is loaded
            // and the error goes straight to the final report.
            if (listeCategorieTarifaire.IsNullOrEmpty() || listeCategorieTarifaire.Where(cat => cat.EstCategorieTarifaireRemiseQuantitative()).IsNullOrEmpty())
            {
                br.AddError((int)BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.AucuneCategorieTarifaireRemise,
                            BusinessErrorResGestionCom.RepartitionRemiseQuantitative.AucuneCategorieTarifaireRemise);
            }
            else
            {
                //récupérations des documents sélectionnés
                foreach (SelectionDocumentIdView docId in this.CurrentItem.Documents.SelectedItems)
                {
                    // The same list of ids is used both to load the documents and to fill the
                    // assistant parameter, so the assistant receives exactly the documents that
                    // were checked.
                    listeDocClientGuid.Add(docId.DocumentId);
                }

                // br is overwritten here. A failed load skips every check and the dialog, and the
                // error is reported at the end.
                List<DocumentBase> listeDocClients = InstanceFor<DocumentDataProvider>().DocumentUIService.ChargerListeDocuments(listeDocClientGuid, docChargementEnum, docDetailChargementEnum, out br);


                // With a successful result but a null list, nothing is checked, no dialog opens
                // and an empty result is reported.
                if (br.IsSuccess && listeDocClients != null)
                {
                    // Vérification mode de facturation (Tiers livré et TypeFacturation)
                    
                    Guid idTiersFacturation = Guid.Empty;
                    // Aucun marks "no billing type seen yet". A document whose own type is Aucun
                    // leaves the reference unset, so the next document supplies it.
                    DocumentCst.TypeFacturationEnum typFacturation = DocumentCst.TypeFacturationEnum.Aucun;

                    // Each document goes through three consistency checks (delivered tiers,
                    // billing type, document type) and two accumulations. Any mismatch adds an
                    // error and leaves the loop, and the checks after the loop also require
                    // br.IsSuccess.
                    foreach (var doc in listeDocClients)
                    {
                        if (br.IsSuccess && doc.DocumentTiers != null)
                        {
                            // Documents without a delivered tiers are ignored for this check. The
                            // first one found becomes the reference. Example: A and B delivered to
                            // X, then C delivered to Y, gives an error on C.
                            if (doc.DocumentTiers.TiersLivreId.HasValue)
                            {
                                if (GuidHelper.IsNullOrEmpty(idTiersFacturation))
                                {
                                    idTiersFacturation = doc.DocumentTiers.TiersLivreId.Value;
                                }
                                else
                                {
                                    if (!GuidHelper.IsEqual(idTiersFacturation, doc.DocumentTiers.TiersLivreId.Value))
                                    {
                                        br.AddError((int)BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.ModeFacturationTiersDifferent,
                                                    BusinessErrorResGestionCom.RepartitionRemiseQuantitative.ModeFacturationTiersDifferent);
                                        break;
                                    }
                                }
                            }

                        }


                        // A billing-type mismatch raises the same error code as a delivered-tiers
                        // mismatch, so the user sees one message for both cases.
                        if (br.IsSuccess && doc.DocumentInformation != null)
                        {
                            if (typFacturation == DocumentCst.TypeFacturationEnum.Aucun)
                            {
                                typFacturation = doc.DocumentInformation.TypeFacturation;
                            }
                            else
                            {
                                if (typFacturation != doc.DocumentInformation.TypeFacturation)
                                {
                                    br.AddError((int)BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.ModeFacturationTiersDifferent,
                                                BusinessErrorResGestionCom.RepartitionRemiseQuantitative.ModeFacturationTiersDifferent);
                                    break;
                                }
                            }
                        }

                        // This check is not guarded by br.IsSuccess: an ExpeditionAchat document
                        // adds its error even after another error, and stops the loop.
                        if (doc.TypeDocument == DocumentCst.TypeDocumentUtilisationPermise.ExpeditionAchat)                       
                        {
                            br.AddError((int)BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.PresenceDocumentTD,
                                        BusinessErrorResGestionCom.RepartitionRemiseQuantitative.PresenceDocumentTD);
                            break;
                        }

                        if (br.IsSuccess && doc.DocumentInformation != null)
                        {
                            if (tousDocEnRemiseQuantitative)
                            {
                                tousDocEnRemiseQuantitative = doc.DocumentInformation.EstRemiseQuantitative;
                            }

                            // Each posted document adds a line "-Type Nr" to the text, which is
                            // later passed as the parameter of the PresenceDocumentComptablilise
                            // message.
                            if (doc.DocumentInformation.EstComptabilise)
                            {
                                docComptabilisees += Environment.NewLine + "-" + doc.TypeDocument.ToString() + " " + doc.NrDocument;
                            }
                        }
                    }

                    //Tous les documents sont en remise quantitative
                    if (br.IsSuccess && tousDocEnRemiseQuantitative == true)
                    {
                        // When every document is already under quantitative discount, the
                        // assistant is not opened. This also covers a list where no document had
                        // information.
                        br.AddError((int)BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.TousDocEnRemiseQuantitative,
                        BusinessErrorResGestionCom.RepartitionRemiseQuantitative.TousDocEnRemiseQuantitative);
                    }
                    

                    // Présence documents verrouillés (comptabilisés)
                    if (br.IsSuccess && !string.IsNullOrEmpty(docComptabilisees))
                    {
                        br.AddError((int)BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.PresenceDocumentComptablilise,
                        BusinessErrorResGestionCom.RepartitionRemiseQuantitative.PresenceDocumentComptablilise, docComptabilisees);
                    }

                    
                    if (br.IsSuccess && br.IsSuccess)
                    {
                        // The assistant receives only the incoming document ids and is shown
                        // modally with an Ok button; it loads whatever else it needs itself.
                        ParamRepartitionRemiseQuantitative paramRepart = new ParamRepartitionRemiseQuantitative();
                        paramRepart.ListeDocumentEntrantId.AddRange(listeDocClientGuid);

                        UIFormProxy<SaisieAssistantRepartitionRemiseQuantitativeFormProxy>.Instance.ShowDialog(paramRepart, DialogHostButton.Ok);
                    }
                }
            }

            // Every path that reaches this point, with or without errors, is reported through
            // CheckBusinessResult.
            if (!br.IsSuccess)
            {
                CheckBusinessResult(br);
                return;
            }

            CheckBusinessResult(br);
        }


        #endregion

        #endregion

        #region Colisage
        #region Etiquettes Colis

        /// <summary>
        /// Static handler of the parcel label command: prints the selection as a non-grouped print
        /// (false) and throws any resulting error on the module instance.
        /// </summary>
        static void EtiquettesColisCommandProperty_Executed(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            BusinessResult br;
            e.EntityView.ImprimerEtiquettesColis(false, out br);
            e.EntityView.ThrowBusinessResult(br);
        }

        /// <summary>
        /// LA commande
        /// </summary>
        public ViewCommand EtiquettesColisCommand
        {
            get { return GetValue<ViewCommand>(EtiquettesColisCommandProperty); }
        }

        /// <summary>
        /// Méthode qui ne fait pas la mise à jour de la table Colisage.NUMEROIMPRESSIONETIQUETTE car elle doit
        /// être ati de partout
        /// </summary>
        private void ImprimerEtiquettesColis(bool estImpressionGroupee, out BusinessResult br)
        {
            // The colisage is re-sorted only when flagged; the flag is then cleared in every case,
            // so the next print does not sort again.
            if (_doitRafraichirTriColisage)
            {
                TrierColisage();
            }

            // on a trié donc boolean à false
            _doitRafraichirTriColisage = false;

            br = new BusinessResult();

            // This checks the module's own IsRecordable, whereas the assistant checks
            // CurrentItem.IsRecordable.
            if (this.IsRecordable)
            {
                Manager.SaveExecutedDefault(this);
            }

            // recap collects everything sent to the print service: the printed colisage, the
            // per-document summaries, the SSCC flag and the unique shipment fields.
            RecapEditionEtiquetteInterop recap = new RecapEditionEtiquetteInterop();
            ColisageUICollectionContainer container = new ColisageUICollectionContainer();

            List<ColisageUIInterop> listColInteropImpr = new List<ColisageUIInterop>();
            List<Guid> docIdsSelectionnes = new List<Guid>();

            // Nombre de colis total impirmé pour tous les docs de tous les onglets
            int nbColisImpTotalExp = 0;

            Tiers.Client clientSelectionne;


            // Set when two colisage entries of the same document have overlapping number ranges.
            // The scan then stops and no label is printed; ChevauchementNrColis is reported
            // instead.
            bool doublon = false;

            // Si au final la liste est vide, c'est qu'il n'y a rien a imprimer
            // en tout cas en totalité
            for (int i = 0; i < this.CurrentItem.ColisageUI.FilteredCount; i++)
            {
                var col = this.CurrentItem.ColisageUI.GetItemView(i);
                if (
                   // le onglet actif est l'onglet des documents sélectionnées et le col appartient aux docs sélectionnées
                    (this.CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentSelectionne && this.CurrentItem.Documents.SelectedItems.Any(doc => GuidHelper.IsEqual(doc.DocumentId, col.DocumentId)))
                   // le onglet actif est l'onglet des colis avec coché : on veut les colis cochés multi-doc
                    || (this.CurrentItem.OngletSelectionne != ExpeditionCst.OngletExpeditionSelectionne.DocumentSelectionne && col.IsSelected)
                )
                {
                    // pour l'icône de l'état des docs
                    if (!docIdsSelectionnes.Contains(col.DocumentId))
                    {
                        docIdsSelectionnes.Add(col.DocumentId);
                    }

                    // No client is passed to the conversion; it is always null here.
                    clientSelectionne = null;

                    string ssccPaletteStd = string.Empty;
                    bool faitPartiePaletteStd = false;
                    int nrPaletteStd = 0;

                    // The pallet is the first one whose details reference this colisage. Its SSCC
                    // is taken from its first identity only when identities exist, but its number
                    // comes from NrDebut, which must then hold a value.
                    if (CurrentItem.PalettisationsUI != null)
                    {
                        PalettisationUIView palStandard = CurrentItem.PalettisationsUI.FirstOrDefault(pal => pal.Details.Any(palDet => GuidHelper.IsEqual(palDet.ColisageId, col.ColisageId)));

                        if (palStandard != null && palStandard.PalettesIdentites != null && palStandard.PalettesIdentites.Count > 0)
                        {
                            ssccPaletteStd = palStandard.PalettesIdentites[0].SSCC;
                            faitPartiePaletteStd = true;
                        }

                        if (palStandard != null)
                        {
                            nrPaletteStd = palStandard.NrDebut.Value;
                        }
                    }

                    ColisageUIInterop interop = ColisageTransformation.ColisageUIEnColisageUIInterop(col.Entity, clientSelectionne, null, ssccPaletteStd);

                    // When the colisage has no substitution label, the product's complemented data
                    // is loaded and its long label is used. Product errors are merged into br, but
                    // the scan goes on.
                    if(string.IsNullOrEmpty(interop.LibSubst))
                    {
                        BusinessResult brProduit;
                        var prod = InstanceFor<ProduitBaseUIService>().DonnerProduitBaseInfosParId(col.Entity.ProduitId.Value, ProduitBaseChargementEnum.ProduitComplemente, out brProduit);

                        br.Merge(brProduit);

                        if(br.IsSuccess && prod != null && prod.ProduitComplementeInterop != null)
                        {
                            interop.LibSubst = prod.ProduitComplementeInterop.LibLong;
                        }
                    }

                    interop.FaitPartiPaletteStd = faitPartiePaletteStd;
                    interop.NrPalette = nrPaletteStd;

                    // Dans le onglet des colis cochés multi-doc ou sélections, il ne doit pas y avoir de doublon 
                    if (!listColInteropImpr.Exists(c => string.Compare(c.DocumentId, interop.DocumentId, StringComparison.OrdinalIgnoreCase) == 0 &&
                       ((c.NrDebut <= interop.NrDebut && c.NrFin >= interop.NrDebut && string.Compare(c.ColisageId, interop.ColisageId, StringComparison.OrdinalIgnoreCase) != 0) ||
                       (c.NrDebut <= interop.NrFin && c.NrFin >= interop.NrFin && string.Compare(c.ColisageId, interop.ColisageId, StringComparison.OrdinalIgnoreCase) != 0))))
                    {
                        listColInteropImpr.Add(interop);
                    }
                    else
                    {
                        doublon = true;
                        break;
                    }

                    // SSCC en masse

                    if (col.ColisIdentites != null)
                    {
                        // ColisageAvecSSCC becomes true as soon as any kept colisage has a
                        // non-empty identity, and is never reset.
                        foreach (var ident in col.ColisIdentites)
                        {
                            if (!recap.ColisageAvecSSCC && ident.Entity.EstColisIdentiteVide() == false)
                            {
                                recap.ColisageAvecSSCC = true;
                            }
                        }
                    }

                    // Only the view flagged EstPremiereLigneColisage adds its NbColis, so a
                    // colisage shown on several lines is counted once.
                    if (col.EstPremiereLigneColisage.Value)
                    {
                        nbColisImpTotalExp += col.NbColis.Value;
                    }
                }
            }

            // An overlap is reported even when other entries were already collected. An empty
            // selection gives AucunColisSelectionne instead.
            if (!doublon)
            {
                if (listColInteropImpr.Count > 0)
                {
                    // The shipment number and date must hold values at this point.
                    recap.NumeroExpedition = CurrentItem.Nr.Value;
                    recap.DateExpedition = CurrentItem.DtExpedition.Value;

                    // Chargement part in a facon d an anciene view pour faire sos select distinct
                    ChampsUniquesExpedition champsUnique = ImpressionExpeditionInteropServiceProxy.Instance.ChargerInfosChampsUnique(CurrentItem.Id, docIdsSelectionnes, out br);

                    // ConsignesExpedition is taken from the current item on screen rather than
                    // from the loaded unique fields, before they are converted for the print
                    // service.
                    if (br.IsSuccess && champsUnique != null)
                    {
                        champsUnique.ConsignesExpedition = CurrentItem.ConsignesExpedition;
                        recap.ChampsUnique = champsUnique.ChampsUniqueEnChampsUniqueInterop();
                    }

                    // One summary per document: on the documents tab, each selected document; on
                    // the ColisageANumeroter tab, each document with at least one kept entry (id
                    // compared as invariant text). No document qualifies on other tabs.
                    recap.ColisagesResume = new ColisageResumeCollectionContainer();
                    for (int i = 0; i < this.CurrentItem.Documents.FilteredCount; i++)
                    {
                        var doc = this.CurrentItem.Documents.GetItemView(i);
                        if ((this.CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentSelectionne && doc.IsSelected) ||
                            (this.CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.ColisageANumeroter && listColInteropImpr.Find(c => object.Equals(c.DocumentId, Convert.ToString(doc.DocumentId, System.Globalization.CultureInfo.InvariantCulture))) != null))
                        {
                            ColisageResumeInterop colResume = new ColisageResumeInterop();
                            colResume.CodeClient = doc.TiersLivreCode;
                            colResume.CodeSociete = doc.SocieteCode;
                            colResume.TypeDocument = doc.TypeDoc;
                            colResume.NrDocument = doc.NumeroDoc;
                            // A document without an order number gets 0.
                            colResume.NrOrdre = (doc.NrOrdre.HasValue) ? doc.NrOrdre.Value : 0;
                            colResume.NbPalette = (int)doc.NbPalettes;

                            int nbColisImprimes;

                            if (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentSelectionne)
                            {
                                // On the documents tab, the original count is the smaller of
                                // NbColis and NbColisEdition (for example 10 and 6 gives 6). The
                                // selected count is the NbColisEdition total over all selected
                                // documents.
                                colResume.NbColisOrig = (doc.NbColis > doc.NbColisEdition) ? (int)doc.NbColisEdition : (int)doc.NbColis;
                                colResume.NbColisSelect = (int)CurrentItem.Documents.SelectedItems.Sum(c => c.NbColisEdition);
                                colResume.NbColisAEditer = (int)doc.NbColisEdition;
                            }
                            else
                            {
                                // On the colis tab, the count to print is this document's kept
                                // total. The selected and original counts are both the total over
                                // all kept entries. Each of this document's entries receives the
                                // document total as NbColisTotal.
                                List<ColisageUIInterop> listeColisDocSelectionne = listColInteropImpr.Where(col => string.Compare(Convert.ToString(doc.DocumentId, System.Globalization.CultureInfo.InvariantCulture), col.DocumentId, StringComparison.OrdinalIgnoreCase) == 0).ToList();
                                if (listeColisDocSelectionne != null && listeColisDocSelectionne.Count > 0)
                                {
                                    colResume.NbColisAEditer = listeColisDocSelectionne.Sum(col => col.NbColis);
                                    colResume.NbColisSelect = listColInteropImpr.Sum(col => col.NbColis);
                                    colResume.NbColisOrig = listColInteropImpr.Sum(col => col.NbColis);
                                }

                                foreach (var l in listeColisDocSelectionne)
                                {
                                    l.NbColisTotal = listeColisDocSelectionne.Sum(c => c.NbColis);
                                }
                            }

                            nbColisImprimes = listColInteropImpr.Where(col => GuidHelper.IsEqual(new Guid(col.DocumentId), doc.DocumentId)).Sum(col => col.NbColis);

                            // On the colis tab NbColisAEditer already equals this sum, so trimming
                            // only happens on the documents tab. It then cuts the document's kept
                            // entries down to NbColisEdition, starting from the last one.
                            if (colResume.NbColisAEditer < nbColisImprimes)
                            {
                                // Example: NbColisEdition 6, entries of 4 and 5 (sum 9). The last
                                // entry drops to 2 and its NrFin drops by 3; the next pass finds
                                // sum 6 and stops. With entries of 4 and 2 and a target of 3, the
                                // last entry goes to -1 and is removed, then the 4 drops to 3.
                                while (nbColisImprimes > 0)
                                {
                                    int nbColDelMaxDocCour = listColInteropImpr.Where(col => GuidHelper.IsEqual(new Guid(col.DocumentId), doc.DocumentId)).Last().NbColis;
                                    nbColisImprimes = listColInteropImpr.Where(col => GuidHelper.IsEqual(new Guid(col.DocumentId), doc.DocumentId)).Sum(col => col.NbColis);

                                    if (nbColisImprimes == (int)doc.NbColisEdition)
                                    {
                                        break;
                                    }

                                    if (nbColisImprimes >= nbColDelMaxDocCour)
                                    {
                                        listColInteropImpr.Where(col => GuidHelper.IsEqual(new Guid(col.DocumentId), doc.DocumentId)).Last().NbColis -= (nbColisImprimes - (int)doc.NbColisEdition);
                                        listColInteropImpr.Where(col => GuidHelper.IsEqual(new Guid(col.DocumentId), doc.DocumentId)).Last().NrFin -= (nbColisImprimes - (int)doc.NbColisEdition);

                                        nbColisImprimes -= (nbColDelMaxDocCour);
                                    }

                                    // Entries reduced to zero or below are removed, so the next
                                    // pass works on the previous entry of the document.
                                    listColInteropImpr.RemoveAll(col => col.NbColis <= 0);
                                }
                            }

                            recap.ColisagesResume.Items.Add(colResume);

                            if (listColInteropImpr.Find(c => object.Equals(c.DocumentId, Convert.ToString(doc.DocumentId, System.Globalization.CultureInfo.InvariantCulture))) != null)
                            {
                                // NrColisMax is computed after trimming, so it is the number of
                                // parcels actually sent for this document.
                                colResume.NrColisMax = listColInteropImpr.Where(c => object.Equals(c.DocumentId, Convert.ToString(doc.DocumentId, System.Globalization.CultureInfo.InvariantCulture))).Sum(c => c.NbColis);
                            }
                        }
                    }

                    // The total is taken after every document has been trimmed, so it matches the
                    // entries passed to the print service.
                    recap.NombreColis = listColInteropImpr.Sum(col => col.NbColis);

                    // The final list, after filtering and trimming, goes through TraiterNrColis
                    // before being placed in the container.
                    ExpeditionUIRules.TraiterNrColis(listColInteropImpr);

                    container.Items.AddRange(listColInteropImpr);
                    recap.ColisagesUI = container;
                    // The print service receives the active tab as its data value, together with
                    // the grouped-print flag given by the caller.
                    recap.OngletOrigine = CurrentItem.OngletSelectionne.GetDataValue();
                    recap.EstImpressionGroupee = estImpressionGroupee;

                    BusinessResult brImpression;
                    bool imprimee = ImpressionExpeditionInteropServiceProxy.Instance.ImprimerEtiquetteColis(recap, out brImpression);
                    br.Merge(brImpression);

                    // When printing succeeds but the service returns false, each selected document
                    // (from the full collection, whatever the tab) that is not yet flagged gets
                    // EstEtiquetteColisEditee set to true.
                    if (br.IsSuccess && !imprimee)
                    {
                        foreach (var doc in this.CurrentItem.Documents)
                        {
                            if (doc.IsSelected == true)
                            {
                                // si l'editions des etiquette colis n'a pas ete faite
                                if (doc.EstEtiquetteColisEditee == false || doc.EstEtiquetteColisEditee == null)
                                {
                                    // S'il est pas en mode édition, on le lance pour pouvoir lever le flag de 
                                    // sauvegarde nécessaire
                                    if (!doc.IsEditing)
                                    {
                                        doc.BeginEdit();
                                    }

                                    doc.EstEtiquetteColisEditee = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    br.AddError((int)BusinessErrorKindsGestionCom.Expedition.EditionEtiquette,
                        BusinessErrorResGestionCom.Expedition.AucunColisSelectionne);
                }
            }
            else
            {
                br.AddError((int)BusinessErrorKindsGestionCom.Expedition.ChevauchementNrColis,
                    BusinessErrorResGestionCom.Expedition.ChevauchementNrColis);
            }
        }

        #endregion

        #region Etiquettes Palette

        /// <summary>
        /// Static handler of the pallet label command: prints pallet labels as a non-grouped print
        /// (false) and throws any resulting error on the module instance.
        /// </summary>
        static void EtiquettesPaletteCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            BusinessResult br;
            e.EntityView.ImprimerEtiquettePalette(false, out br);
            e.EntityView.ThrowBusinessResult(br);
        }

        /// <summary>
        /// LA commande
        /// </summary>
        public ViewCommand EtiquettesPaletteCommand
        {
            get { return GetValue<ViewCommand>(EtiquettesPaletteCommandProperty); }
        }

        #endregion

        #endregion

        #endregion
    }
}
