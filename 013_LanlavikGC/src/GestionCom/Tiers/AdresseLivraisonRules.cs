/*
 * Builds and fills delivery addresses from a customer or supplier record. Initialiser prepares an
 * empty default address with fresh address and contact sub-objects.
 * CreerAdresseLivraisonAvecAdresseFacturante builds a new default address flagged as the billing
 * address. It copies identity, postal address, contact details, emails and phones from the
 * record's natural-person or company description, using RemplirAdresseEtCoordonnees for the postal
 * and contact part. Its second overload then carries over the delivery settings of an existing
 * delivery address.
 */
using System;
using System.Collections.Generic;

using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public static class AdresseLivraisonRules
    {
        #region Initialiser

        /// <summary>
        /// Initialiser l'adresse à créer avec les sous objets adresses, coordonnées
        /// </summary>
        /// <param name="adresseAInitialiser">L'adresse à initialiser avec les valeurs de l'entreprise civilité</param>
        public static void Initialiser(AdresseLivraison adresseAInitialiser)
        {
            Requires.NotNull(adresseAInitialiser, "adresseAInitialiser");
            // The sub-objects are replaced outright with fresh identifiers, so any address or
            // contact data already on the object is discarded.
            adresseAInitialiser.Adresse = new Adresse { Id = Guid.NewGuid() };
            adresseAInitialiser.Coordonnees = new Coordonnees { Id = Guid.NewGuid() };
            // A newly initialised address is the default one but is not the billing address,
            // unlike the address built from the billing data below.
            adresseAInitialiser.AdresseParDefaut = true;
            adresseAInitialiser.EstAdresseFacturation = false;
        }

        #endregion

        #region Creation

        /// <summary>
        /// Créer une adresse de livraison à partir des informations de l'entreprise civilité
        /// en tant qu'adresse de faccturation
        /// </summary>
        /// <param name="clientFournisseur">Entreprise civilé</param>
        /// <returns>L'adresse créée</returns>
        public static AdresseLivraison CreerAdresseLivraisonAvecAdresseFacturante(IClientFournisseurSaisie clientFournisseur)
        {
            Requires.NotNull(clientFournisseur, "clientFournisseur");
            var adresse = new AdresseLivraison();
            adresse.EstAdresseFacturation = true;
            // The sub-objects are created here without identifiers; RemplirAdresseEtCoordonnees
            // gives them new Guids.
            adresse.Adresse = new Adresse();
            adresse.Coordonnees = new Coordonnees();
            adresse.AdresseParDefaut = true;
            adresse.EstAdresseFacturation = true;

            // A natural person supplies title, usage name, first name, address and contact details
            // from PersonnePhysique; every other denomination type reads from Entreprise instead.
            if (clientFournisseur.TypeDenomination == CFGIP.General.Parametres.Tiers.TypeDenomination.PersonnePhysique)
            {
                // The title is copied only when present, so an empty title leaves TitreId at
                // whatever value a new AdresseLivraison starts with.
                if (!clientFournisseur.PersonnePhysique.Description.Titre.IsNullOrEmpty())
                {
                    adresse.TitreId = clientFournisseur.PersonnePhysique.Description.Titre;
                }

                adresse.NomNaissance = clientFournisseur.PersonnePhysique.Description.NomUsage;
                adresse.Prenom = clientFournisseur.PersonnePhysique.Prenom;
                adresse = RemplirAdresseEtCoordonnees(adresse, clientFournisseur.PersonnePhysique.Description.Adresse, clientFournisseur.PersonnePhysique.Coordonnees);
            }

            else
            {
                if (!clientFournisseur.Entreprise.Description.Titre.IsNullOrEmpty())
                {
                    adresse.TitreId = clientFournisseur.Entreprise.Description.Titre;
                }

                // For a company, the Nom denomination type puts the description's Nom into
                // NomNaissance; any other non-person type uses Denomination.
                if (clientFournisseur.TypeDenomination == CFGIP.General.Parametres.Tiers.TypeDenomination.Nom)
                {
                    adresse.NomNaissance = clientFournisseur.Entreprise.Description.Nom;
                }
                else
                {
                    adresse.NomNaissance = clientFournisseur.Entreprise.Description.Denomination;
                }

                adresse.Prenom = clientFournisseur.Entreprise.Description.Prenom;
                // The company's head-office address serves as the postal address;
                // RemplirAdresseEtCoordonnees returns the same instance it receives, so the
                // reassignment keeps the object built above.
                adresse = RemplirAdresseEtCoordonnees(adresse, clientFournisseur.Entreprise.Description.AdresseSiegeSocial, clientFournisseur.Entreprise.Coordonnees);
            }

            // Emails and phones are copied as new objects with new identifiers, so the delivery
            // address shares no child entity with the record it came from.
            foreach (var email in clientFournisseur.Emails)
            {
                adresse.Emails.Add(new Common.Email
                {
                    Id = Guid.NewGuid(),
                    Adresse = email.Adresse,
                    Defaut = email.Defaut
                });
            }

            // The loop variable is typed Common.Telephone, so each element of Telephones is cast
            // to that type; the five listed fields are copied and a new Id is generated.
            foreach (Common.Telephone telephone in clientFournisseur.Telephones)
            {
                adresse.Telephones.Add(new Common.Telephone()
                {
                    Id = Guid.NewGuid(),
                    DefautFax = telephone.DefautFax,
                    DefautFixe = telephone.DefautFixe,
                    DefautMobile = telephone.DefautMobile,
                    Numero = telephone.Numero,
                    TypeTelephoneId = telephone.TypeTelephoneId
                });
            }

            return adresse;
        }

        /// <summary>
        /// Remplir l'adresse de livraison avec l'adresse et les coordonnées de la personne physique ou de l'entreprise
        /// </summary>
        /// <param name="adresseLivraison">Adresse de livraison</param>
        /// <param name="adressePersonnePhysiqueOuEntreprise">Adresse de la personne physique ou de l'entreprise</param>
        /// <param name="coordonneesPersonnePhysiqueOuEntreprise">Coordonnées de la personne physique ou de l'entreprise</param>
        public static AdresseLivraison RemplirAdresseEtCoordonnees(
            AdresseLivraison adresseLivraison,
            Adresse adressePersonnePhysiqueOuEntreprise,
            Coordonnees coordonneesPersonnePhysiqueOuEntreprise
            )
        {
            // All three arguments must be non-null; the delivery address's own Adresse and
            // Coordonnees must also be set, because they are written into rather than created.
            Requires.NotNull(adresseLivraison, "adresseLivraison");
            Requires.NotNull(adressePersonnePhysiqueOuEntreprise, "adressePersonnePhysiqueOuEntreprise");
            Requires.NotNull(coordonneesPersonnePhysiqueOuEntreprise, "coordonneesPersonnePhysiqueOuEntreprise");

            //Adresse
            adresseLivraison.Adresse.Pays = adressePersonnePhysiqueOuEntreprise.Pays;
            adresseLivraison.Adresse.LibelleAdresse = adressePersonnePhysiqueOuEntreprise.LibelleAdresse;
            adresseLivraison.Adresse.Complement = adressePersonnePhysiqueOuEntreprise.Complement;
            adresseLivraison.Adresse.CodePostal = adressePersonnePhysiqueOuEntreprise.CodePostal;
            adresseLivraison.Adresse.Commune = adressePersonnePhysiqueOuEntreprise.Commune;
            adresseLivraison.Adresse.CodeInseeCommune = adressePersonnePhysiqueOuEntreprise.CodeInseeCommune;
            adresseLivraison.Adresse.CodePostalBureauDistrib = adressePersonnePhysiqueOuEntreprise.CodePostalBureauDistrib;
            adresseLivraison.Adresse.CommuneBureauDistrib = adressePersonnePhysiqueOuEntreprise.CommuneBureauDistrib;
            adresseLivraison.Adresse.BoitePostale = adressePersonnePhysiqueOuEntreprise.BoitePostale;
            adresseLivraison.Adresse.Cedex = adressePersonnePhysiqueOuEntreprise.Cedex;
            adresseLivraison.Adresse.Departement = adressePersonnePhysiqueOuEntreprise.Departement;
            adresseLivraison.Adresse.Province = adressePersonnePhysiqueOuEntreprise.Province;
            // The source address's Id is not copied; the delivery address's postal part gets a new
            // Guid on every fill.
            adresseLivraison.Adresse.Id = Guid.NewGuid();

            //Coordonnées
            adresseLivraison.Coordonnees.TelephoneFixe = coordonneesPersonnePhysiqueOuEntreprise.TelephoneFixe;
            adresseLivraison.Coordonnees.TelephoneFax = coordonneesPersonnePhysiqueOuEntreprise.TelephoneFax;
            adresseLivraison.Coordonnees.TelephonePortable = coordonneesPersonnePhysiqueOuEntreprise.TelephonePortable;
            adresseLivraison.Coordonnees.Email = coordonneesPersonnePhysiqueOuEntreprise.Email;
            // Only the fixed phone, fax, mobile and email are copied into the contact part, which
            // also receives a fresh identifier.
            adresseLivraison.Coordonnees.Id = Guid.NewGuid();

            return adresseLivraison;
        }


        /// <summary>
        /// Creer une adresse de livraison avec informations de l'entreprise civilité.
        /// </summary>
        /// <param name="clientFournisseur">Fiche à enregistrer</param>
        /// <param name="adresseLivraison">Adresse de livraison dont reprendre les informations de livraison</param>
        /// <returns>L'adresse de livraison remplie avec les informations de l'entreprise civilité</returns>
        public static AdresseLivraison CreerAdresseLivraisonAvecAdresseFacturante(
            IClientFournisseurSaisie clientFournisseur, AdresseLivraison adresseLivraison)
        {
            // The delivery address is checked here; clientFournisseur is checked by the overload
            // called next.
            Requires.NotNull(adresseLivraison, "adresseLivraison");
            // The billing-based address is built first, and only the delivery settings of
            // adresseLivraison are then laid over it; identity, postal address, contacts, emails
            // and phones all come from clientFournisseur.
            var result = CreerAdresseLivraisonAvecAdresseFacturante(clientFournisseur);

            result.TransporteurId = adresseLivraison.TransporteurId;
            // Days are added with AddRange to the list already held by the new address, rather
            // than by assigning the source list to it.
            result.JoursSemaine.AddRange(adresseLivraison.JoursSemaine);
            result.Consignes = adresseLivraison.Consignes;
            result.Remarques = adresseLivraison.Remarques;
            result.TypeFacturationPortId = adresseLivraison.TypeFacturationPortId;
            result.EmballageParDefautId = adresseLivraison.EmballageParDefautId;
            result.GLNLivraison = adresseLivraison.GLNLivraison;

            return result;
        }

        #endregion
    }
}
