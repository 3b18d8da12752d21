using System;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe de gestion métier du dépot
    /// </summary>
    public static class DepotRules
    {
        /// <summary>
        /// Procédure d'initialisation de l'entité dépot
        /// </summary>
        /// <param name="unDepot">Entité depot à initialiser</param>
        public static void Initialiser(Depot unDepot)
        {
            //Requires
            Lanlavik.Requires.NotNull(unDepot, nameof(unDepot));

            //Initialisation du tiers
            TiersRules.Initialiser(unDepot);

            //Initialisation des attributs spécifique aux dépot
            unDepot.Id = Guid.NewGuid();
            // The contact details and address always get new objects with new identifiers,
            // discarding any the depot held before.
            unDepot.Coordonnees = new Coordonnees
            {
                Id = Guid.NewGuid()
            };
            unDepot.Adresse = new Adresse
            {
                Id = Guid.NewGuid()
            };
            // Locations are cleared so a reused depot entity does not carry over the locations of
            // a previous one.
            unDepot.Emplacements.Clear();
            unDepot.EstDepotConsigne = false;
        }

        /// <summary>
        /// Permet de convertir un dépot en adresse postale
        /// </summary>
        /// <param name="unDepot">Entité dépot à convertir</param>
        /// <returns>Retourne le dépot converti en adresse postale</returns>
        public static Common.AdressePostale ConvertirDepotAdressePostale(Depot unDepot)
        {
            //Requires
            Lanlavik.Requires.NotNull(unDepot, nameof(unDepot));

            // Only the name, address and phone/fax/email fields are copied; other postal address
            // fields keep their defaults.
            Common.AdressePostale unAdressePostale = new Common.AdressePostale();

            unAdressePostale.CodePostal = unDepot.Adresse.CodePostal;
            unAdressePostale.EMail = unDepot.Coordonnees.Email;
            unAdressePostale.Fax1 = unDepot.Coordonnees.TelephoneFax;
            // The label is the last name, a space, then the first name. A null first name leaves a
            // trailing space, for example "Dupont ".
            unAdressePostale.Libelle = unDepot.Nom + " " + unDepot.Prenom;
            unAdressePostale.Nom = unDepot.Nom;
            unAdressePostale.Pays = unDepot.Adresse.Pays;
            unAdressePostale.Prenom = unDepot.Prenom;
            unAdressePostale.Telephone1 = unDepot.Coordonnees.TelephoneFixe;
            unAdressePostale.Ville = unDepot.Adresse.Commune;

            return unAdressePostale;
        }

        /// <summary>
        /// Permet de mettre à jour l'entreprise spécifié avec les informations du depot
        /// </summary>
        /// <param name="entreprise">Entreprise à mettre à jour</param>
        /// <param name="depot">Informations du depot</param>
        public static Data.BusinessResult CompleterEntrepriseAvecInfosDepot(Entreprise entreprise, Depot depot)
        {
            Requires.NotNull(entreprise, nameof(entreprise));
            Requires.NotNull(depot, nameof(depot));

            Data.BusinessResult resultat = new Data.BusinessResult();

            // The company takes the depot's identifier, so both refer to the same third party.
            entreprise.Id = depot.Id;

           

            if (entreprise.Description == null)
            {
                entreprise.Description = new Lanlavik.CFGIP.General.Tiers.EntrepriseDescription();
            }

            // The denomination type is set only for a description not yet bound to a company, so
            // an existing company keeps its type.
            if (entreprise.Description.EntrepriseId.IsNullOrEmpty())
            {
                entreprise.Description.TypeEntreprise = TypeDenomination.Denomination;
            }

            entreprise.Description.Nom = depot.Nom;
            entreprise.Description.Prenom = depot.Prenom;
            entreprise.Description.Titre = depot.TitreId;

            if (depot.Adresse != null)
            {
                // The depot's own Adresse instance is assigned, not copied, so later edits to one
                // are seen by the other.
                entreprise.Description.AdresseSiegeSocial = depot.Adresse;
            }
            else if (entreprise.Description.AdresseSiegeSocial == null)
            {
                // An existing head-office address is kept when the depot has none; an empty
                // address is created only if there was none at all.
                entreprise.Description.AdresseSiegeSocial = new Adresse();
            }

            if (depot.Coordonnees != null)
            {
                // When the depot has no contact details, the company keeps its current ones.
                entreprise.Coordonnees = depot.Coordonnees;
            }

            return resultat;
        }

        /// <summary>
        /// Permet de mettre à jour la personne physique spécifié avec les informations du depot
        /// </summary>
        /// <param name="personne">personne physique à mettre à jour</param>
        /// <param name="depot">Informations du depot</param>
        public static Data.BusinessResult CompleterPersonnePhysiqueAvecInfosDepot(PersonnePhysique personne, Depot depot)
        {
            Requires.NotNull(personne, nameof(personne));
            Requires.NotNull(depot, nameof(depot));

            Data.BusinessResult resultat = new Data.BusinessResult();

            // The person takes the depot's identifier, so both refer to the same third party.
            personne.Id = depot.Id;

            personne.Prenom = depot.Prenom;

            if (personne.Description == null)
            {
                personne.Description = new PersonnePhysiqueDescription();
            }

            personne.Description.NomUsage = depot.Nom;
            personne.Description.Titre = depot.TitreId;

            if (depot.Adresse != null)
            {
                // The address and contact details are shared by reference and left unchanged when
                // the depot has none.
                personne.Description.Adresse = depot.Adresse;
            }

            if (depot.Coordonnees != null)
            {
                personne.Coordonnees = depot.Coordonnees;
            }

            return resultat;
        }

        /// <summary>
        /// Permet de transformer une entreprise facturante <see cref="Common.Tiers.EntrepriseFacturante"/> en dépôt
        /// </summary>
        /// <param name="entrepriseFacturante">L'entreprise facturante à transformer</param>
        /// <returns>Le dépôt correspondant à l'entreprise facturante spécifiée</returns>
        public static Depot TransformerEntrepriseFacturanteEnDepot(Common.Tiers.EntrepriseFacturante entrepriseFacturante)
        {
            // Requires
            Requires.NotNull(entrepriseFacturante, nameof(entrepriseFacturante));

            Depot depot = new Depot();
            depot.Code = entrepriseFacturante.Dossier.Code;
            depot.Adresse = entrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial;
            depot.Coordonnees = entrepriseFacturante.Etablissement.Coordonnees;
            depot.EstDepotConsigne = false;
            depot.EstLieuCuverie = false;
            depot.GestionEmplacement = false;
            // The depot reuses the billing company's identifier, which the depot-company link
            // below depends on.
            depot.Id = entrepriseFacturante.Id;
            depot.Inutilisable = false;
            depot.Visibilite = true;
            depot.Nom = Common.Tiers.EntrepriseFacturanteRules.DonnerRaisonSociale(entrepriseFacturante);
            depot.TitreId = entrepriseFacturante.Dossier.Entreprise.Description.Titre;

            // On vérifie que le nom ne dépasse pas 40 caractères car ce qui est le cas en BDD pour la table des dépôts.
            if (depot.Nom.Length > 40)
            {
                // Names over 40 characters are cut to the first 40, for example a 52-character
                // legal name keeps only its first 40 characters.
                depot.Nom = depot.Nom.Substring(0, 40);
            }

            // The depot is linked to itself as a company, with DepotId and SocieteId both equal to
            // the billing company's identifier.
            depot.DepotsSocietes.Add(
                new DepotSociete
                {
                    DepotId = depot.Id,
                    SocieteId = depot.Id // le dépôt est considérée comme une société
                });

            return depot;
        }
    }
}
