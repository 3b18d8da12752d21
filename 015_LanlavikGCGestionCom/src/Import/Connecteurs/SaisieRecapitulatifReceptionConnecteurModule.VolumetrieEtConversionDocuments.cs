/*
 * Gates the reception of connector documents against the licence's document volume and converts
 * connector documents into application documents and payments. InitialiserVolumetrie reads the
 * licence cap into _volumetrieMax, _possedeVolumetrieDocuments and _possedeVolumetrieInfini, so it
 * must run before ControlerVolumetrie relies on them. ControlerVolumetrie refreshes
 * _nbDocumentsRestants through ObtenirVolumetrie, asks the user whether to go on, and trims
 * _dicoRapportsSynchroConnecteur when reception stops.
 * ConvertirListeDocumentConnecteurEnListeDocument loads the reference data, including clients
 * through ChargerListeClient, into one provider and hands it to the conversion rules.
 * CreerReglementUI builds a payment with a single allocation for an already converted document.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using Lanlavik.CFGIP.General.Interop.Pays;
using Lanlavik.CFGIP.General.Parametres;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Comptabilite;
using Lanlavik.GC.Compta.Interop;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteur;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Utilities.Formatting;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Compta;
using Lanlavik.GC.Compta.Rules;
using Lanlavik.GC.Common.UIServices;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Paiements;
using Lanlavik.ComptaMat.Entities;
using Lanlavik.GC.Common.Rules;
using Lanlavik.CFGIP.General.Interop;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.ComptaMat;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.ComptaMat.Entities.Rapprochement;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    using DonneesSynchroConnecteurEnum = Lanlavik.GC.GestionCom.Import.Connecteurs.TypeDonneesSynchroConnecteurEnum;
	public partial class SaisieRecapitulatifReceptionConnecteurModule : UICustomModule<RecapitulatifReceptionConnecteurUI>, IDocumentKarnottDataProvider, ITiersConnecteurDataProvider
    {
        #region Méthodes privées

        /// <summary>
        /// Builds an in-memory payment for a converted document: the amount paid is the document
        /// total minus what the connector still reports as due, and exactly one allocation ties it
        /// back to the document. A failed payment-mode lookup is merged into the result, but the
        /// payment is still returned without a bank account.
        /// </summary>
        private BusinessResult<ReglementUI> CreerReglementUI(Document document, DocumentConnecteur documentConnecteur)
        {
            BusinessResult<ReglementUI> br = new BusinessResult<ReglementUI>();
            br.Value = new ReglementUI();
            br.Value.Id = Guid.NewGuid();
            br.Value.SocieteId = _connecteurCourant.ParamReceptionDocuments.EntrepriseAffecteeId;
            br.Value.TiersId = document.TiersId;
            br.Value.ModeReglementCode = document.ModeReglement;
            // Example: MontantTTC 120 and MontantRestantDu 20 give Montant 100 and Ecart -20; a
            // zero remaining amount gives a full payment of 120 and Ecart 0.
            br.Value.Montant = document.MontantTTC - documentConnecteur.MontantRestantDu;
            br.Value.Ecart = -documentConnecteur.MontantRestantDu; //Ecart des montants du réglement est = aux montants restants du document par convention
            br.Value.Dt = document.Dt;
            br.Value.SiteId = InfosDossierUIContext.DefaultContext.SiteId;
            br.Value.DeviseCode = InfosDossierUIContext.DefaultContext.Devise;
            br.Value.Reference = documentConnecteur.NumeroDocumentExterne;

            // The bank account comes from the payment mode's per-company accounts, matched
            // case-insensitively on the current folder code; if there is no match, CptBq is left
            // unset.
            BusinessResult<ModeReglement> brModeReglement = InstanceFor<ModeReglementUIService>().DonnerElement(document.ModeReglement);
            br.Merge(brModeReglement);
            if (brModeReglement.IsSuccess && brModeReglement.Value != null)
            {
                CptBqSocie cptBqSocieDossier =
                    brModeReglement.Value.CptBqSocie.FirstOrDefault(
                        x => string.Equals(x.Socie, InfosDossierUIContext.DefaultContext.CodeDossier, StringComparison.OrdinalIgnoreCase));
                if (cptBqSocieDossier != null)
                {
                    br.Value.CptBq = cptBqSocieDossier.CptBq;
                }
            }

            // The allocation number is fixed at 1 because this payment carries only this one
            // allocation.
            var mvtAffectation = new MvtAffectation();
            mvtAffectation.NrAffectation = 1;
            mvtAffectation.Dt = br.Value.Dt;
            mvtAffectation.TiersId = document.TiersId;
            mvtAffectation.DocumentId = document.Id;
            // A positive Ecart only occurs when MontantRestantDu is negative (overpayment); then
            // the allocation is capped. Example: TTC 120, remaining -5 gives Montant 125 and Ecart
            // 5, so 120 is allocated; remaining 20 gives Ecart -20, so the full 100 is allocated.
            mvtAffectation.Montant = br.Value.Ecart > 0 ? br.Value.Montant - br.Value.Ecart : br.Value.Montant;
            mvtAffectation.NatureMvt = ReglementCst.MvtNatureCode.AffectationRglt;

            br.Value.Affectations.Add(mvtAffectation);

            return br;
        }

        /// <summary>
        /// Loads client list entries through the streaming client service. The list to look up is
        /// serialized with DataContractSerializer into a memory stream, and the answer stream is
        /// deserialized back into a List&lt;ClientListe&gt;. br.Value is only set when the service
        /// call succeeds, so callers must accept a null value.
        /// </summary>
        private BusinessResult<List<ClientListe>> ChargerListeClient(List<string> listeCodeClient)
        {
            BusinessResult<List<ClientListe>> br = new BusinessResult<List<ClientListe>>();

            // For this connector type, clients are looked up by the Ids of the connector's tiers
            // rather than by the codes passed in.
            if (_connecteurCourant.TypeConnecteur == TypeConnecteurEnum.Neptune)
            {
                List<Guid> listeId = new List<Guid>();
                // With no connector tiers, no service call is made and br.Value is left unset.
                if (!DicoTiersConnecteur.IsNullOrEmpty())
                {
                    foreach (TiersAImporter tiersAImporter in DicoTiersConnecteur.Values)
                    {
                        // Tiers with an empty Id are skipped, so only tiers already known by Id
                        // are requested.
                        if (!(tiersAImporter.Id).IsNullOrEmpty())
                        {
                            listeId.Add(tiersAImporter.Id);
                        }
                    }

                    using (MemoryStream ms = new MemoryStream())
                    {
                        DataContractSerializer serializer = new DataContractSerializer(typeof(List<Guid>));
                        serializer.WriteObject(ms, listeId);
                        // The stream is rewound after writing, otherwise the service would read
                        // from the end and receive no Ids.
                        ms.Position = 0;

                        IClientStreamingService clientService = ServiceProviderHelper<IClientStreamingService>.Instance;
                        ClientListeChargerStreamResponse clientResponse = clientService.ChargerListeClientListeAvecListeId(
                            new ClientListeChargerStreamParameters
                            {
                                InStream = ms,
                                InfosACharger =
                                    InfosAChargerClientFournisseurListeEnum.Civilite |
                                    InfosAChargerClientFournisseurListeEnum.DomaineActivite |
                                    InfosAChargerClientFournisseurListeEnum.Site
                            });

                        // The response stream is only read when the merged result is still
                        // successful, so an error leaves br.Value unset.
                        br.Merge(clientResponse.Br);
                        if (br.IsSuccess)
                        {
                            DataContractSerializer serializerReponse = new DataContractSerializer(typeof(List<ClientListe>));
                            br.Value = (List<ClientListe>)serializerReponse.ReadObject(clientResponse.Stream);
                        }
                    }
                }
            }
            else
            {
                // The connector Id is only sent in distant communication mode; otherwise it stays
                // null and the lookup is by code alone.
                Guid? connecteurId = null;
                if (this._connecteurCourant.ModeCommunication == ModeCommunicationConnecteurEnum.Distant)
                {
                    connecteurId = this._connecteurCourant.Id;
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    DataContractSerializer serializer = new DataContractSerializer(typeof(List<string>));
                    serializer.WriteObject(ms, listeCodeClient);
                    // Rewinding is needed here for the same reason: the serializer leaves the
                    // position at the end of the written data.
                    ms.Position = 0;

                    IClientStreamingService clientService = ServiceProviderHelper<IClientStreamingService>.Instance;
                    ClientListeChargerStreamResponse clientResponse = clientService.ChargerListeClientListeAvecListeCode(
                        new ClientListeChargerStreamParameters
                        {
                            InStream = ms,
                            ConnecteurId = connecteurId,
                            InfosACharger =
                                InfosAChargerClientFournisseurListeEnum.Civilite |
                                InfosAChargerClientFournisseurListeEnum.DomaineActivite |
                                InfosAChargerClientFournisseurListeEnum.Site
                        });

                    br.Merge(clientResponse.Br);
                    if (br.IsSuccess)
                    {
                        DataContractSerializer serializerReponse = new DataContractSerializer(typeof(List<ClientListe>));
                        br.Value = (List<ClientListe>)serializerReponse.ReadObject(clientResponse.Stream);
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Obtient le nombre de documents restants
        /// </summary>
        /// <returns></returns>
        private BusinessResult ObtenirVolumetrie()
        {
            // Sets _nbDocumentsRestants from the volume already consumed, as reported by the
            // protection service. On a service failure the remaining count drops to 0, while a
            // null dictionary or a null, zero or negative consumption counts as nothing consumed.
            BusinessResult br = new BusinessResult();

            BusinessResult<Dictionary<string, int?>> brProtec = ServiceProviderHelper<IProtectionService>.Instance.ObtenirVolumetries();

            br.Merge(brProtec);
            if (br.IsSuccess)
            {
                if (brProtec.Value != null)
                {
                    // Example: _volumetrieMax 500 and 420 documents already received give 80
                    // remaining.
                    if (brProtec.Value[CommonCst.Protection2013.Volumetries.DocumentsConnecteur] != null
                        && brProtec.Value[CommonCst.Protection2013.Volumetries.DocumentsConnecteur] > 0)
                    {
                        _nbDocumentsRestants = _volumetrieMax -
                                               brProtec.Value[CommonCst.Protection2013.Volumetries.DocumentsConnecteur].Value;
                    }
                    else
                    {
                        _nbDocumentsRestants = _volumetrieMax;
                    }
                }
                else
                {
                    _nbDocumentsRestants = _volumetrieMax;
                }
            }
            else
            {
                // On failure the remaining count is 0. ControlerVolumetrie reads it only after
                // checking IsSuccess, so this value does not reach its checks.
                _nbDocumentsRestants = 0;
            }

            return br;
        }

        /// <summary>
        /// Controle la volumetrie restante, ne compte le nambre de document via le connecteur que si volumetrie finie
        /// </summary>
        /// <param name="nbDocumentsReceptionnes">Nombre de documents recu par le connecteur</param>
        /// <returns>bool indiquant si il faut continuer la reception ou non et false si la volumetrie depasse, true si la volumetrie est infini</returns>
        private BusinessResult<bool> ControlerVolumetrie(int nbDocumentsReceptionnes)
        {
            // Starts from "continue" (true), so an infinite volume, or any case the checks below
            // do not reject, lets reception go on.
            BusinessResult<bool> br = new BusinessResult<bool>();
            br.Value = true;

            // On ne compte le nambre de document via le connecteur que si volumetrie finie
            if (!_possedeVolumetrieInfini)
            {
                //Obtention du nombre de documents restants via le connecteur
                br.Merge(ObtenirVolumetrie());

                // If ObtenirVolumetrie failed, Value stays true while the result carries the
                // error, so callers must check IsSuccess as well as Value.
                if (br.IsSuccess)
                {
                    // No documents left means reception is refused outright, after an information
                    // message and without asking.
                    if (_nbDocumentsRestants == 0)
                    {
                        DialogBox.ShowMessage(
                            ApplicationResources.Instance.GetString(
                                BusinessErrorResGestionCom.Connecteur.DocumentsRestantsInsuffisant),
                            MessageBoxButton.OK);
                        br.Value = false;
                    }
                    else if (ConnecteurRules.ControlerVolumetrieSuffisante(
                        nbDocumentsReceptionnes, _nbDocumentsRestants))
                    {
                        // Warns when the count left after this reception falls under 20% of the
                        // cap. Example: cap 500, remaining 120, receiving 30 gives (90 * 100) /
                        // 500 = 18, which is below 20, so the user is asked with 90 documents
                        // left. The _nbDocumentsRestants > 0 test is always true at this point,
                        // because 0 was handled above.
                        if ((_nbDocumentsRestants > 0
                             && (((decimal)(_nbDocumentsRestants - nbDocumentsReceptionnes)
                                  * 100) / _volumetrieMax < 20)))
                        {
                            int nbDocRestants = _nbDocumentsRestants - nbDocumentsReceptionnes;

                            MessageBoxResult choix;
                            // The message is chosen by the count left after reception: more than
                            // one, exactly one, or none or fewer. In each case the user can still
                            // answer Yes and continue.
                            if (nbDocRestants > 1)
                            {
                                choix = DialogBox.ShowMessage(
                                    ApplicationResources.Instance.GetString(
                                        "GestionCom.Import.Connecteurs.SaisieSynchroListeConnecteurForm.LimiteVolumetrieProche",
                                        nbDocRestants.ToString(CultureInfo.CurrentCulture)), MessageBoxButton.YesNo);
                            }
                            else if (nbDocRestants == 1)
                            {
                                choix = DialogBox.ShowMessage(
                                    ApplicationResources.Instance.GetString(
                                        "GestionCom.Import.Connecteurs.SaisieSynchroListeConnecteurForm.LimiteVolumetrieUnDocumentRestant",
                                        nbDocRestants.ToString(CultureInfo.CurrentCulture)), MessageBoxButton.YesNo);
                            }
                            else
                            {
                                choix = DialogBox.ShowMessage(
                                    ApplicationResources.Instance.GetString(
                                        "GestionCom.Import.Connecteurs.SaisieSynchroListeConnecteurForm.LimiteVolumetrieAtteinte",
                                        nbDocRestants.ToString(CultureInfo.CurrentCulture)), MessageBoxButton.YesNo);
                            }

                            // Only an explicit No stops the reception; Yes keeps Value true.
                            if (choix == MessageBoxResult.No)
                            {
                                br.Value = false;
                            }
                        }
                    }
                    else
                    {
                        // Reached when ConnecteurRules.ControlerVolumetrieSuffisante rejects the
                        // count; the user is asked whether to continue anyway, and No stops the
                        // reception.
                        MessageBoxResult choix = DialogBox.ShowMessage(
                            ApplicationResources.Instance.GetString(
                                "GestionCom.Import.Connecteurs.SaisieSynchroListeConnecteurForm.VolumetrieRestanteInsuffisante"),
                                MessageBoxButton.YesNo);

                        if (choix == MessageBoxResult.No)
                        {
                            br.Value = false;
                        }
                    }
                }
            }


            //Si on ne veut pas continuer, on ne garde que les rapports synchro des éléments en erreur ou hors réception
            if (br.Value == false)
            {
                // Rebuilds the dictionary keeping entries in error or of another data type, so the
                // Reception entries for documents that will not be received are dropped from the
                // reports.
                this._dicoRapportsSynchroConnecteur = this._dicoRapportsSynchroConnecteur.Where(x => x.Value.EstEnErreur
                                            || x.Value.TypeDonneesSyncho != DonneesSynchroConnecteurEnum.Reception).ToDictionary(x => x.Key, x => x.Value);
            }

            return br;
        }

        /// <summary>
        /// Initialise la volumétrie 
        /// </summary>
        private void InitialiserVolumetrie()
        {
            //Récupération du volume
            Volume vol = ClientContext.Current.InstalledLicence.Volumes.FirstOrDefault(v => string.Equals(v.Code, CommonCst.Protection2013.Volumetries.DocumentsConnecteur, StringComparison.OrdinalIgnoreCase));
            // Without a licence volume for connector documents, only _possedeVolumetrieDocuments
            // is set to false; the cap and the infinite flag keep their previous values.
            if (vol != null)
            {
                // The licence value becomes the cap used by ObtenirVolumetrie and by the 20%
                // threshold in ControlerVolumetrie.
                _volumetrieMax = (int)vol.Value;

                _possedeVolumetrieDocuments = true;

                // The infinite flag is only ever set to true here, never reset, and it makes
                // ControlerVolumetrie skip every volume check.
                if (_volumetrieMax == GestionComCst.Connecteur.ValeurVolumetrieInfini)
                {
                    _possedeVolumetrieInfini = true;
                }
            }
            else
            {
                _possedeVolumetrieDocuments = false;
            }
        }

        /// <summary>
        /// Convertir la liste de DocumentConnecteur en liste de Document
        /// </summary>
        /// <returns></returns>
        private BusinessResult<List<BusinessResult<Document>>> ConvertirListeDocumentConnecteurEnListeDocument()
        {
            // Gathers every piece of reference data the conversion rules need into one
            // FournisseurDonneesDocumentConnecteur. Each load is merged into br, and the first
            // failure returns at once with br.Value unset. On success, br.Value holds one result
            // per document, so a failed conversion stays with its own document instead of failing
            // the whole batch.
            BusinessResult<List<BusinessResult<Document>>> br = new BusinessResult<List<BusinessResult<Document>>>();

            //Chargement des données nécessaire à la conversion
            FournisseurDonneesDocumentConnecteur fournisseur = new FournisseurDonneesDocumentConnecteur();

            // The client codes are the documents' client codes plus, except for the Shopopop
            // connector type, their delivery codes. Duplicates and nulls are not removed before
            // the lookups.
            List<string> listeCodeClient = ListeDocumentConnecteur.Select(x => x.CodeClient).ToList();
            if (_connecteurCourant.TypeConnecteur != TypeConnecteurEnum.Shopopop)
            {
                listeCodeClient.AddRange(ListeDocumentConnecteur.Select(x => x.CodeLiv));
            }

            //Charger la liste des articles de la correspondance Produit connecteur
            BusinessResult<List<Article>> brListeArticle;
            // Only the articles referenced by the product correspondence are loaded, each
            // ProduitId once thanks to Distinct.
            brListeArticle = InstanceFor<ArticleUIService>().DonnerListeElementsParListeIds(
                _listeCorrespondanceProduitConnecteur.Select(x => x.ProduitId).Distinct().ToList());
            br.Merge(brListeArticle);

            if (!br.IsSuccess)
            {
                return br;
            }

            fournisseur.ListeArticle.AddRange(brListeArticle.Value);

            //Charger la liste des emballages
            BusinessResult brEmballage;

            // Emballage, transporteur, conditionnement, depot, payment mode and title lists are
            // loaded whole, not filtered to the documents.
            List<Emballage> listeEmballage = InstanceFor<EmballageUIService>().DonnerListe(out brEmballage).ToList();
            br.Merge(brEmballage);

            if (!br.IsSuccess)
            {
                return br;
            }

            fournisseur.ListeEmballage.AddRange(listeEmballage);

            //Charger la liste des transporteurs
            BusinessResult<IEnumerable<Transporteur>> brTransporteur;
            brTransporteur = InstanceFor<TransporteurUIService>().DonnerListe();
            br.Merge(brTransporteur);

            if (!br.IsSuccess)
            {
                return br;
            }

            fournisseur.ListeTransporteur.AddRange(brTransporteur.Value);

            //Charger la liste des stocks nécessaire
            BusinessResult<List<Stock.Stock>> brListeStock;
            // Stocks are requested for the ProduitIds of the loaded articles, so this step depends
            // on the article load above.
            brListeStock = ServiceProviderHelper<IStockService>.Instance.DonnerListeStockAvecListeProduitId(
                brListeArticle.Value.Select(x => x.ProduitId).ToList());
            br.Merge(brListeStock);

            if (!br.IsSuccess)
            {
                return br;
            }

            //Charger la liste des lots nécessaire
            List<Guid> listeIdLot = new List<Guid>();
            // Lots are gathered two ways: by the lot Ids found on those stocks, and by the lot
            // numbers written on the connector detail lines.
            foreach (Stock.Stock stock in brListeStock.Value)
            {
                if (!stock.LotId.IsNullOrEmpty())
                {
                    listeIdLot.Add(stock.LotId.Value);
                }
            }

            List<string> listeNrLotProduit = new List<string>();
            // Lot numbers come from base.Entity's document list, while the client codes above come
            // from the ListeDocumentConnecteur wrappers. Lines with a null lot number are skipped.
            foreach (DocumentConnecteur documentConnecteur in base.Entity.ListeDocumentConnecteur)
            {
                foreach (DetailDocumentConnecteur detailDocumentConnecteur in documentConnecteur.Details)
                {
                    if (detailDocumentConnecteur.NumeroLot != null)
                    {
                        listeNrLotProduit.Add(detailDocumentConnecteur.NumeroLot);
                    }
                }
            }

            BusinessResult<List<Lot>> brListeLot;
            // Both lists are sent together in one service call; duplicates are not removed
            // beforehand.
            brListeLot = ServiceProviderHelper<ILotService>.Instance.ChargerListeLotparIdEtNrLot(listeIdLot, listeNrLotProduit);
            br.Merge(brListeLot);

            if (!br.IsSuccess)
            {
                return br;
            }

            fournisseur.ListeLot.AddRange(brListeLot.Value);

            //Charger la liste des clients
            BusinessResult<List<ClientListe>> brListeClient = ChargerListeClient(listeCodeClient);
            // A successful client load can still return null (for example, with no connector
            // tiers), so the AddRange below is guarded.
            br.Merge(brListeClient);
            if (!br.IsSuccess)
            {
                return br;
            }

            if (brListeClient.Value != null)
            {
                fournisseur.ListeClient.AddRange(brListeClient.Value);
            }

            //Charger la liste des conditionnements
            BusinessResult<IEnumerable<Conditionnement>> brListeConditionnement;
            brListeConditionnement = InstanceFor<ConditionnementUIService>().DonnerListe();
            br.Merge(brListeConditionnement);
            if (!br.IsSuccess)
            {
                return br;
            }

            fournisseur.ListeConditionnement.AddRange(brListeConditionnement.Value);

            BusinessResult<IEnumerable<Depot>> brListeDepot;
            brListeDepot = InstanceFor<DepotUIService>().DonnerListe();
            br.Merge(brListeDepot);
            if (!br.IsSuccess)
            {
                return br;
            }
            fournisseur.ListeDepot.AddRange(brListeDepot.Value);

            BusinessResult<IEnumerable<ModeReglement>> brListeModeReglement;
            brListeModeReglement = InstanceFor<ModeReglementUIService>().DonnerListe();
            br.Merge(brListeModeReglement);
            if (!br.IsSuccess)
            {
                return br;
            }
            fournisseur.ListeModeReglement.AddRange(brListeModeReglement.Value);

            BusinessResult brTitreLire;
            IEnumerable<Titre> listeTitre = InstanceFor<ParametresTiersBusinessDataProvider>().LireListeTitres(out brTitreLire);
            br.Merge(brTitreLire);
            if (!br.IsSuccess)
            {
                return br;
            }
            fournisseur.ListeTitre.AddRange(listeTitre);

            //Récupérer la correspondance des tiers si connecteur substitut
            if (_connecteurCourant.ModeCommunication == ModeCommunicationConnecteurEnum.Distant)
            {
                // In distant mode, the tiers correspondence for this connector is loaded for the
                // same code list, delivery codes included.
                BusinessResult<List<CorrespondanceTiersConnecteur>> brCorrespondance = ServiceProviderHelper<IConnecteurService>.Instance.ChargerCorrespondancesTiersConnecteur(this._connecteurCourant.Id, listeCodeClient);
                br.Merge(brCorrespondance);
                if (!br.IsSuccess)
                {
                    return br;
                }
                fournisseur.ListeCorrespondanceTiers.AddRange(brCorrespondance.Value);
            }

            //Ajouter la liste de correspondance Produit connecteur au fournisseur
            fournisseur.ListeCorrespondanceProduitConnecteur.AddRange(_listeCorrespondanceProduitConnecteur);

            // The connector tiers come from UpdatingEntity, so edits not yet saved are visible to
            // the conversion.
            fournisseur.ListeTiersConnecteur.AddRange(base.UpdatingEntity.ListeTiersConnecteur);

            // The rules receive the underlying entities, not the UI wrappers, together with the
            // current connector and the filled provider.
            List<BusinessResult<Document>> listeDocumentConverti = ReceptionDonneesDocumentConnecteurRules.ConvertirListeDocumentConnecteurEnListeDocument(
                _connecteurCourant, ListeDocumentConnecteur.Select(x => x.Entity).ToList(), fournisseur);

            // Per-document errors stay inside each inner result and are not merged into br, so br
            // can succeed while some documents failed to convert.
            br.Value = listeDocumentConverti;

            return br;
        }

        #endregion
    }
}
