using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.Common.Interfaces;
using Lanlavik.CFGIP.Common.StreamingSQL;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.ExternalContracts;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.ServiceModel.Streaming;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service de gestion de contact
    /// </summary>
    public class ContactService : Lanlavik.ServiceModel.ServiceBase, IContactService
    {
        /// <summary>
        /// Charger le commentaire
        /// </summary>
        /// <param name="tiersId">Id du tiers</param>
        public static BusinessResult<string> ChargerCommentaire(Guid tiersId)
        {
            // On any streaming failure the errors are merged and Value stays null.
            BusinessResult<string> result = new BusinessResult<string>();

            //On créer le DataContract sérialisant les commentaires qui sera transmis dans le StreamParameter
            Dictionary<string, string> dicoCommentaires = new Dictionary<string, string>();
            // Only the Contenu key is sent, with an empty value, to ask the streaming service for
            // that one field.
            dicoCommentaires.Add(CommentaireFieldsName.Contenu.ToString(), string.Empty);

            Commentaires commentaires = new Commentaires();
            commentaires.ValeursCommentaires = dicoCommentaires;

            //On créer le StreamParameter
            using (MemoryStream memoryStream = new MemoryStream())
            {
                CommentaireStreamParameters commentaireStreamParameters = CreerCommentaireStreamParameter(commentaires, memoryStream, tiersId);

                //On effectue le traitement
                using (StreamResponse response = new Lanlavik.CFGIP.Common.StreamingSQL.CommentaireStreamingService().ChargerCommentaire(commentaireStreamParameters))
                {
                    //On lit la réponse
                    CommentairesResponse ouputcommentaires = CommentairesStreamingHelper.LireReponse(response.Stream);

                    //On merge le réponse
                    result.Merge(response.Br);

                    //On tests s'il n'y a pas eu d'erreur et que le dataContract a bien été reçu
                    if (result.IsSuccess && ouputcommentaires.ValeursCommentaires.Count > 0)
                    {
                        // An empty or missing comment leaves Value at null rather than an empty
                        // string, so callers must accept null.
                        if (!StringHelper.IsNullOrEmpty(ouputcommentaires.ValeursCommentaires[CommentaireFieldsName.Contenu.ToString()]))
                        {
                            // The lookup by Contenu throws KeyNotFoundException if the response
                            // carries other keys but not this one.
                            result.Value = ouputcommentaires.ValeursCommentaires[CommentaireFieldsName.Contenu.ToString()];
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Crée un paramètre de stream sur un commentaire
        /// </summary>
        /// <param name="commentaires">Les commentaires</param>
        /// <param name="stream">Le stream écrit sur le stream</param>
        /// <param name="tiersId">Id du tiers</param>
        /// <returns>Renvoie le paramètre de stream pour appeler le service</returns>
        private static CommentaireStreamParameters CreerCommentaireStreamParameter(Lanlavik.CFGIP.Common.StreamingSQL.Commentaires commentaires, MemoryStream stream, Guid tiersId)
        {
            //On n'écrit l'objet sérialisé sur le stream
            new DataContractSerializer(typeof(Lanlavik.CFGIP.Common.StreamingSQL.Commentaires)).WriteObject(stream, commentaires);

            //On repositionne le stream au début
            stream.Position = 0;

            //On crée dictionnaire pour les identifiants
            Dictionary<string, object> identifiants = new Dictionary<string, object>();
            // The comment row is keyed by the contact's PersonnePhysiqueTiersId, so load, save and
            // delete must all pass that id and never the owning TiersId.
            identifiants.Add("PersonnePhysiqueTiersId", tiersId);

            //ON créer le stream paramètre pour l'enregistrement des commentaires
            CommentaireStreamParameters commentaireStreamParameters = new CommentaireStreamParameters();
            commentaireStreamParameters.IdentifiantsDescriptions = identifiants;
            commentaireStreamParameters.NomTable = CommonCst.TablesCFGIP.CFGIP.CommentaireContact;
            commentaireStreamParameters.SchemaBdd = CommonCst.SchemaBDDCFGIP.CFGIP;
            commentaireStreamParameters.InStream = stream;
            return commentaireStreamParameters;
        }

        /// <summary>
        /// Enregistrer le commentaire
        /// </summary>
        /// <param name="commentaireTiers">Commentaire du tiers</param>
        /// <param name="tiersId">Id du tiers</param>
        private static BusinessResult SauverCommentaire(string commentaireTiers, Guid tiersId)
        {
            BusinessResult result = new BusinessResult();

            //On créer le DataContract sérialisant les commentaires qui sera transmis dans le StreamParameter
            Dictionary<string, string> dicoCommentaires = new Dictionary<string, string>();
            Commentaires commentaires = new Commentaires();
            // An empty or null comment is still sent, so saving always writes the Contenu field
            // for this contact.
            dicoCommentaires.Add(CommentaireFieldsName.Contenu.ToString(), commentaireTiers);
            commentaires.ValeursCommentaires = dicoCommentaires;
            
            //On créer le StreamParameter
            using (MemoryStream memoryStream = new MemoryStream())
            {
                CommentaireStreamParameters commentaireStreamParameters = CreerCommentaireStreamParameter(commentaires, memoryStream, tiersId);
               
                //On effectue le traitement
                Lanlavik.ServiceModel.Streaming.ResponseBase response = new CommentaireStreamingService().EnregistrerCommentaire(commentaireStreamParameters);

                //On merge le reponse
                result.Merge(response.Br);

                //On test si le resultat est ok
                if (result.IsSuccess == false)
                {
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Supprimer le commentaire
        /// </summary>
        /// <param name="tiersId">Id du tiers</param>
        private static BusinessResult SupprimerCommentaire(Guid tiersId)
        {
            BusinessResult result = new BusinessResult();

            //On ouvre une session de base de données SQL
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ContactService)))
            {
                //On créer le DataContract sérialisant les commentaires qui sera transmis dans le StreamParameter
                Dictionary<string, string> dicoCommentaires = new Dictionary<string, string>();
                // The payload is sent with an empty Contenu so the same parameter builder can
                // serve deletion, which only needs the identifiers.
                dicoCommentaires.Add(CommentaireFieldsName.Contenu.ToString(), "");

                Commentaires commentaires = new Commentaires() { ValeursCommentaires = dicoCommentaires, };

                //On créer le StreamParameter
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    CommentaireStreamParameters commentaireStreamParameters = CreerCommentaireStreamParameter(commentaires, memoryStream, tiersId);

                    //On effectue le traitement
                    Lanlavik.ServiceModel.Streaming.ResponseBase response = new CommentaireStreamingService().SupprimerCommentaire(commentaireStreamParameters);

                    //On merge le reponse
                    result.Merge(response.Br);

                    //On tests s'il n'y a pas eu d'erreur et que le dataContract a bien été reçu
                    if (result.IsSuccess == false)
                    {
                        return result;
                    }
                }

                //On valide la sauvegarde
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charger un contact
        /// </summary>
        /// <param name="personnePhysiqueTiersId">L'identifiant du contact tiers</param>
        /// <returns>Retourne les informations complètes du contact tiers</returns>
        public BusinessResult<ContactTiersGC> ChargerContactSansLienClient(Guid personnePhysiqueTiersId)
        {
            CFGIP.General.Tiers.ContactService contactService = new CFGIP.General.Tiers.ContactService();
            // The GC record is loaded first because its CFGIP part supplies the TiersId needed to
            // read the full CFGIP contact.
            var businessResult = ContactDAL.ChargerContact(personnePhysiqueTiersId);
            
            if (businessResult.IsSuccess)
            {
                BusinessResult<ContactTiers> br2 = contactService.LireContact(businessResult.Value.ContactTiersCFGIP.TiersId, personnePhysiqueTiersId);

                businessResult.Merge(br2);
                // Each step stops at the first failure, so the comment is never loaded for a
                // contact that could not be read.
                if (!businessResult.IsSuccess) return businessResult;
                
                BusinessResult<string> br3 = ChargerCommentaire(personnePhysiqueTiersId);
                businessResult.Merge(br3);
                if (!businessResult.IsSuccess) return businessResult;

                // The comment is attached to the freshly read CFGIP contact, which then replaces
                // the partial one from the DAL.
                br2.Value.Commentaire = br3.Value;
                businessResult.Value.ContactTiersCFGIP = br2.Value;
            }
            
            return businessResult;
        }

        /// <summary>
        /// Charger les contacts appartenant à un tiers.
        /// </summary>
        /// <param name="tiersId">Identifiant d'un tiers tiers CFGIP auquel appartiennent les contacts tiers à charger.</param>
        /// <param name="filtre">Filtre incluant le type du filtre, l'ordre et de l'activation du contact</param>
        /// <returns>Liste des contacts GC renvoyée par le DAL</returns>
        public BusinessResult<List<ContactTiersGC>> ChargerContacts(Guid tiersId, ContactLookupFilter filtre)
        {
            // A null filter throws before any read is made.
            Lanlavik.Requires.NotNull(filtre, "filtre");

            BusinessResult<List<ContactTiersGC>> result = new BusinessResult<List<ContactTiersGC>>();
            result.Value = new List<ContactTiersGC>();

            var businessResultContactCFG = new CFGIP.General.Tiers.ContactService().LireContacts(tiersId);

            result.Merge(businessResultContactCFG);
            // A failed CFGIP read returns an empty list together with the merged errors.
            if (result.IsSuccess)
            {
                foreach (var contactCFG in businessResultContactCFG.Value)
                {
                    var businessResultContactGC = ContactDAL.ChargerContact(contactCFG.TiersId, contactCFG.PersonnePhysiqueTiersId);
                    result.Merge(businessResultContactGC);
                    // Once one GC load fails, IsSuccess stays false for the rest of the loop, so
                    // later contacts are skipped and the list holds only those loaded before the
                    // failure.
                    if (result.IsSuccess)
                    {
                        // The CFGIP contact overwrites whatever the DAL set, so the Actif test
                        // below uses the CFGIP value.
                        businessResultContactGC.Value.ContactTiersCFGIP = contactCFG;

                        // A filter value outside the three cases adds nothing and yields an empty
                        // list without an error.
                        switch (filtre.FiltreContactInutilisable)
                        {
                            case FiltreContactInutilisableEnum.Utilisable:
                                {
                                    if (businessResultContactGC.Value.ContactTiersCFGIP.Actif)
                                    {
                                        result.Value.Add(businessResultContactGC.Value);
                                    }
                                    break;
                                }
                            case FiltreContactInutilisableEnum.Inutilisable:
                                {
                                    if (!businessResultContactGC.Value.ContactTiersCFGIP.Actif)
                                    {
                                        result.Value.Add(businessResultContactGC.Value);
                                    }
                                    break;
                                }
                            case FiltreContactInutilisableEnum.Tous:
                                {
                                    result.Value.Add(businessResultContactGC.Value);
                                    break;
                                }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les contacts.
        /// </summary>        
        /// <returns>Liste des contacts</returns>
        public BusinessResult<IEnumerable<ContactListe>> ChargerContactsListe()
        {            
            return ContactDAL.ChargerContactsListe();
        }

        /// <summary>
        /// Charger les contacts pour les ids tiers listesUtilisateur
        /// </summary>        
        /// <returns>Les ids des contacts</returns>
        public BusinessResult<List<Guid>> ChargerIdsContactsTiersAccepteActionCommSelonListeIdsTiers(List<Guid> idsTiers)
        {
            return ContactDAL.ChargerIdsContactsTierseAccepteActionCommSelonListeIdsTiers(idsTiers);
        }

        /// <summary>
        /// Charger les contacts pour le Tiers d'id donné.
        /// </summary>        
        /// <returns>Les contacts recherchés</returns>
        public BusinessResult<IEnumerable<ContactListe>> ChargerContactsListeParTiersId(Guid tiersId)
        {
            return ContactDAL.ChargerContactsListeParTiersId(tiersId);
        }

        /// <summary>
        /// Sauvegarder le contact tiers.
        /// </summary>
        /// <param name="contactTiers">Le contact à sauvegarder.</param>
        private static BusinessResult SauverContact(ContactTiersGC contactTiers)
        {
            BusinessResult businessResult = new BusinessResult();

            // Person, CFGIP contact and GC contact are written on one connection so that a failure
            // at any step leaves the session uncompleted and nothing of the three is kept.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ContactService)))
            {
                                               
                CFGIP.General.Tiers.PersonnePhysiqueService svcPersPhy = new PersonnePhysiqueService();
                BusinessResult br1 = new BusinessResult();
                // The person is saved before the contact that refers to it; reversing the order
                // would make the contact point at a person not yet written.
                svcPersPhy.EnregistrerPersonnePhysique(contactTiers.ContactTiersCFGIP.Contact, session.Connection, br1);
                businessResult.Merge(br1);
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                var br2 = new CFGIP.General.Tiers.ContactService().EnregistrerContact(contactTiers.ContactTiersCFGIP, session.Connection);
                businessResult.Merge(br2);
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                // The GC row is written last, after the CFGIP contact it extends exists.
                var br3 = ContactDAL.SauverContact(contactTiers);
                businessResult.Merge(br3);
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                //On valide la sauvegarde
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }

            }

            //On sauvegarde le commentaire
            businessResult.Merge(SauverCommentaire(contactTiers.ContactTiersCFGIP.Commentaire, contactTiers.ContactTiersCFGIP.PersonnePhysiqueTiersId));

            return businessResult;
        }

        /// <summary>
        /// Sauvegarder les contacts tiers.
        /// </summary>
        /// <param name="listeContacts">Liste des contacts à sauvegarder.</param>
        /// <returns>Résultat de la sauvegarde.</returns>
        public static BusinessResult SauverContacts(List<ContactTiersGC> listeContacts)
        {
            Lanlavik.Requires.NotNull(listeContacts, "listeContacts");

            BusinessResult businessResult = new BusinessResult();

            // Every contact is attempted even after an earlier one fails; errors from all of them
            // are merged into one result.
            foreach (var contact in listeContacts)
            {
                BusinessResult brSauvegarde = SauverContact(contact);
                businessResult.Merge(brSauvegarde);
            }

            return businessResult;
        }

        /// <summary>
        /// Supprimer un contact 
        /// </summary>
        /// <param name="tiersId">Identifiant du contact tiers CFGIP</param>
        /// <param name="personnePhysiqueTiersId">Identifiant de la personne physique contenu dans le contact tiers CFGIP</param>
        private static BusinessResult SupprimerContact(Guid tiersId, Guid personnePhysiqueTiersId)
        {
            BusinessResult businessResult = new BusinessResult();

            // Deletion runs in the reverse order of saving: GC contact, CFGIP contact, person,
            // then the tiers record, so no row is removed while another still refers to it.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ContactService)))
            {
                var brContactTiers = ContactDAL.SupprimerContact(personnePhysiqueTiersId);
                businessResult.Merge(brContactTiers);
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                var brContact = new CFGIP.General.Tiers.ContactService().SupprimerContact(tiersId, personnePhysiqueTiersId, session.Connection);
                businessResult.Merge(brContact);
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                // supprimer les personnes physique 
                CFGIP.General.Tiers.PersonnePhysiqueService svcPersPhy = new PersonnePhysiqueService();
                BusinessResult br1 = new BusinessResult();
                svcPersPhy.SupprimerPersonnePhysique(personnePhysiqueTiersId, session.Connection, br1);
                businessResult.Merge(br1);
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                //Supprimer les tiers
                CFGIP.General.Tiers.TiersService svcTiers = new CFGIP.General.Tiers.TiersService();
                BusinessResult br2 = new BusinessResult();
                // The tiers removed is the one whose id is the person's PersonnePhysiqueTiersId,
                // not the owning tiersId.
                svcTiers.SupprimeTiers(personnePhysiqueTiersId, session.Connection, Lanlavik.CFGIP.Common.Application.GestCom, br2);
                businessResult.Merge(br2);
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                //On valide la suppression
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }

            }

            return businessResult;
        }

        /// <summary>
        /// Supprimer les contacts tiers.
        /// </summary>
        /// <param name="listeContacts">Liste des contacts tiers à supprimer.</param>        
        public static BusinessResult SupprimerContacts(List<ContactTiersGC> listeContacts)
        {
            Lanlavik.Requires.NotNull(listeContacts, "listeContacts");

            BusinessResult businessResult = new BusinessResult();

            foreach (var contactTiers in listeContacts)
            {
                //On supprime le commentaire associé à la personne physique Id 
                businessResult.Merge(SupprimerCommentaire(contactTiers.ContactTiersCFGIP.PersonnePhysiqueTiersId));
                businessResult.Merge(SupprimerContact(contactTiers.ContactTiersCFGIP.TiersId, contactTiers.ContactTiersCFGIP.PersonnePhysiqueTiersId));
            }

            return businessResult;
        }

        /// <summary>
        /// Sauvegarde l'ensemble des contacts de la liste passé en paramètre qui sont liés à un tiers
        /// </summary>
        /// <param name="listeContacts">List des contacts de la mise en réseau</param>
        public static BusinessResult SauverListeContacts(List<ContactTiersGC> listeContacts)
        {
            BusinessResult businessResult = new BusinessResult();

           
            List <ContactTiersGC> listeContactsTiersRattache = new List<ContactTiersGC>();
            //pas de using car appel au sous service 
            Lanlavik.GC.GestionCom.Tiers.TiersService tiersService = new TiersService();
            foreach (var item in listeContacts)
            {
                Tiers tiersGC;
                BusinessResult brChargerTiersParId;
                // Contacts whose tiers is not found in GC are skipped silently; only contacts
                // attached to an existing GC tiers are saved.
                tiersGC = tiersService.ChargerTiersParId(item.ContactTiersCFGIP.TiersId, out brChargerTiersParId);

                businessResult.Merge(brChargerTiersParId);

                // After one lookup fails, IsSuccess stays false, so every later contact is left
                // out of the list even if its tiers exists.
                if (businessResult.IsSuccess)
                {
                    if (tiersGC != null)
                    {
                        listeContactsTiersRattache.Add(item);
                    }
                }
            }

            //this.SauverContacts est une methode static cela pose pas de probelme pour la transaction si on appel le service dans le service 
            //donc on appel la methode static directement 
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ContactService)))
            {
                // The result is merged with the errors from the tiers lookups, so the session
                // completes only if the lookups and the saves all succeeded.
                businessResult.Merge(SauverContacts(listeContactsTiersRattache));

                //On valide la supression
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

                return businessResult;
        }

        /// <summary>
        /// Renvoie une liste de contacts Odyssey en leur ajoutant les informations sur l'encodage à partir d'une liste d'ids
        /// </summary>
        /// <param name="listeTiersIds">Liste d'Ids</param>
        /// <returns>Une liste de contacts Odyssey avec leur encodage</returns>
        public BusinessResult<List<TiersCommunOdyssey>> ChargerListeContactsOdysseyAvecListeIdTiers(List<Guid> listeTiersIds)
        {
            return ContactDAL.ChargerListeContactsOdysseyAvecListeIdTiers(listeTiersIds);
        }

        /// <summary>
        /// Supprimer les contacts tiers.
        /// Cette méthode est appelée lors de la suppression d'un tiers client/fournisseur,
        /// exemple: dans la methode suppressionTiers.
        /// </summary>
        /// <param name="tiersId">Identifiant du tiers à supprimer.</param>        
        public BusinessResult SupprimerContacts(Guid tiersId)
        {
            BusinessResult businessResult = new BusinessResult();

            // On charge la liste des contacts Tiers
            ContactLookupFilter filtre = new ContactLookupFilter();
            // Both active and inactive contacts are loaded so that deleting a tiers leaves none of
            // its contacts behind.
            filtre.FiltreContactInutilisable = FiltreContactInutilisableEnum.Tous;
            var br = this.ChargerContacts(tiersId, filtre);
            businessResult.Merge(br);
            // If loading fails nothing is deleted, which avoids deleting only part of the
            // contacts.
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            // Supprimer les contacts
            if (businessResult.IsSuccess)
            {
                var br2 = SupprimerContacts(br.Value);
                businessResult.Merge(br2);
            }

            return businessResult;
        }

        /// <summary>
        /// Charge la liste des contacts à partir d'une liste d'Ids
        /// </summary>
        /// <param name="listeContactId">Liste des Id</param>
        /// <returns>Une liste de contacts</returns>
        public BusinessResult<List<TiersPublipostage>> ChargerListeContactPublipostageAvecListeId(List<Guid> listeContactId)
        {
            return ContactDAL.ChargerListeContactPublipostageAvecListeId(listeContactId);
        }

        /// <summary>
        /// Renvoie si le contact est supprimable
        /// </summary>
        /// <param name="contactId">Identifiant du contact</param>
        /// <returns>Vrai si le contact est supprimable</returns>
        public BusinessResult<bool> EstContactSupprimable(Guid contactId)
        {
            return ContactDAL.EstContactSupprimable(contactId);
        }
    }
}
