/*
 * Builds the information sheet of a client or a supplier in three stages. Tab 1 holds the base
 * data converted from the entry record, tab 2 the usable contacts, and tab 3 the last document
 * taken from the GRC information. Each stage starts only when the previous one succeeded. Every
 * call's outcome is merged into the single returned result, so messages from a failed stage are
 * reported while the stages already filled stay in Value. The contact stage is shared by both
 * kinds of tiers and is keyed by the same tiers id.
 */
#region Usings

using System;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Tiers.FicheInformation;

#endregion

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class FicheInfoClientFournisseurService : ServiceBase, IFicheInfoClientFournisseurService
    {
        #region Méthodes

        #region Méthodes publiques

        /// <summary>
        /// Returns a result whose Value stays null when the client cannot be loaded; tabs 2 and 3
        /// are filled only on top of a loaded client.
        /// </summary>
        public BusinessResult<FicheInfoClient> ChargerFicheInfoClient(Guid clientId)
        {
            // Conteneur contenant le résultat de tous les appels successifs.
            BusinessResult<FicheInfoClient> resultFicheInfoClient = new BusinessResult<FicheInfoClient>();
            // One ClientService instance serves both the client load and the GRC load below.
            ClientService serviceClient = new ClientService();
            // Charger infos client
            BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> brChargerClientParId = serviceClient.ChargerClientParId(clientId, InfosAChargerClientEnum.InfosClient);
            // Merged before the checks, so a failure or message from the load is reported even
            // when the sheet stays empty.
            resultFicheInfoClient.Merge(brChargerClientParId);
            // Both the tuple and its first item are checked; the second item, the return
            // information, is not used here.
            if (brChargerClientParId.IsSuccess && brChargerClientParId.Value != null && brChargerClientParId.Value.Item1 != null)
            {
                // Remplir client avec informations de base (onglet 1)
                resultFicheInfoClient.Value = FicheInfoClientFournisseurTransformation.ClientSaisieVersFicheInfoClient(brChargerClientParId.Value.Item1);
                // Obtenir les informations contact
                BusinessResult<System.Collections.Generic.List<FicheInfoClientFournisseurContact>> brChargerContact = ChargerContactClientFournisseurParId(clientId);
                resultFicheInfoClient.Merge(brChargerContact);
                // A contact failure keeps the tab 1 data but skips the GRC load.
                if (brChargerContact.IsSuccess)
                {
                    // The contact helper leaves Value null when no contact exists, hence the
                    // null-or-empty check before AddRange.
                    if (!Data.EnumerableHelper.IsNullOrEmpty(brChargerContact.Value))
                    {
                        // Ajouter contacts si existants.
                        resultFicheInfoClient.Value.FicheInformationContact.AddRange(brChargerContact.Value);
                    }
                    // Obtenir informations GRC
                    BusinessResult<InformationsGRC> brChargerInformationsGrcParFournisseurId =
                        serviceClient.ChargerInformationsGRCParClientId(clientId);
                    resultFicheInfoClient.Merge(brChargerInformationsGrcParFournisseurId);
                    if (brChargerInformationsGrcParFournisseurId.IsSuccess)
                    {
                        // A successful load with no GRC information leaves DernierDocument unset.
                        if (brChargerInformationsGrcParFournisseurId.Value != null)
                        {
                            // Ajouter dernier document si existant
                            resultFicheInfoClient.Value.DernierDocument =
                                FicheInfoClientFournisseurTransformation.InformationsGRCVersFicheInfoClientFournisseurDernierDocument
                                    (brChargerInformationsGrcParFournisseurId.Value);
                        }
                    }
                }
            }
            
            // The result is returned at whatever stage it reached.
            return resultFicheInfoClient;
        }
        /// <summary>
        /// Same sequence as the client sheet, using FournisseurService for the base data and the
        /// GRC information.
        /// </summary>
        public BusinessResult<FicheInfoFournisseur> ChargerFicheInfoFournisseur(Guid fournisseurId)
        {
            BusinessResult<FicheInfoFournisseur> resultFicheInfoFournisseur =
                new BusinessResult<FicheInfoFournisseur>();
            FournisseurService serviceFournisseur = new FournisseurService();
            // Obtenir les informations du fournisseur
            BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>>
                brChargerFournisseurParId = serviceFournisseur.ChargerFournisseurParId(fournisseurId,
                    InfosAChargerFournisseurEnum.InfosFournisseur);
            resultFicheInfoFournisseur.Merge(brChargerFournisseurParId);
            // If the supplier is not found, Value stays null and nothing else is loaded.
            if (brChargerFournisseurParId.IsSuccess && brChargerFournisseurParId.Value != null && brChargerFournisseurParId.Value.Item1 != null)
            {
                // Remplir fournisseur avec informations onglet 1.
                resultFicheInfoFournisseur.Value =
                    FicheInfoClientFournisseurTransformation.FournisseurSaisieVersFicheInfoFournisseur
                        (brChargerFournisseurParId.Value.Item1);
                // Charger informations onglet 2.
                BusinessResult<System.Collections.Generic.List<FicheInfoClientFournisseurContact>> brChargerContact =
                    ChargerContactClientFournisseurParId(fournisseurId);
                // Tab 2: contacts are keyed by the supplier id, just as they are for a client.
                resultFicheInfoFournisseur.Merge(brChargerContact);
                if (brChargerContact.IsSuccess)
                {
                    if (!Data.EnumerableHelper.IsNullOrEmpty(brChargerContact.Value))
                    {
                        // Remplir informations onglet 2 si existant.
                        resultFicheInfoFournisseur.Value.FicheInformationContact.AddRange
                            (brChargerContact.Value);
                    }
                    // Obtenir informations onglet 3.
                    BusinessResult<InformationsGRC> brChargerInformationsGrcParFournisseurId =
                        serviceFournisseur.ChargerInformationsGRCParFournisseurId(fournisseurId);
                    // A tab 3 failure leaves tabs 1 and 2 filled while the result reports the
                    // failure.
                    resultFicheInfoFournisseur.Merge(brChargerInformationsGrcParFournisseurId);
                    if (brChargerInformationsGrcParFournisseurId.IsSuccess)
                    {
                        if (brChargerInformationsGrcParFournisseurId.Value != null)
                        {
                            // Remplir informations onglet 3 si existant.
                            resultFicheInfoFournisseur.Value.DernierDocument =
                                FicheInfoClientFournisseurTransformation.InformationsGRCVersFicheInfoClientFournisseurDernierDocument
                                    (brChargerInformationsGrcParFournisseurId.Value);
                        }
                    }
                }
            }
            return resultFicheInfoFournisseur;
        }
        #endregion

        #region Méthodes privées

        /// <summary>
        /// Loads the contacts through ContactService with the Utilisable filter and converts them
        /// for the sheet; Value is left null on failure or when the list is null or empty, which
        /// both callers check.
        /// </summary>
        private static BusinessResult<System.Collections.Generic.List<FicheInfoClientFournisseurContact>> ChargerContactClientFournisseurParId(Guid clientFournisseurId)
        {
            BusinessResult<System.Collections.Generic.List<FicheInfoClientFournisseurContact>>
                resultListeInfoContactClientFournisseur =
                    new BusinessResult<System.Collections.Generic.List<FicheInfoClientFournisseurContact>>();
            ContactService serviceContact = new ContactService();
            ContactLookupFilter filtre = new ContactLookupFilter
            {
                FiltreContactInutilisable = FiltreContactInutilisableEnum.Utilisable
            };
            BusinessResult<System.Collections.Generic.List<ContactTiersGC>> brLireContacts = 
                serviceContact.ChargerContacts(clientFournisseurId, filtre);
            // Merging passes the contact load's messages on to the caller's result through this
            // one.
            resultListeInfoContactClientFournisseur.Merge(brLireContacts);
            if (brLireContacts.IsSuccess)
            {
                if (!Data.EnumerableHelper.IsNullOrEmpty(brLireContacts.Value))
                {
                    // Convertir et retourner si au moins un contact existe.
                    resultListeInfoContactClientFournisseur.Value = FicheInfoClientFournisseurTransformation.ListeContactTiersGCVersFicheInfoClientFournisseurContact(brLireContacts.Value);
                }
            }
            return resultListeInfoContactClientFournisseur;
        }
        #endregion

        #endregion
    }
}
