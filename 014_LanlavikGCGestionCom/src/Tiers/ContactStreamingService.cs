/*
 * Exposes the contacts of a tiers through streams. Loading reads the general contacts and
 * completes each with its comment and its commercial contact data. It then filters them on the
 * Actif flag and serializes the list with DataContractSerializer into a MemoryStream carried by
 * the response, next to a BusinessResult holding the outcome. Saving deserializes lists of
 * deleted, modified and added contacts from the input stream and applies them in that order inside
 * one data access session, committed only on success.
 */
using IW.ServiceModel.Streaming;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.IO;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class ContactStreamingService : ServiceBase, IContactStreamingService
    {
        #region Méthodes.

        #region Méthodes publiques.

        /// <summary>
        /// Charge les contacts d'un tiers
        /// </summary>
        public ContactsTiersChargerStreamResponse ChargerContactsStreaming(ContactsTiersChargerParameters parametre)
        {
            ContactsTiersChargerStreamResponse reponse = new ContactsTiersChargerStreamResponse();
            MemoryStream memoryStream = new MemoryStream();

            // The stream must stay open until WCF has written the reply, so the response and
            // stream are released when the operation completes rather than before returning.
            OperationContext.Current.OperationCompleted += delegate
            {
                reponse.Dispose();
                memoryStream.Close();
            };


            BusinessResult<List<ContactTiersGC>> brListeContactTiersGC = new BusinessResult<List<ContactTiersGC>>() { Value = new List<ContactTiersGC>() };
            BusinessResult<List<ContactTiers>> brListeContactTiers = new Lanlavik.CFGIP.General.Tiers.ContactService().LireContacts(parametre.TiersId, null);


            brListeContactTiersGC.Merge(brListeContactTiers);
           
            // When reading the contacts fails, the loop is skipped and an empty list is still
            // serialized.
            if (brListeContactTiersGC.IsSuccess)
            {
                foreach (var contactTiersCFGIP in brListeContactTiers.Value)
                {
                    BusinessResult<string> commentaire = ContactService.ChargerCommentaire(contactTiersCFGIP.PersonnePhysiqueTiersId);
                    brListeContactTiersGC.Merge(commentaire);
                    // The loop keeps going after a failure but adds a contact only while the
                    // merged result is still successful, so the stream holds the contacts gathered
                    // up to that point.
                    if (brListeContactTiersGC.IsSuccess)
                    {
                        BusinessResult<ContactTiersGC> contactGC = ContactDAL.ChargerContact(contactTiersCFGIP.TiersId, contactTiersCFGIP.PersonnePhysiqueTiersId);
                        brListeContactTiersGC.Merge(contactGC);
                        if (brListeContactTiersGC.IsSuccess)
                        {
                            // The GC contact is attached to its general contact, and the loaded
                            // comment is written on that general contact before filtering.
                            contactGC.Value.ContactTiersCFGIP = contactTiersCFGIP;
                            contactGC.Value.ContactTiersCFGIP.Commentaire = commentaire.Value;
                            // Utilisable keeps active contacts, Inutilisable keeps inactive ones,
                            // Tous keeps all, and any other value keeps none.
                            switch (parametre.Filtre.FiltreContactInutilisable)
                            {
                                case FiltreContactInutilisableEnum.Utilisable:
                                    if (contactGC.Value.ContactTiersCFGIP.Actif)
                                    {
                                        brListeContactTiersGC.Value.Add(contactGC.Value);
                                    }
                                    break;
                                case FiltreContactInutilisableEnum.Inutilisable:
                                    if (!contactGC.Value.ContactTiersCFGIP.Actif)
                                    {
                                        brListeContactTiersGC.Value.Add(contactGC.Value);
                                    }
                                    break;
                                case FiltreContactInutilisableEnum.Tous:
                                    brListeContactTiersGC.Value.Add(contactGC.Value);
                                    break;
                                default:
                                    break;
                            }

                        }
                    }
                }
            }

            // The response's result is a plain BusinessResult that carries only the messages and
            // status; the list itself travels in the stream.
            BusinessResult brFinal = new BusinessResult();
            brFinal.Merge(brListeContactTiersGC);


            DataContractSerializer dcs = new DataContractSerializer(typeof(List<ContactTiersGC>));

            dcs.WriteObject(memoryStream, brListeContactTiersGC.Value);
            // Rewinding to 0 lets the client read the serialized list from its start.
            memoryStream.Position = 0;

            reponse.Stream = memoryStream;
            reponse.Br = brFinal;
            return reponse;
        }

        /// <summary>
        /// Sauver les contacts d'un tiers
        /// </summary>
        public ContactsTiersSauverResponse SauverContactsStreaming(ContactsTiersSauverStreamParameters parametre)
        {
            DataContractSerializer s = new DataContractSerializer(typeof(StreamListesContacts));
            // The whole input stream is deserialized before the session opens.
            StreamListesContacts listesContacts = (StreamListesContacts)s.ReadObject(parametre.InStream);

            ContactsTiersSauverResponse result = new ContactsTiersSauverResponse();
            result.Br = new BusinessResult();
            List<ContactTiersGC> listeContactsAjoutes = listesContacts.ListeContactsAjoutes;
            List<ContactTiersGC> listeContactsModifies = listesContacts.ListeContactsModifies;
            List<ContactTiersGC> listeContactsSupprimes = listesContacts.ListeContactsSupprimes;

            using (var session = new GCDataAccessSession(result.Br, typeof(ContactStreamingService)))
            {
                // Deletions run first; modifications and additions, both saved through
                // SauverContacts, are skipped once any violation has been merged.
                if (listeContactsSupprimes.Count > 0)
                {
                    BusinessResult brSupprimerContact = ContactService.SupprimerContacts(listeContactsSupprimes);
                    result.Br.Merge(brSupprimerContact);
                }

                if (listeContactsModifies.Count > 0 && !result.Br.HasViolations())
                {
                    BusinessResult brEditerContactClient = ContactService.SauverContacts(listeContactsModifies);
                    result.Br.Merge(brEditerContactClient);
                }

                if (listeContactsAjoutes.Count > 0 && !result.Br.HasViolations())
                {
                    BusinessResult brInsererContactClient = ContactService.SauverContacts(listeContactsAjoutes);
                    result.Br.Merge(brInsererContactClient);
                }

                // Complete is called only when all merged steps succeeded; otherwise the session
                // is disposed without it.
                if (result.Br.IsSuccess)
                    session.Complete();
            }

            return result;
        }
        #endregion Méthodes publiques.

        #endregion Méthodes.
    }
}
