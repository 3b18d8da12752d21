/*
 * Loads, saves, deletes and navigates client records by combining ClientDAL with the tiers
 * services for physical persons, companies, establishments, coordinates, comments, delivery
 * addresses and ClientChorusPro. Each method merges the BusinessResult of every step into one
 * accumulating result and mostly returns as soon as IsSuccess turns false, so later steps can
 * assume earlier ones succeeded. The code, document, first, last, previous and next entry points
 * resolve an id and hand it to ChargerClientParId, while SauverClient chooses between adding and
 * modifying from an existence check. Multi-step loads, saves and deletions run in a
 * GCDataAccessSession that is completed only on a fully successful path.
 */
using Lanlavik.Data;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.Common.StreamingSQL;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Utilitaires;
using CoordonneesService = Lanlavik.GC.Common.CoordonneesService;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service de gestion des clients
    /// </summary>
    public class ClientService : ServiceBase, IClientService
    {
        /// <summary>
        /// Méthode chargant l'ensemble des informations d'un client
        /// </summary>
        /// <param name="clientId">Client dont les informations doivent être chargées</param>
        /// <param name="infosACharger">Informations à charger sur le client</param>
        /// <returns>Résultat métier contenant le client et les informations retour</returns>
        public BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerClientParId(Guid clientId, InfosAChargerClientEnum infosACharger)
        {
            // br gathers every step. Its Value is set only after the core client load, so an early
            // return below gives a null Value that carries the errors of the return-information
            // load.
            BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> br = new BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>>();
            // All reads share one session. session.Complete is reached only on the deepest success
            // branch, after the taxes load. Any failing step falls through to the final return,
            // which leaves the session disposed without Complete while br is still returned to the
            // caller.
            using (var session = new GCDataAccessSession(br, typeof(ClientService)))
            {
                #region Information retour TVA sur règle, facturant et catégorie exonération
                // Loaded first and whatever infosACharger holds. A failure here stops before the
                // client itself is read.
                BusinessResult<InformationsRetourClientFournisseur> infosRetourClient = ClientDAL.ChargerInformationsRetourCient(clientId);
                br.Merge(infosRetourClient);
                if (!br.IsSuccess)
                    return br;
                #endregion

                // Reads the core client row and then each optional section selected by the flags
                // in infosACharger. The result can be successful with a null Value when no row
                // matched. The check below guards against that case before any enrichment.
                BusinessResult<ClientSaisie> brClient = RecupererInformationSuivantEnum(clientId, infosACharger);
                br.Merge(brClient);
                // The tuple is built even when brClient failed or returned null. Callers must
                // therefore test IsSuccess and Item1, not only Value.
                br.Value = new Tuple<ClientSaisie, InformationsRetourClientFournisseur>(brClient.Value, infosRetourClient.Value);

                // Everything inside this block enriches Item1 in place. A missing client leaves
                // Item1 null and skips all of it, including session completion.
                if (br.IsSuccess && br.Value != null && br.Value.Item1 != null)
                {
                    // Fills the client's other roles. The role service's ObtenirRoles method is
                    // passed as the lookup delegate, and the single client is wrapped in a
                    // one-element array because the rule takes a sequence of tiers.
                    br.Merge(TiersRules.AssignerAutresRolesDesTiers(new GestionRolesTiersService().ObtenirRoles, new[] { br.Value.Item1 }));
                    if (!br.IsSuccess)
                        return br;

                    // Read for every client. When it yields a null Value, ChargerEntreprise below
                    // treats the client as a company and loads the company and establishment data
                    // instead.
                    BusinessResult<PersonnePhysique> brPersPhy = new PersonnePhysiqueService().LirePersonnePhysique(clientId);
                    br.Merge(brPersPhy);
                    if (br.IsSuccess)
                    {
                        br.Value.Item1.PersonnePhysique = brPersPhy.Value;
                        // ChargerEntreprise does work only when PersonnePhysique is null, so it
                        // must run after the physical person has been assigned just above.
                        br.Merge(ChargerEntreprise(br.Value.Item1));
                        if (br.IsSuccess)
                        {
                            // Faute de mieux, on est obligés de déterminer le type de dénomination à partir des données récupérées depuis la base car 
                            // le client n'a pas de champ dénormalisé en base pour connaître le type de dénomination concerné
                            br.Value.Item1.TypeDenomination = TiersRules.MettreAjourTypeDenomination(br.Value.Item1.PersonnePhysique, br.Value.Item1.Entreprise);

                            // One coordinates service instance serves both the telephone read and
                            // the e-mail read of the same tiers id.
                            var coordonneesBr = new CoordonneesService();
                            BusinessResult<List<Telephone>> telephonesBr = coordonneesBr.ChargerTelephonesParTiersId(clientId);
                            br.Merge(telephonesBr);
                            if (br.IsSuccess)
                            {
                                BusinessResult<List<Email>> emailsBr = coordonneesBr.ChargerEmailsParTiersId(clientId);
                                br.Merge(emailsBr);
                                if (br.IsSuccess)
                                {
                                    // The telephones and e-mails are appended only once both reads
                                    // have succeeded, so a failed e-mail read leaves both lists
                                    // untouched. AddRange appends to whatever the lists already
                                    // hold on the freshly loaded client.
                                    br.Value.Item1.Telephones.AddRange(telephonesBr.Value);
                                    br.Value.Item1.Emails.AddRange(emailsBr.Value);

                                    BusinessResult<List<string>> taxesBr = ChargerTaxes(clientId);
                                    br.Merge(taxesBr);
                                    if (br.IsSuccess)
                                    {
                                        // Taxes are the last section. Complete is called only
                                        // here, so the session is completed only when every
                                        // earlier step on this path succeeded.
                                        br.Value.Item1.Taxes.AddRange(taxesBr.Value);
                                        session.Complete();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// Fills Entreprise, Etablissement and, for some types, ClientChorusPro on a client that
        /// has no PersonnePhysique. For a physical person it changes nothing and returns the fresh
        /// result untouched. It depends on PersonnePhysique having been loaded before it is called.
        /// </summary>
        private static BusinessResult ChargerEntreprise(ClientSaisie clientSaisie)
        {
            Requires.NotNull(clientSaisie, "clientSaisie");

            BusinessResult br = new BusinessResult();
            if (clientSaisie.PersonnePhysique == null)
            {
                // The company is read with the client Id, which serves as the tiers id for the
                // company as well.
                BusinessResult<Entreprise> entrepriseBr = new EntrepriseService().LireEntreprise(clientSaisie.Id);
                br.Merge(entrepriseBr);
                if (br.IsSuccess)
                {
                    // The establishment list is requested only after the company read succeeded.
                    BusinessResult<List<Etablissement>> etabBr = new EtablissementService().LireListeEtablissements(clientSaisie.Id);
                    br.Merge(etabBr);
                    if (br.IsSuccess)
                    {
                        clientSaisie.Entreprise = entrepriseBr.Value;
                        // Only the first establishment is kept. An empty list sets Etablissement
                        // to null.
                        clientSaisie.Etablissement = etabBr.Value.FirstOrDefault();

                        // Requires the company read to have returned an entity with a Description.
                        // The ClientChorusPro data is loaded only for the ClientChorusPro and
                        // ClientPublic company types.
                        if (clientSaisie.Entreprise.Description.TypeEntreprise == TypeDenomination.ClientChorusPro || clientSaisie.Entreprise.Description.TypeEntreprise == TypeDenomination.ClientPublic)
                        {
                            // A successful read that returns null leaves the ClientChorusPro
                            // property unchanged. A failed read is still merged into br.
                            BusinessResult<ClientChorusPro> clientChorusBr = new ClientChorusProService().ChargerClientChorusProParId(clientSaisie.Id);
                            br.Merge(clientChorusBr);
                            if (br.IsSuccess && clientChorusBr.Value != null)
                            {
                                clientSaisie.ClientChorusPro = clientChorusBr.Value;
                            }
                        }
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// Méthode chargeant la liste des identifiants de tous les clients pour la duplication de paramétrage
        /// </summary>
        /// <returns>Liste des identifiants des clients faisant partie du résultat métier</returns>
        public BusinessResult<List<Guid>> ChargerListeClientIdPourDuplication()
        {
            // Value is initialised first so that an empty list, not null, comes back when the
            // listing fails.
            BusinessResult<List<Guid>> br = new BusinessResult<List<Guid>>();
            br.Value = new List<Guid>();
            var filtre = new ClientFournisseurLookupFilter();
            // Both flags widen the filter so that hidden and unusable clients are listed too. The
            // duplication therefore covers every client row, not only active ones.
            filtre.AfficherNonVisibles = true;
            filtre.AfficherInutilisables = true;
            // Only the dictionary keys, the client ids, are used. The ClientListe values are
            // ignored.
            BusinessResult<Dictionary<Guid, ClientListe>> clientBRisIdCode = ClientDAL.ChargerClientListesBase(filtre);
            br.Merge(clientBRisIdCode);
            if (!br.IsSuccess)
            {
                return br;
            }
            // The ids follow the enumeration order of the dictionary returned by the DAL.
            br.Value.AddRange(clientBRisIdCode.Value.Keys);
            return br;
        }

        /// <summary>
        /// Méthode chargeant la liste des clients pour une Liste d'Id pour chaque élement de la liste 
        /// </summary>
        /// <param name="listeId">Liste d'id</param>
        /// <returns>Liste des clients</returns>
        public BusinessResult<List<ClientSaisie>> ChargerListeClientsPourDuplication(List<Guid> listeId)
        {
            // listeId must not be null. An empty list returns a successful result with an empty
            // Value.
            Requires.NotNull(listeId, "listeId");
            BusinessResult<List<ClientSaisie>> br = new BusinessResult<List<ClientSaisie>>();
            br.Value = new List<ClientSaisie>();
            // Selects every section needed to copy a client. Because PourTPV is set,
            // RecupererInformationSuivantEnum also runs ChargerInformationsTPV, which reads
            // facturation, GRC, EDI and accises again and assigns the same properties.
            // AdressesLivraison and PourTPV together still load the delivery addresses only once.
            InfosAChargerClientEnum infosAChargerClient = InfosAChargerClientEnum.Facturation
                | InfosAChargerClientEnum.InformationsComptables
                | InfosAChargerClientEnum.RegroupementsTransfertsDocuments
                | InfosAChargerClientEnum.InformationsGRC
                | InfosAChargerClientEnum.GestionAccisesEtCarburantDetaxe
                | InfosAChargerClientEnum.InfosEDI
                | InfosAChargerClientEnum.ValeursDesZonesLibres
                | InfosAChargerClientEnum.Contacts
                | InfosAChargerClientEnum.FormesDocuments
                | InfosAChargerClientEnum.ForcerAChargerLeClientDepot
                | InfosAChargerClientEnum.PourTPV
                | InfosAChargerClientEnum.AdressesLivraison;

            // Clients are loaded one at a time. A load failure returns br with the clients
            // gathered so far in Value.
            foreach (Guid clientId in listeId)
            {
                BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> clienBR = ChargerClientParId(clientId, infosAChargerClient);
                br.Merge(clienBR);
                if (!br.IsSuccess)
                    return br;

                // The comment is stored apart from the client row and is read through the comment
                // streaming service. A null result keeps the BlocNotes that was loaded with the
                // client.
                BusinessResult<string> commentaireBR = ChargerCommentaire(clientId);
                br.Merge(commentaireBR);
                if (br.IsSuccess && commentaireBR.Value != null)
                {
                    clienBR.Value.Item1.BlocNotes = commentaireBR.Value;
                }
                // The client is added even when the comment read failed. Since br then stays
                // failed, the next iteration returns right after its own load.
                br.Value.Add(clienBR.Value.Item1);
            }
            return br;
        }

        /// <summary>
        /// Méthode chargeant le commentaire d'un client
        /// </summary>
        /// <param name="tiersId">Id du client</param>
        /// <returns>Commentaire du client</returns>
        public static BusinessResult<string> ChargerCommentaire(Guid tiersId)
        {
            // The Value stays null unless the service succeeded and returned a non-empty "Contenu"
            // entry. An empty comment is therefore reported as null, not as an empty string.
            BusinessResult<string> br = new BusinessResult<string>();
            using (var outStream = new MemoryStream())
            {
                // The request names the single comment field "Contenu" with an empty value.
                // CreerCommentaireStreamParameter serializes this object into outStream and
                // rewinds it before the call.
                CommentaireStreamParameters parameters =
                    CreerCommentaireStreamParameter(new Commentaires { ValeursCommentaires = { { "Contenu", "" } } }, outStream, tiersId);

                // The response is disposed at the end of this using block, so its stream must be
                // read inside it.
                using (StreamResponse response = new CommentaireStreamingService().ChargerCommentaire(parameters))
                {
                    // The response stream is parsed before the response's business result is
                    // merged, so parsing takes place even when the service reported an error.
                    CommentairesResponse chargerResponse = CommentairesStreamingHelper.LireReponse(response.Stream);
                    br.Merge(response.Br);
                    // Count is checked before indexing by "Contenu". An empty or null value leaves
                    // br.Value null.
                    if (br.IsSuccess && chargerResponse.ValeursCommentaires.Count > 0 && !chargerResponse.ValeursCommentaires["Contenu"].IsNullOrEmpty())
                    {
                        br.Value = chargerResponse.ValeursCommentaires["Contenu"];
                    }
                }
            }

            return br;
        }

        private static CommentaireStreamParameters CreerCommentaireStreamParameter(Commentaires commentaires, MemoryStream stream, Guid tiersId)
        {
            // Serializes the comments into the caller's stream with DataContractSerializer. The
            // caller owns the stream and disposes it.
            new DataContractSerializer(typeof(Commentaires)).WriteObject(stream, commentaires);
            // WriteObject leaves the position at the end of the written data. Rewinding to 0 lets
            // the service read the request from its start.
            stream.Position = 0;

            // The row is identified by the "ClientId" key in table ClientCommentaire of schema
            // GCGestCom. SauverBlocNote writes with the same three values, so ChargerCommentaire
            // reads back what it stores.
            return new CommentaireStreamParameters
            {
                InStream = stream,
                IdentifiantsDescriptions = new Dictionary<string, Object> { { "ClientId", tiersId } },
                NomTable = "ClientCommentaire",
                SchemaBdd = "GCGestCom"
            };
        }

        /// <summary>
        /// Méthode enlevant de la liste des clients à importer les clients dont le code matche le code d'un fournisseur
        /// </summary>
        /// <param name="listeClientADupliquer">la liste Client à dupliquer</param>
        private static BusinessResult SupprimerDansListeLesClientsAvecMemeCodeDansFamilleTiers(List<ClientSaisie> listeClientADupliquer)
        {
            // Changes the caller's list in place. The returned result carries one business error
            // for each client removed.
            BusinessResult br = new BusinessResult();
            // GetRange(0, Count) enumerates a copy of the list. Remove on the original list
            // therefore does not invalidate this foreach.
            foreach (ClientSaisie client in listeClientADupliquer.GetRange(0, listeClientADupliquer.Count))
            {
                // A new family service is created for each client.
                FamilleTiersService familleTiersService = new FamilleTiersService();
                // Checks whether the client code is already used in the tiers families. A true
                // result removes the client and adds a save error that names its code.
                BusinessResult<bool> existeCodeDansFamilleTiersBR = familleTiersService.VerifierExistenceCodeDansFamilleTiers(client.Code);
                if (existeCodeDansFamilleTiersBR.IsSuccess)
                {
                    if (existeCodeDansFamilleTiersBR.Value)
                    {
                        listeClientADupliquer.Remove(client);
                        br.AddError(
                            BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde,
                            BusinessErrorResGestionCom.DuplicationParametrage.CodeTierDejaUtiliseDansFamilleTiers,
                            new object[] { client.Code });
                    }
                }
                // The check's own result is merged after any error was added. A failed check is
                // reported, but the client stays in the list because only a successful true result
                // removes it.
                br.Merge(existeCodeDansFamilleTiersBR);
            }
            return br;
        }

        /// <summary>
        /// Méthode sauvegardant une liste de client de manière incomplète dans la table previou pour la duplication de paramétrage
        /// </summary>
        /// <param name="listeClientADupliquer">la liste Client à dupliquer</param>
        internal BusinessResult SauverListeClientsIncompletsPourDuplicationParametrage(List<ClientSaisie> listeClientADupliquer)
        {
            // Clients refused by the family-code check are taken out of listeClientADupliquer
            // before anything else. Their errors remain in br.
            BusinessResult br = new BusinessResult();
            br.Merge(SupprimerDansListeLesClientsAvecMemeCodeDansFamilleTiers(listeClientADupliquer));
            var listeClientExistant = new List<ClientSaisie>();
            var listeClientDepot = new List<ClientSaisie>();
            foreach (ClientSaisie client in listeClientADupliquer)
            {
                // Looks for an existing client with the same code, loading only the core data plus
                // ForcerAChargerLeClientDepot. When no id matches the code, ChargerClientParCode
                // returns without a Value.
                BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> envoi = ChargerClientParCode(client.Code, InfosAChargerClientEnum.ForcerAChargerLeClientDepot);
                br.Merge(envoi);
                if (!br.IsSuccess)
                    return br;
                // A code that already exists collects the existing client for the rules below. A
                // missing code on a client flagged as depot puts that client aside so it can be
                // dropped.
                if (envoi.Value != null && envoi.Value.Item1 != null)
                {
                    listeClientExistant.Add(envoi.Value.Item1);
                }
                else if (client.GestionRolesTiers.EstDepot)
                {
                    listeClientDepot.Add(client);
                }
            }
            // The depot clients are removed in a second loop because the list cannot change while
            // the foreach above is enumerating it.
            foreach (var clientDepot in listeClientDepot)
            {
                listeClientADupliquer.Remove(clientDepot);
            }

            // Reassigns only the local parameter. The caller's list still holds what was left
            // after the in-place removals above, not the rules' result.
            listeClientADupliquer = DuplicationParametragesRules.SupprimerOuRecodierTiersListe(listeClientADupliquer, listeClientExistant);
            foreach (ClientSaisie client in listeClientADupliquer)
            {
                // Each code is checked and possibly recoded by the duplication service. A
                // non-empty returned value replaces the code further down, while an empty one
                // keeps the original code.
                BusinessResult<string> brRecodification = DuplicationParametragesService.VerifierEtRecodifierCodeTiers(client.Code);
                br.Merge(brRecodification);
                if (!brRecodification.IsSuccess)
                {
                    // A failed check adds a save error that names the client code. The client is
                    // then skipped and the remaining clients are still processed.
                    br.AddError(
                        BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde,
                        BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde,
                        new object[] { client.Code });
                    continue;
                }

                // Mail template ids are cleared on every document form before the save, so the
                // duplicated forms carry no FormModeleMailId. ListeFormesDocuments must be
                // non-null here.
                foreach (FormeDocumentTiers forme in client.ListeFormesDocuments.FormesDocuments)
                {
                    forme.FormModeleMailId = null;
                }

                if (!brRecodification.Value.IsNullOrEmpty())
                {
                    client.Code = brRecodification.Value;
                }

                // Stores the data value of FaireCreerParCentrale as the synchronisation state, not
                // the enum member itself.
                client.EtatSynchroId = EnumHelper.GetDataValue(EtatSynchro.FaireCreerParCentrale);
                // Saves with estSiteCentral true and with code validation, through the
                // two-parameter overload.
                BusinessResult brSauvegardeDupliquer = SauverClient(client, true);
                if (!brSauvegardeDupliquer.IsSuccess)
                {
                    // On failure, an error naming the client code is added to the save result
                    // before it is merged. The caller sees both the underlying errors and the code
                    // of the client concerned.
                    brSauvegardeDupliquer.AddError(
                        BusinessErrorKindsGestionCom.DuplicationParametrage.TiersErreurSauvegarde,
                        BusinessErrorResGestionCom.DuplicationParametrage.TiersErreurSauvegarde,
                        new object[] { client.Code });
                }
                // A failed save skips the roles step for that client and moves on to the next one.
                br.Merge(brSauvegardeDupliquer);
                if (!brSauvegardeDupliquer.IsSuccess)
                {
                    continue;
                }

                // Roles are recorded only for a client that was saved.
                br.Merge(DuplicationParametragesService.EnregistrerRolesTiers(client, client.TypeDenomination));
            }
            return br;
        }

        /// <summary>
        /// Méthode sauvegardant une liste de client de manière incomplète dans la table de temporisation pour la duplication de paramétrage
        /// </summary>
        /// <param name="listeClientADupliquer">la liste Client à dupliquer</param>
        internal BusinessResult CompleterListeClientsPourDuplicationParametrage(List<ClientSaisie> listeClientADupliquer)
        {
            // Runs the same filtering as SauverListeClientsIncompletsPourDuplicationParametrage:
            // family-code check, lookup of existing codes and removal of depot clients. Instead of
            // saving, it then completes each remaining client.
            BusinessResult br = new BusinessResult();
            br.Merge(SupprimerDansListeLesClientsAvecMemeCodeDansFamilleTiers(listeClientADupliquer));
            var listeClientExistant = new List<ClientSaisie>();
            var listeClientDepot = new List<ClientSaisie>();
            foreach (ClientSaisie client in listeClientADupliquer)
            {
                BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> envoi = ChargerClientParCode(client.Code, InfosAChargerClientEnum.ForcerAChargerLeClientDepot);
                br.Merge(envoi);
                if (!br.IsSuccess)
                    return br;
                if (envoi.Value != null && envoi.Value.Item1 != null)
                {
                    listeClientExistant.Add(envoi.Value.Item1);
                }
                else if (client.GestionRolesTiers.EstDepot)
                {
                    listeClientDepot.Add(client);
                }
            }
            foreach (var clientDepot in listeClientDepot)
            {
                listeClientADupliquer.Remove(clientDepot);
            }

            // Completion failures are merged, and the loop carries on with the next client.
            foreach (ClientSaisie client in listeClientADupliquer)
            {
                br.Merge(CompleterClientsADupliquer(client));
            }
            return br;
        }

        /// <summary>
        /// Méthode complétant les critères d'un client à dupliquer en fonction des valeurs retourné par l'utilisateur
        /// </summary>
        /// <param name="client">Le client à compléter</param>
        /// <returns>Le résultat métier</returns>
        private BusinessResult CompleterClientsADupliquer(ClientSaisie client)
        {
            BusinessResult br = new BusinessResult();
            // The id comes from the rules, as in SauverClient, rather than straight from
            // client.Id. This keeps the links added here on the same id the save used.
            var clientId = ClientFournisseurRules.RecupererClientId(client);

            // Each optional link runs only when its id is set, and the first failure returns at
            // once.
            if (client.ParrainId != null)
            {
                br.Merge(CompleterParainPourClientPourDuplicationParametrage(client, clientId));
                if (!br.IsSuccess)
                    return br;
            }

            if (client.ComiteEntrepriseId != null)
            {
                br.Merge(CompleterComiteEntreprisePourClientPourDuplicationParametrage(client, clientId));
                if (!br.IsSuccess)
                    return br;
            }

            // Only the first delivery address is sent, wrapped in a new one-element list. Its
            // EmballageParDefautId is cleared before the save.
            if (client.AdressesLivraison.Any())
            {
                var listeAdressesLiv = new List<AdresseLivraison>();
                AdresseLivraison adresseLiv = client.AdressesLivraison.FirstOrDefault();

                // écrasement des IDs
                adresseLiv.EmballageParDefautId = null;

                listeAdressesLiv.Add(adresseLiv);
                br.Merge(SauverAdressesLivraison(client, listeAdressesLiv));
                if (!br.IsSuccess)
                    return br;
            }
            // The notes are written through the comment streaming service under client.Id, in the
            // table that ChargerCommentaire reads.
            if (client.BlocNotes != null)
            {
                br.Merge(SauverBlocNote(client.BlocNotes, client.Id));
                if (!br.IsSuccess)
                    return br;
            }

            // The template-id clearing is repeated here because this path saves the client again.
            // ListeFormesDocuments must be non-null.
            foreach (FormeDocumentTiers forme in client.ListeFormesDocuments.FormesDocuments)
            {
                forme.FormModeleMailId = null;
            }

            // The client is saved a second time, with validation and the FaireCreerParCentrale
            // state, only when the roles object is set and the rules report another role. The save
            // result is merged into br.
            if (client.GestionRolesTiers != null && GestionRolesTiersRules.PossedeAutreRole(client))
            {
                client.EtatSynchroId = EnumHelper.GetDataValue(EtatSynchro.FaireCreerParCentrale);
                br.Merge(SauverClient(client, true));
            }
            return br;
        }

        internal static BusinessResult CompleterParainPourClientPourDuplicationParametrage(ClientSaisie client, Guid clientId)
        {
            // ParrainId must have a value, because .Value throws otherwise. The caller ensures
            // this with its null check. The returned result is the existence check, and its Value
            // tells whether the link was added.
            var br = ClientDAL.VerifierExistanceId(client.ParrainId.Value);
            if (!br.IsSuccess)
                return br;

            // An existing client id links the sponsor to clientId. An unknown id is cleared on the
            // object, so the later save does not keep a dangling ParrainId.
            if (br.Value)
            {
                ClientDAL.AjouterParrainClient(clientId, client.ParrainId.Value);
            }
            else
            {
                client.ParrainId = null;
            }
            return br;
        }

        internal static BusinessResult CompleterComiteEntreprisePourClientPourDuplicationParametrage(ClientSaisie client, Guid clientId)
        {
            // Same pattern as the ParrainId handling. ComiteEntrepriseId must have a value. It is
            // linked when it exists as a client id and cleared on the object otherwise.
            var br = ClientDAL.VerifierExistanceId(client.ComiteEntrepriseId.Value);
            if (!br.IsSuccess)
                return br;

            if (br.Value)
            {
                ClientDAL.AjouterCEClient(clientId, client.ComiteEntrepriseId.Value);
            }
            else
            {
                client.ComiteEntrepriseId = null;
            }
            return br;
        }

        private static BusinessResult SauverBlocNote(string blocNote, Guid id)
        {
            BusinessResult br = new BusinessResult();

            CommentaireStreamingService streamService = new CommentaireStreamingService();
            CommentaireStreamParameters parameters = new CommentaireStreamParameters();
            using (MemoryStream stream = new MemoryStream())
            {
                // The notes become the single "Contenu" entry. This is the same key
                // ChargerCommentaire reads back.
                var commentaires = new Commentaires();
                commentaires.ValeursCommentaires.Add("Contenu", blocNote);

                // The stream is rewound after serialization so the service reads the request from
                // its start. The using block keeps the stream open until EnregistrerCommentaire
                // has returned.
                new DataContractSerializer(typeof(Commentaires)).WriteObject(stream, commentaires);
                stream.Position = 0;
                parameters.InStream = stream;
                parameters.IdentifiantsDescriptions = new Dictionary<string, Object> { { "ClientId", id } };
                parameters.NomTable = "ClientCommentaire";
                parameters.SchemaBdd = "GCGestCom";

                // Only the response's business result is kept. The notes are identified by the
                // "ClientId" key in table ClientCommentaire of schema GCGestCom.
                ResponseBase streamResponse = streamService.EnregistrerCommentaire(parameters);
                br.Merge(streamResponse.Br);
            }

            return br;
        }

        private static BusinessResult SauverAdressesLivraison(ClientSaisie cli, List<AdresseLivraison> listeAdressesLiv)
        {
            BusinessResult br = new BusinessResult();

            AdresseLivraisonStreamingService streamService = new AdresseLivraisonStreamingService();
            AdressesLivraisonStreamParameters parameters = new AdressesLivraisonStreamParameters();
            using (MemoryStream stream = new MemoryStream())
            {
                // The list is serialized with the same DataContractSerializer type that
                // ChargerAdressesLivraison uses to read addresses back.
                new DataContractSerializer(typeof(List<AdresseLivraison>)).WriteObject(stream, listeAdressesLiv);
                stream.Position = 0;
                parameters.InStream = stream;
                parameters.TiersId = cli.Id;
                parameters.TypeTiers = TypeTiersEnum.ClientFournisseur;

                // The addresses are saved for cli.Id with tiers type ClientFournisseur. The memory
                // stream stays open until this call returns.
                AdressesLivraisonSauverResponse streamResponse = streamService.SauverAdressesLivraisons(parameters);
                br.Merge(streamResponse.Br);
            }

            return br;
        }

        /// <summary>
        /// Méthode chargeant l'ensemble des informations d'un client
        /// </summary>
        /// <param name="code">Client dont les informations doivent être chargées</param>
        /// <param name="infosACharger">Informations à charger sur le client</param>
        /// <returns>Résultat métier contenant le client et les informations retour</returns>
        public BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerClientParCode(string code, InfosAChargerClientEnum infosACharger)
        {
            BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> br = new BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>>();
            // Resolves the code to an id first. An empty id returns br without a Value, so callers
            // must test Value for null as well as IsSuccess.
            BusinessResult<Guid> clientIdBrPourRecuperationClient = ClientDAL.ChargerIdClientParCode(code);
            br.Merge(clientIdBrPourRecuperationClient);
            if (br.IsSuccess && !clientIdBrPourRecuperationClient.Value.IsNullOrEmpty())
            {
                // br is replaced, not merged, so only the load's result comes back. The id lookup
                // has already succeeded at this point.
                br = ChargerClientParId(clientIdBrPourRecuperationClient.Value, infosACharger);
            }
            return br;
        }

        /// <summary>
        /// Méthode chargeant l'ensemble des informations d'un client à partir d'un Id de document
        /// </summary>
        /// <param name="documentId">Id du doxument</param>
        /// <param name="infosACharger">Informations à charger</param>
        /// <returns>Résultat métier contenant le client et les informations retour</returns>
        public BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerClientParDocumentId(Guid documentId, InfosAChargerClientEnum infosACharger)
        {
            BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> br = new BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>>();
            // Same flow as ChargerClientParCode, but resolving the client from a document id. An
            // empty id returns br without a Value.
            var clientIdBR = ClientDAL.ChargerClientIdParDocumentId(documentId);
            br.Merge(clientIdBR);
            if (br.IsSuccess && !clientIdBR.Value.IsNullOrEmpty())
            {
                br = ChargerClientParId(clientIdBR.Value, infosACharger);
            }
            return br;
        }

        /// <summary>
        /// Méthode chargeant l'ensemble des informations d'un client
        /// </summary>
        /// <param name="clientId">Id du client dont les informations doivent être chargées</param>
        /// <param name="infosACharger">Informations à charger sur le client</param>
        /// <returns>Résultat métier contenant le client</returns>
        private BusinessResult<ClientSaisie> RecupererInformationSuivantEnum(Guid clientId, InfosAChargerClientEnum infosACharger)
        {
            // The core row is read first, and its result is the one every section merges into.
            // Each section still calls its own load after an earlier failure, but assigns its data
            // only while IsSuccess holds and the load returned a value.
            var clientSaisieBr = ClientDAL.ChargerClientParId(clientId);
            // HasFlag tests the bits of the flags value, so one combined InfosAChargerClientEnum
            // selects several sections in a single call.
            if (infosACharger.HasFlag(InfosAChargerClientEnum.Facturation))
            {
                var infosFacturationBr = ChargerInformationsFacturationParClientId(clientId);
                clientSaisieBr.Merge(infosFacturationBr);
                if (clientSaisieBr.IsSuccess && infosFacturationBr.Value != null)
                {
                    clientSaisieBr.Value.InformationsFacturation = infosFacturationBr.Value;
                }
            }

            if (infosACharger.HasFlag(InfosAChargerClientEnum.InformationsComptables))
            {
                var infosComptablesBr = ChargerInformationsComptablesParClientId(clientId);
                clientSaisieBr.Merge(infosComptablesBr);
                if (clientSaisieBr.IsSuccess && infosComptablesBr.Value != null)
                {
                    clientSaisieBr.Value.InformationsComptables = infosComptablesBr.Value;
                }
            }

            if (infosACharger.HasFlag(InfosAChargerClientEnum.RegroupementsTransfertsDocuments))
            {
                var infosRegroupementTransfertDocBr = ChargerRegroupementsTransfertsDocumentsParClientId(clientId);
                clientSaisieBr.Merge(infosRegroupementTransfertDocBr);
                if (clientSaisieBr.IsSuccess && infosRegroupementTransfertDocBr.Value != null)
                {
                    clientSaisieBr.Value.RegroupementsTransfertsDocuments = infosRegroupementTransfertDocBr.Value;
                }
            }

            if (infosACharger.HasFlag(InfosAChargerClientEnum.InformationsGRC))
            {
                var infosGRCBr = ChargerInformationsGRCParClientId(clientId);
                clientSaisieBr.Merge(infosGRCBr);
                if (clientSaisieBr.IsSuccess && infosGRCBr.Value != null)
                {
                    clientSaisieBr.Value.InformationsGRC = infosGRCBr.Value;
                }
            }

            if (infosACharger.HasFlag(InfosAChargerClientEnum.GestionAccisesEtCarburantDetaxe))
            {
                var infosAccisesBr = ChargerInformationsAccisesParClientId(clientId);
                clientSaisieBr.Merge(infosAccisesBr);
                if (clientSaisieBr.IsSuccess && infosAccisesBr.Value != null)
                {
                    clientSaisieBr.Value.InformationsAccises = infosAccisesBr.Value;
                }
            }
            if (infosACharger.HasFlag(InfosAChargerClientEnum.InfosEDI))
            {
                var infosEdiBr = ChargerInformationsEDIParClientId(clientId);
                clientSaisieBr.Merge(infosEdiBr);
                if (clientSaisieBr.IsSuccess && infosEdiBr.Value != null)
                { 
                    clientSaisieBr.Value.InformationsEDI = infosEdiBr.Value;
                }
            }

            // The zone, forms and TPV helpers take clientSaisieBr and write into it directly
            // instead of returning their own result.
            if (infosACharger.HasFlag(InfosAChargerClientEnum.ValeursDesZonesLibres))
            {
                ChargerZonesLibres(clientId, clientSaisieBr);
            }

            if (infosACharger.HasFlag(InfosAChargerClientEnum.FormesDocuments))
            {
                ChargerInformationsForme(clientId, clientSaisieBr);
            }

            if (infosACharger.HasFlag(InfosAChargerClientEnum.PourTPV))
            {
                ChargerInformationsTPV(clientId, clientSaisieBr);
            }

            // Delivery addresses are loaded for either AdressesLivraison or PourTPV. A value
            // carrying both flags loads them only once.
            if (infosACharger.HasFlag(InfosAChargerClientEnum.AdressesLivraison) || infosACharger.HasFlag(InfosAChargerClientEnum.PourTPV))
            {
                ChargerAdressesLivraison(clientId, clientSaisieBr);
            }
            return clientSaisieBr;
        }

        /// <summary>
        /// Sets ListeFormesDocuments whenever the core client was loaded, even when the forms
        /// load fails. In that case it is initialised from an empty list.
        /// </summary>
        private void ChargerInformationsForme(Guid clientId, BusinessResult<ClientSaisie> br)
        {
            // Default empty list, used when the forms load fails or returns null.
            // InitialiserListeFormeDocuments therefore always receives a list.
            ListeFormesDocuments listeFormesDocuments = new ListeFormesDocuments();
            BusinessResult<ListeFormesDocuments> formesBr = ChargerListeFormesDocuments(clientId);
            br.Merge(formesBr);
            if (br.IsSuccess && formesBr.Value != null)
            {
                listeFormesDocuments = formesBr.Value;
            }

            // Without the core client there is nothing to set.
            if (br.Value == null)
                return;
            // A new ListeFormesDocuments replaces any previous one. Its forms come from the rules,
            // which build the list from the loaded or empty forms.
            br.Value.ListeFormesDocuments = new ListeFormesDocuments();
            br.Value.ListeFormesDocuments.FormesDocuments.AddRange(ClientFournisseurRules.InitialiserListeFormeDocuments(listeFormesDocuments));

            // The extra form settings are read only when everything merged so far succeeded. A
            // null LangageId keeps the value of the newly created object.
            if (br.IsSuccess)
            {
                BusinessResult<InfosComplementairesFormesDocument> infosComplementairesBr = ClientDAL.ChargerInfosComplementairesFormesDocumentParClientId(clientId);
                br.Merge(infosComplementairesBr);
                if (br.IsSuccess && infosComplementairesBr.Value != null)
                {
                    br.Value.ListeFormesDocuments.EstDocCompatibleEDI = infosComplementairesBr.Value.EstDocCompatibleEDI;
                    if (infosComplementairesBr.Value.LangageId != null)
                    {
                        br.Value.ListeFormesDocuments.LangageId = infosComplementairesBr.Value.LangageId;
                    }
                }
            }
        }

        private static void ChargerAdressesLivraison(Guid clientId, BusinessResult<ClientSaisie> br)
        {
            // Reads the addresses as a stream for the client with tiers type ClientFournisseur,
            // the same type SauverAdressesLivraison writes with.
            AdresseLivraisonStreamingService streamingService = new AdresseLivraisonStreamingService();
            AdressesLivraisonChargerParameters parameters = new AdressesLivraisonChargerParameters();
            parameters.TiersId = clientId;
            parameters.TypeTiers = TypeTiersEnum.ClientFournisseur;
            AdressesLivraisonChargerStreamResponse response = streamingService.ChargerAdressesLivraisonsParTiersId(parameters);
            // The stream is deserialized before the response's business result is merged, so
            // reading happens even when the service reported an error.
            List<AdresseLivraison> listeAdr = (List<AdresseLivraison>)new DataContractSerializer(typeof(List<AdresseLivraison>)).ReadObject(response.Stream);
            br.Merge(response.Br);
            // The addresses are appended to the list already on the client. br must be successful
            // and must hold a client.
            if (br.IsSuccess && br.Value != null)
            {
                br.Value.AdressesLivraison.AddRange(listeAdr);
            }
        }

        private void ChargerInformationsTPV(Guid clientId, BusinessResult<ClientSaisie> br)
        {
            // Loads facturation, GRC, EDI and accises as a chain in which each load runs only if
            // every earlier merge succeeded. This differs from the independent sections in
            // RecupererInformationSuivantEnum.
            var infosFacturationBr = ChargerInformationsFacturationParClientId(clientId);
            br.Merge(infosFacturationBr);
            if (br.IsSuccess && infosFacturationBr.Value != null)
            {
                br.Value.InformationsFacturation = infosFacturationBr.Value;
            }

            if (br.IsSuccess)
            {
                var infosInstantGRCBr = ChargerInformationsGRCParClientId(clientId);
                br.Merge(infosInstantGRCBr);
                if (br.IsSuccess && infosInstantGRCBr.Value != null)
                {
                    br.Value.InformationsGRC = infosInstantGRCBr.Value;
                }

                if (br.IsSuccess)
                {
                    var infosEdiBr = ChargerInformationsEDIParClientId(clientId);
                    br.Merge(infosEdiBr);
                    if (br.IsSuccess && infosEdiBr.Value != null)
                    {
                        br.Value.InformationsEDI = infosEdiBr.Value;
                    }

                    if (br.IsSuccess)
                    {
                        var infosAccisesBr = ChargerInformationsAccisesParClientId(clientId);
                        br.Merge(infosAccisesBr);
                        if (br.IsSuccess && infosAccisesBr.Value != null)
                        {
                            br.Value.InformationsAccises = infosAccisesBr.Value;
                        }
                    }
                }
            }
        }

        private void ChargerZonesLibres(Guid clientId, BusinessResult<ClientSaisie> br)
        {
            // The free-zone definitions for ClientFournisseur come from the general tiers
            // settings, loaded together with them.
            ParamGenTiersService paramGenTiersService = new ParamGenTiersService();
            var paramGenTiersBr = paramGenTiersService.ChargerParamGenTiersEtZonesLibres(TypeTiersEnum.ClientFournisseur);
            br.Merge(paramGenTiersBr);
            // This tests the parameter result itself, not br, so an earlier failure in br does not
            // skip this section as long as the core client was loaded.
            if (paramGenTiersBr.IsSuccess && paramGenTiersBr.Value != null && br.Value != null)
            {
                // One slot is built for each defined zone. Zones with no stored value still
                // appear, with empty values.
                br.Value.ListeValeursZonesLibresTiers = ClientFournisseurRules.ListeTiersZoneLibreVersListeValeurZoneLibre(paramGenTiersBr.Value.ListeZonesLibres);
                // This test is on the parameter result, so the stored values are read even when br
                // had already failed before this section.
                BusinessResult<ListeValeursZonesLibresTiers> valeursZonesLibresBr = ChargerListeValeursZonesLibresParClientId(clientId);
                br.Merge(valeursZonesLibresBr);
                if (br.IsSuccess && valeursZonesLibresBr.Value != null)
                {
                    // The rules copy the stored values onto the matching slots. Slots with no
                    // stored value stay empty.
                    ClientFournisseurRules.AlimenterValeurZoneLibre(br.Value.ListeValeursZonesLibresTiers.ValeursZonesLibres, valeursZonesLibresBr.Value.ValeursZonesLibres);
                }
            }
        }

        /// <summary>
        /// Méthode chargeant la liste des formes de documents du client
        /// </summary>
        /// <param name="clientId">Id du client dont on souhaite récupérer la liste des formes de documents</param>
        /// <returns>Liste des formes de documents</returns>
        public BusinessResult<ListeFormesDocuments> ChargerListeFormesDocuments(Guid clientId)
        {
            // Forms are read straight from the DAL. ChargerInformationsForme then turns them into
            // the full list through the rules.
            return ClientDAL.ChargerListeFormesDocumentsParClientId(clientId);
        }

        private static BusinessResult<List<string>> ChargerTaxes(Guid clientId)
        {
            return ClientDAL.ChargerTaxesParClientId(clientId);
        }

        /// <summary>
        /// Méthode permettant de gérer de créer l'identifiant du client et de renvoyer la liste des comptes utilisés
        /// </summary>
        /// <param name="personnePhysique">Personne physique afin de récupérer la date de naissance</param>
        /// <param name="code">Le code client à vérifier</param>
        /// <param name="familleTiersId">La famille à laquelle est rattachée le client en cours de création</param>
        /// <param name="compteComptable">Le compte comptable à vérifier</param>
        /// <returns>Les informations pour le code client et la liste des comptes déjà utilisés</returns>
        public BusinessResult<DonneesRetourClientFournisseur> GererCodeClientEtCompteComptable(Lanlavik.CFGIP.General.Tiers.PersonnePhysique personnePhysique, string code, Guid familleTiersId, string compteComptable)
        {
            // The PersonnePhysique is passed as the Tiers of the static overload, with
            // depuisImport false. Existence is therefore checked by id, and a missing family adds
            // no error.
            return GererCodeClientEtCompteComptable(personnePhysique, code, familleTiersId, compteComptable, false);
        }

        /// <summary>
        /// Méthode permettant de gérer de créer l'identifiant du client et de renvoyer la liste des comptes utilisés
        /// </summary>
        /// <param name="tiers">Tiers afin de récupérer du tiers l'id</param>
        /// <param name="code">Le code client à vérifier</param>
        /// <param name="familleTiersId">La famille à laquelle est rattachée le client en cours de création</param>
        /// <param name="compteComptable">Le compte comptable à vérifier</param>
        /// <param name="depuisImport">Indique si l'action est déclenché depuis l'import de client</param>
        /// <returns>Les informations pour le code client et la liste des comptes déjà utilisés</returns>
        public static BusinessResult<DonneesRetourClientFournisseur> GererCodeClientEtCompteComptable(Lanlavik.CFGIP.General.Tiers.Tiers tiers, string code, Guid familleTiersId, string compteComptable, bool depuisImport)
        {
            // tiers must not be null, since its Id is used both for the existence check and to
            // exclude the tiers from the account check.
            Requires.NotNull(tiers, "tiers");
            BusinessResult<DonneesRetourClientFournisseur> br = new BusinessResult<DonneesRetourClientFournisseur>();
            br.Value = new DonneesRetourClientFournisseur();
            TiersService tiersService = new TiersService();
            BusinessResult<bool> existanceBr;
            // An import checks whether the client exists by code. Any other call checks by the
            // tiers id.
            if (depuisImport)
            {
                existanceBr = ClientDAL.VerifierExistanceCode(code);
            }
            else
            {
                existanceBr = ClientDAL.VerifierExistanceId(tiers.Id);
            }
            br.Merge(existanceBr);
            if (!br.IsSuccess)
                return br;

            // Only a new client gets a code from GererCode. An existing client keeps the code it
            // was given.
            if (!existanceBr.Value)
            {
                BusinessResult<string> codeGenereBr = tiersService.GererCode(code, tiers);
                br.Merge(codeGenereBr);
                if (!br.IsSuccess)
                    return br;

                // The account is derived only when a code was generated and no account was
                // supplied. Example: family radical "ABC" and generated code "0042" give
                // "ABC0042".
                if (codeGenereBr.Value != null && compteComptable.IsNullOrEmpty())
                {
                    //Faut il mettre à jour le compte comptable
                    BusinessResult<string> brCompte = MettreAJourCompteComptable(familleTiersId, codeGenereBr.Value, depuisImport);
                    br.Merge(brCompte);
                    // brCompte.Value is null when the family is not found, so the account check
                    // below then runs with a null account.
                    compteComptable = brCompte.Value;
                }

                br.Value.Code = codeGenereBr.Value;
            }
            else
            {
                br.Value.Code = code;
            }
            // Runs for every call, whether the client is new or existing. The check excludes the
            // tiers itself through its id.
            var compteDejaUtiliseBr = ClientDAL.VerifierSiCompteComptableDejaUtilise(compteComptable, tiers.Id);
            br.Merge(compteDejaUtiliseBr);
            if (!br.IsSuccess)
                return br;

            br.Value.CompteDejaUtilise = compteDejaUtiliseBr.Value;
            br.Value.CompteComptable = compteComptable;

            // The code, generated or given, is looked up in accounting. The flag is set only when
            // that check succeeded.
            var existanceCodeEnCompta = ClientDAL.VerifierPresenceTiersEnCompta(br.Value.Code);
            br.Merge(existanceCodeEnCompta);
            if (br.IsSuccess)
            {
                br.Value.CodeExistantEnCompta = existanceCodeEnCompta.Value;
            }
            return br;
        }

        /// <summary>
        /// Méthode chargeant les informations du premier client
        /// </summary>
        /// <param name="infosACharger">Informations à charger sur le client</param>
        /// <returns>Résultat métier contenant le client et les informations retour</returns>
        public BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerPremierClient(InfosAChargerClientEnum infosACharger)
        {
            BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> br = new BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>>();
            
            // Called with an empty code and the Premier direction, as for Dernier. An empty id
            // returns br without a Value.
            var clientBrIdBrPourRecuperationClient = ClientDAL.DonnerIdClient(string.Empty, GcNavigationSensEnum.Premier);
            br.Merge(clientBrIdBrPourRecuperationClient);
            if (br.IsSuccess && !clientBrIdBrPourRecuperationClient.Value.IsNullOrEmpty())
            {
                br = ChargerClientParId(clientBrIdBrPourRecuperationClient.Value, infosACharger);
            }
            return br;
        }

        /// <summary>
        /// Méthode chargeant les informations du client précédent
        /// </summary>
        /// <param name="codeClient">Code du client pour lequel on souhaite charger le précédent</param>
        /// <param name="infosACharger">Informations à charger sur le client</param>
        /// <returns>Résultat métier contenant le client et les informations retour</returns>
        public BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerClientPrecedent(string codeClient, InfosAChargerClientEnum infosACharger)
        {
            BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> br = new BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>>();
            
            // Navigates from codeClient in the Precedent direction. When no id comes back, br is
            // returned without a Value and no load happens.
            var clientBrIdBrPourRecuperationClient = ClientDAL.DonnerIdClient(codeClient, GcNavigationSensEnum.Precedent);
            br.Merge(clientBrIdBrPourRecuperationClient);
            if (br.IsSuccess && !clientBrIdBrPourRecuperationClient.Value.IsNullOrEmpty())
            {
                br = ChargerClientParId(clientBrIdBrPourRecuperationClient.Value, infosACharger);
            }
            return br;
        }

        /// <summary>
        /// Méthode chargeant les informations du client suivant
        /// </summary>
        /// <param name="codeClient">Code du client pour lequel on souhaite charger le suivant</param>
        /// <param name="infosACharger">Informations à charger sur le client suivant</param>
        /// <returns>Résultat métier contenant le client et les informations retour</returns>
        public BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerClientSuivant(string codeClient, InfosAChargerClientEnum infosACharger)
        {
            BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> br = new BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>>();
            
            // Same flow as ChargerClientPrecedent, with the Suivant direction.
            var clientIdBrPourRecuperationClient = ClientDAL.DonnerIdClient(codeClient, GcNavigationSensEnum.Suivant);
            br.Merge(clientIdBrPourRecuperationClient);
            if (br.IsSuccess && !clientIdBrPourRecuperationClient.Value.IsNullOrEmpty())
            {
                br = ChargerClientParId(clientIdBrPourRecuperationClient.Value, infosACharger);
            }
            return br;
        }

        /// <summary>
        /// Méthode chargeant les informations du dernier client
        /// </summary>
        /// <param name="infosACharger">Informations à charger sur le client</param>
        /// <returns>Résultat métier contenant le client et les informations retour</returns>
        public BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerDernierClient(InfosAChargerClientEnum infosACharger)
        {
            BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> br = new BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>>();
            
            // An empty code with the Dernier direction. The loaded client replaces br only when an
            // id was found.
            var clientIdBrPourRecuperationClient = ClientDAL.DonnerIdClient(string.Empty, GcNavigationSensEnum.Dernier);
            br.Merge(clientIdBrPourRecuperationClient);
            if (br.IsSuccess && !clientIdBrPourRecuperationClient.Value.IsNullOrEmpty())
            {
                br = ChargerClientParId(clientIdBrPourRecuperationClient.Value, infosACharger);
            }
            return br;
        }

        /// <summary>
        /// Méthode chargeant les informations accises d'un client à partir d'un Id
        /// </summary>
        /// <param name="clientId">Id du client</param>
        /// <returns>Les informations accises</returns>
        public BusinessResult<InformationsAccises> ChargerInformationsAccisesParClientId(Guid clientId)
        {
            return ClientDAL.ChargerInformationsAccisesParClientId(clientId);
        }

        /// <summary>
        /// Méthode chargeant les informations comptables d'un client à partir d'un Id
        /// </summary>
        /// <param name="clientId">Id du client</param>
        /// <returns>Les informations comptables du client</returns>
        public BusinessResult<InformationsComptables> ChargerInformationsComptablesParClientId(Guid clientId)
        {
            return ClientDAL.ChargerInformationsComptablesParClientId(clientId);
        }

        /// <summary>
        /// Méthode chargeant les informations EDI d'un client à partir d'un Id
        /// </summary>
        /// <param name="clientId">Id du client</param>
        /// <returns>Les informations EDI</returns>
        public BusinessResult<InformationsEDI> ChargerInformationsEDIParClientId(Guid clientId)
        {
            return ClientDAL.ChargerInformationsEDIParClientId(clientId);
        }

        /// <summary>
        /// Méthode chargeant les informations de facturation d'un client à partir d'un Id
        /// </summary>
        /// <param name="clientId">Id du client</param>
        /// <returns>Les informations de facturation</returns>
        public BusinessResult<InformationsFacturation> ChargerInformationsFacturationParClientId(Guid clientId)
        {
            return ClientDAL.ChargerInformationsFacturationParClientId(clientId);
        }

        /// <summary>
        /// Méthode chargeant les informations GRC d'un client à partir d'un Id
        /// </summary>
        /// <param name="clientId">Id du client</param>
        /// <returns>Les informations GRC</returns>
        public BusinessResult<InformationsGRC> ChargerInformationsGRCParClientId(Guid clientId)
        {
            return ClientDAL.ChargerInformationsGRCParClientId(clientId);
        }

        /// <summary>
        /// Méthode chargeant les informations regroupements/transferts client à partir d'un Id
        /// </summary>
        /// <param name="clientId">Id du client</param>
        /// <returns>Les informations de regroupement et transfert</returns>
        public BusinessResult<RegroupementsTransfertsDocuments> ChargerRegroupementsTransfertsDocumentsParClientId(Guid clientId)
        {
            return ClientDAL.ChargerInformationsRegroupementTransfertParClientId(clientId);
        }

        /// <summary>
        /// Méthode chargeant les valeurs des zones libres d'un client à partir d'un Id
        /// </summary>
        /// <param name="clientId">Id du client</param>
        /// <returns>Les informations des valeurs des zones libres</returns>
        public BusinessResult<ListeValeursZonesLibresTiers> ChargerListeValeursZonesLibresParClientId(Guid clientId)
        {
            // Value is set first, so each failure below returns the values gathered up to that
            // point.
            var br = new BusinessResult<ListeValeursZonesLibresTiers>();
            br.Value = new ListeValeursZonesLibresTiers();
            var listeValeursZonesLibresListeBr = ClientDAL.ChargerListeValeursZonesLibresListeParClientId(clientId);
            br.Merge(listeValeursZonesLibresListeBr);
            if (!br.IsSuccess)
                return br;

            // The values are concatenated in a fixed order: list, numeric, alphanumeric, then
            // date. A null read adds nothing.
            if (listeValeursZonesLibresListeBr.Value != null)
            {
                br.Value.ValeursZonesLibres.AddRange(listeValeursZonesLibresListeBr.Value);
            }

            var listeValeursZonesLibresNumeriqueBR = ClientDAL.ChargerListeValeursZonesLibresNumeriqueParClientId(clientId);
            br.Merge(listeValeursZonesLibresNumeriqueBR);
            if (!br.IsSuccess)
                return br;

            if (listeValeursZonesLibresNumeriqueBR.Value != null)
            {
                br.Value.ValeursZonesLibres.AddRange(listeValeursZonesLibresNumeriqueBR.Value);
            }

            var listeValeursZonesLibresAlphaNumeriqueBR = ClientDAL.ChargerListeValeursZonesLibresAlphanumeriqueParClientId(clientId);
            br.Merge(listeValeursZonesLibresAlphaNumeriqueBR);
            if (!br.IsSuccess)
                return br;

            if (listeValeursZonesLibresAlphaNumeriqueBR.Value != null)
            {
                br.Value.ValeursZonesLibres.AddRange(listeValeursZonesLibresAlphaNumeriqueBR.Value);
            }

            var listeValeursZonesLibresDateBR = ClientDAL.ChargerListeValeursZonesLibresDateParClientId(clientId);
            br.Merge(listeValeursZonesLibresDateBR);
            if (!br.IsSuccess)
                return br;

            if (listeValeursZonesLibresDateBR.Value != null)
            {
                br.Value.ValeursZonesLibres.AddRange(listeValeursZonesLibresDateBR.Value);
            }
            return br;
        }

        /// <summary>
        /// Méthode permettant d'enregistrer un client
        /// </summary>
        /// <param name="clientASauver">Le client à sauvegarder</param>
        /// <param name="estSiteCentral">Si le client est le client de la Centrale</param>
        /// <returns>Le résultat métier avec l'id du client sauvegarder</returns>
        public BusinessResult SauverClient(ClientSaisie clientASauver, bool estSiteCentral)
        {
            // Validation stays on. With two arguments, C# binds to this overload rather than to
            // the one with optional parameters.
            return SauverClient(clientASauver, estSiteCentral, false);
        }

        /// <summary>
        /// Enregistre un client, sans sa règle de validation (le code du tiers) si skipValidationRules est vrai
        /// </summary>
        public BusinessResult SauverClient(ClientSaisie clientASauver, bool estSiteCentral = false, bool skipValidationRules = false)
        {
            // Validates the code unless asked not to, then inside one session saves the denomination, the client in
            // the other module, the GC client, contacts and Chorus Pro. Any failure returns before
            // Complete, so the session is not completed.
            Requires.NotNull(clientASauver, "clientASauver");
            var br = new BusinessResult();
            var coordonneesService = new CoordonneesService();

            // The tiers id used for the existence checks and the child rows comes from the rules,
            // not necessarily from clientASauver.Id.
            Guid tiersId = ClientFournisseurRules.RecupererClientId(clientASauver);

            BusinessResult<bool> existanceClientBr = new BusinessResult<bool>();
            br.Merge(existanceClientBr);

            ParamGenTiersService parametreGeneraux = new ParamGenTiersService();
            // The general tiers settings provide the codification type used to validate the code.
            // When they are missing, the validation is skipped.
            var paramGenTiersBR = parametreGeneraux.ChargerParamGenTiers();
            br.Merge(paramGenTiersBR);

            if (!skipValidationRules && br.IsSuccess && paramGenTiersBR.Value != null)
            {
                br.Merge(TiersRules.ValiderCode(clientASauver, paramGenTiersBR.Value.TypeCodification));
            }

            if (!br.IsSuccess)
                return br;

            using (var session = new GCDataAccessSession(br, typeof(ClientService)))
            {
                #region Denomination
                // Existence is read before the denomination change below. AjouterOuModifierClient
                // later chooses between add and modify from this value.
                existanceClientBr = ClientDAL.VerifierExistanceId(tiersId);
                if (!br.IsSuccess)
                    return br;

                // Returns true when an existing client switched between physical person and
                // company and was converted. In that case the denomination save just below is
                // skipped.
                BusinessResult<bool> persPhyEntreBr = EnregistrerClientCFGIPSuiteModificationDenomination(tiersId, clientASauver);
                br.Merge(persPhyEntreBr);
                if (!br.IsSuccess)
                    return br;

                // Otherwise the denomination entity for TypeDenomination is saved:
                // PersonnePhysique for a physical person, and company plus establishment for every
                // other type.
                if (!persPhyEntreBr.Value)
                {
                    if (clientASauver.TypeDenomination == TypeDenomination.PersonnePhysique)
                    {
                        PersonnePhysiqueService persPhyService = new PersonnePhysiqueService();
                        br.Merge(persPhyService.EnregistrerPersonnePhysique(clientASauver.PersonnePhysique));
                    }
                    else
                    {
                        br.Merge(EnregistrerEntrepriseEtEtablissement(clientASauver));
                    }
                }

                if (!br.IsSuccess)
                    return br;

                #endregion

                // The client is saved through Lanlavik.CFGIP.General.Tiers.ClientService before
                // the GC client rows are added or modified.
                br.Merge(EnregistrerClientCFGIP(clientASauver));
                if (!br.IsSuccess)
                    return br;

                //gestion de la sauvegarde du client à proprement parler
                br.Merge(AjouterOuModifierClient(clientASauver, tiersId, existanceClientBr.Value, estSiteCentral));
                // A failed add or modify returns before the coordinates and the ClientChorusPro
                // save.
                if (!br.IsSuccess)
                    return br;

                if (clientASauver.TypeDenomination == TypeDenomination.PersonnePhysique)
                {
                    // For a physical person, the static CoordonneesService methods take only the
                    // coordinates id. PersonnePhysique and its Coordonnees must be set.
                    br.Merge(CoordonneesService.SauverTelephonesParCoordonneesId(clientASauver.Telephones, clientASauver.PersonnePhysique.Coordonnees.Id));
                    if (!br.IsSuccess)
                        return br;

                    br.Merge(CoordonneesService.SauverEmailsParCoordonneesId(clientASauver.Emails, clientASauver.PersonnePhysique.Coordonnees.Id));
                    if (!br.IsSuccess)
                        return br;
                }
                else
                {
                    // For any other denomination, the Entreprise is cast to Tiers to reach
                    // Coordonnees and Id, and both ids are passed to the instance methods.
                    br.Merge(coordonneesService.SauverTelephones(clientASauver.Telephones, ((Lanlavik.CFGIP.General.Tiers.Tiers)clientASauver.Entreprise).Coordonnees.Id, ((Lanlavik.CFGIP.General.Tiers.Tiers)clientASauver.Entreprise).Id));
                    if (!br.IsSuccess)
                        return br;

                    br.Merge(coordonneesService.SauverEmails(clientASauver.Emails, ((Lanlavik.CFGIP.General.Tiers.Tiers)clientASauver.Entreprise).Coordonnees.Id, ((Lanlavik.CFGIP.General.Tiers.Tiers)clientASauver.Entreprise).Id));
                    if (!br.IsSuccess)
                        return br;
                }
                // ModifierClient already calls this for an existing client. This call also covers
                // newly added clients.
                br.Merge(SauverClientChorusPro(clientASauver));
                if (!br.IsSuccess)
                    return br;

                session.Complete();
            }
            return br;
        }

        private BusinessResult AjouterOuModifierClient(ClientSaisie clientASauver, Guid clientId, bool existance, bool estSiteCentral)
        {
            BusinessResult br = new BusinessResult();
            // Marking the client unusable comes first. If the checks refuse it, neither the add
            // nor the modify runs.
            if (clientASauver.Inutilisable)
            {
                // Merges the DAL checks on pending tickets and on the TPV passing client. Any
                // error they report stops the change.
                br.Merge(PeutRendreClientInutilisable(clientId));
                if (br.IsSuccess)
                {
                    br.Merge(RendreClientInutilisable(clientId));
                }
            }

            if (br.IsSuccess)
            {
                // existance chooses between AjouterClient and ModifierClient. estSiteCentral
                // reaches only the modify path.
                if (!existance)
                {
                    br.Merge(AjouterClient(clientId, clientASauver));
                }
                else
                {
                    br.Merge(ModifierClient(clientId, clientASauver, estSiteCentral));
                }
            }
            return br;
        }

        private static BusinessResult<bool> EnregistrerClientCFGIPSuiteModificationDenomination(Guid clientId, ClientSaisie clientASauver)
        {
            // Defaults to false, which is returned for a new client, for a failed read and when
            // the denomination is unchanged.
            BusinessResult<bool> br = new BusinessResult<bool>();
            br.Value = false;

            BusinessResult<bool> existanceClientBr = ClientDAL.VerifierExistanceId(clientId);
            br.Merge(existanceClientBr);

            if (!br.IsSuccess || !existanceClientBr.Value)
                return br;

            EntrepriseService entrepriseService = new EntrepriseService();
            // A null company means the stored client is a physical person.
            BusinessResult<Entreprise> entrepriseBr = entrepriseService.LireEntreprise(clientId);
            br.Merge(entrepriseBr);
            if (!br.IsSuccess)
                return br;

            // si PersonnePhysique est null c'est que le client existant est en PM ET que client est en PM. Idem dans le cas contraire
            if ((entrepriseBr.Value == null && clientASauver.TypeDenomination != TypeDenomination.PersonnePhysique) ||
                (entrepriseBr.Value != null && clientASauver.TypeDenomination == TypeDenomination.PersonnePhysique))
            {
                // Example: a stored physical person saved as ClientPublic is converted to a
                // company. A stored company saved as PersonnePhysique is converted to a physical
                // person. The same kind on both sides means no conversion.
                TransformationTiersService transformationTiersService = new TransformationTiersService();

                if (entrepriseBr.Value == null)
                {
                    // After the conversion to a company, the establishment carried by the client
                    // object is saved as well.
                    br.Merge(transformationTiersService.TransformePersonnePhysiqueEnEntreprise(clientASauver.Entreprise));
                    if (!br.IsSuccess)
                        return br;

                    EtablissementService etablissementService = new EtablissementService();
                    br.Merge(etablissementService.EnregistreEtablissement(clientASauver.Etablissement, false));
                }
                else
                {
                    EtablissementService etablissementService = new EtablissementService();
                    // The establishments are read before the conversion so that the first one can
                    // still be found and deleted afterwards.
                    BusinessResult<List<Etablissement>> etablissementsClientBr = etablissementService.LireListeEtablissements(clientId);
                    br.Merge(etablissementsClientBr);
                    if (!br.IsSuccess)
                        return br;

                    br.Merge(transformationTiersService.TransformeEntrepriseEnPersonnePhysique(clientASauver.PersonnePhysique));
                    if (br.IsSuccess && etablissementsClientBr.Value.FirstOrDefault() != null)
                    {
                        // The company's first establishment, when it has one, is deleted.
                        br.Merge(etablissementService.SupprimeEtablissement(etablissementsClientBr.Value.FirstOrDefault().Id));
                    }
                }
                // Set to true even when a step after the conversion failed. Callers test IsSuccess
                // before Value.
                br.Value = true;
            }
            return br;
        }

        public static BusinessResult<List<string>> ChargerListeComptePrimeur(Guid tiersId)
        {
            // Public wrapper, also used by EnregistrerClientCFGIP to pass the primeur accounts
            // into the transformation.
            return ClientDAL.ChargerListeComptePrimeur(tiersId);
        }
        
        private static BusinessResult EnregistrerClientCFGIP(ClientSaisie clientASauver)
        {
            BusinessResult br = new BusinessResult();

            // The primeur accounts are read first, because the transformation into the CFGIP
            // client needs them.
            BusinessResult<List<string>> listeComptePrimeurBr = ChargerListeComptePrimeur(clientASauver.Id);
            br.Merge(listeComptePrimeurBr);
            if (!br.IsSuccess)
                return br;

            var clientCFGIP = ClientFournisseurRules.TransformerClientSaisieVersClientCFGIP(clientASauver, listeComptePrimeurBr.Value);
            var clientCService = new Lanlavik.CFGIP.General.Tiers.ClientService();

            // When the client object carries no accounting data, it is read from the database by
            // TiersId and used to complete the CFGIP client.
            if (clientASauver.InformationsComptables == null)
            {
                var infosComptables = ClientDAL.ChargerInformationsComptablesParClientId(clientCFGIP.TiersId);
                br.Merge(infosComptables);
                if (!br.IsSuccess)
                    return br;
                clientCFGIP = ClientFournisseurRules.CompleterClientCFGIPAPartirInfoComptables(infosComptables.Value, listeComptePrimeurBr.Value, clientCFGIP);
            }

            // The merged results, all successful at this point, are replaced by the save
            // result.
            br = clientCService.EnregistreClient(clientCFGIP);
            return br;
        }

        private static BusinessResult AjouterClient(Guid clientId, ClientSaisie clientASauver)
        {
            // The client row is inserted first. Its details are added only when that insert
            // succeeded, since they reference it.
            var br = ClientDAL.AjouterClient(clientASauver);
            if (!br.IsSuccess)
                return br;

            var brSuiteAjoutClient = AjouterDetailsClient(clientId, clientASauver);
            br.Merge(brSuiteAjoutClient);
            return br;
        }

        private static BusinessResult AjouterDetailsClient(Guid clientId, ClientSaisie clientASauver)
        {
            // Adds the optional links and lists in a fixed order: ParrainId, ComiteEntrepriseId,
            // forms, taxes, fairs and free-zone values. The first failure stops the rest.
            var br = new BusinessResult();
            // A null or empty ParrainId adds no link.
            if (!clientASauver.ParrainId.IsNullOrEmpty())
            {
                br.Merge(ClientDAL.AjouterParrainClient(clientId, clientASauver.ParrainId.Value));
            }

            if (!br.IsSuccess)
                return br;

            if (!clientASauver.ComiteEntrepriseId.IsNullOrEmpty() && br.IsSuccess)
            {
                br.Merge(ClientDAL.AjouterCEClient(clientId, clientASauver.ComiteEntrepriseId.Value));
            }

            if (!br.IsSuccess)
                return br;

            if (clientASauver.ListeFormesDocuments != null)
            {
                br.Merge(SauverListeFormeDocuments(clientId, clientASauver));
                if (!br.IsSuccess)
                    return br;
            }

            // Each insert is preceded by a check on br, so a failure stops at the next item. The
            // check after the loop covers the last item.
            foreach (var taxe in clientASauver.Taxes)
            {
                if (!br.IsSuccess)
                    return br;

                br.Merge(ClientDAL.AjouterTaxes(clientId, taxe));
            }

            if (!br.IsSuccess)
                return br;

            // InformationsGRC must be set for a new client, because FoiresSalon is enumerated here
            // without a null check.
            foreach (var foire in clientASauver.InformationsGRC.FoiresSalon)
            {
                if (!br.IsSuccess)
                    return br;

                br.Merge(ClientDAL.AjouterClientFoireSalon(clientId, foire));
            }

            if (clientASauver.ListeValeursZonesLibresTiers != null)
            {
                foreach (var pm in clientASauver.ListeValeursZonesLibresTiers.ValeursZonesLibres)
                {
                    if (!br.IsSuccess)
                        return br;

                    // A zone value with no date, no list id, no text and no number is skipped.
                    // Empty slots built by ChargerZonesLibres are therefore not stored.
                    if (pm.ValeurDate == null && pm.ValeurListeId.IsNullOrEmpty() && pm.ValeurTexte.IsNullOrEmpty() && pm.ValeurNumerique == null)
                        continue;

                    br.Merge(ClientDAL.AjoutValeurZoneLibre(clientId, pm));
                }
            }

            return br;
        }

        public static BusinessResult AjouterListeClientFoireSalon(Guid clientId, IEnumerable<Guid> listeFoireId)
        {
            return ClientDAL.AjouterListeClientFoireSalon(clientId, listeFoireId);
        }

        private static BusinessResult SauverListeFormeDocuments(Guid clientId, ClientSaisie clientASauver)
        {
            // Saves LangageId and EstDocCompatibleEDI first. The forms are inserted only when that
            // succeeded.
            var br = ClientDAL.SauverInfosComplementairesFormesDocument(clientId, clientASauver.ListeFormesDocuments.LangageId, clientASauver.ListeFormesDocuments.EstDocCompatibleEDI);
            if (br.IsSuccess)
            {
                foreach (FormeDocumentTiers iFormeDoc in clientASauver.ListeFormesDocuments.FormesDocuments)
                {
                    // Only forms that carry a mail form, a paper form or a mail template id are
                    // stored. Forms with none of the three leave no row.
                    if (!iFormeDoc.FormMail.IsNullOrEmpty() || !iFormeDoc.FormPapier.IsNullOrEmpty() || !iFormeDoc.FormModeleMailId.IsNullOrEmpty())
                    {
                        br.Merge(ClientDAL.AjouterFormesDocuments(clientId, iFormeDoc));
                    }

                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }
            }
            return br;
        }

        private static BusinessResult<string> MettreAJourCompteComptable(Guid familleTiersId, string codeClient, bool depuisImport)
        {
            var br = new BusinessResult<string>();
            FamilleTiersService familleService = new FamilleTiersService();
            // Builds the account as the family's RadicalCpteClient followed by the client code. A
            // missing family adds an error only during an import; otherwise Value stays null with
            // no error.
            var familleResBr = familleService.ChargerFamilleTiersParId(familleTiersId);
            br.Merge(familleResBr);
            if (br.IsSuccess)
            {
                if (familleResBr.Value != null)
                {
                    br.Value = familleResBr.Value.RadicalCpteClient + codeClient;
                }
                else if (depuisImport)
                {
                    br.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.FamilleInexistantePourCreationCompte, BusinessErrorResGestionCom.ClientFournisseur.FamilleInexistantePourCreationCompte);
                }
            }
            return br;
        }

        private static BusinessResult EnregistrerEntrepriseEtEtablissement(ClientSaisie clientASauver)
        {
            BusinessResult br = new BusinessResult();
            var entrepriseService = new EntrepriseService();
            // The company is saved before the establishment, because the establishment takes the
            // company's Id.
            br.Merge(entrepriseService.EnregistreEntreprise(clientASauver.Entreprise));
            if (!br.IsSuccess)
                return br;
            // Links the establishment to the company through EntrepriseTiersId before saving it.
            clientASauver.Etablissement.EntrepriseTiersId = clientASauver.Entreprise.Id;
            var etablissementService = new EtablissementService();
            br.Merge(etablissementService.EnregistreEtablissement(clientASauver.Etablissement, false));
            return br;
        }

        private static BusinessResult ModifierClient(Guid clientId, ClientSaisie clientASauver, bool estSiteCentral)
        {
            // Checks the accounting account, updates the client row, and then rewrites each child
            // set in turn: ParrainId, ComiteEntrepriseId, forms, taxes, free zones and fairs.
            // ClientChorusPro is saved last.
            var br = new BusinessResult();
            // An InformationsComptables with a blank account is refused. A null
            // InformationsComptables is accepted and skips this check.
            if (clientASauver.InformationsComptables != null && clientASauver.InformationsComptables.CompteComptable.IsNullOrWhiteSpace())
            {
                br.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteComptableObligatoire, BusinessErrorResGestionCom.ClientFournisseur.CompteComptableObligatoire);
            }
            if (!br.IsSuccess)
                return br;

            br.Merge(ClientDAL.ModifierClient(clientASauver, estSiteCentral));
            if (!br.IsSuccess)
                return br;

            br.Merge(ModifierParrain(clientId, clientASauver));
            if (!br.IsSuccess)
                return br;

            br.Merge(ModifierCE(clientId, clientASauver));
            if (!br.IsSuccess)
                return br;

            // Each set is rewritten only when the object carries it. A null set leaves the stored
            // rows untouched.
            if (clientASauver.ListeFormesDocuments != null)
            {
                //ajout/modification des informations complementaires sur le document (visible que sur la fiche client)
                br.Merge(ClientDAL.SauverInfosComplementairesFormesDocument(clientId, clientASauver.ListeFormesDocuments.LangageId, clientASauver.ListeFormesDocuments.EstDocCompatibleEDI));
                if (br.IsSuccess)
                {
                    //suppression puis ajout des formes de documents
                    br.Merge(ModifierFormes(clientId, clientASauver));
                }

                if (!br.IsSuccess)
                    return br;
            }

            if (clientASauver.Taxes != null)
            {
                br.Merge(ModifierTaxes(clientId, clientASauver));
                if (!br.IsSuccess)
                    return br;
            }

            if (clientASauver.ListeValeursZonesLibresTiers != null)
            {
                br.Merge(ModifierZoneLibres(clientId, clientASauver));
                if (!br.IsSuccess)
                    return br;
            }

            if (clientASauver.InformationsGRC != null)
            {
                br.Merge(ModifierFoires(clientId, clientASauver));
                if (!br.IsSuccess)
                    return br;
            }
            br.Merge(SauverClientChorusPro(clientASauver));

            return br;
        }

        private static BusinessResult SauverClientChorusPro(ClientSaisie clientSaisie)
        {
            BusinessResult br = new BusinessResult();
            // Saves ClientChorusPro only for the ClientChorusPro and ClientPublic denominations
            // when the data is present. Otherwise the fresh result is returned.
            if (clientSaisie.TypeDenomination == TypeDenomination.ClientChorusPro || clientSaisie.TypeDenomination == TypeDenomination.ClientPublic)
            {
                if (clientSaisie.ClientChorusPro != null)
                {
                    // The save result replaces br.
                    br = new ClientChorusProService().SauverClientChorusPro(clientSaisie.ClientChorusPro);
                }
            }
            return br;
        }

        private static BusinessResult ModifierZoneLibres(Guid clientId, ClientSaisie clientASauver)
        {
            // Deletes every stored zone value, then re-inserts the non-empty ones. The delete
            // result is the accumulator, so a failed delete inserts nothing.
            var br = ClientDAL.SupprimerZoneLibre(clientId);
            if (clientASauver.ListeValeursZonesLibresTiers != null)
            {
                foreach (var pm in clientASauver.ListeValeursZonesLibresTiers.ValeursZonesLibres)
                {
                    if (!br.IsSuccess)
                        return br;

                    if (pm.ValeurDate == null && pm.ValeurListeId.IsNullOrEmpty() && pm.ValeurTexte.IsNullOrEmpty() && pm.ValeurNumerique == null)
                        continue;

                    br.Merge(ClientDAL.AjoutValeurZoneLibre(clientId, pm));
                }
            }
            return br;
        }

        private static BusinessResult ModifierTaxes(Guid clientId, ClientSaisie clientASauver)
        {
            // Taxes are replaced by delete-then-insert. A failed delete or insert stops before the
            // next insert.
            var br = ClientDAL.SupprimerTaxes(clientId);
            foreach (var taxe in clientASauver.Taxes)
            {
                if (!br.IsSuccess)
                    return br;

                br.Merge(ClientDAL.AjouterTaxes(clientId, taxe));
            }
            return br;
        }

        private static BusinessResult ModifierFoires(Guid clientId, ClientSaisie clientASauver)
        {
            // Returns right after a failed delete. The loop then stops at the first failed insert.
            var br = ClientDAL.SupprimerFoireSalon(clientId);
            if (!br.IsSuccess)
                return br;
            foreach (var foire in clientASauver.InformationsGRC.FoiresSalon)
            {
                br.Merge(ClientDAL.AjouterClientFoireSalon(clientId, foire));
                if (!br.IsSuccess)
                    return br;
            }
            return br;
        }

        private static BusinessResult ModifierFormes(Guid clientId, ClientSaisie clientASauver)
        {
            // Delete-then-insert, with the same filter as SauverListeFormeDocuments: forms without
            // a mail form, paper form or template id are not stored again.
            var br = ClientDAL.SupprimerFormes(clientId);
            if (clientASauver.ListeFormesDocuments != null)
            {
                foreach (FormeDocumentTiers iFormeDocument in clientASauver.ListeFormesDocuments.FormesDocuments)
                {
                    if (!br.IsSuccess)
                        return br;

                    if (!iFormeDocument.FormMail.IsNullOrEmpty() || !iFormeDocument.FormPapier.IsNullOrEmpty() || !iFormeDocument.FormModeleMailId.IsNullOrEmpty())
                    {
                        br.Merge(ClientDAL.AjouterFormesDocuments(clientId, iFormeDocument));
                    }
                }
            }
            return br;
        }

        private static BusinessResult ModifierCE(Guid clientId, ClientSaisie clientASauver)
        {
            // The stored link is always deleted. A new one is inserted only when
            // ComiteEntrepriseId is set and the delete succeeded, so clearing the id removes the
            // link.
            var br = ClientDAL.SupprimerCE(clientId);
            if (!clientASauver.ComiteEntrepriseId.IsNullOrEmpty() && br.IsSuccess)
            {
                br.Merge(ClientDAL.AjouterCEClient(clientId, clientASauver.ComiteEntrepriseId.Value));
            }
            return br;
        }

        private static BusinessResult ModifierParrain(Guid clientId, ClientSaisie clientASauver)
        {
            // Same pattern for ParrainId: delete, then insert only when an id is set. A null
            // ParrainId leaves no link.
            var br = ClientDAL.SupprimerParrain(clientId);
            if (!clientASauver.ParrainId.IsNullOrEmpty() && br.IsSuccess)
            {
                br.Merge(ClientDAL.AjouterParrainClient(clientId, clientASauver.ParrainId.Value));
            }
            return br;
        }

        /// <summary>
        /// sert à savoir si on peut rendre inutilisable le client
        /// </summary>
        /// <param name="clientId">id du client</param>
        /// <returns>si on peut le rendre inutilisable</returns>
        public BusinessResult PeutRendreClientInutilisable(Guid clientId)
        {
            var br = new BusinessResult();
            // The TPV passing-client check runs only after the pending-tickets check succeeded.
            br.Merge(ClientDAL.ClientEstPresentDansTicketsEnAttente(clientId));
            if (!br.IsSuccess)
                return br;

            br.Merge(ClientDAL.ClientEstClientDePassageTPV(clientId));
            return br;
        }

        /// <summary>
        /// Méthode permettant de rendre le Client Inutilisable
        /// </summary>
        /// <param name="clientId">Id du client</param>
        /// <returns>Résultat métier</returns>
        public BusinessResult RendreClientInutilisable(Guid clientId)
        {
            return ClientDAL.RendreInutilisable(clientId);
        }

        /// <summary>
        /// Méthode permettant de supprimer le client
        /// </summary>
        /// <param name="clientId">Id du client</param>
        /// <param name="typeDenomination">type de Dénomination</param>
        /// <param name="possedeAutreRole">Si le client possède d'autres rôles</param>
        /// <param name="suppressionPhysique">Si il faut supprimer le client physiquement</param>
        /// <returns>Résultat métier</returns>
        public BusinessResult SupprimerClientParId(Guid clientId, TypeDenomination typeDenomination, bool possedeAutreRole, bool suppressionPhysique)
        {
            // Removes the dependent data first: connector mappings, contacts, delivery addresses,
            // campaign relations and ClientChorusPro. Then come the GC client row and the CFGIP
            // client. The tiers data (telephones, e-mails, physical person or company) is removed
            // only when possedeAutreRole is false.
            BusinessResult br = new BusinessResult();
            Lanlavik.CFGIP.General.Tiers.ClientService clientService = new Lanlavik.CFGIP.General.Tiers.ClientService();
            ContactService contactSrv = new ContactService();
            using (var session = new GCDataAccessSession(br, typeof(ClientService)))
            {
                ConnecteurService connecteurService = new ConnecteurService();
                // The connector argument is passed as null, with a one-element list holding the
                // client id.
                br.Merge(connecteurService.SupprimerCorrespondancesTiersConnecteur(null, new List<Guid> { clientId }));
                if (!br.IsSuccess)
                    return br;

                BusinessResult brContact = contactSrv.SupprimerContacts(clientId);
                br.Merge(brContact);
                if (!br.IsSuccess)
                    return br;

                BusinessResult supprimerListeAdresseLivraison = AdresseLivraisonService.SupprimerAdressesLivraison(clientId, TypeTiersEnum.ClientFournisseur);
                br.Merge(supprimerListeAdresseLivraison);
                if (!br.IsSuccess)
                    return br;

                BusinessResult suppressionRelationTiers = CampagneCommunicationService.SupprimerRelationsTiers(clientId);
                br.Merge(suppressionRelationTiers);
                if (!br.IsSuccess)
                    return br;

                BusinessResult suppressionClientChorus = new ClientChorusProService().SupprimerClientChorusProParId(clientId);
                br.Merge(suppressionClientChorus);
                if (!br.IsSuccess)
                    return br;

                BusinessResult br2 = ClientDAL.SupprimerClientParId(clientId);
                br.Merge(br2);
                if (!br.IsSuccess)
                    return br;

                BusinessResult br3 = clientService.SupprimeClient(clientId);
                br.Merge(br3);
                if (!br.IsSuccess)
                    return br;

                // With possedeAutreRole true, the coordinates and the denomination entity are
                // kept.
                if (!possedeAutreRole)
                {
                    var coordonneesSrv = new CoordonneesService();
                    BusinessResult br4 = coordonneesSrv.SupprimerTelephonesParTiersId(clientId);
                    br.Merge(br4);
                    if (!br.IsSuccess)
                        return br;

                    BusinessResult br5 = coordonneesSrv.SupprimerEmailsParTiersId(clientId);
                    br.Merge(br5);
                    if (!br.IsSuccess)
                        return br;

                    if (typeDenomination == TypeDenomination.PersonnePhysique)
                    {
                        PersonnePhysiqueService pers = new PersonnePhysiqueService();
                        // The physical-person and company deletes receive the session's
                        // connection.
                        BusinessResult br6 = pers.SupprimerPersonnePhysique(clientId, session.Connection);
                        br.Merge(br6);
                    }
                    else
                    {
                        EntrepriseService entreService = new EntrepriseService();
                        BusinessResult br6 = entreService.SupprimeEntreprise(clientId, session.Connection, CFGIP.Common.Application.GC);
                        br.Merge(br6);
                    }
                }

                // The session is completed only when every step succeeded and suppressionPhysique
                // is true. Otherwise it is disposed without Complete, and br is still returned.
                if (br.IsSuccess & suppressionPhysique)
                {
                    session.Complete();
                }
                return br;
            }
        }

        /// <summary>
        /// Méthode permettant de vérifier l'existance de l'id du tiers dans la table client
        /// </summary>
        /// <param name="tiersId">Id du tiers à vérifier</param>
        /// <returns>Résultat métier contenant l'existance du client</returns>
        public static BusinessResult<bool> VerifierExistanceClient(Guid tiersId)
        {
            return ClientDAL.VerifierExistanceId(tiersId);
        }

        internal static BusinessResult MettreAJourTauxClientsAssociesARepresentant(Guid representantId, decimal taux)
        {
            return ClientDAL.MettreAJourTauxClientsAssociesARepresentant(representantId, taux);
        }

        public BusinessResult<List<ClientListe>> ChargerListeClientsAvecEmails(List<string> listeEmails)
        {
            return ClientDAL.ChargerListeClientsAvecEmails(listeEmails);
        }

        public BusinessResult<List<TiersCommunOdyssey>> ChargerListeClientsOdysseyAvecListeIdTiers(List<Guid> listeTiersIds)
        {
            return ClientDAL.ChargerListeClientsOdysseyAvecListeIdTiers(listeTiersIds);
        }

        public BusinessResult<List<InfosClientDocumentConnecteur>> ChargerListesInfosClientDocumentConnecteurParCode(List<string> listeTiersCode, Guid? connecteurId)
        {
            BusinessResult<List<InfosClientDocumentConnecteur>> br = new BusinessResult<List<InfosClientDocumentConnecteur>>();
            // Two steps: the codes, together with the optional connecteurId, give client ids, and
            // those ids give the document information. Value is set only when both steps succeed.
            var chargerListeCleConnecteurBR = ClientDAL.ChargerListeClientIdParListeCodeTiersEtConnecteur(listeTiersCode, connecteurId);
            br.Merge(chargerListeCleConnecteurBR);
            if (!br.IsSuccess)
            {
                return br;
            }

            var chargerListesInfosClientDocumentConnecteurBR = ClientDAL.ChargerListesInfosClientDocumentConnecteurParListeId(chargerListeCleConnecteurBR.Value);
            br.Merge(chargerListesInfosClientDocumentConnecteurBR);
            if (!br.IsSuccess)
            {
                return br;
            }

            br.Value = chargerListesInfosClientDocumentConnecteurBR.Value;
            return br;
        }

        public BusinessResult AjouterModifierEmailParDefaut(Guid tiersId, string email)
        {
            BusinessResult br = new BusinessResult();
            // Loads the client with only InfosAChargerClientEnum.Aucun. The coordinates, e-mails
            // and denomination are loaded by ChargerClientParId whatever the flags.
            var clientBR = ChargerClientParId(tiersId, InfosAChargerClientEnum.Aucun);
            br.Merge(clientBR);
            if (!br.IsSuccess || clientBR.Value == null || clientBR.Value.Item1 == null)
            {
                return br;
            }

            // The coordinates come from the physical person when there is one, and from the
            // company otherwise.
            Coordonnees currentCoords = clientBR.Value.Item1.PersonnePhysique != null ? clientBR.Value.Item1.PersonnePhysique.Coordonnees : clientBR.Value.Item1.Entreprise.Coordonnees;
            var listeEmail = new List<Email>();
            // A new list, but it holds the same Email objects, so clearing Defaut also changes the
            // e-mails of the loaded client.
            listeEmail.AddRange(clientBR.Value.Item1.Emails);
            foreach (var e in listeEmail)
            {
                e.Defaut = false;
            }
            // Matching ignores case. Example: a stored address that differs from email only in
            // letter case becomes the default, and no new entry is added.
            var emailEnregistre = listeEmail.FirstOrDefault(x => string.Equals(x.Adresse, email, StringComparison.OrdinalIgnoreCase));
            if (emailEnregistre != null)
            {
                emailEnregistre.Defaut = true;
            }
            else
            {
                // An address not yet stored is added as the default with a fresh Guid as its Id.
                listeEmail.Add(new Email { Id = Guid.NewGuid(), Adresse = email, Defaut = true });
            }
            // The whole list is saved with both the coordinates id and the tiers id. Exactly one
            // entry then carries Defaut.
            br.Merge(new CoordonneesService().SauverEmails(listeEmail, currentCoords.Id, tiersId));
            if (br.IsSuccess)
            {
                currentCoords.Email = email;
                // The Email field of the coordinates is updated only after the e-mail list was
                // saved successfully.
                br.Merge(new Lanlavik.CFGIP.General.Tiers.CoordonneesService().ModifierCoordonnee(currentCoords));
            }
            return br;
        }
    }
}
