/*
 * Recalculates the shipping cost of selected shipment documents when the diesel surcharge that
 * applies to the shipping month differs from the one for their delivery month.
 * MettreAJourFraisPort loads packaging definitions and shipping parameters. It then calls
 * PresenceDocumentNecessitantRecalculFraisPort to pick the documents concerned and asks the user
 * to confirm. For each confirmed document it reloads the carrier, matches a geographic zone,
 * computes the quantity in the carrier's unit, takes the port VAT rate from DonnerTVAPort, and
 * prices the shipment through OptimisationFraisPortRules. The new amounts are sent in one batch,
 * and failures are reported through MessageErreurMajFraisPort and a warning listing the documents
 * left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Entities;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Entities.Compta;
using Lanlavik.GC.GestionCom.Entities.Expeditions;
using Lanlavik.GC.GestionCom.Entities.Requetes;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Transport;
using Lanlavik.InfoProviders.Core;
using Lanlavik.Resources;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIItems;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Requetes;
using System.Runtime.InteropServices;


namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class SaisieExpeditionModule : UIItemModuleGC<ExpeditionUI, SaisieExpedition.ExpeditionUIView, ExpeditionListe,
        ExpeditionListeNavigationModule>, INotifySelectAllChanginOnColisage
    {
        /// <summary>
        /// Met à jour les documents où il y avait une anomalie des frais de port
        /// </summary>
        /// <param name="listeDocumentSelectionne"></param>
        /// <param name="dtExpedition"></param>
        public void MettreAJourFraisPort(List<SelectionDocumentId> listeDocumentSelectionne, DateTime dtExpedition)
        {
            // Shared result for the whole operation. Later calls reassign it, so the final
            // CheckBusinessResult reports whichever result was assigned last.
            BusinessResult br;
            // One entry per document whose new port cost was computed. They are all sent together
            // once the loop ends.
            var fraisPortsRecalcules = new List<DocumentFraisPort>();
            // Despite its name, this collects the numbers of every document that could not be
            // updated: no matching zone, no tariffs, or a zero shipping quantity.
            var messageErreurNonTrouveTVA = new List<string>();

            BusinessResult brbr;
            // Packaging definitions and shipping parameters are loaded once here. They are passed
            // both to the detection step and to every per-document quantity calculation.
            var listeConditionnement =
                InstanceFor<ProduitDataProvider>().ConditionnementUIService.DonnerListe(out br).ToList();
            var paramExpedition = InstanceFor<ParamExpedUIService>().DonnerElement(out brbr);
            br.Merge(brbr);
            // The detection step only returns documents that still need recalculation. If it finds
            // none, or any load failed, no dialog is shown and the method goes straight to the
            // final check.
            var documentRecalculationFdpRequis = PresenceDocumentNecessitantRecalculFraisPort(listeDocumentSelectionne,
                dtExpedition, listeConditionnement, paramExpedition,
                out var brRecalcul);
            br.Merge(brRecalcul);

            if (br.IsSuccess && !documentRecalculationFdpRequis.IsNullOrEmpty())
            {
                var documentsDevantEtreRecalculer = "";
                foreach (var document in documentRecalculationFdpRequis)
                {
                    // Builds the confirmation text with one line per document, for example a line
                    // break, "-", the document type, a space, then the number.
                    documentsDevantEtreRecalculer += "\r\n-" + document.TypeDocument + " " + document.NrDocument;
                }

                if (
                    DialogBox.Confirm(ApplicationResources.Instance.GetStringByLanguage(
                        BusinessErrorResGestionCom.Transporteur.DocumentARecalculer,
                        CultureInfo.CurrentUICulture, documentsDevantEtreRecalculer)) ==
                    System.Windows.MessageBoxResult.OK)
                {
                    // Pending edits on the current shipment are saved before the documents are
                    // rewritten. Unsaved on-screen changes would otherwise sit beside documents
                    // updated behind them.
                    if (CurrentItem.IsRecordable)
                        Manager.SaveExecutedDefault(this);

                    // Packing for all documents is loaded once. Documents without stored packing
                    // fall back to the packing rows of the shipment being edited.
                    var listeColisage = DonnerListeColisagePourListeDocumentsIds(documentRecalculationFdpRequis);

                    foreach (var document in documentRecalculationFdpRequis)
                    {
                        // The carrier is reloaded one by one with its shipping-cost data.
                        // TransporteurId.Value is safe here because detection only keeps documents
                        // whose carrier id has a value.
                        var transporteurExpedition = InstanceFor<TiersDataProvider>().TransporteurExpeditionUIService
                            .ChargerTransporteurExpeditionParIdSuivantInfos(document.DocumentTiers.TransporteurId.Value,
                                TiersCst.TransporteurChargementEnum.FraisPort, out br);
                        if (transporteurExpedition != null)
                        {
                            // Takes the first zone whose code accepts the delivery postal code.
                            // The match rule belongs to AdressePostaleRules.
                            var zoneGeographique = transporteurExpedition.FraisPort.ListeZoneGeographique.Find(
                                zone => AdressePostaleRules.EstCodePostalTransporteurValide(
                                    document.AdresseLivraison.AdressePostale.CodePostal,
                                    zone.Code));
                            // A zone without any tariff rows counts as no zone. The document then
                            // goes into the not-updated list in the else branch.
                            if (zoneGeographique != null &&
                                !zoneGeographique.ListeTarifZoneGeographique.IsNullOrEmpty())
                            {
                                //Recalcul les frais de port
                                var documentFraisPort = new DocumentFraisPort();
                                documentFraisPort.CodeTransporteur = transporteurExpedition.Code;
                                documentFraisPort.DocumentId = document.Id;
                                // The document's port type is converted to the shipping enum and
                                // later passed to the tariff calculation.
                                documentFraisPort.TypePort = document.DocumentSynthese.TypePort.GetValueOfEnum<ExpeditionCst.TypePortEnum>();
                                // The quantity is computed for a one-document list, so the price
                                // reflects this document alone and not the whole selection.
                                var quantiteUniteExpedition = OptimisationFraisPortRules.DonnerUniteExpedition(
                                    new List<DocumentBase>()
                                    {
                                        document
                                    },
                                    listeConditionnement,
                                    paramExpedition,
                                    listeColisage, transporteurExpedition.FraisPort.Unite,
                                    transporteurExpedition.Id).Quantite;
                                // With no quantity in the carrier's unit the cost cannot be
                                // spread per unit, so the document is reported as not updated.
                                if (quantiteUniteExpedition == 0)
                                {
                                    // continue skips the rest of the pricing, so no
                                    // DocumentFraisPort is added for this document.
                                    messageErreurNonTrouveTVA.Add(document.NrDocument);
                                    continue;
                                }
                                //Tva Port
                                var tauxPort = 0.0;
                                // When the VAT lookup fails or returns nothing, the rate stays 0.0
                                // and pricing still goes ahead.
                                var tva = DonnerTVAPort(document, out br);
                                if (br.IsSuccess && tva != null)
                                    tauxPort = tva.Taux;

                                var typeUniteTransport = transporteurExpedition.FraisPort.Unite;

                                double tauxTaxeGazole = 0;

                                // Diesel surcharge entries are keyed on the first day of a month.
                                // A shipment on the 17th is therefore looked up with the 1st of
                                // that same month.
                                var dtPremierJourMois = new DateTime(dtExpedition.Year, dtExpedition.Month, 1);

                                var taxeGazole =
                                    transporteurExpedition.FraisPort.ListeTaxesGazole.Find(
                                        taxe => taxe.DateDebut.IsEqualTo(dtPremierJourMois));
                                // The stored rate is a percentage turned into a fraction here, so
                                // 12.5 becomes 0.125.
                                if (taxeGazole != null)
                                    tauxTaxeGazole = taxeGazole.Taux / 100;

                                var resultatOptimisationFraisPort = OptimisationFraisPortRules
                                    .DonnerTarifPourLeTransporteur(transporteurExpedition, zoneGeographique,
                                        quantiteUniteExpedition,
                                        tauxTaxeGazole,
                                        tauxPort,
                                        document.DocumentSynthese.TypePort.GetValueOfEnum<ExpeditionCst.TypePortEnum>(),
                                        typeUniteTransport,
                                        CultureInfo.CurrentUICulture);
                                // When the tariff calculation returns null, the HT and TTC amounts
                                // are left unset, but the entry is still added below.
                                if (resultatOptimisationFraisPort != null)
                                {
                                    documentFraisPort.PortHT = resultatOptimisationFraisPort.TotalHT;
                                    documentFraisPort.PortTTC = resultatOptimisationFraisPort.TotalTTC;
                                }

                                fraisPortsRecalcules.Add(documentFraisPort);
                            }
                            else
                            {
                                messageErreurNonTrouveTVA.Add(document.NrDocument);
                            }
                        }
                    }

                    // A single call updates every recalculated document. Its result is then shown
                    // through MessageErreurMajFraisPort.
                    DocumentInteropUIManagerProxy.Instance.MajFraisPortDocument(fraisPortsRecalcules, true, out br);
                    MessageErreurMajFraisPort(br);

                    if (!messageErreurNonTrouveTVA.IsNullOrEmpty())
                    {
                        // The singular or plural header is picked by how many documents failed.
                        // Each non-empty number is then appended on its own bullet line.
                        var messageErreur = messageErreurNonTrouveTVA.Count == 1
                            ? ApplicationResources.Instance.GetString(
                                "GestionCom.Expeditions.Erreur.Expedition.DocumentNonMisAJourFraisDePort")
                            : ApplicationResources.Instance.GetString(
                                "GestionCom.Expeditions.Erreur.Expedition.DocumentsNonMisAJourFraisDePort");

                        foreach (var documentNonMaj in messageErreurNonTrouveTVA)
                        {
                            if (!documentNonMaj.IsNullOrEmpty())
                                messageErreur += "\r\n -" + documentNonMaj;
                        }

                        DialogBox.Warning(messageErreur);
                    }
                }
            }

            // Reports the result still held in br after the last call that assigned it.
            CheckBusinessResult(br);
        }

        /// <summary>
        /// Returns the packing for the given documents. It uses stored packing from the expedition
        /// service and, for any document without stored packing, adds the current shipment's
        /// on-screen packing rows converted to Colisage.
        /// </summary>
        private List<Colisage> DonnerListeColisagePourListeDocumentsIds(List<DocumentBase> listeDocument)
        {
            var listeColisage = new List<Colisage>();
            var listeDocumentId = new List<Guid>();

            foreach (var document in listeDocument)
            {
                listeDocumentId.Add(document.Id);
            }

            // With no documents, the empty list created above is returned without calling the
            // service.
            if (listeDocumentId.Count > 0)
            {
                List<ColisageUI> listeColisageUI;
                listeColisage = ServiceProviderHelper<IExpeditionService>.Instance
                    .ChargerListeColisageSuivantDocuments(listeDocumentId, out var brRecupColisage);
                // On-screen packing is only added when the service call succeeded and returned at
                // least one row. Otherwise the service's list is returned as it came back.
                if (CheckBusinessResult(brRecupColisage) && !listeColisage.IsNullOrEmpty())
                {
                    foreach (var id in listeDocumentId)
                    {
                        // Example: for documents A and B where only A has stored packing, B's
                        // ColisageUI rows from CurrentEntity are converted and appended.
                        if (listeColisage.Find(colisage => colisage.DocumentId.IsEqual(id)) == null)
                        {
                            listeColisageUI = CurrentEntity.ColisageUI.FindAll(unColisage =>
                                unColisage.DocumentId.IsEqual(id));
                            if (listeColisageUI != null)
                            {
                                listeColisage.AddRange(ColisageTransformation.ColisageUIEnColisage(listeColisageUI));
                            }
                        }
                    }
                }
            }

            return listeColisage;
        }

        /// <summary>
        /// On success it flags that modified documents must be processed. On failure it turns the
        /// first violation's semicolon-separated message into a bulleted error and shows it.
        /// </summary>
        private void MessageErreurMajFraisPort(BusinessResult br)
        {
            if (br.IsSuccess)
            {
                DoitTraiterDocumentsModifies = true;
            }
            else
            {
                // Only the first violation is read. If its message is null, nothing is shown.
                if (br.Violations[0].Message != null)
                {
                    // For example, "D1;D2;" becomes "\r\n -D1\r\n -D2", and the empty piece after
                    // the last semicolon is dropped.
                    var messageTravaille = new List<string>(
                        br.Violations[0].Message.Split(';'));
                    var message = "";
                    foreach (var unMessage in messageTravaille)
                    {
                        if (!unMessage.IsNullOrEmpty())
                        {
                            message += "\r\n -" + unMessage;
                        }
                    }

                    // This reassigns the local parameter only, so the caller's result object is
                    // left unchanged.
                    br = new BusinessResult();
                    br.AddError(BusinessErrorKindsGestionCom.OptimisationFraisPort.DocumentsEnErreur,
                        BusinessErrorResGestionCom.OptimisationFraisPort.ErreurMajDocument, message);
                    CheckBusinessResult(br);
                }
            }
        }

        /// <summary>
        /// Test si l'un des documents sélectionnés, a besoin d'un recalcul des frais de port
        /// </summary>
        /// <param name="listeDocumentSelectionne"></param>
        /// <param name="dtExpedition"></param>
        /// <param name="br"></param>
        public List<DocumentBase> PresenceDocumentNecessitantRecalculFraisPort(
            List<SelectionDocumentId> listeDocumentSelectionne, DateTime dtExpedition,
            List<Conditionnement> listeConditionnement, ParamExped parametreExpedition,
            out BusinessResult br)
        {
            // Filled only with documents that pass every check below, in their load order.
            var documentsARecalculer = new List<DocumentBase>();

            // Asks for the tiers and synthesis parts of each document, which hold the carrier id
            // and the port lines that the checks below read.
            var typeChargementDocument = DocumentChargementEnum.Tiers | DocumentChargementEnum.SyntheseStock;
            var detailChargementDocument = DocumentDetailChargementEnum.Tiers | DocumentDetailChargementEnum.Synthese;

            var listeDocumentIds = new List<Guid>();
            foreach (var selectionDocumentId in listeDocumentSelectionne)
            {
                // Only rows flagged as document lines contribute ids. Other selection rows are
                // ignored.
                if (selectionDocumentId.EstLigneSelectionneeDocument)
                    listeDocumentIds.Add(selectionDocumentId.DocumentId);
            }

            var listeDocuments =
                InstanceFor<DocumentDataProvider>().DocumentUIService.ChargerListeDocuments(listeDocumentIds,
                    typeChargementDocument, detailChargementDocument,
                    out br);

            // Chargement du transporteur en batch pour éviter les doublons de requêtes
            var listeTransporteurId = new List<Guid>();
            // Collects each distinct, non-empty carrier id so that all carriers load in a single
            // call rather than once per document.
            foreach (var unDocument in listeDocuments)
            {
                if (unDocument.DocumentTiers != null)
                {
                    if (unDocument.DocumentTiers.TransporteurId.HasValue)
                    {
                        if (!unDocument.DocumentTiers.TransporteurId.Value.IsNullOrEmpty())
                        {
                            if (!listeTransporteurId.Contains(unDocument.DocumentTiers.TransporteurId.Value))
                            {
                                listeTransporteurId.Add(unDocument.DocumentTiers.TransporteurId.Value);
                            }
                        }
                    }
                }
            }

            var listeTransporteurExpedition = InstanceFor<TiersDataProvider>()
                .TransporteurExpeditionUIService.ChargerListeTransporteurExpeditionParIdSuivantInfos(
                    listeTransporteurId, TiersCst.TransporteurChargementEnum.FraisPort, out var brTransporteur);
            br.Merge(brTransporteur);

            // The id list is rebuilt from the documents that actually loaded, so packing is
            // requested only for those.
            listeDocumentIds.Clear();
            foreach (var document in listeDocuments)
            {
                listeDocumentIds.Add(document.Id);
            }

            List<Colisage> listeColisage = null;
            // Packing is merged the same way as in DonnerListeColisagePourListeDocumentsIds:
            // stored rows first, then on-screen rows for documents that have none.
            if (listeDocumentIds.Count > 0)
            {
                listeColisage =
                    ServiceProviderHelper<IExpeditionService>.Instance.ChargerListeColisageSuivantDocuments(
                        listeDocumentIds, out var brColisage);
                br.Merge(brColisage);
                List<ColisageUI> listeColisageUI;
                foreach (var id in listeDocumentIds)
                {
                    if (listeColisage.Find(colisage => colisage.DocumentId.IsEqual(id)) == null)
                    {
                        listeColisageUI = CurrentEntity.ColisageUI.FindAll(unColisage =>
                            unColisage.DocumentId.IsEqual(id));
                        if (listeColisageUI != null)
                        {
                            listeColisage.AddRange(ColisageTransformation.ColisageUIEnColisage(listeColisageUI));
                        }
                    }
                }
            }

            // A failure in any earlier load (documents, carriers or packing) leaves the result
            // empty.
            if (br.IsSuccess && listeDocuments != null)
            {
                foreach (var document in listeDocuments)
                {
                    // Documents already posted to accounting are never candidates.
                    if (document.DocumentInformation != null && !document.DocumentInformation.EstComptabilise &&
                        document.DocumentTiers != null)
                    {
                        // A candidate needs a carrier and exactly one port line whose synthesis
                        // has non-zero HT and TTC amounts.
                        if (document.DocumentTiers.TransporteurId.HasValue &&
                            document.Ports != null && document.Ports.Count == 1 &&
                            document.Ports[0].DocumentDetailSynthese != null &&
                            document.Ports[0].DocumentDetailSynthese.MontantTTC != 0 &&
                            document.Ports[0].DocumentDetailSynthese.MontantHT != 0)
                        {
                            //Vérification que le recalcul des frais de port est nécessaire
                            if (
                                new DateTime(document.DocumentInformation.DtLivraison.Year,
                                        document.DocumentInformation.DtLivraison.Month, 1) !=
                                new DateTime(dtExpedition.Year, dtExpedition.Month, 1))
                            {
                                if (document.DocumentTiers != null)
                                {
                                    if (document.DocumentTiers.TransporteurId.HasValue)
                                    {
                                        // The carrier comes from the batch loaded above. A carrier
                                        // missing from that batch, or one without diesel surcharge
                                        // entries, excludes the document.
                                        var transporteurExpedition =
                                            listeTransporteurExpedition.Find(
                                                trans => trans.Id.IsEqual(
                                                    document.DocumentTiers.TransporteurId.Value));
                                        if (transporteurExpedition != null &&
                                            transporteurExpedition.FraisPort != null && transporteurExpedition
                                                .FraisPort.ListeTaxesGazole != null &&
                                            transporteurExpedition.FraisPort.ListeTaxesGazole.Count > 0)
                                        {
                                            // Finds the surcharge entry for the first day of the
                                            // delivery month. The next lookup does the same for
                                            // the shipping month.
                                            var dateJourDocument = transporteurExpedition.FraisPort
                                                .ListeTaxesGazole
                                                .Find(taxe =>
                                                    taxe.DateDebut == new DateTime(
                                                        document.DocumentInformation.DtLivraison.Year,
                                                        document.DocumentInformation.DtLivraison.Month, 1));
                                            var dtPremierJourMois = transporteurExpedition.FraisPort
                                                .ListeTaxesGazole
                                                .Find(taxe =>
                                                    taxe.DateDebut ==
                                                    new DateTime(dtExpedition.Year, dtExpedition.Month, 1));
                                            // With && binding before ||, this holds when both
                                            // months have entries with different rates, or when
                                            // only one of the two months has an entry. Equal
                                            // rates, or no entry for either month, skip the
                                            // document.
                                            if (dateJourDocument != null && dtPremierJourMois != null &&
                                                dateJourDocument.Taux != dtPremierJourMois.Taux ||
                                                dateJourDocument != null && dtPremierJourMois == null ||
                                                dateJourDocument == null && dtPremierJourMois != null)
                                            {
                                                // A document whose quantity in the carrier's unit
                                                // comes to zero is left out, matching the
                                                // zero-quantity skip in MettreAJourFraisPort.
                                                var quantiteUniteExpedition =
                                                    OptimisationFraisPortRules.DonnerUniteExpedition(
                                                        new List<DocumentBase> { document },
                                                        listeConditionnement,
                                                        parametreExpedition,
                                                        listeColisage,
                                                        transporteurExpedition.FraisPort.Unite,
                                                        transporteurExpedition.Id);
                                                if (quantiteUniteExpedition.Quantite != 0)
                                                {
                                                    //Recalcul du document
                                                    documentsARecalculer.Add(document);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return documentsARecalculer;
        }

        /// <summary>
        /// Resolves the VAT of the document's first port line. It gets the billing company from
        /// SocieteId and the accounting year from the company's Dossier code, then reads the VAT
        /// code in effect at the document date and keeps the first rate value.
        /// </summary>
        private TVA DonnerTVAPort(DocumentBase document, out BusinessResult br)
        {
            TVA tva = null;
            br = new BusinessResult();

            EntrepriseFacturante entrepriseFacturante = null;
            var codeExercice = "";
            var codeTVA = "";
            entrepriseFacturante =
                InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(document.SocieteId,
                    out br);
            codeExercice = document.DocumentInformation.Exercice;
            // Only the first port line is read. Detection guarantees exactly one line for the
            // documents passed from MettreAJourFraisPort.
            codeTVA = document.Ports.First().DocumentDetailSynthese.CodeTVA;

            // If the fiscal year code, company id or VAT code is empty, null is returned with the
            // result of the company lookup.
            if (br.IsSuccess && !codeExercice.IsNullOrEmpty() && !document.SocieteId.IsNullOrEmpty() &&
                !codeTVA.IsNullOrEmpty())
            {
                var exoCompta =
                    InstanceFor<ExoComptaSocieUIService>()
                        .DonnerExercice(entrepriseFacturante.Dossier.Code);
                br.Merge(exoCompta);

                if (br.IsSuccess && exoCompta.Value != null)
                {
                    var criteres = new CriteresListeTva
                    {
                        Exercice = exoCompta.Value,
                        Societe = entrepriseFacturante,
                        TVAEtalon = true,
                        TypeTva = TypeTVA.DedieEtNormal,
                        DateReference = document.Dt
                    };
                    // When the accounting year carries no code, the document's own fiscal year
                    // code is used in its place.
                    if (string.IsNullOrWhiteSpace(criteres.Exercice.CodeExercice))
                        criteres.Exercice.CodeExercice = codeExercice;
                    var tvaDonnee = InstanceFor<TvaBusinessDataProvider>().LireTva(codeTVA, criteres);
                    br.Merge(tvaDonnee);

                    if (br.IsSuccess && tvaDonnee.Value != null && tvaDonnee.Value.Identification != null &&
                        !tvaDonnee.Value.Identification.ListeValeurTauxTVA.IsNullOrEmpty())
                    {
                        tva = new TVA
                        {
                            CodeTVA = tvaDonnee.Value.Code,
                            Exercice = tvaDonnee.Value.Exercice.ToString(),
                            Libelle = tvaDonnee.Value.Identification.Libelle,
                            SocieteId = document.SocieteId,
                            Taux = tvaDonnee.Value.Identification.ListeValeurTauxTVA
                                .FirstOrDefault()?.Taux == null
                                ? 0
                                : Convert.ToDouble(tvaDonnee.Value.Identification.ListeValeurTauxTVA
                                    .FirstOrDefault().Taux.Value)
                        };
                    }
                }

                // A VAT that cannot be resolved adds an error naming the document type, number,
                // VAT code, fiscal year and dossier code.
                if (tva == null)
                {
                    br.AddError(BusinessErrorKindsGestionCom.OptimisationFraisPort.TVANonTrouve,
                        BusinessErrorResGestionCom.OptimisationFraisPort.TVAInexistanteErreur,
                        document.TypeDocument.GetDataValue<DocumentCst.TypeDocumentEnum>(), document.NrDocument,
                        codeTVA, codeExercice, entrepriseFacturante.Dossier.Code);
                }

                // A zero-rate TVA is only substituted while br still reports success. Otherwise
                // null is returned with the error.
                if (br.IsSuccess && tva == null)
                {
                    tva = new TVA();
                    tva.Taux = 0;
                }
            }

            return tva;
        }
    }
}
