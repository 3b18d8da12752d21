using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.SaisieDesigner;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    /// <summary>
    /// Classe statique contenant des méthodes permettant des tranformations de données entre
    /// objet métier et objet UI concernant les informations de Transporteur
    /// </summary>
    public static class TransporteurGCTransformation
    {
        /// <summary>
        /// Méthode permettant de transformer la liste de Transporteurs classique en liste de Transporteur GestionCom
        /// </summary>
        /// <param name="listeTransporteurs">La liste de Transporteur à convertir en TransporteurGC.</param>
        /// <returns>La liste convertie en TransporteurGC</returns>
        public static IEnumerable<TransporteurGC> TransporteurVersTransporteurGC(IEnumerable<Transporteur> listeTransporteurs)
        {
            var listeTransporteursGC = new List<TransporteurGC>();
            // Each carrier must have an Entreprise with a Description, Coordonnees and
            // AdresseSiegeSocial; these are read without null checks.
            foreach (var transporteur in listeTransporteurs)
            {
                var transporteurGC = new TransporteurGC
                {
                    // Informations du transporteur
                    Id = transporteur.Id,
                    Code = transporteur.Code,

                    // informations de l'entreprise à travers le transporteur
                    Libelle = EntrepriseDescriptionRules.DonnerNomPrenom(transporteur.Entreprise.Description),
                    Inutilisable = transporteur.Inutilisable,
                    Titre = transporteur.Entreprise.Description.Titre,
                    LivraisonParNousMeme = transporteur.LivraisonParNousMeme,
                    NrAccise = transporteur.NrAccise,
                    NrClient = transporteur.NrClient,
                    Visibilite = transporteur.Visibilite,
                    NrTvaIntracommunautaire = transporteur.Entreprise.NrTvaIntracommunautaire,
                    TelephoneFax = transporteur.Entreprise.Coordonnees.TelephoneFax,
                    TelephoneFixe = transporteur.Entreprise.Coordonnees.TelephoneFixe,
                    TelephonePortable = transporteur.Entreprise.Coordonnees.TelephonePortable,
                    Email = transporteur.Entreprise.Coordonnees.Email,

                    // informations de l'entreprise à travers le transporteur
                    LibelleAdresse = transporteur.Entreprise.Description.AdresseSiegeSocial.LibelleAdresse,
                    Complement = transporteur.Entreprise.Description.AdresseSiegeSocial.Complement,
                    CodePostal = transporteur.Entreprise.Description.AdresseSiegeSocial.CodePostal,
                    Commune = transporteur.Entreprise.Description.AdresseSiegeSocial.Commune,
                    Pays = transporteur.Entreprise.Description.AdresseSiegeSocial.Pays,

                    GestionRolesTiers = transporteur.GestionRolesTiers
                };
                listeTransporteursGC.Add(transporteurGC);
            }
            return listeTransporteursGC;
        }
    }
}
