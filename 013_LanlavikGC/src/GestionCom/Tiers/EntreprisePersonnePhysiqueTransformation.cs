/*
 * Converts a tiers between its person form (PersonnePhysique) and its company form (Entreprise),
 * and switches an Entreprise between the Societe and EntrepriseIndividuelle kinds. The two
 * conversions build a new object that keeps the source's Id, address, description date, identifier
 * and Coordonnees, then move the name fields according to the TypeDenomination involved. The last
 * two methods change the given Entreprise in place instead of returning a new one.
 */
using System;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public static class EntreprisePersonnePhysiqueTransformation
    {
        /// <summary>
        /// The result always gets a new Description; only the name fields depend on
        /// nouveauTypeDenomination, and any value other than Societe or EntrepriseIndividuelle
        /// leaves Denomination, Nom, Prenom and Titre unset.
        /// </summary>
        public static Entreprise PersonnePhysiqueVersEntreprise(PersonnePhysique personnePhysique, TypeDenomination nouveauTypeDenomination)
        {
            Entreprise entreprise = new Entreprise();

            entreprise.Id = personnePhysique.Id;
            entreprise.Description = new EntrepriseDescription
            {
                AdresseSiegeSocial = personnePhysique.Description.Adresse,
                DateDescription = personnePhysique.Description.DateDescription,
                EntrepriseId = personnePhysique.Description.PersonnePhysiqueId,
                TypeEntreprise = nouveauTypeDenomination
            };

            if (nouveauTypeDenomination == TypeDenomination.Societe)
            {
                // For a Societe the usage name becomes the Denomination, and no first name is
                // carried into the company.
                entreprise.Description.Denomination = personnePhysique.Description.NomUsage;

                entreprise.Description.Titre = personnePhysique.Description.Titre;

                personnePhysique.Prenom = null;
            }
            else if (nouveauTypeDenomination == TypeDenomination.EntrepriseIndividuelle)
            {
                // For a sole trader the usage name, title and first name land in Nom, Titre and
                // Prenom.
                entreprise.Description.Nom = personnePhysique.Description.NomUsage;

                entreprise.Description.Titre = personnePhysique.Description.Titre;

                entreprise.Description.Prenom = personnePhysique.Prenom;
            }

            entreprise.Coordonnees = personnePhysique.Coordonnees;

            return entreprise;
        }

        public static PersonnePhysique EntrepriseVersPersonnePhysique(Entreprise entreprise)
        {
            PersonnePhysique personne = new PersonnePhysique();

            personne.Id = entreprise.Id;
            personne.Description = new PersonnePhysiqueDescription
            {
                Adresse = entreprise.Description.AdresseSiegeSocial,
                DateDescription = entreprise.Description.DateDescription,
                PersonnePhysiqueId = entreprise.Description.EntrepriseId
            };
            personne.Coordonnees = entreprise.Coordonnees;

            // Only an EntrepriseIndividuelle brings back Titre and Prenom; a Societe gives just
            // its Denomination as NomUsage, and any other type leaves NomUsage unset.
            if (entreprise.Description.TypeEntreprise == TypeDenomination.Societe)
            {
                personne.Description.NomUsage = entreprise.Description.Denomination;
            }
            else if (entreprise.Description.TypeEntreprise == TypeDenomination.EntrepriseIndividuelle)
            {
                personne.Description.NomUsage = entreprise.Description.Nom;
                personne.Description.Titre = entreprise.Description.Titre;
                personne.Prenom = entreprise.Description.Prenom;
            }

            entreprise.Description.CategorieJuridique = null;
            entreprise.Description.NomCommercial = null;

            return personne;
        }
        /// <summary>
        /// Moves Denomination into Nom and clears it; Prenom is left as it was.
        /// </summary>
        public static void SocieteVersEntrepriseIndividuelle(Entreprise entreprise)
        {
            entreprise.Description.Nom = entreprise.Description.Denomination;
            entreprise.Description.Denomination = null;
            entreprise.Description.TypeEntreprise = TypeDenomination.EntrepriseIndividuelle;
        }
        /// <summary>
        /// Moves Nom into Denomination and clears both Nom and Prenom, so no person-style name
        /// stays on the company.
        /// </summary>
        public static void EntrepriseIndividuelleVersSociete(Entreprise entreprise)
        {
            entreprise.Description.Denomination = entreprise.Description.Nom;
            entreprise.Description.Nom = null;
            entreprise.Description.Prenom = null;
            entreprise.Description.TypeEntreprise = TypeDenomination.Societe;
        }
    }
}
