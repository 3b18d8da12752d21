/*
 * Builds, fills and validates the client/supplier entry model of the commercial module, both as
 * the ClientFournisseurUI entity and as its ClientFournisseurUIView screen model. Initialiser
 * gives a new tiers empty sub-objects and a fresh identity, and InitialiserAvecFamille then copies
 * defaults from the chosen family without overwriting most values already entered. The two
 * Controler overloads accumulate every validation error into one BusinessResult instead of
 * stopping at the first, calling accounting, interop and parameter services through the view's
 * module. The remaining helpers map menu sections to the data to load, build display labels, and
 * turn reference lists into checkable UI lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.ComptaMatBusinessProvider.Wcf;
using Lanlavik.GC.Common.ExploitationBoard.Services;
using Lanlavik.GC.Common.MenuTreeView;
using Lanlavik.GC.Common.ParametrageBusinessProvider;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Parametres;
using Lanlavik.GC.GestionCom.Parametres.ComptaMat;
using Lanlavik.GC.GestionCom.Parametres.OffreCommerciale;
using Lanlavik.GC.GestionCom.Parametres.Societe;
using Lanlavik.GC.GestionCom.Parametres.Tiers;
using Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Controls.MessageBox;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.Internal.Data;
using Lanlavik.Windows.UI.SignalRClient.GRCUI;

namespace Lanlavik.GC.GestionCom.Tiers
{
    using RightType = Lanlavik.Rights.RightType;
    /// <summary>
    /// Stateless set of static helpers; every method works only on the objects and services passed
    /// in or reached through UIContext and the view's Module.
    /// </summary>
    internal class ClientFournisseurUIRules
    {
        /// <summary>
        /// Order matters only in that the zones-libres step needs paramGenTiers and typeTiers, and
        /// every later method that dereferences InformationsComptables, InformationsEDI,
        /// InformationsGRCUI or BanquesUI relies on this call having created them first.
        /// </summary>
        public static void Initialiser(ClientFournisseurUI clientFournisseurUI, ParamGenTiers paramGenTiers, TypeTiersEnum typeTiers)
        {

            InitialiserInformationsFacturation(clientFournisseurUI);
            InitialiserInformationsComptables(clientFournisseurUI);
            InitialiserRegroupementsTransfertsDocuments(clientFournisseurUI);
            InitialiserInformationsAccises(clientFournisseurUI);
            InitialiserListeFormesDocuments(clientFournisseurUI);
            InitialiserInformationsEDI(clientFournisseurUI);
            InitialiserInformationsGRCUI(clientFournisseurUI);
            InitialiserListeZonesLibress(clientFournisseurUI, paramGenTiers, typeTiers);
            InitialiserBanques(clientFournisseurUI);
            InitialiserBlocNote(clientFournisseurUI);
            // A new tiers starts visible and usable, and gets a fresh Guid that
            // InitialiserEntreprise later copies onto the Entreprise and TiersExport ids.
            clientFournisseurUI.Visibilite = true;
            clientFournisseurUI.Inutilisable = false;
            clientFournisseurUI.Id = Guid.NewGuid();
        }

        /// <summary>
        /// Same body as InitialiserBanquesUI below; the private one is reached only through
        /// Initialiser.
        /// </summary>
        private static void InitialiserBanques(ClientFournisseurUI clientFournisseurUI)
        {
            clientFournisseurUI.BanquesUI = new BanquesUI();
        }

        public static void InitialiserEntiteUIEntreprise(ClientFournisseurUI clientFournisseurUI)
        {
            clientFournisseurUI.ClientFournisseurEntrepriseUI = new ClientFournisseurEntrepriseUI();
        }

        /// <summary>
        /// Creates the company-side container, a default-initialised Entreprise, and a new
        /// Etablissement whose own Id and Coordonnees Id are both fresh Guids, so none of them is
        /// empty before saving.
        /// </summary>
        public static void InitialiserEntiteEntreprise(ClientFournisseurUI clientFournisseurUI)
        {
            InitialiserEntiteUIEntreprise(clientFournisseurUI);
            clientFournisseurUI.ClientFournisseurEntrepriseUI.Entreprise = new Lanlavik.CFGIP.General.Tiers.Entreprise();
            EntrepriseRules.Initialiser(clientFournisseurUI.ClientFournisseurEntrepriseUI.Entreprise);
            clientFournisseurUI.ClientFournisseurEntrepriseUI.Etablissement = new Lanlavik.CFGIP.General.Tiers.Etablissement
            {
                Id = Guid.NewGuid(),
                Coordonnees = new Lanlavik.CFGIP.General.Tiers.Coordonnees
                {
                    Id = Guid.NewGuid()
                }
            };
        }

        public static void InitialiserEntitePersonnePhysique(ClientFournisseurUI clientFournisseurUI)
        {
            clientFournisseurUI.PersonnePhysique = new Lanlavik.CFGIP.General.Tiers.PersonnePhysique();
            PersonnePhysiqueRules.Initialiser(clientFournisseurUI.PersonnePhysique);
        }

        /// <summary>
        /// Applies family defaults after ClientFournisseurRules.InitialiserAvecFamille has run.
        /// Title and centralising accounts are filled only when still empty, taxes are replaced
        /// only when the family defines some, and delivery addresses are overwritten
        /// unconditionally. A null family leaves the tiers untouched. InformationsComptables,
        /// ListeTaxes and, for the two identification defaults,
        /// ClientFournisseurEntrepriseUI.Entreprise.Description must already exist.
        /// </summary>
        public static void InitialiserAvecFamille(ClientFournisseurUI clientFournisseurUI, FamilleTiers familleTiers, IEnumerable<Taxe> listeTaxes, TypeTiersEnum typeTiers, ParamGenCompta paramGenCompta, Func<Guid, BusinessResult<Representant>> fonctionChargementRepresentant)
        {
            if (familleTiers != null)
            {
                ClientFournisseurRules.InitialiserAvecFamille(clientFournisseurUI, familleTiers, typeTiers, fonctionChargementRepresentant);
                if (clientFournisseurUI.Titre.IsNullOrEmpty())
                {
                    // Keeps a title the user already chose; only an empty title takes the family's
                    // TitreId.
                    clientFournisseurUI.Titre = familleTiers.TitreId;
                }
                if (familleTiers.Taxes.Count > 0)
                {
                    // The taxe list is rebuilt from the full dossier list, ticking the family's
                    // codes; when the family has no taxes the current list is left as is.
                    clientFournisseurUI.ListeTaxes.Clear();
                    clientFournisseurUI.ListeTaxes.AddRange(ClientFournisseurUIRules.RecupererEtCocherTaxeClient(listeTaxes, familleTiers.Taxes));
                }
                // Clients receive both the standard and the primeur centralising account from
                // ParamGenCompta, suppliers only the standard one; any other TypeTiers gets
                // neither, and paramGenCompta is read only in these branches.
                if (typeTiers == TypeTiersEnum.Client)
                {
                    if (clientFournisseurUI.InformationsComptables.CompteCentralisateur == null)
                    {
                        clientFournisseurUI.InformationsComptables.CompteCentralisateur = paramGenCompta.CompteCentralisateurClient;
                    }
                    if (clientFournisseurUI.InformationsComptables.CompteCentralisateurPrimeur == null)
                    {
                        clientFournisseurUI.InformationsComptables.CompteCentralisateurPrimeur = paramGenCompta.CompteCentralisateurClientPrimeur;
                    }
                }
                if (typeTiers == TypeTiersEnum.Fournisseur)
                {
                    if (clientFournisseurUI.InformationsComptables.CompteCentralisateur == null)
                    {
                        clientFournisseurUI.InformationsComptables.CompteCentralisateur = paramGenCompta.CompteCentralisateurFournisseur;
                    }
                }
                //Les informations du mode d'expédition ne sont renseignées que s'il existe une adresse de livraison associée au client
                if (clientFournisseurUI.ListeAdressesLivraisons != null && clientFournisseurUI.ListeAdressesLivraisons.AdressesLivraisons.IsNotNullOrEmpty())
                {
                    foreach (AdresseLivraison adresse in clientFournisseurUI.ListeAdressesLivraisons.AdressesLivraisons)
                    {
                        // Unlike the title and accounts above, transporter and port-billing type
                        // replace whatever each delivery address already holds.
                        adresse.TransporteurId = familleTiers.TransporteurId;
                        adresse.TypeFacturationPortId = familleTiers.TypeFacturationPort;
                    }
                }
            }
            // Maps the family's default identification onto the company's TypeEntreprise:
            // PersonnePhysique gives PersonneMoraleIndispo and PersonneMorale gives Commercial;
            // any other value keeps the current type.
            if (familleTiers != null)
            {
                switch (familleTiers.IdentificationParDefaut)
                {
                    case TiersCst.IdentificationParDefautEnum.PersonnePhysique:
                        clientFournisseurUI.ClientFournisseurEntrepriseUI.Entreprise.Description.TypeEntreprise = TypeDenomination.PersonneMoraleIndispo;
                        break;
                    case TiersCst.IdentificationParDefautEnum.PersonneMorale:
                        clientFournisseurUI.ClientFournisseurEntrepriseUI.Entreprise.Description.TypeEntreprise = TypeDenomination.Commercial;
                        break;
                }
            }
        }

        /// <summary>
        /// Validates the screen model and returns all errors found, not just the first. When
        /// estAppliAutonomeSansCompta is true, the billing, accounting, bank and EDI checks are
        /// skipped entirely, leaving only family, identity, country, document forms and role
        /// compatibility. The service lookups made here each merge their own result, so a service
        /// failure also shows up as an error.
        /// </summary>
        public static BusinessResult Controler(ClientFournisseurUIView clientFournisseurUI, ParamGenTiers paramGenTiers, bool estAppliAutonomeSansCompta)
        {
            BusinessResult businessResult = new BusinessResult();
            if (clientFournisseurUI.FamilleTiersId.IsNullOrEmpty())
            {
                businessResult.AddError(() => clientFournisseurUI.FamilleTiersId, BusinessErrorKindsGestionCom.SaisieClientFournisseur.FamilleObligatoire, BusinessErrorResGestionCom.ClientFournisseur.FamilleObligatoire);
            }
            // For TypeDenomination PersonneMorale the PersonnePhysique rules check the updating
            // entity; every other value goes to EntrepriseRules with the company part's updating
            // entity.
            if (clientFournisseurUI.TypeDenomination == TypeDenomination.PersonneMorale)
            {
                businessResult.Merge(PersonnePhysiqueRules.Valider(clientFournisseurUI.UpdatingEntity as ITiersPersonnePhysique));
            }
            else
            {
                businessResult.Merge(EntrepriseRules.Valider(clientFournisseurUI.ClientFournisseurEntrepriseUI.UpdatingEntity as ITiersEntreprise, false));
            }
            if (clientFournisseurUI.DataContextEntreprisePersonnePhysique.Pays.IsNullOrEmpty())
            {
                businessResult.AddError(() => clientFournisseurUI.FamilleTiersId, BusinessErrorKindsGestionCom.SaisieClientFournisseur.PaysObligatoire, BusinessErrorResGestionCom.ClientFournisseur.PaysObligatoire);
            }
            if (clientFournisseurUI.InformationsFacturation != null && !estAppliAutonomeSansCompta)
            {
                // Reference lists are loaded on each call; only the codes of the payment delays
                // are passed on, while the countries are passed whole so the billing rules can
                // look them up.
                BusinessResult<IEnumerable<DelaiReglement>> listeDelaiReglementBr = clientFournisseurUI.Module.InstanceFor<DelaiReglementUIService>().DonnerListe();
                businessResult.Merge(listeDelaiReglementBr);
                BusinessResult<IEnumerable<Pays>> listePaysBr = clientFournisseurUI.Module.InstanceFor<PaysUIService>().DonnerListe();
                businessResult.Merge(listePaysBr);
                List<string> listeCodesDelaiReglement = new List<string>();
                foreach (DelaiReglement delaiReglement in listeDelaiReglementBr.Value)
                {
                    listeCodesDelaiReglement.Add(delaiReglement.Code);
                }
                ClientFournisseurRules.ControlerInformationsFacturation(clientFournisseurUI.InformationsFacturation.UpdatingEntity, listeCodesDelaiReglement, listePaysBr.Value, businessResult);
            }
            if (clientFournisseurUI.ListeFormesDocuments != null && clientFournisseurUI.ListeFormesDocuments.FormesDocuments.IsNotNullOrEmpty())
            {
                businessResult.Merge(ClientFournisseurRules.ControlerFormesDocuments(clientFournisseurUI.ListeFormesDocuments.UpdatingEntity));
            }
            if (clientFournisseurUI.InformationsComptables != null && !estAppliAutonomeSansCompta)
            {
                // The account-type check runs before the generic accounting rules, and a missing
                // centralising account is reported against CompteCentralisateurKey, the field
                // bound on screen.
                businessResult.Merge(ControlerCompteComptable(clientFournisseurUI));
                ClientFournisseurRules.ControlerInformationComptables(clientFournisseurUI.InformationsComptables.UpdatingEntity, paramGenTiers, businessResult);
                if (string.IsNullOrEmpty(clientFournisseurUI.InformationsComptables.CompteCentralisateur))
                {
                    businessResult.AddError(() => clientFournisseurUI.InformationsComptables.CompteCentralisateurKey, BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteCentralisateurObligatoire, BusinessErrorResGestionCom.ClientFournisseur.CompteCentralisateurObligatoire);
                }
            }
            if (clientFournisseurUI.BanquesUI != null && !estAppliAutonomeSansCompta)
            {
                businessResult.Merge(ClientFournisseurUIRules.ControlerBanqueUI(clientFournisseurUI));
            }
            if (clientFournisseurUI.InformationsEDI != null && !estAppliAutonomeSansCompta)
            {
                businessResult.Merge(ClientFournisseurUIRules.ControlerInformationEDI(clientFournisseurUI));
                // The GLN usage check only runs when Inutilisable is explicitly true; null and
                // false both skip the interop call.
                if (clientFournisseurUI.Inutilisable.HasValue)
                {
                    if (clientFournisseurUI.Inutilisable.Value)
                    {
                        businessResult.Merge(ClientFournisseurUIRules.PeuxRendreClientInutilisable(clientFournisseurUI.InformationsEDI));
                    }
                }
            }

            // Always runs, whatever the application mode, on the view's updating entity.
            businessResult.Merge(ClientFournisseurRules.VerifierTypeDenominationCompatibleAvecRoles(clientFournisseurUI.UpdatingEntity));

            return businessResult;
        }

        /// <summary>
        /// Entity-level counterpart of the view overload, for callers that already hold the payment
        /// delay codes and the country list. It does not call any service except the EDI interop
        /// check and skips bank and account-type checks. It validates the temporary address country
        /// rather than the entity/person country.
        /// </summary>
        public static BusinessResult Controler(ClientFournisseurUI clientFournisseurUI, ParamGenTiers paramGenTiers, List<string> listeCodesDelaiReglement, IEnumerable<Pays> listePays)
        {
            BusinessResult businessResult = new BusinessResult();
            if (clientFournisseurUI.FamilleTiersId.IsNullOrEmpty())
            {
                businessResult.AddError(() => clientFournisseurUI.FamilleTiersId, BusinessErrorKindsGestionCom.SaisieClientFournisseur.FamilleObligatoire, BusinessErrorResGestionCom.ClientFournisseur.FamilleObligatoire);
            }
            if (clientFournisseurUI.TypeDenomination == TypeDenomination.PersonneMorale)
            {
                businessResult.Merge(PersonnePhysiqueRules.Valider(clientFournisseurUI));
            }
            else
            {
                businessResult.Merge(EntrepriseRules.Valider(clientFournisseurUI.ClientFournisseurEntrepriseUI, false));
            }
            //Contrôle sur le pays de l'adresse temporaire du tiers (multisociete)
            if (!clientFournisseurUI.AdresseTemporaire.Pays.IsNullOrEmpty())
            {
                // On verifie que le pays saisi existe.
                if (listePays.Where(p => p.Id == clientFournisseurUI.AdresseTemporaire.Pays).FirstOrDefault() == null)
                {
                    businessResult.AddError(() => clientFournisseurUI.AdresseTemporaire.Pays, BusinessErrorKindsGestionCom.SaisieClientFournisseur.PaysInexistant, BusinessErrorResGestionCom.ClientFournisseur.PaysInexistant, clientFournisseurUI.AdresseTemporaire.Pays);
                }
            }
            else
            {
                businessResult.AddError(() => clientFournisseurUI.AdresseTemporaire.Pays, BusinessErrorKindsGestionCom.SaisieClientFournisseur.PaysObligatoire, BusinessErrorResGestionCom.ClientFournisseur.PaysObligatoire);
            }
            if (clientFournisseurUI.InformationsFacturation != null)
            {
                ClientFournisseurRules.ControlerInformationsFacturation(clientFournisseurUI.InformationsFacturation, listeCodesDelaiReglement, listePays, businessResult);        
            }

            if (clientFournisseurUI.InformationsComptables != null)
            {
                ClientFournisseurRules.ControlerInformationComptables(clientFournisseurUI.InformationsComptables, paramGenTiers, businessResult);
            }

            if (clientFournisseurUI.InformationsEDI != null)
            {
                businessResult.Merge(ClientFournisseurUIRules.ControlerInformationEDI(clientFournisseurUI));
                // Comparing the nullable flag to true treats null the same as false.
                if (clientFournisseurUI.Inutilisable == true)
                {
                    businessResult.Merge(ClientFournisseurUIRules.PeuxRendreClientInutilisable(clientFournisseurUI.InformationsEDI));
                }
            }
           
            businessResult.Merge(ClientFournisseurRules.VerifierTypeDenominationCompatibleAvecRoles(clientFournisseurUI));

            return businessResult;
        }

        /// <summary>
        /// Asks the interop service whether the billing GLN may be released; a non-empty returned
        /// text means it is still in use and becomes the error message as is. Without a billing GLN
        /// no call is made and the result is a success. The service instance is disposed right
        /// after the call.
        /// </summary>
        private static BusinessResult PeuxRendreClientInutilisable(InformationsEDIView informationsEDIView)
        {
            BusinessResult businessResult = new BusinessResult();
            if (!string.IsNullOrEmpty(informationsEDIView.GLNFacturation))
            {
                var dernierMessageMiseAJourEnregEDI = string.Empty;
                using (TiersInteropService tiersIS = new TiersInteropService())
                {
                    dernierMessageMiseAJourEnregEDI = tiersIS.PeutRendreClientInutilisable(informationsEDIView.GLNFacturation);
                }
                if (!string.IsNullOrEmpty(dernierMessageMiseAJourEnregEDI))
                {
                    businessResult.AddError(() => informationsEDIView, BusinessErrorKindsGestionCom.SaisieClientFournisseur.GLNUtilise, dernierMessageMiseAJourEnregEDI);
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Same check as the view overload, reading the GLN from the EDI entity and attaching the
        /// error to that entity.
        /// </summary>
        private static BusinessResult PeuxRendreClientInutilisable(Lanlavik.GC.GestionCom.Tiers.InformationsEDI informationsEDI)
        {
            BusinessResult businessResult = new BusinessResult();
            if (!string.IsNullOrEmpty(informationsEDI.GLNFacturation))
            {
                var dernierMessageMiseAJourEnregEDI = string.Empty;
                using (TiersInteropService tiersIS = new TiersInteropService())
                {
                    dernierMessageMiseAJourEnregEDI = tiersIS.PeutRendreClientInutilisable(informationsEDI.GLNFacturation);
                }
                if (!string.IsNullOrEmpty(dernierMessageMiseAJourEnregEDI))
                {
                    businessResult.AddError(() => informationsEDI, BusinessErrorKindsGestionCom.SaisieClientFournisseur.GLNUtilise, dernierMessageMiseAJourEnregEDI);
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Only when DematerialisationFactures is true (null and false skip), the three GLN fields
        /// of the EDI block are each required, one error per missing field; all three empty gives
        /// three errors.
        /// </summary>
        private static BusinessResult ControlerInformationEDI(ClientFournisseurUIView clientFournisseurUI)
        {
            BusinessResult businessResult = new BusinessResult();

            if (clientFournisseurUI.InformationsEDI.DematerialisationFactures.HasValue)
            {
                if (clientFournisseurUI.InformationsEDI.DematerialisationFactures.Value)
                {
                    if (string.IsNullOrEmpty(clientFournisseurUI.InformationsEDI.GLNLivraison))
                    {
                        businessResult.AddError(() => clientFournisseurUI.InformationsEDI.GLNLivraison, BusinessErrorKindsGestionCom.SaisieClientFournisseur.GLNLivraisonObligatoire, BusinessErrorResGestionCom.ClientFournisseur.GLNLivraisonObligatoire);
                    }
                    if (string.IsNullOrEmpty(clientFournisseurUI.InformationsEDI.GLNCommande))
                    {
                        businessResult.AddError(() => clientFournisseurUI.InformationsEDI.GLNCommande, BusinessErrorKindsGestionCom.SaisieClientFournisseur.GLNCommandeObligatoire, BusinessErrorResGestionCom.ClientFournisseur.GLNCommandeObligatoire);
                    }
                    if (string.IsNullOrEmpty(clientFournisseurUI.InformationsEDI.GLNFacturation))
                    {
                        businessResult.AddError(() => clientFournisseurUI.InformationsEDI.GLNFacturation, BusinessErrorKindsGestionCom.SaisieClientFournisseur.GLNFactureObligatoire, BusinessErrorResGestionCom.ClientFournisseur.GLNFacturationObligatoire);
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Entity variant: with invoice dematerialisation on, each delivery address must have its
        /// own GLN, one error per address lacking it, instead of checking a single delivery GLN;
        /// the order and billing GLNs are still required. A null address list skips the address
        /// part.
        /// </summary>
        private static BusinessResult ControlerInformationEDI(ClientFournisseurUI clientFournisseurUI)
        {
            BusinessResult businessResult = new BusinessResult();

            if (clientFournisseurUI.InformationsEDI.DematerialisationFactures)
            {
                if (clientFournisseurUI.ListeAdressesLivraisons != null)
                {
                    foreach (Lanlavik.GC.GestionCom.Tiers.AdresseLivraison adresseLivraison in clientFournisseurUI.ListeAdressesLivraisons.AdressesLivraisons)
                    {
                        if (string.IsNullOrEmpty(adresseLivraison.GLNLivraison))
                        {
                            businessResult.AddError(() => adresseLivraison.GLNLivraison, BusinessErrorKindsGestionCom.SaisieClientFournisseur.GLNLivraisonObligatoire, BusinessErrorResGestionCom.ClientFournisseur.GLNLivraisonObligatoire);
                        }
                    }
                }               
                if (string.IsNullOrEmpty(clientFournisseurUI.InformationsEDI.GLNCommande))
                {
                    businessResult.AddError(() => clientFournisseurUI.InformationsEDI.GLNCommande, BusinessErrorKindsGestionCom.SaisieClientFournisseur.GLNCommandeObligatoire, BusinessErrorResGestionCom.ClientFournisseur.GLNCommandeObligatoire);
                }
                if (string.IsNullOrEmpty(clientFournisseurUI.InformationsEDI.GLNFacturation))
                {
                    businessResult.AddError(() => clientFournisseurUI.InformationsEDI.GLNFacturation, BusinessErrorKindsGestionCom.SaisieClientFournisseur.GLNFactureObligatoire, BusinessErrorResGestionCom.ClientFournisseur.GLNFacturationObligatoire);
                }
            }
            return businessResult;
        }

        private static BusinessResult ControlerBanqueUI(ClientFournisseurUIView clientFournisseurUIView)
        {
            BusinessResult businessResult = new BusinessResult();
            // Checked only when the tiers has at least one bank account and the mandate section is
            // shown; within that, closed accounts and accounts with no authorisation are ignored.
            if (clientFournisseurUIView.BanquesUI.ListeComptesBancairesUI.Any() && clientFournisseurUIView.MandatVisible)
            {
                foreach (CompteBancaireUIView compteBancaire in clientFournisseurUIView.BanquesUI.ListeComptesBancairesUI)
                {
                    if ((!compteBancaire.Cloture) && (compteBancaire.CompteBancaireCFGIP.ListeAutorisations.Any()))
                        businessResult.Merge(BanquesUIRules.ControlerMandatParDefaut(compteBancaire));
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Rejects an entered accounting number that already exists as a general-ledger account.
        /// The chain goes billing company of the entry company, its last open exercise, existence
        /// of the number, then the account itself. Each step runs only when every result merged so
        /// far succeeded and the previous value is not null, so any failure or missing value stops
        /// the chain with no extra error.
        /// </summary>
        private static BusinessResult ControlerCompteComptable(ClientFournisseurUIView clientFournisseurUI)
        {
            BusinessResult businessResult = new BusinessResult();
            CriteresListeComptes criteres = new CriteresListeComptes();

            BusinessResult<EntrepriseFacturante> entrepriseFacturanteBr = clientFournisseurUI.Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(UIContext.SocieteEntreeAppliId);
            businessResult.Merge(entrepriseFacturanteBr);
            if (businessResult.IsSuccess && entrepriseFacturanteBr.Value != null)
            {
                BusinessResult<ExoComptaSocie> exercice = clientFournisseurUI.Module.InstanceFor<ExoComptaSocieUIService>().DonnerDernierExerciceOuvert(entrepriseFacturanteBr.Value.Dossier.Code);
                businessResult.Merge(exercice);
                if (businessResult.IsSuccess && exercice.Value != null)
                {
                    // The exercise code is converted to an int for the Compte key, which also
                    // carries the entered number and the entry company id.
                    Int32 codeExercice = Convert.ToInt32(exercice.Value.CodeExercice);
                    Compte compteASupprimer = new Compte
                    {
                        NumeroCompte = clientFournisseurUI.InformationsComptables.CompteComptable,
                        Societe = UIContext.SocieteEntreeAppliId,
                        Exercice = codeExercice
                    };

                    criteres.Exercice = exercice.Value;
                    criteres.Societe = entrepriseFacturanteBr.Value;
                    criteres.IntervalleCompte = IntervalleCompteEnum.Compte;
                    // The search criteria ask for a Client account over a single-account interval,
                    // yet the error below is raised only when the account read back has type
                    // General.
                    criteres.TypeCompte = Lanlavik.GC.GestionCom.Compta.TypeCompte.Client;
                    BusinessResult<bool> existeCompte = clientFournisseurUI.Module.InstanceFor<ComptesBusinessDataProvider>().ExisteCompte(compteASupprimer.NumeroCompte, criteres);
                    businessResult.Merge(existeCompte);
                    if (businessResult.IsSuccess && existeCompte.Value)
                    {
                        BusinessResult<Compte> compte = clientFournisseurUI.Module.InstanceFor<ComptesBusinessDataProvider>().LireCompte(compteASupprimer, criteres,false);
                        businessResult.Merge(compte);
                        if (businessResult.IsSuccess && compte.Value != null)
                        {
                            if (compte.Value.TypeCompte == Lanlavik.GC.GestionCom.Compta.TypeCompte.General)
                            {
                                businessResult.AddError(() => clientFournisseurUI.InformationsComptables.CompteComptable, BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteCentralisateurInterdit, BusinessErrorResGestionCom.ClientFournisseur.CompteCentralisateurInterdit);
                            }
                        }
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Expects ClientFournisseurEntrepriseUI.Entreprise to exist already; it is re-initialised,
        /// given the tiers' Id on both itself and TiersExport, and paired with a new Etablissement
        /// marked principal.
        /// </summary>
        public static void InitialiserEntreprise(ClientFournisseurUI clientFournisseurUI)
        {
            EntrepriseRules.Initialiser(clientFournisseurUI.ClientFournisseurEntrepriseUI.Entreprise);
            clientFournisseurUI.ClientFournisseurEntrepriseUI.Etablissement = new Lanlavik.CFGIP.General.Tiers.Etablissement();
            EtablissementRules.Initialiser(clientFournisseurUI.ClientFournisseurEntrepriseUI.Etablissement);
            clientFournisseurUI.ClientFournisseurEntrepriseUI.Entreprise.Id = clientFournisseurUI.Id;
            clientFournisseurUI.ClientFournisseurEntrepriseUI.Entreprise.TiersExport.Id = clientFournisseurUI.Id;
            clientFournisseurUI.ClientFournisseurEntrepriseUI.Etablissement.Principal = true;
            // TypeEntreprise copies the tiers' TypeDenomination unless it is PersonneMorale, in
            // which case the company keeps the type set by the Entreprise initialisation.
            if (clientFournisseurUI.TypeDenomination != TypeDenomination.PersonneMorale)
            {
                clientFournisseurUI.ClientFournisseurEntrepriseUI.Entreprise.Description.TypeEntreprise = clientFournisseurUI.TypeDenomination;
            }
        }

        /// <summary>
        /// Maps a menu section to the single block of client data to load for it. Three sections
        /// share the Representant load, and any section not listed loads nothing.
        /// </summary>
        public static InfosAChargerClientEnum ChercherInformationsACharger(ClientFournisseurSectionEnum clientFournisseurSectionEnum)
        {
            switch (clientFournisseurSectionEnum)
            {
                case ClientFournisseurSectionEnum.GroupGestCommMenuTiers:
                    return InfosAChargerClientEnum.Groupement;
                case ClientFournisseurSectionEnum.AchatsvteMenuTiers:
                    return InfosAChargerClientEnum.GroupementAchat;
                case ClientFournisseurSectionEnum.TransportMenuTiers:
                    return InfosAChargerClientEnum.Transport;
                case ClientFournisseurSectionEnum.RegrTransfMenuTiers:
                case ClientFournisseurSectionEnum.RepresMenuTiers:
                case ClientFournisseurSectionEnum.ReferenceUniqueMandatMenuTiers:
                    return InfosAChargerClientEnum.Representant;
                case ClientFournisseurSectionEnum.FormesDocumentsMenuTiers:
                    return InfosAChargerClientEnum.CodesLibelles;
                case ClientFournisseurSectionEnum.TitreMenuTiers:
                    return InfosAChargerClientEnum.Titre;
                case ClientFournisseurSectionEnum.PresImprMenuTiers:
                    return InfosAChargerClientEnum.ModelePresentationImpression;
                case ClientFournisseurSectionEnum.TraductionMenuTiers:
                    return InfosAChargerClientEnum.Traduction;
                case ClientFournisseurSectionEnum.RegroupementMenuTiers:
                    return InfosAChargerClientEnum.Regroupement;
                case ClientFournisseurSectionEnum.DelaiReglementMenuTiers:
                    return InfosAChargerClientEnum.DelaiReglement;
                default:
                    return InfosAChargerClientEnum.Aucun;
            }
        }

        /// <summary>
        /// Supplier version of the mapping; it has no Regroupement case, so RegroupementMenuTiers
        /// falls to Aucun here, and the transport section loads Transporteur rather than Transport.
        /// </summary>
        public static InfosAChargerFournisseurEnum ChercherInformationsAChargerFournisseur(ClientFournisseurSectionEnum clientFournisseurSectionEnum)
        {
            switch (clientFournisseurSectionEnum)
            {
                case ClientFournisseurSectionEnum.GroupGestCommMenuTiers:
                    return InfosAChargerFournisseurEnum.Groupement;
                case ClientFournisseurSectionEnum.AchatsvteMenuTiers:
                    return InfosAChargerFournisseurEnum.GroupementAchat;
                case ClientFournisseurSectionEnum.TransportMenuTiers:
                    return InfosAChargerFournisseurEnum.Transporteur;
                case ClientFournisseurSectionEnum.RepresMenuTiers:
                case ClientFournisseurSectionEnum.RegrTransfMenuTiers:
                case ClientFournisseurSectionEnum.ReferenceUniqueMandatMenuTiers:
                    return InfosAChargerFournisseurEnum.Representant;
                case ClientFournisseurSectionEnum.FormesDocumentsMenuTiers:
                    return InfosAChargerFournisseurEnum.CodesLibelles;
                case ClientFournisseurSectionEnum.TitreMenuTiers:
                    return InfosAChargerFournisseurEnum.Titre;
                case ClientFournisseurSectionEnum.PresImprMenuTiers:
                    return InfosAChargerFournisseurEnum.ModelePresentationImpression;
                case ClientFournisseurSectionEnum.TraductionMenuTiers:
                    return InfosAChargerFournisseurEnum.Traduction;
                case ClientFournisseurSectionEnum.DelaiReglementMenuTiers:
                    return InfosAChargerFournisseurEnum.DelaiReglement;
                default:
                    return InfosAChargerFournisseurEnum.Aucun;
            }
        }

        /// <summary>
        /// PersonneMorale takes the Id of the PersonnePhysique part; every other TypeDenomination
        /// takes the Entreprise Id.
        /// </summary>
        public static Guid RecupererClientFournisseurId(ClientFournisseurUIView clientFournisseurUI)
        {
            Guid clientFournisseurId;
            if (clientFournisseurUI.TypeDenomination == TypeDenomination.PersonneMorale)
            {
                clientFournisseurId = clientFournisseurUI.PersonnePhysique.Id;

            }
            else
            {
                clientFournisseurId = clientFournisseurUI.ClientFournisseurEntrepriseUI.Entreprise.Id;
            }
            return clientFournisseurId;
        }

        /// <summary>
        /// Savoir si UnNoeud doit être activer
        /// </summary>
        /// <param name="nomItemCourant">Libellé du noeud à savoir s'il doit être activer</param>
        /// <param name="listView">Liste des items du Menu Tiers</param>
        /// <returns>True si l'item est visible sinon false</returns>
        public static bool EstVisibleNoeud(string nomItemCourant, ListView<MenuTreeViewItemUIView> listView)
        {
            // Starts true so a label not found anywhere counts as visible. Depth-first over the
            // tree: a matching item without the Write right sets false and stops further checks; a
            // matching item with Write breaks out of the current list with true. A match in a
            // sub-list returns to its parent, which goes on with the next items only when the
            // result was true.
            var verifContinue = true;
            foreach (MenuTreeViewItemUIView menuTreeViewItemUIView in listView)
            {
                if (verifContinue)
                {
                    if (string.Equals(menuTreeViewItemUIView.Libelle, nomItemCourant, StringComparison.Ordinal))
                    {
                        if (menuTreeViewItemUIView.EstVisible == RightType.Write)
                        {
                            break;
                        }
                        verifContinue = false;
                    }
                    else
                    {
                        // Recurses into the children; a false from below ends the scan of this
                        // list, a true lets the following items be examined.
                        verifContinue = EstVisibleNoeud(nomItemCourant, menuTreeViewItemUIView.SousElements);
                    }
                }
            }
            return verifContinue;
        }

        /// <summary>
        /// Builds the suffix shown after a private individual's label. With title code T, first
        /// name P, last name N, postcode 01 and commune C the result is " : T P N - 01 C". With
        /// only a last name N it is " :  N" because the space between the first and last names is
        /// always added. The address part is added as soon as either postcode or commune is set.
        /// </summary>
        public static string RecupererInformationPourLibelleParticulierEntrIndiv(BusinessResult<Titre> titre, string prenom, AdresseView adresseView, string nom)
        {
            string libelleParticulierEntrIndiv = string.Empty;

            if (titre.Value != null || prenom != null || nom != null)
            {
                libelleParticulierEntrIndiv += " : ";
                if (titre.Value != null)
                {
                    libelleParticulierEntrIndiv += titre.Value.Code + " ";
                }

                libelleParticulierEntrIndiv += prenom + " " + nom;
            }

            if (adresseView.CodePostal != null || adresseView.Commune != null)
            {
                libelleParticulierEntrIndiv += " - " + adresseView.CodePostal + " " + adresseView.Commune;
            }

            return libelleParticulierEntrIndiv;
        }

        public static void InitialiserInformationsAccises(ClientFournisseurUI clientFournisseurUI)
        {
            clientFournisseurUI.InformationsAccises = new InformationsAccises();
        }

        public static void InitialiserRegroupementsTransfertsDocuments(ClientFournisseurUI clientFournisseurUI)
        {
            // Delegates to ClientFournisseurRules, which builds the default regroupement/transfer
            // settings.
            clientFournisseurUI.RegroupementsTransfertsDocuments = ClientFournisseurRules.IntialiserRegroupementTransfertDocuments();
        }

        public static void InitialiserInformationsFacturation(ClientFournisseurUI clientFournisseurUI)
        {
            clientFournisseurUI.InformationsFacturation = new InformationsFacturation();
        }

        public static void InitialiserInformationsComptables(ClientFournisseurUI clientFournisseurUI)
        {
            clientFournisseurUI.InformationsComptables = new InformationsComptables();
        }

        public static void InitialiserListeFormesDocuments(ClientFournisseurUI clientFournisseurUI)
        {
            clientFournisseurUI.ListeFormesDocuments = new ListeFormesDocuments();
            // The new list object is handed to the rules that compute its default forms, and the
            // returned forms are appended to the list's own collection.
            clientFournisseurUI.ListeFormesDocuments.FormesDocuments.AddRange(ClientFournisseurRules.InitialiserListeFormeDocuments(clientFournisseurUI.ListeFormesDocuments));
        }

        /// <summary>
        /// Fills the GRC data of a tiers with the default contact medium, the working date as
        /// creation date and acceptance of commercial contacts. If the default medium cannot be
        /// read, the result is returned at once and the existing GRC data is left untouched.
        /// InformationsGRCUI must already exist, as set by Initialiser.
        /// </summary>
        public static BusinessResult InitialiserInformationsGRC(ClientFournisseurUI clientFournisseurUI, MIBEVIOModule contexte)
        {
            MIBEVIOModule module = contexte;
            BusinessResult businessResult = new BusinessResult();

            BusinessResult<MoyenContact> moyenContactBr = module.InstanceFor<MoyenContactUIService>().DonnerMoyenContactParDefaut();
            businessResult.Merge(moyenContactBr);
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            clientFournisseurUI.InformationsGRCUI.InformationsGRC = new InformationsGRC
            {
                DtCreation = UIContext.DateTravail,
                MoyenContactPreferentiel = moyenContactBr.Value.Code,
                AccepteContactsCommerciaux = true
            };

            return businessResult;
        }

        /// <summary>
        /// Creates only the empty container; the GRC values themselves come from
        /// InitialiserInformationsGRC.
        /// </summary>
        public static void InitialiserInformationsGRCUI(ClientFournisseurUI clientFournisseurUI)
        {
            clientFournisseurUI.InformationsGRCUI = new InformationsGRCUI();
        }

        public static void InitialiserInformationsEDI(ClientFournisseurUI clientFournisseurUI)
        {
            clientFournisseurUI.InformationsEDI = new InformationsEDI();
        }

        public static void InitialiserBlocNote(ClientFournisseurUI clientFournisseurUI)
        {
            clientFournisseurUI.BlocNotes = new BlocNotesUI();
        }

        /// <summary>
        /// The tiers always gets a zones-libres list, empty by default. When the parameters hold
        /// zones, only those whose TypeTiers equals the tiers' type are converted, for example
        /// Client zones only when creating a client.
        /// </summary>
        private static void InitialiserListeZonesLibress(ClientFournisseurUI clientFournisseurUI, ParamGenTiers paramGenTiers, TypeTiersEnum typeTiers)
        {
            clientFournisseurUI.ListeValeursZonesLibresTiers = new ListeValeursZonesLibresTiers();
            if (paramGenTiers != null && paramGenTiers.ListeZonesLibres != null && paramGenTiers.ListeZonesLibres.Count > 0)
            {
                List<TiersZoneLibre> zoneLibresList = paramGenTiers.ListeZonesLibres.Where(zoneLibres => zoneLibres.TypeTiers == typeTiers).ToList();
                clientFournisseurUI.ListeValeursZonesLibresTiers = ClientFournisseurRules.ListeTiersZoneLibreVersListeValeurZoneLibre(zoneLibresList);
            }
        }

        /// <summary>
        /// Produces one TaxeUI per dossier taxe, in dossier order, ticked when its code appears in
        /// the client's codes. Dossier taxes A, B, C with client codes [B, D] give A off, B on, C
        /// off; D is dropped because it is not in the dossier. A null code list gives every taxe
        /// unticked.
        /// </summary>
        public static IEnumerable<TaxeUI> RecupererEtCocherTaxeClient(IEnumerable<Taxe> listeTaxesDossier, List<string> listeCodesTaxeClient = null)
        {
            List<TaxeUI> listeTaxes = new List<TaxeUI>();
            foreach (Taxe taxe in listeTaxesDossier)
            {
                bool selectionne = false;
                if (null != listeCodesTaxeClient && listeCodesTaxeClient.Contains(taxe.Code))
                {
                    selectionne = true;
                }

                listeTaxes.Add(new TaxeUI
                {
                    Code = taxe.Code,
                    Libelle = taxe.Libelle,
                    EstSelectionne = selectionne
                });
            }

            return listeTaxes;
        }

        /// <summary>
        /// Rebuilds the key objects bound to the centralising account fields from their text
        /// values, for the exercise at the working date or else the last open one, when the
        /// application has accounting. Keys are then cleared for empty accounts, so an empty text
        /// never keeps a stale key. In an application without accounting, non-empty accounts keep
        /// whatever key they had.
        /// </summary>
        public static void MettreAJourInformationsComptable(InformationsComptablesView informationsComptablesView)
        {
            if (informationsComptablesView.CompteCentralisateur.IsNotNullOrEmpty() || informationsComptablesView.CompteCentralisateurPrimeur.IsNotNullOrEmpty())
            {
                if (!ApplicationRules.EstApplicationAutonomeSansCompta(UIContext.EstLogicielCuve, UIContext.PossedeModuleERPActif, UIContext.PossedeModuleRegistreDeCaveAutonomeActif))
                {
                    Guid societeId = UIContext.SocieteEntreeAppliId;
                    BusinessResult<ExoComptaSocie> exercice = informationsComptablesView.Module.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceaADateTravailOuDernierExerciceOuvert(societeId);
                    // Keys are built only when CheckBusinessResult accepts the exercise result and
                    // an exercise was found; otherwise the existing keys stay in place.
                    if (informationsComptablesView.CheckBusinessResult(exercice) && exercice.Value != null)
                    {
                        if (informationsComptablesView.CompteCentralisateur.IsNotNullOrEmpty())
                        {
                            informationsComptablesView.CompteCentralisateurKey = CompteComptableRules.CreateCompte(informationsComptablesView.CompteCentralisateur, societeId, exercice.Value.CodeExercice);
                        }
                        if (informationsComptablesView.CompteCentralisateurPrimeur.IsNotNullOrEmpty())
                        {
                            informationsComptablesView.CompteCentralisateurPrimeurKey = CompteComptableRules.CreateCompte(informationsComptablesView.CompteCentralisateurPrimeur, societeId, exercice.Value.CodeExercice);
                        }
                    }
                }
            }

            if (string.IsNullOrEmpty(informationsComptablesView.CompteCentralisateur))
            {
                informationsComptablesView.CompteCentralisateurKey = null;
            }

            if (string.IsNullOrEmpty(informationsComptablesView.CompteCentralisateurPrimeur))
            {
                informationsComptablesView.CompteCentralisateurPrimeurKey = null;
            }
        }

        /// <summary>
        /// Turns reference fairs into checkable items, ticking those whose Id is in the selected
        /// ids. The result is an OrderBy over the built list, sorted by Libelle with the default
        /// string comparer; equal labels keep their input order.
        /// </summary>
        public static IEnumerable<FoireSalonUI> CreerListeFoireSalonUI(IEnumerable<FoireSalon> listeFoireSalon, IList<Guid> listeFoireSalonSelectionnees)
        {
            List<FoireSalonUI> listeFoireSalonRetourne = new List<FoireSalonUI>();
            foreach (FoireSalon foireSalon in listeFoireSalon)
            {
                bool estSelectionne = listeFoireSalonSelectionnees.Any(x => Equals(x, foireSalon.Id));
                ConstruireFoireEtSalon(listeFoireSalonRetourne, foireSalon, estSelectionne);
            }

            return listeFoireSalonRetourne.OrderBy(x => x.Libelle);
        }

        /// <summary>
        /// Re-applies the ticks of an existing UI list to a freshly loaded fair list: an item is
        /// ticked only if the source has the same Id and it was selected. New fairs start unticked
        /// and fairs missing from the new load disappear.
        /// </summary>
        public static IEnumerable<FoireSalonUI> ModifierListeFoireSalonUI(IEnumerable<FoireSalon> listeFoireSalon, List<FoireSalonUI> listeFoireSalonUISource)
        {
            List<FoireSalonUI> listeFoireSalonRetourne = new List<FoireSalonUI>();
            foreach (FoireSalon foireSalon in listeFoireSalon)
            {
                bool estSelectionne = listeFoireSalonUISource.Any(x => Equals(x.Id, foireSalon.Id) && x.EstSelectionne == true);
                ConstruireFoireEtSalon(listeFoireSalonRetourne, foireSalon, estSelectionne);
            }

            return listeFoireSalonRetourne.OrderBy(x => x.Libelle);
        }

        private static void ConstruireFoireEtSalon(List<FoireSalonUI> listeFoireSalonRetourne, FoireSalon foireSalon, bool estSelectionne)
        {
            FoireSalonUI foireSalonUI = new FoireSalonUI
            {
                Code = foireSalon.Code,
                Id = foireSalon.Id,
                Libelle = foireSalon.Libelle,
                EstSelectionne = estSelectionne
            };
            listeFoireSalonRetourne.Add(foireSalonUI);
        }

        internal static void InitialiserBanquesUI(ClientFournisseurUI clientFournisseurUI)
        {
            clientFournisseurUI.BanquesUI = new BanquesUI();
        }

        /// <summary>
        /// Wraps the GRC data with its fair list ticked from informationsGRC.FoiresSalon. When the
        /// fair service fails or returns nothing, the wrapper is still returned with an empty fair
        /// list and the merged error.
        /// </summary>
        public static BusinessResult<InformationsGRCUI> CompleterInformationsGRCAvecClientFoiresEtSalons(InformationsGRC informationsGRC, MIBEVIOModule contexte)
        {
            MIBEVIOModule module = contexte;
            BusinessResult<InformationsGRCUI> businessResult = new BusinessResult<InformationsGRCUI>();

            businessResult.Value = new InformationsGRCUI();
            businessResult.Value.InformationsGRC = informationsGRC;

            BusinessResult<IEnumerable<FoireSalon>> foiresBr = module.InstanceFor<FoireUIService>().DonnerListe();
            businessResult.Merge(foiresBr);
            if (businessResult.IsSuccess && foiresBr.Value != null)
            {
                businessResult.Value.ListeFoiresSalonsUI.AddRange(CreerListeFoireSalonUI(foiresBr.Value, informationsGRC.FoiresSalon));
            }

            return businessResult;
        }
        /// <summary>
        /// Recopie le paysId dans les différents champs pays du tiers
        /// </summary>
        /// <param name="clientFournisseurUI">Tiers à mettre à jour</param>
        /// <param name="paysId">Identifiant du pays à recopier</param>
        internal static void CopierPays(ClientFournisseurUI clientFournisseurUI, string paysId)
        {
            clientFournisseurUI.ClientFournisseurEntrepriseUI.Entreprise.Description.AdresseSiegeSocial.Pays = paysId;
            clientFournisseurUI.PersonnePhysique.Description.Adresse.Pays = paysId;
            clientFournisseurUI.InformationsFacturation.PaysTaxationId = paysId;
            
        }

        /// <summary>
        /// Builds a temporary person carrying the tiers' Id and the name used for code management.
        /// The source depends on TypeDenomination: PersonneMorale reads the person part,
        /// PersonneMoraleIndispo the company's name and first name, Commercial its denomination and
        /// trade name. Any other type leaves the name empty. An empty or whitespace-only name adds
        /// a required-data error, but the person is still returned as value.
        /// </summary>
        internal static BusinessResult<PersonnePhysique> CreerTiersPourGestionCode(ClientFournisseurUIView clientFournisseurUIView)
        {
            BusinessResult<PersonnePhysique> personnePhysiqueBr = new BusinessResult<PersonnePhysique>();

            personnePhysiqueBr.Value = new PersonnePhysique();
            personnePhysiqueBr.Value.Id = clientFournisseurUIView.Id;
            personnePhysiqueBr.Value.Description = new PersonnePhysiqueDescription();
            if (clientFournisseurUIView.TypeDenomination == TypeDenomination.PersonneMorale)
            {
                personnePhysiqueBr.Value.Description.NomUsage = clientFournisseurUIView.PersonnePhysique.Description.NomUsage;
                personnePhysiqueBr.Value.Prenom = clientFournisseurUIView.PersonnePhysique.Prenom;
            }
            else if (clientFournisseurUIView.TypeDenomination == TypeDenomination.PersonneMoraleIndispo)
            {
                personnePhysiqueBr.Value.Description.NomUsage = clientFournisseurUIView.ClientFournisseurEntrepriseUI.Entreprise.Description.Nom;
                personnePhysiqueBr.Value.Prenom = clientFournisseurUIView.ClientFournisseurEntrepriseUI.Entreprise.Description.Prenom;
            }
            else if (clientFournisseurUIView.TypeDenomination == TypeDenomination.Commercial)
            {
                personnePhysiqueBr.Value.Description.NomUsage = clientFournisseurUIView.ClientFournisseurEntrepriseUI.Entreprise.Description.Denomination;
                personnePhysiqueBr.Value.Prenom = clientFournisseurUIView.ClientFournisseurEntrepriseUI.Entreprise.Description.NomCommercial;
            }

            if (String.IsNullOrWhiteSpace(personnePhysiqueBr.Value.Description.NomUsage))
            {
                personnePhysiqueBr.AddError(Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.Tiers.NomObligatoire);
            }

            return personnePhysiqueBr;
        }

        /// <summary>
        /// Retourne le type du tiers actuellement paramétré dans le module de gestion des modes de réglement
        /// </summary>
        /// <param name="module">Module</param>
        /// <returns></returns>
        internal static TypeTiersEnum DonnerTypeTiers(MIBEVIOModule module)
        {
            ISaisieClientFournisseurModuleBase saisieClientFournisseurModule = module as ISaisieClientFournisseurModuleBase;
            if(saisieClientFournisseurModule != null)
            {
                if (saisieClientFournisseurModule.TypeTiers == TypeTiersEnum.Client)
                {
                    return TypeTiersEnum.Client;
                }
                else if (saisieClientFournisseurModule.TypeTiers == TypeTiersEnum.Fournisseur)
                {
                    return TypeTiersEnum.Fournisseur;
                }
                else
                {
                    return TypeTiersEnum.Inconnu;
                }
            }
            else
            {
                return TypeTiersEnum.Inconnu;
            }
            
        }

        /// <summary>
        /// When the country has just changed and the excise status is StatutUE, the status falls
        /// back to StatutFR if the new country is not in the EU on today's date or equals the
        /// current company's country.
        /// </summary>
        internal static void ControlerChangerStatut(Pays pays, ClientFournisseurUIView clientFournisseurUIView, bool modificationPays)
        {
            if (modificationPays && clientFournisseurUIView.InformationsAccises.StatutMvtProduitSoumisAccises == StatutMvtProduitSoumisAccisesEnum.StatutUE)
            {
                if(!PaysRules.EstPaysUE(pays, DateTime.Now) || string.Equals(pays.Id, UIContext.PaysSocieteCourante, StringComparison.Ordinal))
                { 
                    // While the excise block is in edit mode the property is set normally;
                    // otherwise the value goes through SetValueWithoutEdit on the dependency
                    // property instead of the setter.
                    if (clientFournisseurUIView.InformationsAccises.IsEditing)
                    {
                        clientFournisseurUIView.InformationsAccises.StatutMvtProduitSoumisAccises = StatutMvtProduitSoumisAccisesEnum.StatutFR;
                    }
                    else
                    {
                        clientFournisseurUIView.InformationsAccises.SetValueWithoutEdit(InformationsAccisesView.StatutMvtProduitSoumisAccisesProperty, StatutMvtProduitSoumisAccisesEnum.StatutFR);
                    }
                }
            }
        }

        /// <summary>
        /// Loads every contact of the tiers, usable or not, through the streaming contact service
        /// and keeps the person ids of those accepting commercial contacts. On service failure the
        /// error is merged and the returned list stays empty.
        /// </summary>
        public static BusinessResult<List<Guid>> DonnerListeContactIdAccepteContactCommerciale(Guid tiersId)
        {
            BusinessResult<List<Guid>> listeContactIdBr = new BusinessResult<List<Guid>>();
            listeContactIdBr.Value = new List<Guid>();

            ContactLookupFilter filtre = new ContactLookupFilter();
            filtre.FiltreContactInutilisable = FiltreContactInutilisableEnum.Tous;
            ContactsTiersChargerParameters parametres = new ContactsTiersChargerParameters();
            parametres.TiersId = tiersId;
            parametres.Filtre = filtre;

            ContactsTiersChargerStreamResponse reponse = ServiceProviderHelper<IContactStreamingService>.Instance.ChargerContactsStreaming(parametres);
            listeContactIdBr.Merge(reponse.Br);
            if (listeContactIdBr.IsSuccess)
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(List<ContactTiersGC>));
                // The stream holds a DataContract-serialised List<ContactTiersGC>, so the
                // serializer type must match what the service writes or ReadObject throws.
                List<ContactTiersGC> listeContacts = (List<ContactTiersGC>)serializer.ReadObject(reponse.Stream);
                foreach (ContactTiersGC contact in listeContacts)
                {
                    if (contact.AccepteContactsComm)
                    {
                        listeContactIdBr.Value.Add(contact.ContactTiersCFGIP.PersonnePhysiqueTiersId);
                    }
                }
            }

            return listeContactIdBr;
        }
    }
}
