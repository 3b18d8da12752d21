/*
 * Converts third parties between three shapes: the ClientSaisie and FournisseurSaisie records, a
 * shared ClientFournisseurUI edit model, and, for a new customer, a Client record that carries a
 * billing address. The two methods that fill the UI model call ClientFournisseurUIRules
 * initialisers before writing into its sub-objects. The two methods that read it back derive the
 * default phone numbers and email into the person's or company's Coordonnees through the two
 * private helpers. Which of PersonnePhysique or Entreprise is read or written depends on
 * TypeDenomination, or on which of the two is present, so callers must keep these consistent.
 * ClientVersClientSaisie starts from the defaults the rules supply and then overrides identity and
 * address fields. Several methods also read the application and dossier UI contexts to set a
 * default collective account or the synchronisation state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Stateless: every method builds a new target object from its arguments plus the UI contexts,
    /// and no fields keep anything between calls.
    /// </summary>
    public static class ClientFournisseurTransformation
    {
        /// <summary>
        /// Conversion d'un client en un client UI
        /// </summary>
        /// <param name="client">Le client</param>
        /// <param name="listeTaxesDossier"></param>
        /// <returns>Retourne d'un objet client vers un objet clientUI</returns>
        public static ClientFournisseurUI ClientVersClientFournisseurUI(ClientSaisie client, IEnumerable<Taxe> listeTaxesDossier)
        {
            // Builds the edit model for an existing customer. Only client is checked here;
            // listeTaxesDossier is handed on to RecupererEtCocherTaxeClient as it is. The result
            // is meant to be read back by ClientFournisseurUIVersClient, which dereferences the
            // GRC, bank and company parts initialised here without null checks.
            Requires.NotNull(client, "client");

            ClientFournisseurUI objClientFournisseurUI = new ClientFournisseurUI();

            objClientFournisseurUI.Code = client.Code;
            objClientFournisseurUI.ComiteEntrepriseId = client.ComiteEntrepriseId;
            // The notes container is created only when there is text. With empty notes, BlocNotes
            // is left as the new UI object has it, and the reverse conversion accepts a null
            // BlocNotes.
            if (!string.IsNullOrEmpty(client.BlocNotes))
            {
                ClientFournisseurUIRules.InitialiserBlocNote(objClientFournisseurUI);
                objClientFournisseurUI.BlocNotes.Commentaire = client.BlocNotes;
            }
            // Phones and emails are appended into the UI model's own lists rather than replacing
            // them. Their default flags are what the reverse conversion later uses to pick the
            // single number or address stored in Coordonnees.
            objClientFournisseurUI.Emails.AddRange(client.Emails);
            objClientFournisseurUI.FamilleTiersId = client.FamilleTiersId;
            objClientFournisseurUI.InformationsComptables = client.InformationsComptables;
            objClientFournisseurUI.InformationsFacturation = client.InformationsFacturation;
            objClientFournisseurUI.Inutilisable = client.Inutilisable;
            objClientFournisseurUI.ParrainId = client.ParrainId;
            objClientFournisseurUI.PersonnePhysique = client.PersonnePhysique;
            objClientFournisseurUI.RegroupementsTransfertsDocuments = client.RegroupementsTransfertsDocuments;
            objClientFournisseurUI.Telephones.AddRange(client.Telephones);
            objClientFournisseurUI.Visibilite = client.Visibilite;
            objClientFournisseurUI.ListeFormesDocuments = client.ListeFormesDocuments;

            // Must run before the next line, which writes through InformationsGRCUI. The reverse
            // conversion reads InformationsGRCUI and its ListeFoiresSalonsUI without a null check.
            ClientFournisseurUIRules.InitialiserInformationsGRCUI(objClientFournisseurUI);
            objClientFournisseurUI.InformationsGRCUI.InformationsGRC = client.InformationsGRC;

            objClientFournisseurUI.InformationsEDI = client.InformationsEDI;
            objClientFournisseurUI.InformationsAccises = client.InformationsAccises;
            // The UI list is built from the dossier's taxes together with the client's tax codes.
            // On the way back only entries with EstSelectionne set are kept, as their Code, so
            // this list is what carries the client's tax choice.
            objClientFournisseurUI.ListeTaxes.AddRange(ClientFournisseurUIRules.RecupererEtCocherTaxeClient(listeTaxesDossier, client.Taxes));
            objClientFournisseurUI.ListeValeursZonesLibresTiers = client.ListeValeursZonesLibresTiers;
            objClientFournisseurUI.ValeursExpedToutesAdrLivr = client.ValeursExpedToutesAdrLivr;
            objClientFournisseurUI.ConsignesToutesAdrLivr = client.ConsignesToutesAdrLivr;
            objClientFournisseurUI.RemarquesToutesAdrLivr = client.RemarquesToutesAdrLivr;
            objClientFournisseurUI.LivrerAAdresseFact = client.LivrerAAdresseFact;
            objClientFournisseurUI.GestionRolesTiers = client.GestionRolesTiers;
            objClientFournisseurUI.TypeDenomination = client.TypeDenomination;

            // This branch is chosen by whether PersonnePhysique is set, while the bank accounts
            // below are chosen by TypeDenomination. The two must agree, or the bank step reads the
            // side that is null.
            if (client.PersonnePhysique != null)
            {
                objClientFournisseurUI.Nom = client.PersonnePhysique.Description.NomUsage;
                objClientFournisseurUI.Prenom = client.PersonnePhysique.Prenom;
                objClientFournisseurUI.Titre = client.PersonnePhysique.Description.Titre;
                objClientFournisseurUI.Id = client.PersonnePhysique.Id;
                // For a person, the company-side UI parts are still initialised, because the
                // reverse conversion reads ClientFournisseurEntrepriseUI.Entreprise and
                // Etablissement without a null check.
                ClientFournisseurUIRules.InitialiserEntiteUIEntreprise(objClientFournisseurUI);
                ClientFournisseurUIRules.InitialiserEntiteEntreprise(objClientFournisseurUI);
                ClientFournisseurUIRules.InitialiserInformationsAccises(objClientFournisseurUI);
            }
            else
            {
                // Initialised before the next line because the company, the establishment and
                // ClientChorusPro are stored inside ClientFournisseurEntrepriseUI. Nom, Prenom,
                // Titre and Id are lifted onto the UI model itself, so for a company the model's
                // Id is Entreprise.Id.
                ClientFournisseurUIRules.InitialiserEntiteUIEntreprise(objClientFournisseurUI);
                objClientFournisseurUI.ClientFournisseurEntrepriseUI.Entreprise = client.Entreprise;
                objClientFournisseurUI.Nom = client.Entreprise.Description.Nom;
                objClientFournisseurUI.Prenom = client.Entreprise.Description.Prenom;
                objClientFournisseurUI.Titre = client.Entreprise.Description.Titre;
                objClientFournisseurUI.Id = client.Entreprise.Id;
                objClientFournisseurUI.ClientFournisseurEntrepriseUI.Etablissement = client.Etablissement;
                objClientFournisseurUI.ClientFournisseurEntrepriseUI.ClientChorusPro = client.ClientChorusPro;
                ClientFournisseurUIRules.InitialiserEntitePersonnePhysique(objClientFournisseurUI);
            }

            // BanquesUI is initialised before its list is filled. The accounts are converted from
            // the person's or the company's ComptesBancaires, according to TypeDenomination.
            ClientFournisseurUIRules.InitialiserBanquesUI(objClientFournisseurUI);
            if (client.TypeDenomination == TypeDenomination.PersonnePhysique)
            {
                objClientFournisseurUI.BanquesUI.ListeComptesBancairesUI.AddRange(CompteBancaireRulesUI.ConvertirComptesBancairesEnComptesBancairesUI(client.PersonnePhysique.ComptesBancaires));
            }
            else
            {
                objClientFournisseurUI.BanquesUI.ListeComptesBancairesUI.AddRange(CompteBancaireRulesUI.ConvertirComptesBancairesEnComptesBancairesUI(client.Entreprise.ComptesBancaires));
            }
            return objClientFournisseurUI;
        }

        /// <summary>
        /// Conversion d'un client UI en un client
        /// </summary>
        /// <param name="clientFournisseurUI">Le clientUI</param>
        /// <returns></returns>
        public static ClientSaisie ClientFournisseurUIVersClient(ClientFournisseurUI clientFournisseurUI)
        {
            // Rebuilds a customer from the edit model. Plain fields are copied first. Then links,
            // notes, taxes, delivery addresses and the default collective account are settled.
            // Next, names, banks and default contact data are written into the person or the
            // company by TypeDenomination, and the fairs and shows are rebuilt. The
            // synchronisation state is set last.
            ClientSaisie objClient = new ClientSaisie();
            objClient.Id = clientFournisseurUI.Id;
            objClient.Code = clientFournisseurUI.Code;
            objClient.ComiteEntrepriseId = clientFournisseurUI.ComiteEntrepriseId;
            objClient.Emails.AddRange(clientFournisseurUI.Emails);
            // Entreprise and PersonnePhysique are both copied whatever TypeDenomination says. The
            // branch further down writes only into the one matching TypeDenomination, which
            // therefore must not be null.
            objClient.Entreprise = clientFournisseurUI.ClientFournisseurEntrepriseUI.Entreprise;
            objClient.FamilleTiersId = clientFournisseurUI.FamilleTiersId;
            objClient.InformationsComptables = clientFournisseurUI.InformationsComptables;
            objClient.InformationsFacturation = clientFournisseurUI.InformationsFacturation;
            objClient.Inutilisable = clientFournisseurUI.Inutilisable;
            objClient.ParrainId = clientFournisseurUI.ParrainId;
            objClient.PersonnePhysique = clientFournisseurUI.PersonnePhysique;
            objClient.RegroupementsTransfertsDocuments = clientFournisseurUI.RegroupementsTransfertsDocuments;
            objClient.Telephones.AddRange(clientFournisseurUI.Telephones);
            objClient.TypeDenomination = clientFournisseurUI.TypeDenomination;
            objClient.Visibilite = clientFournisseurUI.Visibilite;
            objClient.ListeFormesDocuments = clientFournisseurUI.ListeFormesDocuments;
            objClient.InformationsEDI = clientFournisseurUI.InformationsEDI;
            objClient.InformationsAccises = clientFournisseurUI.InformationsAccises;
            objClient.Etablissement = clientFournisseurUI.ClientFournisseurEntrepriseUI.Etablissement;
            objClient.ClientChorusPro = clientFournisseurUI.ClientFournisseurEntrepriseUI.ClientChorusPro;
            // A ClientChorusPro record with no ClientId yet (null or empty Guid, as judged by
            // GuidHelper) is tied to this tiers' Id. An existing ClientId is kept.
            if (objClient.ClientChorusPro != null
                && GuidHelper.IsNullOrEmpty(objClient.ClientChorusPro.ClientId))
            {
                objClient.ClientChorusPro.ClientId = clientFournisseurUI.Id;
            }

            // Free-zone values are moved into a new container instead of reusing the UI one. With
            // a null UI list, the client keeps whatever ClientSaisie's constructor gave it.
            if (clientFournisseurUI.ListeValeursZonesLibresTiers != null)
            {
                objClient.ListeValeursZonesLibresTiers = new ListeValeursZonesLibresTiers();
                objClient.ListeValeursZonesLibresTiers.ValeursZonesLibres.AddRange(clientFournisseurUI.ListeValeursZonesLibresTiers.ValeursZonesLibres);
            }

            // Notes are kept when they are plain text, or when they are RTF with some content.
            // Example: an RTF string that IsRTFCompletelyEmpty reports as empty fails both tests
            // and is dropped, so BlocNotes keeps its initial value. A non-RTF string such as "à
            // rappeler" passes the first test and is copied.
            if (clientFournisseurUI.BlocNotes != null
                && !String.IsNullOrEmpty(clientFournisseurUI.BlocNotes.Commentaire))
            {
                if (!GCRtfHelper.IsRTF(clientFournisseurUI.BlocNotes.Commentaire)
                    || !GCRtfHelper.IsRTFCompletelyEmpty(clientFournisseurUI.BlocNotes.Commentaire))
                {
                    objClient.BlocNotes = clientFournisseurUI.BlocNotes.Commentaire;
                }
            }
            // Example: a ListeTaxes holding A (selected), B (not selected) and C (selected) gives
            // Taxes the codes A and C, appended in list order.
            objClient.Taxes.AddRange(clientFournisseurUI.ListeTaxes.Where(taxe => taxe.EstSelectionne).Select(taxe => taxe.Code));

            // Delivery addresses are appended only when the UI holds at least one. Only the first
            // address then gets its Coordonnees phone fields derived from its own Telephones list;
            // the other addresses are left as they are.
            if (clientFournisseurUI.ListeAdressesLivraisons != null
                && clientFournisseurUI.ListeAdressesLivraisons.AdressesLivraisons.Count > 0)
            {
                objClient.AdressesLivraison.AddRange(clientFournisseurUI.ListeAdressesLivraisons.AdressesLivraisons);
                AjouterTelParDefaut(objClient.AdressesLivraison.FirstOrDefault().Coordonnees, objClient.AdressesLivraison.FirstOrDefault().Telephones);
            }

            // In the ComptaMat application, a customer whose collective account is null, empty or
            // blank gets the fixed value written below. A filled value, or a null
            // InformationsComptables, is left alone.
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.ApplicationGC == CommonCst.LogicielGC.ComptaMat
                && objClient.InformationsComptables != null && String.IsNullOrWhiteSpace(objClient.InformationsComptables.CompteCentralisateur))
            {
                objClient.InformationsComptables.CompteCentralisateur = "41100000";
            }
            objClient.ValeursExpedToutesAdrLivr = clientFournisseurUI.ValeursExpedToutesAdrLivr;
            objClient.ConsignesToutesAdrLivr = clientFournisseurUI.ConsignesToutesAdrLivr;
            objClient.RemarquesToutesAdrLivr = clientFournisseurUI.RemarquesToutesAdrLivr;
            objClient.LivrerAAdresseFact = clientFournisseurUI.LivrerAAdresseFact;
            objClient.GestionRolesTiers = clientFournisseurUI.GestionRolesTiers;

            // Bank accounts are replaced by a new list only when BanquesUI exists; otherwise the
            // person's or company's own ComptesBancaires are untouched. Nom and Titre go back into
            // the description. The default phones and email are derived from the UI lists and
            // overwrite the Coordonnees values.
            if (clientFournisseurUI.TypeDenomination == TypeDenomination.PersonnePhysique)
            {
                if (clientFournisseurUI.BanquesUI != null)
                {
                    objClient.PersonnePhysique.ComptesBancaires = new List<CompteBancaire>();
                    objClient.PersonnePhysique.ComptesBancaires.AddRange(CompteBancaireRulesUI.ConvertirComptesBancairesUIEnComptesBancaires(clientFournisseurUI.BanquesUI.ListeComptesBancairesUI));
                }
                objClient.PersonnePhysique.Description.NomUsage = clientFournisseurUI.Nom;
                objClient.PersonnePhysique.Description.Titre = clientFournisseurUI.Titre;
                AjouterTelParDefaut(objClient.PersonnePhysique.Coordonnees, clientFournisseurUI.Telephones);
                objClient.PersonnePhysique.Coordonnees.Email = AjouterMailParDefaut(clientFournisseurUI.Emails);
            }
            else
            {
                if (clientFournisseurUI.BanquesUI != null)
                {
                    objClient.Entreprise.ComptesBancaires = new List<CompteBancaire>();
                    objClient.Entreprise.ComptesBancaires.AddRange(CompteBancaireRulesUI.ConvertirComptesBancairesUIEnComptesBancaires(clientFournisseurUI.BanquesUI.ListeComptesBancairesUI));
                }
                objClient.Entreprise.Description.Nom = clientFournisseurUI.Nom;
                objClient.Entreprise.Description.Titre = clientFournisseurUI.Titre;
                AjouterTelParDefaut(objClient.Entreprise.Coordonnees, clientFournisseurUI.Telephones);
                objClient.Entreprise.Coordonnees.Email = AjouterMailParDefaut(clientFournisseurUI.Emails);
            }

            //InformationsGRC
            objClient.InformationsGRC = clientFournisseurUI.InformationsGRCUI.InformationsGRC;
            // Fairs and shows are rebuilt only when the UI lists at least one: the collection is
            // cleared and refilled with the Ids of the selected entries. Example: three listed
            // with one selected gives FoiresSalon exactly that one Id. An empty UI list leaves
            // FoiresSalon as it came in InformationsGRC.
            if (clientFournisseurUI.InformationsGRCUI.ListeFoiresSalonsUI.Any())
            {
                objClient.InformationsGRC.FoiresSalon.Clear();
                foreach (var objFoireSalonUI in clientFournisseurUI.InformationsGRCUI.ListeFoiresSalonsUI.Where(x => x.EstSelectionne))
                {
                    objClient.InformationsGRC.FoiresSalon.Add(objFoireSalonUI.Id);
                }
            }

            // On a central site the record is marked Synchronise at once; elsewhere it is marked
            // AEnvoyer. GetDataValue turns the chosen state into the stored EtatSynchroId.
            if (UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
            {
                objClient.EtatSynchroId = CommonCst.EtatSynchro.Synchronise.GetDataValue();
            }
            else
            {
                objClient.EtatSynchroId = CommonCst.EtatSynchro.AEnvoyer.GetDataValue();
            }

            return objClient;
        }

        /// <summary>
        /// Returns the Adresse of the first email flagged Defaut. An empty list gives an empty
        /// string, while a non-empty list with no default gives null, and a null list throws.
        /// Example: [a (not default), b (default), c (default)] gives b.
        /// </summary>
        private static string AjouterMailParDefaut(List<Email> listEmail)
        {
            if (listEmail.Count > 0)
            {
                return listEmail.Where(mail => mail.Defaut).Select(mail => mail.Adresse).FirstOrDefault();
            }
            return string.Empty;
        }

        /// <summary>
        /// Overwrites the three phone fields of coordonnees with the Numero of the first entry
        /// flagged DefautFixe, DefautMobile and DefautFax respectively. A field with no flagged
        /// entry becomes null, so earlier values are not kept. Example: [x default landline, y
        /// default mobile] sets fixe x, portable y and fax null. Both arguments must be non-null.
        /// </summary>
        private static void AjouterTelParDefaut(Coordonnees coordonnees, List<Telephone> listeTelephones)
        {
            coordonnees.TelephoneFixe = listeTelephones.Where(client => client.DefautFixe).Select(client => client.Numero).FirstOrDefault();
            coordonnees.TelephonePortable = listeTelephones.Where(client => client.DefautMobile).Select(client => client.Numero).FirstOrDefault();
            coordonnees.TelephoneFax = listeTelephones.Where(client => client.DefautFax).Select(client => client.Numero).FirstOrDefault();
        }
        /// <summary>
        /// Transformer un client en clientSaisie
        /// </summary>
        /// <param name="client">DTO client.</param>
        /// <param name="familleTiers">Famille de tiers</param>
        /// <param name="donneesRetourClient">DTO avec les données supplémentaires pour le client</param>
        /// <param name="titreId">Le titre de la personne</param>
        /// <param name="fonctionChargementRepresentant">La fonciton pour charger le représentant</param>
        /// <returns></returns>
        public static ClientSaisie ClientVersClientSaisie(Client client,FamilleTiers familleTiers, DonneesRetourClientFournisseur donneesRetourClient, Guid titreId, Func<Guid, BusinessResult<Representant>> fonctionChargementRepresentant)
        {
            // Creates a new customer from a Client record and its billing address. The rules
            // supply a ClientSaisie with defaults for the family, country and denomination type.
            // This method then imposes a new Id, the account number, the name and address, and a
            // default phone and email. Every override must therefore come after the rules call, or
            // the defaults would replace it.
            Requires.NotNull(donneesRetourClient, "donneesRetourClient");
            Requires.NotNull(client, "client");

            ClientSaisie objClientSaisie;
            // The code comes from donneesRetourClient and the Id is freshly generated. That same
            // Id is later given to the ClientSaisie and to its person or company, so all three
            // share one identity.
            InfosTiersGC objInfosTiersGC = new InfosTiersGC();
            objInfosTiersGC.Code = donneesRetourClient.Code;
            objInfosTiersGC.Id = Guid.NewGuid();

            Telephone objTelephone = null;
            // A phone entry is created only for a non-empty Telephone1. It has no phone type and
            // is marked as the default landline, which matches the Coordonnees.TelephoneFixe set
            // further down.
            if (!string.IsNullOrEmpty(client.AdrFact.Telephone1))
            {
                objTelephone = new Telephone();
                objTelephone.DefautFixe = true;
                objTelephone.Id = Guid.NewGuid();
                objTelephone.Numero = client.AdrFact.Telephone1;
                objTelephone.TypeTelephoneId = null;
                objTelephone.DefautFixe = true;
            }
            Email objEmail = null;

            // The email entry is likewise created only when an address is present, and it is
            // flagged as the default.
            if (!string.IsNullOrEmpty(client.AdrFact.EMail))
            {
                objEmail = new Email();
                objEmail.Adresse = client.AdrFact.EMail;
                objEmail.Defaut = true;
                objEmail.Id = Guid.NewGuid();
            }

            // The new tiers is visible and carries only the customer role.
            objInfosTiersGC.Visibilite = true;
            objInfosTiersGC.GestionRolesTiers = new RolesTiers();
            objInfosTiersGC.GestionRolesTiers.EstClient = true;
            TypeDenomination typeDenomination;
            // A non-empty NrTva makes the customer a company (Entreprise), which also receives it
            // as NrTvaIntracommunautaire. A null or empty NrTva gives PersonnePhysique.
            if (!string.IsNullOrEmpty(client.NrTva))
            {
                typeDenomination = TypeDenomination.Entreprise;
            }
            else
            {
                typeDenomination = TypeDenomination.PersonnePhysique;

            }
            // Everything after this call writes into InformationsComptables, InformationsGRC,
            // InformationsAccises, and the PersonnePhysique or Entreprise matching
            // typeDenomination, without null checks. It therefore relies on the returned object
            // having those set. fonctionChargementRepresentant is only passed through.
            objClientSaisie = ClientFournisseurRules.ObtenirClientPourCreerTiersEnTantQueClient(objInfosTiersGC, familleTiers, client.PaysTxId, typeDenomination, fonctionChargementRepresentant);
            objClientSaisie.InformationsComptables.CompteComptable = donneesRetourClient.CompteComptable;
            objClientSaisie.FamilleTiersId = client.FamilleTiersId;

            objClientSaisie.Id = objInfosTiersGC.Id;
            objClientSaisie.InformationsGRC.EnvoyerMailDocTPV = client.EnvoyerMailDocTPV;
           
            // For a person, the billing address fills the person's postal address and names. For a
            // company, it fills the head-office address, and a new Etablissement with its own Guid
            // and new Coordonnees is attached. In both cases titreId becomes the title, and
            // Telephone1 and EMail are also written straight into Coordonnees.
            if (typeDenomination == TypeDenomination.PersonnePhysique)
            {
                objClientSaisie.PersonnePhysique.Id = objClientSaisie.Id;
                objClientSaisie.PersonnePhysique.Description.Adresse.CodePostal = client.AdrFact.CodePostal;
                objClientSaisie.PersonnePhysique.Description.Titre = titreId;
                objClientSaisie.PersonnePhysique.Description.Adresse.Commune = client.AdrFact.Ville;
                objClientSaisie.PersonnePhysique.Description.Adresse.LibelleAdresse = client.AdrFact.Libelle;
                objClientSaisie.PersonnePhysique.Description.Adresse.Pays = client.AdrFact.Pays;
                objClientSaisie.PersonnePhysique.Description.NomUsage = client.AdrFact.Nom;
                objClientSaisie.PersonnePhysique.Prenom = client.AdrFact.Prenom;
                objClientSaisie.PersonnePhysique.Coordonnees.TelephoneFixe = client.AdrFact.Telephone1;
                objClientSaisie.PersonnePhysique.Coordonnees.Email = client.AdrFact.EMail;
            }
            else
            {
                objClientSaisie.Entreprise.Id = objClientSaisie.Id;
                objClientSaisie.Entreprise.Description.AdresseSiegeSocial.CodePostal = client.AdrFact.CodePostal;
                objClientSaisie.Entreprise.Description.Titre = titreId;
                objClientSaisie.Entreprise.Description.AdresseSiegeSocial.Commune = client.AdrFact.Ville;
                objClientSaisie.Entreprise.Description.AdresseSiegeSocial.LibelleAdresse = client.AdrFact.Libelle;
                objClientSaisie.Entreprise.Description.AdresseSiegeSocial.Pays = client.AdrFact.Pays;
                objClientSaisie.Entreprise.Description.Nom = client.AdrFact.Nom;
                objClientSaisie.Entreprise.Description.Prenom = client.AdrFact.Prenom;
                objClientSaisie.Entreprise.Description.TypeEntreprise = TypeDenomination.Entreprise;
                objClientSaisie.Entreprise.NrTvaIntracommunautaire = client.NrTva;
                objClientSaisie.Etablissement = new Etablissement
                {
                    Id = Guid.NewGuid(),
                    Coordonnees = new Coordonnees { Id = Guid.NewGuid() }
                };
                objClientSaisie.Entreprise.Coordonnees.TelephoneFixe = client.AdrFact.Telephone1;
                objClientSaisie.Entreprise.Coordonnees.Email = client.AdrFact.EMail;
            }
            // The phone and email built at the start are added only now, after the rules call, so
            // they are appended to whatever lists the rules produced.
            if (objTelephone != null)
            {
                objClientSaisie.Telephones.Add(objTelephone);
            }
            if (objEmail != null)
            {
                objClientSaisie.Emails.Add(objEmail);
            }
            // Every customer created here starts with the excise movement status set to Non.
            objClientSaisie.InformationsAccises.StatutMvtProduitSoumisAccises = StatutMvtProduitSoumisAccisesEnum.Non;
            // This follows the same synchronisation rule as ClientFournisseurUIVersClient:
            // Synchronise on a central site, AEnvoyer elsewhere.
            if (UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
            {
                objClientSaisie.EtatSynchroId = CommonCst.EtatSynchro.Synchronise.GetDataValue();
            }
            else
            {
                objClientSaisie.EtatSynchroId = CommonCst.EtatSynchro.AEnvoyer.GetDataValue();
            }
            // Runs last so that the delivery address is built from the completed objClientSaisie.
            // It only fires when LivrerAAdresseFact, as the rules left it, is AdresseFacturante
            // and no address exists yet.
            if (objClientSaisie.LivrerAAdresseFact == GestionMultiAdressesEnum.AdresseFacturante && objClientSaisie.AdressesLivraison.Count == 0)
            {
                // Création automatique de l'adresse de livraison pour garder la cohérence pour les réinitialisations.
                objClientSaisie.AdressesLivraison.Add(AdresseLivraisonRules.CreerAdresseLivraisonAvecAdresseFacturante(objClientSaisie));
            }
            return objClientSaisie;
        }

        /// <summary>
        /// Transforme un fournisseurSaisie en FournisseurUI
        /// </summary>
        /// <param name="fournisseurSaisie">Le fournisseurSaisie transformé</param>
        /// <param name="listeTaxes">Les taxes du dossier</param>
        /// <returns>FournisseurUI</returns>
        internal static ClientFournisseurUI FournisseurVersClientFournisseurUI(FournisseurSaisie fournisseurSaisie, IEnumerable<Taxe> listeTaxes )
        {
            // Supplier counterpart of ClientVersClientFournisseurUI, filling the same
            // ClientFournisseurUI type so one model serves both kinds of tiers.
            // ComiteEntrepriseId, ParrainId, InformationsEDI and ClientChorusPro are not set here,
            // so they keep the values a new ClientFournisseurUI has.
            ClientFournisseurUI objClientFournisseurUI = new ClientFournisseurUI();

            objClientFournisseurUI.Code = fournisseurSaisie.Code;
            if (!string.IsNullOrEmpty(fournisseurSaisie.BlocNotes))
            {
                ClientFournisseurUIRules.InitialiserBlocNote(objClientFournisseurUI);
                objClientFournisseurUI.BlocNotes.Commentaire = fournisseurSaisie.BlocNotes;
            }
            objClientFournisseurUI.Emails.AddRange(fournisseurSaisie.Emails);
            objClientFournisseurUI.FamilleTiersId = fournisseurSaisie.FamilleTiersId;
            objClientFournisseurUI.InformationsComptables = fournisseurSaisie.InformationsComptables;
            objClientFournisseurUI.InformationsFacturation = fournisseurSaisie.InformationsFacturation;
            objClientFournisseurUI.Inutilisable = fournisseurSaisie.Inutilisable;
            objClientFournisseurUI.PersonnePhysique = fournisseurSaisie.PersonnePhysique;
            objClientFournisseurUI.RegroupementsTransfertsDocuments = fournisseurSaisie.RegroupementsTransfertsDocuments;
            objClientFournisseurUI.Telephones.AddRange(fournisseurSaisie.Telephones);
            objClientFournisseurUI.Visibilite = fournisseurSaisie.Visibilite;
            objClientFournisseurUI.ListeFormesDocuments = fournisseurSaisie.ListeFormesDocuments;

            ClientFournisseurUIRules.InitialiserInformationsGRCUI(objClientFournisseurUI);
            objClientFournisseurUI.InformationsGRCUI.InformationsGRC = fournisseurSaisie.InformationsGRC;

            objClientFournisseurUI.InformationsAccises = fournisseurSaisie.InformationsAccises;
            // Supplier taxes go through the same helper, so on the way back EstSelectionne again
            // decides which codes are kept.
            objClientFournisseurUI.ListeTaxes.AddRange(ClientFournisseurUIRules.RecupererEtCocherTaxeClient(listeTaxes, fournisseurSaisie.Taxes ));
            objClientFournisseurUI.ListeValeursZonesLibresTiers = fournisseurSaisie.ListeValeursZonesLibresTiers;
            objClientFournisseurUI.ValeursExpedToutesAdrLivr = fournisseurSaisie.ValeursExpedToutesAdrLivr;
            objClientFournisseurUI.RemarquesToutesAdrLivr = fournisseurSaisie.RemarquesToutesAdrLivr;
            objClientFournisseurUI.LivrerAAdresseFact = fournisseurSaisie.LivrerAAdresseFact;
            objClientFournisseurUI.GestionRolesTiers = fournisseurSaisie.GestionRolesTiers;
            objClientFournisseurUI.TypeDenomination = fournisseurSaisie.TypeDenomination;

            // As for customers, the person or company branch is chosen by whether PersonnePhysique
            // is set, while the bank accounts below are chosen by TypeDenomination.
            if (fournisseurSaisie.PersonnePhysique != null)
            {
                objClientFournisseurUI.Nom = fournisseurSaisie.PersonnePhysique.Description.NomUsage;
                objClientFournisseurUI.Prenom = fournisseurSaisie.PersonnePhysique.Prenom;
                objClientFournisseurUI.Titre = fournisseurSaisie.PersonnePhysique.Description.Titre;
                objClientFournisseurUI.Id = fournisseurSaisie.PersonnePhysique.Id;
                ClientFournisseurUIRules.InitialiserEntiteUIEntreprise(objClientFournisseurUI);
                ClientFournisseurUIRules.InitialiserEntiteEntreprise(objClientFournisseurUI);
                ClientFournisseurUIRules.InitialiserInformationsAccises(objClientFournisseurUI);
            }
            else
            {
                ClientFournisseurUIRules.InitialiserEntiteUIEntreprise(objClientFournisseurUI);
                objClientFournisseurUI.ClientFournisseurEntrepriseUI.Entreprise = fournisseurSaisie.Entreprise;
                objClientFournisseurUI.Nom = fournisseurSaisie.Entreprise.Description.Nom;
                objClientFournisseurUI.Prenom = fournisseurSaisie.Entreprise.Description.Prenom;
                objClientFournisseurUI.Titre = fournisseurSaisie.Entreprise.Description.Titre;
                objClientFournisseurUI.Id = fournisseurSaisie.Entreprise.Id;
                objClientFournisseurUI.ClientFournisseurEntrepriseUI.Etablissement = fournisseurSaisie.Etablissement;
                ClientFournisseurUIRules.InitialiserEntitePersonnePhysique(objClientFournisseurUI);
            }

            // BanquesUI must exist before its list is filled. The source accounts follow
            // TypeDenomination.
            ClientFournisseurUIRules.InitialiserBanquesUI(objClientFournisseurUI);
            if (fournisseurSaisie.TypeDenomination == TypeDenomination.PersonnePhysique)
            {
                objClientFournisseurUI.BanquesUI.ListeComptesBancairesUI.AddRange(CompteBancaireRulesUI.ConvertirComptesBancairesEnComptesBancairesUI(fournisseurSaisie.PersonnePhysique.ComptesBancaires));
            }
            else
            {
                objClientFournisseurUI.BanquesUI.ListeComptesBancairesUI.AddRange(CompteBancaireRulesUI.ConvertirComptesBancairesEnComptesBancairesUI(fournisseurSaisie.Entreprise.ComptesBancaires));
            }
            return objClientFournisseurUI;
        }

        /// <summary>
        /// Transforme un FournisseurUI en FournisseurSaisie
        /// </summary>
        /// <param name="clientFournisseurUI">Le FournisseurUI à transforme</param>
        /// <returns>FournisseurSaisie</returns>
        internal static FournisseurSaisie ClientFournisseurUIVersFournisseur(ClientFournisseurUI clientFournisseurUI)
        {
            // Supplier counterpart of ClientFournisseurUIVersClient. It reads
            // ClientFournisseurEntrepriseUI and InformationsGRCUI without null checks, so the UI
            // model must come from FournisseurVersClientFournisseurUI or be initialised the same
            // way.
            FournisseurSaisie objFournisseur = new FournisseurSaisie();

            objFournisseur.Id = clientFournisseurUI.Id;
            objFournisseur.Code = clientFournisseurUI.Code;
            objFournisseur.Emails.AddRange(clientFournisseurUI.Emails);
            objFournisseur.Entreprise = clientFournisseurUI.ClientFournisseurEntrepriseUI.Entreprise;
            objFournisseur.FamilleTiersId = clientFournisseurUI.FamilleTiersId;
            objFournisseur.InformationsComptables = clientFournisseurUI.InformationsComptables;
            objFournisseur.InformationsFacturation = clientFournisseurUI.InformationsFacturation;
            objFournisseur.Inutilisable = clientFournisseurUI.Inutilisable;
            objFournisseur.PersonnePhysique = clientFournisseurUI.PersonnePhysique;
            objFournisseur.RegroupementsTransfertsDocuments = clientFournisseurUI.RegroupementsTransfertsDocuments;
            objFournisseur.Telephones.AddRange(clientFournisseurUI.Telephones);
            objFournisseur.TypeDenomination = clientFournisseurUI.TypeDenomination;
            objFournisseur.Visibilite = clientFournisseurUI.Visibilite;
            objFournisseur.ListeFormesDocuments = clientFournisseurUI.ListeFormesDocuments;
            objFournisseur.InformationsAccises = clientFournisseurUI.InformationsAccises;
            objFournisseur.Etablissement = clientFournisseurUI.ClientFournisseurEntrepriseUI.Etablissement;

            if (clientFournisseurUI.ListeValeursZonesLibresTiers != null)
            {
                objFournisseur.ListeValeursZonesLibresTiers = new ListeValeursZonesLibresTiers();
                objFournisseur.ListeValeursZonesLibresTiers.ValeursZonesLibres.AddRange(clientFournisseurUI.ListeValeursZonesLibresTiers.ValeursZonesLibres);
            }

            // Here any non-null BlocNotes yields its Commentaire as it is, with no RTF emptiness
            // test, including null, empty or empty RTF text.
            if (clientFournisseurUI.BlocNotes != null)
            {
                objFournisseur.BlocNotes = clientFournisseurUI.BlocNotes.Commentaire;
            }

            // In ComptaMat, a supplier whose collective account is null, empty or blank gets the
            // fixed value below. A null InformationsComptables is skipped.
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.ApplicationGC == CommonCst.LogicielGC.ComptaMat 
                && objFournisseur.InformationsComptables != null && String.IsNullOrWhiteSpace(objFournisseur.InformationsComptables.CompteCentralisateur))
            {
                objFournisseur.InformationsComptables.CompteCentralisateur = "40100000";
            }
            // Only selected taxes are kept, by Code and in list order.
            objFournisseur.Taxes.AddRange(clientFournisseurUI.ListeTaxes.Where(taxe => taxe.EstSelectionne).Select(taxe => taxe.Code));
            // As for customers, only the first delivery address gets its phone fields derived from
            // its own Telephones.
            if (clientFournisseurUI.ListeAdressesLivraisons != null
              && clientFournisseurUI.ListeAdressesLivraisons.AdressesLivraisons.Count > 0)
            {
                objFournisseur.AdressesLivraison.AddRange(clientFournisseurUI.ListeAdressesLivraisons.AdressesLivraisons);
                AjouterTelParDefaut(objFournisseur.AdressesLivraison.FirstOrDefault().Coordonnees, objFournisseur.AdressesLivraison.FirstOrDefault().Telephones);
            }

            objFournisseur.ValeursExpedToutesAdrLivr = clientFournisseurUI.ValeursExpedToutesAdrLivr;
            objFournisseur.RemarquesToutesAdrLivr = clientFournisseurUI.RemarquesToutesAdrLivr;
            objFournisseur.LivrerAAdresseFact = clientFournisseurUI.LivrerAAdresseFact;
            objFournisseur.GestionRolesTiers = clientFournisseurUI.GestionRolesTiers;

            // Banks are replaced only when BanquesUI exists. Names and default contact data go
            // into the person or the company by TypeDenomination, and that side must not be null.
            if (clientFournisseurUI.TypeDenomination == TypeDenomination.PersonnePhysique)
            {
                if (clientFournisseurUI.BanquesUI != null)
                {
                    objFournisseur.PersonnePhysique.ComptesBancaires = new List<CompteBancaire>();
                    objFournisseur.PersonnePhysique.ComptesBancaires.AddRange(CompteBancaireRulesUI.ConvertirComptesBancairesUIEnComptesBancaires(clientFournisseurUI.BanquesUI.ListeComptesBancairesUI));
                }
                objFournisseur.PersonnePhysique.Description.NomUsage = clientFournisseurUI.Nom;
                objFournisseur.PersonnePhysique.Description.Titre = clientFournisseurUI.Titre;
                AjouterTelParDefaut(objFournisseur.PersonnePhysique.Coordonnees, clientFournisseurUI.Telephones);
                objFournisseur.PersonnePhysique.Coordonnees.Email = AjouterMailParDefaut(clientFournisseurUI.Emails);
            }
            else
            {
                if (clientFournisseurUI.BanquesUI != null)
                {
                    objFournisseur.Entreprise.ComptesBancaires = new List<CompteBancaire>();
                    objFournisseur.Entreprise.ComptesBancaires.AddRange(CompteBancaireRulesUI.ConvertirComptesBancairesUIEnComptesBancaires(clientFournisseurUI.BanquesUI.ListeComptesBancairesUI));
                }
                objFournisseur.Entreprise.Description.Nom = clientFournisseurUI.Nom;
                objFournisseur.Entreprise.Description.Titre = clientFournisseurUI.Titre;
                AjouterTelParDefaut(objFournisseur.Entreprise.Coordonnees, clientFournisseurUI.Telephones);
                objFournisseur.Entreprise.Coordonnees.Email = AjouterMailParDefaut(clientFournisseurUI.Emails);
            }

            //InformationsGRC
            objFournisseur.InformationsGRC = clientFournisseurUI.InformationsGRCUI.InformationsGRC;
            // Fairs and shows are rebuilt from the selected UI entries only when the UI lists any;
            // otherwise FoiresSalon is left as received.
            if (clientFournisseurUI.InformationsGRCUI.ListeFoiresSalonsUI.Any())
            {
                objFournisseur.InformationsGRC.FoiresSalon.Clear();
                foreach (var objFoireSalonUI in clientFournisseurUI.InformationsGRCUI.ListeFoiresSalonsUI.Where(x => x.EstSelectionne))
                {
                    objFournisseur.InformationsGRC.FoiresSalon.Add(objFoireSalonUI.Id);
                }
            }

            return objFournisseur;
        }
    }
}
