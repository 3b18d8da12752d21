/*
 * Adds a new role (client, supplier, collaborator, depot, representative, fiscal representative,
 * carrier or seller) to a tiers that already exists, and writes the role's records in the GC data
 * layer and, for clients, suppliers and collaborators, also in the CFGIP tables. Most role methods
 * copy the code, id, unusable flag and visibility from InfosTiersGC into the role entity. Before
 * saving, they call CreerPersonnePhysiqueSiDepotSeul or CreerEntrepriseSiDepotSeul, which turn a
 * tiers known only as a depot into a real person or company. Every step merges into one
 * BusinessResult, and the methods mostly stop at the first failure. Work grouped in a
 * GCDataAccessSession reaches Complete only after all its steps succeeded. Depots are built by
 * CreerEntiteDepot from the tiers' person or company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.BeanCommuns;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.Journal;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.Progiciel.Data.SqlClient;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service métier pour l'intégration de données tiers.
    /// </summary>
    public class GestionRolesTiersService : ServiceBase, IGestionRolesTiersService
    {


        /// <summary>
        /// Opération permettant d'ajouter un tiers en temps que client
        /// </summary>
        /// <param name="infosTiers">Informations du tiers initial</param>
        /// <param name="idPaysSocieteCourante">id du pays de la société courante</param>
        /// <param name="typeDenominationOrigine">typeDenomination du tiers de départ</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult AjouterTiersEnTantQueClient(InfosTiersGC infosTiers, string idPaysSocieteCourante, TypeDenomination typeDenominationOrigine)
        {
            Requires.NotNull(infosTiers, "infosTiers");

            var result = new BusinessResult();
            // Client creation depends on the general tiers settings: a default client family must
            // be configured, and that family is passed to the rules that build the client.
            var paramGenTiersResult = new ParamGenTiersService().ChargerParamGenTiers();

            result.Merge(paramGenTiersResult);

            if (!result.IsSuccess)
            {
                return result;
            }
            // Without a default client family the client cannot be built; the error carries the
            // tiers code so the failing tiers can be identified.
            if (paramGenTiersResult.Value.FamilleParDefautClientId.IsNullOrEmpty())
            {
                result.AddError(BusinessErrorKindsGestionCom.Tiers.FamilleParDefautClientNonRenseignee, BusinessErrorResGestionCom.Tiers.FamilleParDefautClientNonRenseignee, infosTiers.Code);
                return result;
            }

            // Reading FamilleParDefautClientId.Value relies on the emptiness check just above.
            var familleTiersResult = new FamilleTiersService().ChargerFamilleTiersParId(paramGenTiersResult.Value.FamilleParDefautClientId.Value);
            result.Merge(familleTiersResult);

            if (!result.IsSuccess)
            {
                return result;
            }
            // The family's client account is the central account for the new client; an empty one
            // stops creation with the central-account-required error from the client/supplier
            // entry rules.
            if (string.IsNullOrEmpty(familleTiersResult.Value.CompteClient))
            {
                result.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteCentralisateurObligatoire, BusinessErrorResGestionCom.ClientFournisseur.CompteCentralisateurObligatoire);
                return result;
            }

            // The configured default client country wins; only when it is null or empty does the
            // current society's country apply, so an empty setting makes the client take the
            // society's country.
            var idPaysDuClient = paramGenTiersResult.Value.PaysParDefautClientId;
            if (string.IsNullOrEmpty(idPaysDuClient))
            {
                idPaysDuClient = idPaysSocieteCourante;
            }
            // The rules build the ClientSaisie from the tiers data, the family, the country and
            // the original denomination type; the representative loader is passed as a delegate so
            // the rules can fetch a representative by id themselves.
            var client = ClientFournisseurRules.ObtenirClientPourCreerTiersEnTantQueClient(infosTiers, familleTiersResult.Value, idPaysDuClient, typeDenominationOrigine, new RepresentantService().ChargerRepresentantParId);

            // Passing the client's own PersonnePhysique means that, when the tiers was only a
            // depot, the person filled from the depot data is the one the client carries into the
            // saves below. This conversion runs in its own session, before the client session
            // opens.
            result.Merge(CreerPersonnePhysiqueSiDepotSeul(infosTiers, client.PersonnePhysique));

            if (!result.IsSuccess)
            {
                return result;
            }

            // The primeur account list for the client id is loaded before the session opens
            // because the CFGIP conversion inside it needs that list.
            var result3 = ClientService.ChargerListeComptePrimeur(client.Id);
            result.Merge(result3);
            if (!result.IsSuccess)
            {
                return result;
            }

            // The establishment, both client records and the delivery address share this session;
            // Complete is reached only when all of them succeeded.
            using (var session = new GCDataAccessSession(result, typeof(GestionRolesTiersService)))
            {
                // Company-type clients (Entreprise or Entreprise_Personne) need their
                // establishment saved first, linked to the company id; a Personne client skips
                // this step.
                if (client.TypeDenomination == TypeDenomination.Entreprise || client.TypeDenomination == TypeDenomination.Entreprise_Personne)
                {
                    client.Etablissement.EntrepriseTiersId = client.Entreprise.Id;
                    result.Merge(new EtablissementService().EnregistreEtablissement(client.Etablissement, false));

                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                }

                //Initialisation à l'état d'attente de la sérialisation avant insertion pour avoir le xml en sortie listant tous les ordres et valeurs.
                client.EtatSynchroId = EnumHelper.GetDataValue(EtatSynchro.AttenteSerialise);
                // The fully qualified name selects the CFGIP client service rather than the
                // unqualified ClientService used elsewhere in this class; the CFGIP record is
                // written before the GC client row.
                var clientCFGIP = ClientFournisseurRules.TransformerClientSaisieVersClientCFGIP(client, result3.Value);
                var result1 = new Lanlavik.CFGIP.General.Tiers.ClientService().EnregistreClient(clientCFGIP);
                result.Merge(result1);

                if (!result.IsSuccess)
                {
                    return result;
                }

                // The GC-side client row is written only after the CFGIP record succeeded.
                result.Merge(ClientDAL.AjouterClient(client));

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Gives the new client one delivery address built from its billing address, after
                // refreshing its person or company from any other role the tiers holds.
                result.Merge(SauverAdresseLivraison(infosTiers, client));

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Sets client.Entreprise from the fiscal representative stored under the tiers id, when
        /// one exists with a company; otherwise the client is left unchanged. Load errors are
        /// merged into the returned result.
        /// </summary>
        private static BusinessResult RecupererEntiteTiersRepresentantFiscal(InfosTiersGC infosTiers, ClientSaisie client)
        {
            BusinessResult result = new BusinessResult();
            var resultRepresentantFiscal = new RepresentantFiscalService().ChargerRepresentantFiscalParId(infosTiers.Id);

            result.Merge(resultRepresentantFiscal);

            if (resultRepresentantFiscal.Value != null && resultRepresentantFiscal.Value.Entreprise != null)
            {
                client.Entreprise = resultRepresentantFiscal.Value.Entreprise;
            }

            return result;
        }

        /// <summary>
        /// Same pattern for a seller: its PersonnePhysique, when present, replaces the client's.
        /// </summary>
        private static BusinessResult RecupererEntiteTiersVendeur(InfosTiersGC infosTiers, ClientSaisie client)
        {
            BusinessResult result = new BusinessResult();
            var resultVendeur = new VendeurService().ChargerVendeur(infosTiers.Id);

            result.Merge(resultVendeur);

            if (resultVendeur.Value != null && resultVendeur.Value.PersonnePhysique != null)
            {
                client.PersonnePhysique = resultVendeur.Value.PersonnePhysique;
            }

            return result;
        }

        /// <summary>
        /// Loads the whole collaborator list and takes the entry whose id equals the tiers id;
        /// First expects such an entry to be in the non-empty list, and the same lookup runs twice,
        /// once to test its person and once to copy it.
        /// </summary>
        private static BusinessResult RecupererEntiteTiersCollaborateur(InfosTiersGC infosTiers, ClientSaisie client)
        {
            BusinessResult result = new BusinessResult();
            var resultCollab = new CollaborateurGCService().ChargerCollaborateursGC();

            result.Merge(resultCollab);

            if (!resultCollab.Value.IsNullOrEmpty() && resultCollab.Value.First(x => x.Id.IsEqual(infosTiers.Id)).PersonnePhysique != null)
            {
                client.PersonnePhysique = resultCollab.Value.First(x => x.Id.IsEqual(infosTiers.Id)).PersonnePhysique;
            }

            return result;
        }

        /// <summary>
        /// A representative may hold a person or a company; the person takes precedence and returns
        /// early, so client.Entreprise is set only when the representative has no person.
        /// </summary>
        private static BusinessResult RecupererEntiteTiersRepresentant(InfosTiersGC infosTiers, ClientSaisie client)
        {
            BusinessResult result = new BusinessResult();
            var resultRepresentant = new RepresentantService().ChargerRepresentantParId(infosTiers.Id);

            result.Merge(resultRepresentant);

            if (resultRepresentant.Value != null)
            {
                if (resultRepresentant.Value.PersonnePhysique != null)
                {
                    client.PersonnePhysique = resultRepresentant.Value.PersonnePhysique;
                    return result;
                }
                if (resultRepresentant.Value.Entreprise != null)
                {
                    client.Entreprise = resultRepresentant.Value.Entreprise;
                }
            }

            return result;
        }

        private static BusinessResult RecupererEntiteTiersTransporteur(InfosTiersGC infosTiers, ClientSaisie client)
        {
            BusinessResult result = new BusinessResult();
            // The carrier is loaded with its bank details option; its company, when present,
            // becomes the client's company.
            var resultTransporteur = new TransporteurService().ChargerTransporteurParId(InfosAChargerTransporteurEnum.CoordonneesBancaires, infosTiers.Id);

            result.Merge(resultTransporteur);

            if (resultTransporteur.Value != null && resultTransporteur.Value.Entreprise != null)
            {
                client.Entreprise = resultTransporteur.Value.Entreprise;
            }
            return result;
        }

        /// <summary>
        /// Only a depot that is the billing company's depot, checked by tiers code, contributes an
        /// entity: the company read under the tiers id. Any other depot leaves the client
        /// unchanged.
        /// </summary>
        private static BusinessResult RecupererEntiteTiersDepot(InfosTiersGC infosTiers, ClientSaisie client)
        {
            BusinessResult result = new BusinessResult();
            DepotService service = new DepotService();
            BusinessResult<bool> resultDepotEst = service.DepotEstDepotEntrepriseFacturante(infosTiers.Code);
            result.Merge(resultDepotEst);

            if (resultDepotEst.IsSuccess == true && resultDepotEst.Value == true)
            {
                BusinessResult<Entreprise> resultEntreprise = new EntrepriseService().LireEntreprise(infosTiers.Id);
                result.Merge(resultEntreprise);
                // This check covers both the depot test and the company read, since both were
                // merged into result.
                if (result.IsSuccess)
                {
                    client.Entreprise = resultEntreprise.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Before building the delivery address, client.PersonnePhysique or client.Entreprise is
        /// refreshed from the tiers' first matching role, checked in the order fiscal
        /// representative, seller, collaborator, representative, carrier, depot; a tiers with
        /// several roles uses only the first one.
        /// </summary>
        private static BusinessResult SauverAdresseLivraison(InfosTiersGC infosTiers, ClientSaisie client)
        {
            BusinessResult result = new BusinessResult();

            if (infosTiers.GestionRolesTiers.EstRepresentantFiscal)
            {
                result.Merge(RecupererEntiteTiersRepresentantFiscal(infosTiers, client));
            }
            else if (infosTiers.GestionRolesTiers.EstVendeur)
            {
                result.Merge(RecupererEntiteTiersVendeur(infosTiers, client));
            }
            else if (infosTiers.GestionRolesTiers.EstCollaborateur)
            {
                result.Merge(RecupererEntiteTiersCollaborateur(infosTiers, client));
            }
            else if (infosTiers.GestionRolesTiers.EstRepresentant)
            {
                result.Merge(RecupererEntiteTiersRepresentant(infosTiers, client));
            }
            else if (infosTiers.GestionRolesTiers.EstTransporteur)
            {
                result.Merge(RecupererEntiteTiersTransporteur(infosTiers, client));
            }
            else if (infosTiers.GestionRolesTiers.EstDepot)
            {
                result.Merge(RecupererEntiteTiersDepot(infosTiers, client));
            }

            // The address owner is the person for a Personne client and the company for every
            // other denomination type, so the entity matching the type must be set; for example,
            // an Entreprise_Personne client uses Entreprise.Id.
            Guid tiersId = client.TypeDenomination == TypeDenomination.Personne ? client.PersonnePhysique.Id : client.Entreprise.Id;

            // One delivery address derived from the billing address is saved for that owner under
            // the client tiers type; errors merged from the role lookups do not prevent this save.
            result.Merge(AdresseLivraisonService.SauverAdressesLivraisonsSansStreaming(new List<AdresseLivraison> { AdresseLivraisonRules.CreerAdresseLivraisonAvecAdresseFacturante(client) }, tiersId, TypeTiersEnum.Cli));

            return result;
        }

        /// <summary>
        /// Opération permettant d'ajouter un tiers en temps que collaborateur
        /// </summary>
        /// <param name="infosTiers">infosTiers</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult AjouterTiersEnTantQueCollaborateur(InfosTiersGC infosTiers)
        {
            var result = new BusinessResult();

            // Runs before the collaborator session opens and uses a freshly initialised person.
            result.Merge(CreerPersonnePhysiqueSiDepotSeul(infosTiers));

            if (!result.IsSuccess)
            {
                return result;
            }

            using (var session = new GCDataAccessSession(result, typeof(GestionRolesTiersService)))
            {
                // The CFGIP collaborator row is written first, then the GC collaborator; both run
                // inside this session, which completes only if both succeed.
                result.Merge(AjouterTiersEnTantQueCollaborateurCFGIP(infosTiers));

                if (!result.IsSuccess)
                {
                    return result;
                }

                Requires.NotNull(infosTiers, "infosTiers");

                // The GC collaborator carries only the identity fields taken from the tiers.
                var collaborateur = new CollaborateurGC
                {
                    Code = infosTiers.Code,
                    Id = infosTiers.Id,
                    Inutilisable = infosTiers.Inutilisable,
                    Visibilite = infosTiers.Visibilite
                };

                result.Merge(CollaborateurGCDal.SauverCollaborateurGC(collaborateur));

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the CFGIP collaborator through the CFGIP.CollaborateurAjouter stored procedure,
        /// with the tiers id as the person id, the code and the current domain from GCService. The
        /// procedure runs in its own DataAccessSession, which is completed when result is still
        /// successful.
        /// </summary>
        private static BusinessResult AjouterTiersEnTantQueCollaborateurCFGIP(InfosTiersGC infosTiers)
        {
            BusinessResult result = new BusinessResult();

            using (DataAccessSession session = new DataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateStoredProcCommand("CFGIP.CollaborateurAjouter"))
                {
                    command.SetParam("@PersonnePhysiqueTiersId", infosTiers.Id);
                    command.SetParam("@Code", infosTiers.Code);
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Opération permettant d'ajouter un tiers en temps que dépôt
        /// </summary>
        /// <param name="infosTiers">infosTiers</param>
        /// <param name="societeId">SocieteId</param>
        /// <param name="estLogicielViticole">est logiciel viticole ou non pour les paramétrages spécifiques des chais</param>
        /// <param name="controleDuDetachementDepot">controle du detachement du compte lors de l'enregistrement</param>
        /// <param name="possedeOptionTPV">si la société possède l'option TPV active</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult AjouterTiersEnTantQueDepot(InfosTiersGC infosTiers, Guid societeId, bool estLogicielViticole, bool controleDuDetachementDepot, bool possedeOptionTPV)
        {
            var result = new BusinessResult();

            // The depot entity is built from the tiers' person or company. If the tiers has
            // neither, Value is null and the method returns a successful result without saving
            // anything.
            var depotResult = CreerEntiteDepot(infosTiers, societeId);
            result.Merge(depotResult);

            if (!result.IsSuccess)
            {
                return result;
            }

            DepotService ds = new DepotService();
            if (depotResult.Value != null)
            {
                // The caller's flags (wine-software settings, detachment control, TPV option) go
                // straight to SauverDepot; the last two arguments are fixed to false here and in
                // the consigned-depot path.
                var depotResult2 = ds.SauverDepot(depotResult.Value, estLogicielViticole, controleDuDetachementDepot, possedeOptionTPV, false, false);
                result.Merge(depotResult2);
            }
            return result;
        }

        /// <summary>
        /// Builds an unsaved Depot for the tiers: defaults come from DepotRules, identity fields
        /// from infosTiers, and the name, title, address and contact details from the tiers' person
        /// if there is one, otherwise from its company. A tiers with neither yields a null Value
        /// with no error. The depot is linked to societeId through one DepotSociete.
        /// </summary>
        private static BusinessResult<Depot> CreerEntiteDepot(InfosTiersGC infosTiers, Guid societeId)
        {
            var result = new BusinessResult<Depot>();
            var depot = new Depot();
            DepotRules.Initialiser(depot);

            depot.Code = infosTiers.Code;
            depot.Id = infosTiers.Id;
            depot.Inutilisable = infosTiers.Inutilisable;
            depot.Visibilite = infosTiers.Visibilite;

            var resultPersonnePhysique = new PersonnePhysiqueService().LirePersonnePhysique(infosTiers.Id);
            result.Merge(resultPersonnePhysique);

            if (!result.IsSuccess)
            {
                return result;
            }

            if (resultPersonnePhysique.Value != null)
            {
                // Person path: the title and usage name come from the description, and the first
                // name and contact details from the person itself.
                depot.TitreId = resultPersonnePhysique.Value.Description.Titre;
                depot.Nom = resultPersonnePhysique.Value.Description.NomUsage;
                depot.Prenom = resultPersonnePhysique.Value.Prenom;
                depot.Adresse = resultPersonnePhysique.Value.Description.Adresse;
                depot.Coordonnees = resultPersonnePhysique.Value.Coordonnees;
            }
            else
            {
                var resultEntreprise = new EntrepriseService().LireEntreprise(infosTiers.Id);
                result.Merge(resultEntreprise);

                if (!result.IsSuccess)
                {
                    return result;
                }

                if (resultEntreprise.Value != null)
                {
                    depot.TitreId = resultEntreprise.Value.Description.Titre;
                    // Company path: the name is computed by EntrepriseDescriptionRules from the
                    // description, and the address is the head-office address.
                    depot.Nom = EntrepriseDescriptionRules.DonnerNom(resultEntreprise.Value.Description);
                    depot.Prenom = resultEntreprise.Value.Description.Prenom;
                    depot.Adresse = resultEntreprise.Value.Description.AdresseSiegeSocial;
                    depot.Coordonnees = resultEntreprise.Value.Coordonnees;
                }
                else
                {
                    // Neither a person nor a company: the result keeps a null Value, which both
                    // callers treat as nothing to save.
                    return result;
                }
            }

            // EntrFiscId stays null, so the link names only the society.
            DepotSociete depotSociete = new DepotSociete();
            depotSociete.DepotId = depot.Id;
            depotSociete.EntrFiscId = null;
            depotSociete.SocieteId = societeId;
            depot.DepotsSocietes.Add(depotSociete);

            result.Value = depot;

            return result;
        }

        /// <summary>
        /// Opération permettant d'ajouter un tiers en temps que fournisseur
        /// </summary>
        /// <param name="infosTiers">Informations du tiers initial</param>
        /// <param name="idPaysSocieteCourante">id du pays de la société courante</param>
        /// <param name="typeDenominationOrigine">typeDenomination du tiers de départ</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult AjouterTiersEnTantQueFournisseur(InfosTiersGC infosTiers, string idPaysSocieteCourante, TypeDenomination typeDenominationOrigine)
        {
            var result = new BusinessResult();
            // Mirrors the client path with the supplier settings: a default supplier family and
            // its supplier account are required, and the default supplier country falls back to
            // the society's country.
            var paramGenTiersResult = new ParamGenTiersService().ChargerParamGenTiers();

            result.Merge(paramGenTiersResult);

            if (!result.IsSuccess)
            {
                return result;
            }
            if (paramGenTiersResult.Value.FamilleParDefautFournisseurtId.IsNullOrEmpty())
            {
                // Unlike the client variant, this error carries no tiers code.
                result.AddError(BusinessErrorKindsGestionCom.Tiers.FamilleParDefautFournisseurNonRenseignee, BusinessErrorResGestionCom.Tiers.FamilleParDefautFournisseurNonRenseignee);
                return result;
            }

            var familleTiersResult = new FamilleTiersService().ChargerFamilleTiersParId(paramGenTiersResult.Value.FamilleParDefautFournisseurtId.Value);
            result.Merge(familleTiersResult);

            if (!result.IsSuccess)
            {
                return result;
            }

            if (string.IsNullOrEmpty(familleTiersResult.Value.CompteFournisseur))
            {
                result.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteCentralisateurObligatoire, BusinessErrorResGestionCom.ClientFournisseur.CompteCentralisateurObligatoire);
                return result;
            }

            var idPaysDuFournisseur = paramGenTiersResult.Value.PaysParDefautFournisseurId;
            if (string.IsNullOrEmpty(idPaysDuFournisseur))
            {
                idPaysDuFournisseur = idPaysSocieteCourante;
            }
            var fournisseur = ClientFournisseurRules.ObtenirFournisseurPourCreerTiersEnTantQueFournisseur(infosTiers, familleTiersResult.Value, idPaysDuFournisseur, typeDenominationOrigine, new RepresentantService().ChargerRepresentantParId);

            // The supplier's own person is passed so depot data copied into it stays on the
            // supplier that is saved next.
            result.Merge(CreerPersonnePhysiqueSiDepotSeul(infosTiers, fournisseur.PersonnePhysique));

            if (!result.IsSuccess)
            {
                return result;
            }

            // The establishment (company types only), the CFGIP supplier and the GC supplier share
            // this session; unlike a client, no primeur accounts, synchronisation state or
            // delivery address are handled.
            using (var session = new GCDataAccessSession(result, typeof(GestionRolesTiersService)))
            {
                if (fournisseur.TypeDenomination == TypeDenomination.Entreprise || fournisseur.TypeDenomination == TypeDenomination.Entreprise_Personne)
                {
                    fournisseur.Etablissement.EntrepriseTiersId = fournisseur.Entreprise.Id;
                    result.Merge(new EtablissementService().EnregistreEtablissement(fournisseur.Etablissement, false));

                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                }
                // The CFGIP supplier is written first, and the GC row only after it succeeded.
                var fournisseurCFGIP = ClientFournisseurRules.TransformerFournisseurSaisieVersFournisseurCFGIP(fournisseur);
                var resultEnregFour = new Lanlavik.CFGIP.General.Tiers.FournisseurService().EnregistreFournisseur(fournisseurCFGIP);
                result.Merge(resultEnregFour);

                if (!result.IsSuccess)
                {
                    return result;
                }

                result.Merge(FournisseurDAL.AjouterFournisseur(fournisseur));
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Opération permettant d'ajouter un tiers en temps que représentant
        /// </summary>
        /// <param name="infosTiers">infosTiers</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult AjouterTiersEnTantQueRepresentant(InfosTiersGC infosTiers)
        {
            Requires.NotNull(infosTiers, "infosTiers");
            var result = new BusinessResult();

            var representant = new Representant
            {
                Code = infosTiers.Code,
                Id = infosTiers.Id,
                Inutilisable = infosTiers.Inutilisable,
                Visibilite = infosTiers.Visibilite
            };

            // A depot-only tiers becomes a person before the representative is saved; a failure
            // here saves nothing.
            result.Merge(CreerPersonnePhysiqueSiDepotSeul(infosTiers));

            if (!result.IsSuccess)
            {
                return result;
            }

            result.Merge(RepresentantDAL.SauverRepresentant(representant));

            if (!result.IsSuccess)
            {
                return result;
            }

            // A new representative gets commission settings initialised by the rules, with the
            // calculation base then set to a percentage of the amount before tax; they are saved
            // under the tiers id, and that save's result is returned in place of result.
            RepresentantParamCommi parametresCommission = new RepresentantParamCommi();
            RepresentantRules.InitialiserParametresCommission(parametresCommission);
            parametresCommission.BaseCalculCommissionId = TiersCst.BaseCalculCommission.IdPourcentageSurMontantHT;

            return RepresentantDAL.SauverParametresCommission(parametresCommission, infosTiers.Id);
        }

        /// <summary>
        /// Opération permettant d'ajouter un tiers en temps que représentant fiscal
        /// </summary>
        /// <param name="infosTiers">infosTiers</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult AjouterTiersEnTantQueRepresentantFiscal(InfosTiersGC infosTiers)
        {
            Requires.NotNull(infosTiers, "infosTiers");
            var result = new BusinessResult();

            var representantFiscal = new RepresentantFiscal
            {
                Code = infosTiers.Code,
                Id = infosTiers.Id,
                Inutilisable = infosTiers.Inutilisable,
                Visibilite = infosTiers.Visibilite
            };

            // The fiscal representative follows the same order: depot-only conversion to a person
            // first, then the GC row.
            result.Merge(CreerPersonnePhysiqueSiDepotSeul(infosTiers));

            if (!result.IsSuccess)
            {
                return result;
            }

            result.Merge(RepresentantFiscalDAL.AjouterRepresentantFiscal(representantFiscal));

            return result;
        }

        /// <summary>
        /// Opération permettant d'ajouter un tiers en temps que transporteur
        /// </summary>
        /// <param name="infosTiers">infosTiers</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult AjouterTiersEnTantQueTransporteur(InfosTiersGC infosTiers)
        {
            Requires.NotNull(infosTiers, "infosTiers");
            var result = new BusinessResult();

            // A carrier starts with one copy for NbExemplaireBT.
            var transporteur = new Transporteur
            {
                Code = infosTiers.Code,
                Id = infosTiers.Id,
                Inutilisable = infosTiers.Inutilisable,
                Visibilite = infosTiers.Visibilite,
                NbExemplaireBT = 1
            };

            // Carriers are companies, so a depot-only tiers becomes a company here rather than the
            // person created for the other roles.
            result.Merge(CreerEntrepriseSiDepotSeul(infosTiers));

            if (!result.IsSuccess)
            {
                return result;
            }

            result.Merge(TransporteurDAL.SauverTransporteur(transporteur));

            return result;
        }

        /// <summary>
        /// Opération permettant d'ajouter un tiers en temps que vendeur
        /// </summary>
        /// <param name="infosTiers">infosTiers</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult AjouterTiersEnTantQueVendeur(InfosTiersGC infosTiers)
        {
            Requires.NotNull(infosTiers, "infosTiers");
            var result = new BusinessResult();

            var vendeur = new Vendeur
            {
                Code = infosTiers.Code,
                Id = infosTiers.Id,
                Inutilisable = infosTiers.Inutilisable,
                Visibilite = infosTiers.Visibilite
            };

            // The seller follows the fiscal representative pattern: depot-only conversion to a
            // person, then the GC seller row.
            result.Merge(CreerPersonnePhysiqueSiDepotSeul(infosTiers));

            if (!result.IsSuccess)
            {
                return result;
            }

            result.Merge(VendeurDAL.AjouterVendeur(vendeur));

            return result;
        }

        /// <summary>
        /// Opération permettant d'obtenir les rôles d'un ensemble de tiers en utilisant les données de BIGC
        /// </summary>
        /// <param name="tiersIds">Liste d'identifiant des tiers dont il faut obtenir l'ensemble des rôles</param>
        /// <returns>Liste des rôles de chacun des tiers</returns>
        public BusinessResult<Dictionary<Guid, RolesTiers>> ObtenirRoles(IEnumerable<Guid> tiersIds)
        {
            // Delegates to the DAL; the map is keyed by tiers id, so callers read it with
            // TryGetValue.
            return GestionRolesTiersDAL.ObtenirRoles(tiersIds);
        }

        /// <summary>
        /// Ajoute un tiers en tant que dépôt consigné depuis la saisie client fournisseur
        /// Les données tiers les plus minimales remontent du client fournisseur à partir duquel
        /// le dépôt consigné est importé par échange de données.
        /// </summary>
        /// <remarks>
        /// La société courante doit être une boutique
        /// </remarks>
        /// <param name="tiersId">identifiant du tiers dont on doit dupliquer les infos</param>
        /// <param name="societeId">identifiant de la société auquel rattacher le dépôt</param>
        /// <param name="estLogicielViticole">indique si le logiciel courant est viticole</param>
        /// <param name="possedeTPVActif">si la société possède l'option TPV active</param>
        /// <returns>Les informations saisies lors de l'enregistrement</returns>
        public BusinessResult AjouterDepotConsigneDepuisClientFournisseur(Guid tiersId, Guid societeId, bool estLogicielViticole, bool possedeTPVActif)
        {
            BusinessResult result = new BusinessResult();
            var clientService = new ClientService();
            var depotService = new DepotService();

            // The roles decide where the minimal tiers data comes from; a tiers missing from the
            // role map makes the method return the merged result without creating a depot.
            var resultRoles = ObtenirRoles(new Guid[] { tiersId });
            result.Merge(resultRoles);

            RolesTiers roles;
            if (result.IsSuccess && resultRoles.Value.TryGetValue(tiersId, out roles))
            {
                var infosTiers = new InfosTiersGC();

                // A client supplies the code, unusable flag and visibility from the first item of
                // the loaded tuple.
                if (roles.EstClient)
                {
                    var resultClient = clientService.ChargerClientParId(tiersId,
                        InfosAChargerClientEnum.CoordonneesBancaires);
                    result.Merge(resultClient);

                    if (result.IsSuccess && resultClient.Value != null)
                    {
                        infosTiers.Code = resultClient.Value.Item1.Code;
                        infosTiers.Id = tiersId;
                        infosTiers.Inutilisable = resultClient.Value.Item1.Inutilisable;
                        infosTiers.Visibilite = resultClient.Value.Item1.Visibilite;
                    }
                }
                // This is not an else branch: for a tiers that is both client and supplier, the
                // supplier values overwrite the client's.
                if (roles.EstFournisseur)
                {
                    var fournisseurService = new FournisseurService();
                    var resultFournisseur = fournisseurService.ChargerFournisseurParId(tiersId,
                        InfosAChargerFournisseurEnum.CoordonneesBancaires);
                    result.Merge(resultFournisseur);

                    if (result.IsSuccess && resultFournisseur.Value != null)
                    {
                        infosTiers.Code = resultFournisseur.Value.Item1.Code;
                        infosTiers.Id = tiersId;
                        infosTiers.Inutilisable = resultFournisseur.Value.Item1.Inutilisable;
                        infosTiers.Visibilite = resultFournisseur.Value.Item1.Visibilite;
                    }
                }

                // CreerEntiteDepot looks up the person or company by infosTiers.Id, which is set
                // only when a client or supplier was loaded above.
                var resultDepot = CreerEntiteDepot(infosTiers, societeId);
                if (resultDepot.Value != null)
                {
                    // The consigned flag is set before the merge, so the depot saved below is
                    // marked as consigned.
                    resultDepot.Value.EstDepotConsigne = true;
                }
                result.Merge(resultDepot);
                if (result.IsSuccess && resultDepot.Value != null)
                {
                    // Saved with detachment control off; the TPV flag comes from possedeTPVActif.
                    var operationResult = depotService.SauverDepot(resultDepot.Value,
                        estLogicielViticole, false, possedeTPVActif, false, false);
                    result.Merge(operationResult);
                }
            }

            return result;
        }

        /// <summary>
        /// Converts a tiers that exists only as a depot into a PersonnePhysique. The conversion
        /// runs only when the rules find no role besides the depot and no person or company is
        /// stored under the tiers id; otherwise nothing is written and the result holds only load
        /// errors. laPersonne is filled from the depot and saved, so the caller's object carries
        /// the completed data.
        /// </summary>
        private static BusinessResult CreerPersonnePhysiqueSiDepotSeul(InfosTiersGC infosTiers, PersonnePhysique laPersonne)
        {
            var result = new BusinessResult();
            var tiersEstPersonnePhysique = false;

            var resultPersonnePhysique = new PersonnePhysiqueService().LirePersonnePhysique(infosTiers.Id);
            result.Merge(resultPersonnePhysique);

            if (!result.IsSuccess)
            {
                return result;
            }

            // Both existence checks read by tiers id; a null Value means no such record.
            tiersEstPersonnePhysique = resultPersonnePhysique.Value != null;
            var tiersEstEntreprise = false;

            var resultEntreprise = new EntrepriseService().LireEntreprise(infosTiers.Id);
            result.Merge(resultEntreprise);

            if (!result.IsSuccess)
            {
                return result;
            }
            tiersEstEntreprise = resultEntreprise.Value != null;

            if (!GestionRolesTiersRules.DepotPossedeAutreRole(infosTiers.GestionRolesTiers) && !tiersEstPersonnePhysique && !tiersEstEntreprise)
            {
                var resultDepot = DepotService.ChargerDepotParId(infosTiers.Id);

                result.Merge(resultDepot);

                if (!result.IsSuccess)
                {
                    return result;
                }

                Depot depot = resultDepot.Value;

                // Copies the depot's data into laPersonne before anything is written.
                var result2 = DepotRules.CompleterPersonnePhysiqueAvecInfosDepot(laPersonne, depot);

                result.Merge(result2);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // The depot's address id is kept before the depot is detached from it, because the
                // delete below needs it.
                Guid idAdresseDepotAncienne = depot.Adresse.Id;

                PersonnePhysiqueService pps = new PersonnePhysiqueService();

                var resultTransaction = new BusinessResult();
                // Detaching the address, deleting it and saving the person are grouped in one
                // session that completes only when all three succeeded.
                using (var session = new GCDataAccessSession(resultTransaction, typeof(GestionRolesTiersService)))
                {
                    //Tous les gestionnaires de transaction inscrits sur MSDTC seront promus lorsque
                    // la transaction potentiellement multiple est committée.
                    result.Merge(resultTransaction);

                    // The depot's address reference is cleared first, so the depot no longer
                    // points at the address deleted next.
                    var resulDesAffecter = DepotService.ModifierAdresseId(depot.Id, null);
                    result.Merge(resulDesAffecter);

                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    AdresseService ads = new AdresseService();
                    var result3 = new BusinessResult();
                    // The delete runs on the session's connection so it takes part in the same
                    // session.
                    ads.SupprimeAdresse(new List<Guid> { idAdresseDepotAncienne }, session.Connection, result3);
                    result.Merge(result3);

                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    // The person is saved last, after the old depot address is gone.
                    result.Merge(pps.EnregistrerPersonnePhysique(laPersonne));

                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    session.Complete();
                }
                result.Merge(resultTransaction);
            }

            return result;
        }
        /// <summary>
        /// Variant for callers without an entity of their own: a new PersonnePhysique initialised
        /// by the rules is filled, saved and then discarded.
        /// </summary>
        private static BusinessResult CreerPersonnePhysiqueSiDepotSeul(InfosTiersGC infosTiers)
        {
            var result = new BusinessResult();
            PersonnePhysique lapersonne = new PersonnePhysique();
            PersonnePhysiqueRules.Initialiser(lapersonne);
            result.Merge(CreerPersonnePhysiqueSiDepotSeul(infosTiers, lapersonne));
            return result;
        }

        /// <summary>
        /// Company counterpart of CreerPersonnePhysiqueSiDepotSeul, with the same entry conditions;
        /// the carrier path uses it. Unlike the person path, the depot's address record is kept and
        /// ends up as the company's head-office address.
        /// </summary>
        private static BusinessResult CreerEntrepriseSiDepotSeul(InfosTiersGC infosTiers, Entreprise lEntreprise)
        {
            var result = new BusinessResult();
            var tiersEstPersonnePhysique = false;

            var resultPersonnePhysique = new PersonnePhysiqueService().LirePersonnePhysique(infosTiers.Id);
            result.Merge(resultPersonnePhysique);

            if (!result.IsSuccess)
            {
                return result;
            }

            tiersEstPersonnePhysique = resultPersonnePhysique.Value != null;
            var tiersEstEntreprise = false;

            var resultEntreprise = new EntrepriseService().LireEntreprise(infosTiers.Id);
            result.Merge(resultEntreprise);

            if (!result.IsSuccess)
            {
                return result;
            }
            tiersEstEntreprise = resultEntreprise.Value != null;

            if (!GestionRolesTiersRules.DepotPossedeAutreRole(infosTiers.GestionRolesTiers) && !tiersEstPersonnePhysique && !tiersEstEntreprise)
            {
                var resultDepot = DepotService.ChargerDepotParId(infosTiers.Id);

                result.Merge(resultDepot);

                if (!result.IsSuccess)
                {
                    return result;
                }

                Depot depot = resultDepot.Value;

                var result2 = DepotRules.CompleterEntrepriseAvecInfosDepot(lEntreprise, depot);

                result.Merge(result2);
                if (!result.IsSuccess)
                {
                    return result;
                }
                var resultTransaction = new BusinessResult();
                using (var session = new GCDataAccessSession(resultTransaction, typeof(GestionRolesTiersService)))
                {
                    result.Merge(resultTransaction);

                    Guid idAdresseDepotAncienne = depot.Adresse.Id;

                    // The head-office address first gets a fresh id N and the company is saved
                    // with it. Its id is then set back to the depot's old id D and the company is
                    // saved again, and finally address N is deleted. The company thus ends on
                    // address D, and N exists only inside this session.
                    lEntreprise.Description.AdresseSiegeSocial.Id = Guid.NewGuid();

                    EntrepriseService es = new EntrepriseService();

                    result.Merge(es.EnregistreEntreprise(lEntreprise));

                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    // The cast reads the temporary id assigned above, which names the address
                    // removed at the end.
                    Guid anciennenouvelleadresse = (Guid)lEntreprise.Description.AdresseSiegeSocial.Id;

                    lEntreprise.Description.AdresseSiegeSocial.Id = idAdresseDepotAncienne;

                    result.Merge(es.EnregistreEntreprise(lEntreprise));

                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    AdresseService ds = new AdresseService();
                    BusinessResult result3 = new BusinessResult();
                    // Deleting on the session's connection keeps this removal in the same session
                    // as both saves.
                    ds.SupprimeAdresse(new List<Guid> { anciennenouvelleadresse }, session.Connection, result3);
                    result.Merge(result3);
                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    session.Complete();
                }

                // Brings into result what the session reported after it closed.
                result.Merge(resultTransaction);
            }

            return result;
        }

        /// <summary>
        /// Variant without a caller entity: a fresh company initialised by EntrepriseRules is
        /// converted and saved.
        /// </summary>
        private static BusinessResult CreerEntrepriseSiDepotSeul(InfosTiersGC infosTiers)
        {
            var result = new BusinessResult();
            Entreprise lEntreprise = new Entreprise();
            EntrepriseRules.Initialiser(lEntreprise);
            result.Merge(CreerEntrepriseSiDepotSeul(infosTiers, lEntreprise));
            return result;
        }
    }
}
