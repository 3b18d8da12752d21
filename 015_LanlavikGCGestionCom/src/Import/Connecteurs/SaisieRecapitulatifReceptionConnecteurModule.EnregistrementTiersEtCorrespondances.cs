/*
 * Saves the clients, suppliers, ancillary third-party data and product and third-party mappings
 * gathered during a connector reception. EnregistrerTiers sends clients and then suppliers through
 * batch savers that call the import service 100 records at a time. It then matches each record
 * back to its received TiersConnecteur and writes either a reception history and a success report,
 * or an error history and an error report built from that record's violations. The methods share
 * module state: _connecteurCourant, _importTiersDonneesAnnexes, _dicoRapportsSynchroConnecteur,
 * ListeHistoriqueErreurConnecteur and the in-memory mapping lists, which the mapping methods
 * extend only after a save succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Resources;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Session;
using Lanlavik.GC.Common.SharedServicesLocator;
using Lanlavik.GC.Common.UI.Messages;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott;
using Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteur;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Sage;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Sage100i;
using Lanlavik.GC.GestionCom.Import.Tiers.Rules;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Expedition;
using Lanlavik.Windows.Interop;
using Lanlavik.GC.GestionCom.Import.Connecteurs.FactureFournisseur;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class SaisieRecapitulatifReceptionConnecteurModule : UICustomModule<RecapitulatifReceptionConnecteurUI>, IDocumentKarnottDataProvider, ITiersConnecteurDataProvider
    {
        #region Méthodes privées
        /// <summary>
        /// Returns one reception history per client or supplier that comes back without a
        /// per-record result. Batch-level violations are merged into the returned result, so it can
        /// fail while Value still holds histories. Errors go to ListeHistoriqueErreurConnecteur and
        /// to the synchro report dictionary rather than into Value.
        /// </summary>
        private BusinessResult<List<HistoriqueReceptionConnecteur>> EnregistrerTiers(List<ClientSaisie> listeClientSaisie, List<FournisseurSaisie> listeFournisseurSaisie, List<TiersConnecteur> listeTiersConnecteur)
        {
            BusinessResult<List<HistoriqueReceptionConnecteur>> result = new BusinessResult<List<HistoriqueReceptionConnecteur>>();
            // Value is set before any branch so that histories can be added, and an empty list is
            // returned when both input lists are null or empty.
            result.Value = new List<HistoriqueReceptionConnecteur>();
            if (!EnumerableHelper.IsNullOrEmpty(listeClientSaisie))
            {
                // The ancillary data is passed so that the import service can save the contacts it
                // holds with each batch of clients.
                var resultClient = SauverClientsParPaquet(listeClientSaisie, _importTiersDonneesAnnexes);
                result.Merge(resultClient);

                foreach (var client in listeClientSaisie)
                {
                    TiersConnecteur tiersConnecteurAssocie = null;

                    // A client not yet received is matched on CodeTiersMaj. Any other status is
                    // matched on Code first and then on TiersId. For example, a received client
                    // with an empty Code skips the code lookup and is found by its Id.
                    if (client.StatutReceptionTiersConnecteur == StatutReceptionTiersEnum.NonReceptionne)
                    {
                        tiersConnecteurAssocie = listeTiersConnecteur.FirstOrDefault(x => string.Equals(x.CodeTiersMaj, client.Code, StringComparison.OrdinalIgnoreCase));
                    }
                    else
                    {
                        // Without this guard an empty client code would compare equal to the first
                        // TiersConnecteur whose Code is also empty.
                        if (!string.IsNullOrEmpty(client.Code))
                        {
                            tiersConnecteurAssocie = listeTiersConnecteur.FirstOrDefault(x => String.Equals(x.Code, client.Code, StringComparison.OrdinalIgnoreCase));
                        }

                        if (tiersConnecteurAssocie == null)
                        {
                            // This Id fallback also runs when a code was given but no
                            // TiersConnecteur carries it.
                            tiersConnecteurAssocie = listeTiersConnecteur.FirstOrDefault(x => Lanlavik.GuidHelper.IsEqual(x.TiersId, client.Id));
                        }
                    }

                    // Looks up the per-client result by Id. Null means no result came back for
                    // this client. That is the success case.
                    var clientBusinessResult = resultClient.Value.FirstOrDefault(x => Lanlavik.GuidHelper.IsEqual(x.Value.Id, client.Id));

                    if (clientBusinessResult == null)
                    {
                        // The interop proxy is called only for clients with no per-record result,
                        // using the saved client's Id.
                        TiersInteropServiceProxy.Instance.SauverClient(client.Id);

                        // The code stored in the history is null when no TiersConnecteur was
                        // matched, and the history is still added.
                        result.Value.Add(HistoriqueConnecteurRules.CreerHistoriqueReceptionConnecteur(_connecteurCourant, TypeDonneesSynchroConnecteurEnum.Clients, client.Id, tiersConnecteurAssocie?.Code));

                        // An unmatched client gets an empty file name, and
                        // GenererIdentifiantRapportTiers then receives a null TiersConnecteur.
                        var nomFichier = string.Empty;

                        if (tiersConnecteurAssocie != null)
                        {
                            nomFichier = tiersConnecteurAssocie.NomFichier;
                        }

                        // The false argument marks this as a success report, unlike the error
                        // report below, which passes true together with the messages.
                        var rapportSynchro = ConnecteurRules.CreerRapportSynchroConnecteur(ConnecteurRules.GenererIdentifiantRapportTiers(tiersConnecteurAssocie), nomFichier, false, TypeDonneesSynchroConnecteurEnum.Clients);

                        // Reports accumulate in the module-level dictionary shared with the
                        // supplier loop below and with the rest of the reception.
                        ConnecteurRules.AlimenterDictionnaireRapportsSynchroConnecteur(_dicoRapportsSynchroConnecteur, rapportSynchro);
                    }
                    // S'il y avait des violations a l'enregistrement du client alimenter la liste des historiqueErreurConnecteur pour garder une trace des erreurs dans l'historique de réception
                    else if (tiersConnecteurAssocie != null)
                    {
                        // The error history names the record by the received Nom and Prenom,
                        // because the client itself may not have been saved. A failed client with
                        // no matched TiersConnecteur gets neither an error history nor a report.
                        ListeHistoriqueErreurConnecteur.Add(HistoriqueConnecteurRules.CreerHistoriqueErreurConnecteur(_connecteurCourant, TypeDonneesSynchroConnecteurEnum.Clients, tiersConnecteurAssocie.Nom, tiersConnecteurAssocie.Prenom, clientBusinessResult.GetAllViolationMessages()));

                        // Each violation message is kept separately for the report, while the
                        // history above receives them all as one value from
                        // GetAllViolationMessages.
                        List<String> listeErreurs = new List<String>();
                        foreach (BusinessViolation violation in clientBusinessResult.Violations)
                        {
                            listeErreurs.Add(violation.Message);
                        }

                        RapportSynchroConnecteur rapportSynchroError = ConnecteurRules.CreerRapportSynchroConnecteur(ConnecteurRules.GenererIdentifiantRapportTiers(tiersConnecteurAssocie), tiersConnecteurAssocie.NomFichier, true, TypeDonneesSynchroConnecteurEnum.Clients, listeErreurs);

                        ConnecteurRules.AlimenterDictionnaireRapportsSynchroConnecteur(_dicoRapportsSynchroConnecteur, rapportSynchroError);
                    }
                }             
            }

            // Suppliers follow the same steps as clients, with the Fournisseurs data type and the
            // supplier save calls.
            if (!EnumerableHelper.IsNullOrEmpty(listeFournisseurSaisie))
            {
                var resultFournisseur = SauverFournisseursParPaquet(listeFournisseurSaisie, _importTiersDonneesAnnexes);
                result.Merge(resultFournisseur);

                foreach (var fournisseur in listeFournisseurSaisie)
                {
                    TiersConnecteur tiersConnecteurAssocie = null;

                    // The same lookup order applies: CodeTiersMaj for suppliers not yet received,
                    // otherwise Code and then TiersId.
                    if (fournisseur.StatutReceptionTiersConnecteur == StatutReceptionTiersEnum.NonReceptionne)
                    {
                        tiersConnecteurAssocie = listeTiersConnecteur.FirstOrDefault(x => String.Equals(x.CodeTiersMaj, fournisseur.Code, StringComparison.OrdinalIgnoreCase));
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(fournisseur.Code))
                        {
                            tiersConnecteurAssocie = listeTiersConnecteur.FirstOrDefault(x => String.Equals(x.Code, fournisseur.Code, StringComparison.OrdinalIgnoreCase));
                        }

                        if (tiersConnecteurAssocie == null)
                        {
                            tiersConnecteurAssocie = listeTiersConnecteur.FirstOrDefault(x => Lanlavik.GuidHelper.IsEqual(x.TiersId, fournisseur.Id));
                        }
                    }

                    // The per-record result is matched on the supplier Id, so a supplier with no
                    // matching result is treated as saved.
                    var fournisseurBusinessResult = resultFournisseur.Value.FirstOrDefault(x => Lanlavik.GuidHelper.IsEqual(x.Value.Id, fournisseur.Id));

                    if (fournisseurBusinessResult == null)
                    {
                        // This mirrors the client branch and passes the saved supplier's Id to the
                        // interop proxy.
                        TiersInteropServiceProxy.Instance.SauverFournisseur(fournisseur.Id);

                        result.Value.Add(HistoriqueConnecteurRules.CreerHistoriqueReceptionConnecteur(_connecteurCourant, TypeDonneesSynchroConnecteurEnum.Fournisseurs, fournisseur.Id, tiersConnecteurAssocie?.Code));

                        var nomFichier = string.Empty;

                        if (tiersConnecteurAssocie != null)
                        {
                            nomFichier = tiersConnecteurAssocie.NomFichier;
                        }

                        var rapportSynchro = ConnecteurRules.CreerRapportSynchroConnecteur(ConnecteurRules.GenererIdentifiantRapportTiers(tiersConnecteurAssocie), nomFichier, false, TypeDonneesSynchroConnecteurEnum.Fournisseurs);


                        ConnecteurRules.AlimenterDictionnaireRapportsSynchroConnecteur(_dicoRapportsSynchroConnecteur, rapportSynchro);

                    }
                    // S'il y avait des violations a l'enregistrement du fournisseur alimenter la liste des historiqueErreurConnecteur pour garder une trace des erreurs dans l'historique de réception
                    else if (tiersConnecteurAssocie != null)
                    {
                        // Only suppliers matched to a TiersConnecteur get an error history and
                        // report; NomFichier is read here without the empty-string fallback used
                        // on success.
                        ListeHistoriqueErreurConnecteur.Add(HistoriqueConnecteurRules.CreerHistoriqueErreurConnecteur(_connecteurCourant, TypeDonneesSynchroConnecteurEnum.Fournisseurs, tiersConnecteurAssocie.Nom, tiersConnecteurAssocie.Prenom, fournisseurBusinessResult.GetAllViolationMessages()));

                        List<String> listeErreurs = new List<String>();
                        foreach (BusinessViolation violation in fournisseurBusinessResult.Violations)
                        {
                            listeErreurs.Add(violation.Message);
                        }

                        // The true argument marks this as an error report carrying the individual
                        // violation messages.
                        RapportSynchroConnecteur rapportSynchroError = ConnecteurRules.CreerRapportSynchroConnecteur(ConnecteurRules.GenererIdentifiantRapportTiers(tiersConnecteurAssocie), tiersConnecteurAssocie.NomFichier, true, TypeDonneesSynchroConnecteurEnum.Fournisseurs, listeErreurs);

                        ConnecteurRules.AlimenterDictionnaireRapportsSynchroConnecteur(_dicoRapportsSynchroConnecteur, rapportSynchroError);
                    }

                    

                }
            }

            // Histories for clients come before those for suppliers, each in input order.
            return result;
        }

        /// <summary>
        /// Saves the ancillary third-party data held in _importTiersDonneesAnnexes and then
        /// invalidates the cached UI lists that this data feeds.
        /// </summary>
        private BusinessResult EnregistrerDonneesAnnexesTiers()
        {
            var result = new BusinessResult();

            // When there is no ancillary data, nothing is saved and an empty successful result is
            // returned, but the cache invalidation below still runs.
            if (_importTiersDonneesAnnexes != null)
            {
                // The service result replaces the empty result, and the Delphi save result is
                // merged into it afterwards.
                result = ServiceProviderHelper<IImportTiersService>.Instance.SauverDonneesAnnexes(_importTiersDonneesAnnexes);

                // Every carrier in the code-keyed dictionary is passed to the interop proxy,
                // whether or not the service save above succeeded.
                foreach (var transporteur in _importTiersDonneesAnnexes.DicoTransporteurParCode.Values)
                {
                    TiersInteropServiceProxy.Instance.SauverTransporteur(transporteur.Id);
                }

                result.Merge(ImportTiersUIRules.SauverDonneesDelphi(_importTiersDonneesAnnexes));
            }

            // Invalidation des données annexes

            InstanceFor<DelaiReglementUIService>(DelaiReglementUIService.DefaultDescription).InvaliderListe();
            // Each UI service drops its cached list so that screens reload the payment terms,
            // payment modes, price categories, carriers, families, representatives, depots, phone
            // types and commercial profiles that may have just been created.
            InstanceFor<ModeReglementUIService>(ModeReglementUIService.DefaultDescription).InvaliderListe();
            InstanceFor<CategorieTarifaireUIService>(CategorieTarifaireUIService.DefaultDescription).InvaliderListe();
            InstanceFor<TransporteurUIService>(TransporteurUIService.DefaultDescription).InvaliderListe();
            InstanceFor<TransporteurGCUIService>(TransporteurGCUIService.DefaultDescription).InvaliderListe();
            InstanceFor<FamTiersUIService>(FamTiersUIService.DefaultDescription).InvaliderListe();
            InstanceFor<RepresentantUIService>(RepresentantUIService.DefaultDescription).InvaliderListe();
            InstanceFor<DepotUIService>(DepotUIService.DefaultDescription).InvaliderListe();
            InstanceFor<TypeTelephoneUIService>(TypeTelephoneUIService.DefaultDescription).InvaliderListe();
            // The third-party parameter provider clears its title cache and the general parameter
            // service its single element, instead of a list.
            InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).InvalideCacheTitre();
            InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription).InvaliderElement();
            InstanceFor<ProfilCommercialUIService>(ProfilCommercialUIService.DefaultDescription).InvaliderListe();

            return result;
        }

        /// <summary>
        /// Saves clients in batches of at most 100 and returns one result per saved client. On the
        /// first failed batch the loop stops. The clients of that batch and of any later batch then
        /// get a failed result carrying the batch violations.
        /// </summary>
        private static BusinessResult<List<BusinessResult<ClientSaisie>>> SauverClientsParPaquet(List<ClientSaisie> listeClientsSaisie, ImportTiersAnnexes importTiersDonneesAnnexes)
        {
            // Value starts as an empty list, so an empty input returns success with no per-client
            // results because the loop never runs.
            BusinessResult<List<BusinessResult<ClientSaisie>>> businessResultGlobal = new BusinessResult<List<BusinessResult<ClientSaisie>>>();
            businessResultGlobal.Value = new List<BusinessResult<ClientSaisie>>();

            // nbClientGere counts the current batch and nbClientRestant counts what is left. A
            // batch is sent when either reaches its limit: with 250 clients, calls happen at i =
            // 99, 199 and 249 with 100, 100 and 50 clients.
            int nbClientGere = 0;

            int nbClientRestant = listeClientsSaisie.Count;

            List<ClientSaisie> listeClientsPartielleSaisie = new List<ClientSaisie>();
            for (int i = 0; i < listeClientsSaisie.Count; i++)
            {
                listeClientsPartielleSaisie.Add(listeClientsSaisie[i]);
                nbClientGere++;
                nbClientRestant--;
                if (nbClientGere == 100 || nbClientRestant == 0)
                {
                    // Each call also receives every contact in the ancillary data, not only those
                    // of the clients in this batch.
                    var resultPaquetClient = ServiceProviderHelper<IImportTiersService>.Instance.SauverListeClientAvecContacts(listeClientsPartielleSaisie, importTiersDonneesAnnexes.ListeContactsTiersGC);
                    businessResultGlobal.Merge(resultPaquetClient);

                    if (!resultPaquetClient.IsSuccess)
                    {
                        // On failure the current batch is joined to all clients not yet sent. For
                        // example, if the second of three batches fails at i = 199, clients 100 to
                        // 249 get 150 failed results and the third batch is never sent.
                        foreach (var clientNonSauve in listeClientsPartielleSaisie.Concat(listeClientsSaisie.Skip(i + 1)))
                        {
                            var resultClientNonSauve = new BusinessResult<ClientSaisie>() { Value = clientNonSauve };
                            // Each failed result carries the whole batch's violations, so
                            // EnregistrerTiers can find it by client Id and report those messages.
                            resultClientNonSauve.Merge(resultPaquetClient);
                            businessResultGlobal.Value.Add(resultClientNonSauve);
                        }
                        break;
                    }

                    // The service's own per-client results are kept only for successful batches.
                    businessResultGlobal.Value.AddRange(resultPaquetClient.Value);
                    // Clearing the batch list and resetting the counter lets the next client start
                    // a new batch; nbClientRestant is not reset, because it tracks the whole
                    // input.
                    listeClientsPartielleSaisie.Clear();

                    nbClientGere = 0;
                }
            }

            return businessResultGlobal;
        }

        /// <summary>
        /// Saves suppliers with the same batching as SauverClientsParPaquet: 100 per call, stopping
        /// at the first failed batch, and giving that batch and every later supplier a failed
        /// result with the batch violations.
        /// </summary>
        private static BusinessResult<List<BusinessResult<FournisseurSaisie>>> SauverFournisseursParPaquet(List<FournisseurSaisie> listeFournisseursSaisie, ImportTiersAnnexes importTiersDonneesAnnexes)
        {
            BusinessResult<List<BusinessResult<FournisseurSaisie>>> businessResultGlobal = new BusinessResult<List<BusinessResult<FournisseurSaisie>>>();
            businessResultGlobal.Value = new List<BusinessResult<FournisseurSaisie>>();

            int nbFournisseurGere = 0;

            int nbFournisseurRestant = listeFournisseursSaisie.Count;

            List<FournisseurSaisie> listeFournisseurPartielleSaisie = new List<FournisseurSaisie>();
            for (int i = 0; i < listeFournisseursSaisie.Count; i++)
            {
                listeFournisseurPartielleSaisie.Add(listeFournisseursSaisie[i]);
                nbFournisseurGere++;
                nbFournisseurRestant--;
                // The condition works as for clients: with 130 suppliers, the calls happen at i =
                // 99 with 100 suppliers and at i = 129 with 30.
                if (nbFournisseurGere == 100 || nbFournisseurRestant == 0)
                {
                    var resultPaquetFournisseur = ServiceProviderHelper<IImportTiersService>.Instance.SauverListeFournisseurAvecContacts(listeFournisseurPartielleSaisie, importTiersDonneesAnnexes.ListeContactsTiersGC);
                    businessResultGlobal.Merge(resultPaquetFournisseur);

                    if (!resultPaquetFournisseur.IsSuccess)
                    {
                        // Skip(i + 1) starts just after the supplier that completed the failed
                        // batch, so no supplier is counted twice.
                        foreach (var fournisseurNonSauve in listeFournisseurPartielleSaisie.Concat(listeFournisseursSaisie.Skip(i + 1)))
                        {
                            var resultFournisseurNonSauve = new BusinessResult<FournisseurSaisie>() { Value = fournisseurNonSauve };
                            resultFournisseurNonSauve.Merge(resultPaquetFournisseur);
                            businessResultGlobal.Value.Add(resultFournisseurNonSauve);
                        }
                        break;
                    }

                    businessResultGlobal.Value.AddRange(resultPaquetFournisseur.Value);
                    listeFournisseurPartielleSaisie.Clear();

                    nbFournisseurGere = 0;
                }
            }

            return businessResultGlobal;
        }

        /// <summary>
        /// Turns the article rows edited in the reception grid into product mappings, saves them,
        /// adds them to _listeCorrespondanceProduitConnecteur and then flags the mapped articles
        /// for connector export.
        /// </summary>
        private BusinessResult EnregistrerCorrespondanceProduits()
        {
            BusinessResult result = new BusinessResult();

            // A pending edit is committed only when the list validates; otherwise the conversion
            // reads the entities as they stand.
            if (ListeReceptionArticleConnecteur.Validate())
            {
                ListeReceptionArticleConnecteur.EndEdit();
            }

            BusinessResult<List<CorrespondanceProduitConnecteur>> businessResultPourCorrespondances = ReceptionDonneesDocumentConnecteurRules.ConvertirListeReceptionArticleConnecteurEnListeCorrespondanceProduitConnecteur(_connecteurCourant, ListeReceptionArticleConnecteur.Select(x => x.Entity));

            result.Merge(businessResultPourCorrespondances);

            // Returns before any save when the conversion reports violations or produces no
            // mappings.
            if (!result.IsSuccess || EnumerableHelper.IsNullOrEmpty(businessResultPourCorrespondances.Value))
            {
                return result;
            }

            // Karnott mappings are enriched from the equipment that had no mapping, before they
            // are saved.
            if (_connecteurCourant.TypeConnecteur == TypeConnecteurEnum.Karnott)
            {
                KarnottRules.AlimenterInfosEquipmentKarnottPourCorrespondanceProduit(businessResultPourCorrespondances.Value, _listeEquipmentKarnottSansCorrespondance);
            }

            // Nothing below runs when the save fails, so the in-memory list and the export flags
            // stay unchanged.
            result.Merge(ServiceProviderHelper<IConnecteurService>.Instance.SauverListeCorrespondanceProduitConnecteurs(businessResultPourCorrespondances.Value));
            if (!result.IsSuccess)
            {
                return result;
            }

            _listeCorrespondanceProduitConnecteur.AddRange(businessResultPourCorrespondances.Value);

            // Only mappings with a non-empty external article code contribute their ProduitId to
            // the export flag update.
            var produitIds = businessResultPourCorrespondances.Value.Where(x => !EnumerableHelper.IsNullOrEmpty(x.CodeArticleExterne)).Select(x => x.ProduitId).ToList();
            if (!EnumerableHelper.IsNullOrEmpty(produitIds))
            {
                ArticleInteropServiceProxy.Instance.MajEstPublieExportConnecteurListeArticle(produitIds);
            }

            return result;
        }

        /// <summary>
        /// Saves third-party mappings, but only for Karnott connectors or FTP communication. Every
        /// other connector returns an empty successful result.
        /// </summary>
        private BusinessResult EnregistrerCorrespondanceTiers()
        {
            BusinessResult result = new BusinessResult();

            if (_connecteurCourant.TypeConnecteur == TypeConnecteurEnum.Karnott || _connecteurCourant.ModeCommunication == ModeCommunicationConnecteurEnum.FTP)
            {
                // As for products, a pending grid edit is committed only when the list validates.
                if (ListeTiersConnecteur.Validate())
                {
                    ListeTiersConnecteur.EndEdit();
                }

                // The communication mode is passed to the conversion, which can therefore build
                // the mappings differently for each mode.
                List<CorrespondanceTiersConnecteur> listeCorrespondanceTiers = ReceptionDonneesTiersConnecteurRules.ConvertirListeTiersConnecteurEnListeCorrespondanceTiersConnecteur(ListeTiersConnecteur.Select(x => x.Entity), _connecteurCourant.ModeCommunication);

                // Returns an empty successful result when the conversion produced no mappings.
                if (!result.IsSuccess || EnumerableHelper.IsNullOrEmpty(listeCorrespondanceTiers))
                {
                    return result;
                }

                // The mappings are wrapped with the current connector Id, because the service
                // saves them as one envelope.
                CorrespondancesEnvoiConnecteur correspondancesToSave = new CorrespondancesEnvoiConnecteur() { ConnecteurId = _connecteurCourant.Id };
                correspondancesToSave.ListeCorrespondanceTiers = listeCorrespondanceTiers;
                result.Merge(ServiceProviderHelper<IConnecteurService>.Instance.SauverCorrespondancesEnvoiConnecteur(correspondancesToSave));

                // The in-memory list is extended whether or not the save succeeded, and only when
                // that list exists.
                if (_listeCorrespondanceTiersConnecteur != null)
                {
                    _listeCorrespondanceTiersConnecteur.AddRange(listeCorrespondanceTiers);
                }
            }

            return result;
        }
        #endregion
    }
}
