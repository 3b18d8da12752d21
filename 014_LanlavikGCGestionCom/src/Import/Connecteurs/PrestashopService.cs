using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Service gérant les interactions Web Service Prestashop.
    /// </summary>
    [ServiceBehavior(Namespace = ServiceBehaviors.NAMESPACE_SERVICE_GESTIONCOMMERCIALE)]
    public class PrestashopService :  ServiceModel.ServiceBase, IPrestashopService
    {
        /// <summary>
        /// Actualiser les receptions prestashop.
        /// </summary>
        /// <param name="connecteur">Connecteur avec la configuration.</param>
        /// <param name="possedeModuleImportClientsUniquement">Indicateur indiquant si l'utilisateur possède le module import clients uniquement.</param>
        /// <param name="possedeModuleBonLivraisonOuCommande">Indicateur indiquant si l'utilisateur possède le module bon de livraison ou commande.</param>
        /// <returns>Un BusinessResult indiquant s'il y a des nouveautés.</returns>
        public BusinessResult<bool> ActualiserStatutReceptionsPrestashop(Connecteur connecteur, bool possedeModuleImportClientsUniquement, bool possedeModuleBonLivraisonOuCommande)
        {
            // Null means no reception has run yet, so the customer check further down fetches
            // every customer with no date filter.
            DateTime? dateDerniereReception = connecteur.EtatSynchro.DtDerniereReception;
            // Read once so that the year and month bounds of the loop below all come from the same
            // instant.
            DateTime dateTimeNow = DateTime.Now;

            BusinessResult<bool> brRetour = new BusinessResult<bool>();
            // Orders are checked only when the order module is owned and the customer-only module
            // is not; otherwise only customers are checked.
            if (!possedeModuleImportClientsUniquement && possedeModuleBonLivraisonOuCommande)
            {
                // Récuperer les statuts des commandes dans Prestashop pour savoir s'il y a des nouveautés.
                BusinessResult<bool> brLancerRequete = ActualiserStatutReceptionsDocuments(connecteur);
                brRetour.Merge(brLancerRequete);
                // A failure in the order check stops here, so customers are never queried after an
                // order request has failed.
                if (!brRetour.IsSuccess)
                {
                    return brRetour;
                }
                // The first news found ends the work: the answer is a plain yes or no, so the
                // remaining requests would add nothing.
                if (brLancerRequete.Value)
                {
                    brRetour.Value = brLancerRequete.Value;
                    return brRetour;
                }
            }

            if (connecteur.ParamReceptionTiers.ReceptionnerTousLesClients)
            {
                // Récuperer les clients créés et/ou mis à jour dans Prestashop depuis la dernière réception pour savoir s'il y a des nouveautés.
                if (dateDerniereReception != null)
                {
                    // Récuperer les clients créés et/ou mis à jour dans Prestashop depuis la dernière réception pour savoir s'il y a des nouveautés.
                    for (int annee = dateDerniereReception.Value.Year; annee <= dateTimeNow.Year; annee++)
                    {
                        // Whole years default to January through December; the year of the last
                        // reception and the current year are narrowed below.
                        int moisDebut = 1;
                        int moisFin = 12;

                        // Si l'année est l'année de la date de la dernière réception et si il correspond à l'année de la date actuelle. Les mois doivent être limité à la date de la dernière réception pour le mois de début et à la date actuelle pour le mois de fin.
                        if (annee == dateTimeNow.Year)
                        {
                            // When the last reception falls in the current year, the scan starts
                            // at its month; for example last reception 2023-03 and now 2023-07
                            // gives months 3 to 7.
                            moisDebut = dateDerniereReception.Value.Year == dateTimeNow.Year ? dateDerniereReception.Value.Month : 1;
                            // Months after the current one are skipped, since no customer can have
                            // been updated in the future.
                            moisFin = dateTimeNow.Month;
                        }
                        else
                        {
                            // Si l'année n'est pas l'année actuelle, une limite doit être effectué ppour exclure des dates futurs.
                            moisDebut = dateDerniereReception.Value.Year == annee ? dateDerniereReception.Value.Month : 1;
                        }

                        // Critere de filtre Prestashop pour récuperer les clients créés et/ou mis à jour dans Prestashop.
                        for (int mois = moisDebut; mois <= moisFin; mois++)
                        {
                            // Builds the year-month filter, for example year 2024 and month 5 give
                            // "2024-05"; the month is padded to two digits and invariant culture
                            // keeps the digits culture-free.
                            string filtreDatePrestashop = string.Format(CultureInfo.InvariantCulture, "{0}-{1}", annee, mois.ToString("00", CultureInfo.InvariantCulture));
                            // Récuperer les clients créés et/ou mis à jour dans Presatshop à partir du 1er du mois de la date de la dernière réception mais utiliser un filtre sur l'année et le mois pour augmenter l'optimisation et éviter de transferrer beaucoup de clients.
                            BusinessResult<bool> brLancerRequete = ActualiserStatutReceptionsTiers(connecteur, dateDerniereReception, filtreDatePrestashop);
                            brRetour.Merge(brLancerRequete);
                            // The merged result is tested, so an error from any earlier month also
                            // stops the scan.
                            if (!brRetour.IsSuccess)
                            {
                                return brRetour;
                            }
                            // Months are scanned oldest first, so the scan stops at the earliest
                            // month holding an updated customer.
                            if (brLancerRequete.Value)
                            {
                                brRetour.Value = brLancerRequete.Value;
                                return brRetour;
                            }
                        }
                    }
                }
                else
                {
                    // Récuperer tous les clients de Prestashop car on a aucune précision sur la dernière réception.
                    brRetour = ActualiserStatutReceptionsTiers(connecteur);
                }
            }
            // With no customer reception configured, and no news among orders, the result keeps
            // its default value.
            return brRetour;
        }

        /// <summary>
        /// Actualiser les receptions tiers.
        /// </summary>
        /// <param name="connecteur">Connecteur avec la configuration.</param>
        /// <param name="dateDebut">Date de filtre de début pour récuperer les clients dans Prestashop.</param>
        /// <param name="filtreDatePrestashop">Filtre à utiliser, il contient l'année et le mois sous le format aaaa-MM.</param>
        /// <returns>Un BusinessResult indiquant s'il y a des nouveautés.</returns>
        private static BusinessResult<bool> ActualiserStatutReceptionsTiers(Connecteur connecteur, DateTime? dateDebut = null, string filtreDatePrestashop = null)
        {
            // Value keeps its default when the request fails or returns no customers.
            BusinessResult<bool> brRetour = new BusinessResult<bool>();
            // Créer la requete HTTP REST Prestashop pour actualiser les receptions tiers.
            BusinessResult<PrestashopBase> brRequete = new WebServiceRESTHelper(TypeSerialisationEnum.Xml).LancerRequeteGET<PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteActualiserReceptionClientsPrestashopParDate(connecteur.AdresseSiteWeb, filtreDatePrestashop), PrestashopRules.InitialiserHeadersRequetesPrestashop(connecteur.Cle), out ErreursPrestashop erreurs);
            // Both the transport result and the errors returned by the shop's API are merged, so
            // either one makes the result fail.
            brRetour.Merge(brRequete);
            brRetour.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
            // Success is checked on the merged result, so an API error in the response body also
            // blocks the date comparison.
            if (brRetour.IsSuccess && !brRequete.Value.Clients.IsNullOrEmpty())
            {
                // Si aucune date n'est spécifié. Récuperer les données dans Prestashop va forcément contenir des nouveautés.
                if (dateDebut == null)
                {
                    // Without a last-reception date any customer returned counts as news.
                    brRetour.Value = true;
                }
                else
                {
                    foreach (ClientPrestashop client in brRequete.Value.Clients)
                    {
                        DateTime? dateMiseAJour = null;
                        // A customer with a blank update date can never signal news.
                        if (!client.DateMiseAJour.IsNullOrEmptyWithTrim())
                        {
                            // The shop's date text is parsed with the server's current culture, so
                            // its format must be readable in that culture; an unreadable value
                            // throws.
                            dateMiseAJour = Convert.ToDateTime(client.DateMiseAJour, CultureInfo.CurrentCulture);
                        }

                        // Si la date du client dans Prestashop est plus grande que la date de la dernière réception cela signifie qu'il y a des nouveautés.
                        if (dateMiseAJour.HasValue && DateTime.Compare(dateMiseAJour.Value, dateDebut.Value) >= 0)
                        {
                            brRetour.Value = true;
                            return brRetour;
                        }
                    }
                }
            }
            return brRetour;
        }

        /// <summary>
        /// Actualiser les receptions documents.
        /// </summary>
        /// <param name="connecteur">Connecteur avec la configuration.</param>
        /// <returns>Un BusinessResult indiquant s'il y a des nouveautés.</returns>
        private static BusinessResult<bool> ActualiserStatutReceptionsDocuments(Connecteur connecteur)
        {
            BusinessResult<bool> brRetour = new BusinessResult<bool>();
            // One service instance is used both for loading the external states and for loading
            // the reception history.
            ConnecteurService connecteurService = new ConnecteurService();
            // Without order reception settings no request is sent and the result stays at its
            // default.
            if (connecteur.ParamReceptionDocuments != null)
            {
                BusinessResult<List<EtatDocumentExterneConnecteur>> brChargerEtatDocumentExterne = connecteurService.ChargerListeEtatDocumentExterne();
                brRetour.Merge(brChargerEtatDocumentExterne);
                List<string> listeCodeEtatPrestashop = new List<string>();

                // If the external states fail to load, no order request is sent; the failure is
                // already merged.
                if (brChargerEtatDocumentExterne.IsSuccess && brChargerEtatDocumentExterne.Value != null)
                {
                    // Recupération des editions Prestashop paramétrées à l'appel d'import.
                    foreach (EtatDocumentExterneConnecteur etatDocumentExterne in brChargerEtatDocumentExterne.Value)
                    {
                        // Only the shop state codes whose ids the connector selected are kept; an
                        // empty selection still sends the request with an empty code list.
                        if (connecteur.ParamReceptionDocuments.ListeEtatId.Exists(x => GuidHelper.IsEqual(x, etatDocumentExterne.Id)))
                        {
                            listeCodeEtatPrestashop.Add(etatDocumentExterne.Code);
                        }
                    }

                    // Si necessaire, créer une requete HTTP REST GET filtré pour Prestashop, envoyer la requête et récupérer le résultat.
                    BusinessResult<PrestashopBase> brRequete = new WebServiceRESTHelper(TypeSerialisationEnum.Xml).LancerRequeteGET<PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteActualiserReceptionDocumentsPrestashop(connecteur.AdresseSiteWeb, listeCodeEtatPrestashop), PrestashopRules.InitialiserHeadersRequetesPrestashop(connecteur.Cle), out ErreursPrestashop erreurs);
                    brRetour.Merge(brRequete);
                    brRetour.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
                    // The history is loaded only when the shop returned orders, which saves a
                    // database read when there is nothing to compare.
                    if (brRequete.IsSuccess && brRequete.Value != null && !brRequete.Value.Commandes.IsNullOrEmpty())
                    {
                        BusinessResult<List<HistoriqueReceptionConnecteur>> brChargerHistoriqueReception = connecteurService.ChargerListeHistoriqueReceptionConnecteur(new FiltreHistoriqueSynchroConnecteur()
                        {
                            ConnecteurId = connecteur.Id,
                            EstErreursTraiteesAffichees = true
                        }, true);
                        brRetour.Merge(brChargerHistoriqueReception);

                        // The merged result is tested, so errors from the state load or from the
                        // shop also prevent a history lookup.
                        if (brRetour.IsSuccess)
                        {
                            // On cherche s'il y a des nouveaux documents.
                            foreach (CommandePrestashop commande in brRequete.Value.Commandes)
                            {
                                // Voir s'il y a des écarts dans l'historique pour savoir si il n'a pas déja été réceptionné.
                                if (brChargerHistoriqueReception.Value.FirstOrDefault(x => string.Equals(x.NrDocumentExterne, commande.Id, StringComparison.OrdinalIgnoreCase) && string.Equals(x.CodeTiersExterne, commande.IdClient, StringComparison.OrdinalIgnoreCase) && !x.DocumentId.IsNullOrEmpty()) == null)
                                {
                                    // Si on trouve une commande qui n'existe pas dans l'historique. La réception peut se faire.
                                    brRetour.Value = true;
                                    // One unreceived order is enough to report news.
                                    return brRetour;
                                }
                            }
                        }
                    }
                }
            }
            return brRetour;
        }
    }
}
