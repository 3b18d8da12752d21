using System.Collections.Generic;
using System.Linq;
using Lanlavik.CFGIP.General.Contracts.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service d'accès aux informations des collaborateurs.
    /// </summary>
    public class CollaborateurGCUIService : TiersGCUIService<CollaborateurGCUIService, System.Guid, CollaborateurGC, CollaborateurGCLookupFilter>
    {
        /// <summary>
        /// Méthode permettant de charger la liste des collaborateurs spécifique à chaque service.
        /// </summary>
        /// <param name="br">The BusinessResult to use.</param>
        /// <returns>Liste des collaborateurs.</returns>
        protected override IEnumerable<CollaborateurGC> ChargerListe(out BusinessResult br)
        {
            br = new BusinessResult();
            // Unusable and hidden collaborators are loaded too, so the base list holds all of them
            // and filtering happens client side.
            BusinessResult<IEnumerable<CollaborateurGC>> resultat = ServiceProviderHelper<ICollaborateurGCService>.Instance.ChargerCollaborateursGCAvecFiltre(new TiersFiltre() { PrendreInutilisables = true, PrendreNonVisibles = true });

            br.Merge(resultat);

            return resultat.Value;
        }

        /// <summary>
        /// Filtre les collaborateurs en fonction du filtre passé en paramètre.
        /// </summary>
        /// <param name="filtre">Le filtre à appliquer sur les colllaborateurs.</param>
        /// <param name="br">Le résultat de l'opération.</param>
        /// <returns>La liste des collaborateurs correspondants au filtre.</returns>
        public override IEnumerable<CollaborateurGC> DonnerListeFiltree(CollaborateurGCLookupFilter filtre, out BusinessResult br)
        {
            IEnumerable<CollaborateurGC> listeCollaborateurs;

            // With neither flag set, only the visible list is needed and the XOR filter below is
            // skipped.
            if (!filtre.AfficherTiersInutilisables && !filtre.AfficherTiersNonVisibles)
            {
                listeCollaborateurs = this.DonnerListeVisible(out br);
            }
            else
            {
                listeCollaborateurs = this.DonnerListe(out br);
            }

            if (br.IsSuccess)
            {
                // XOR applies only when exactly one flag is set, keeping normal collaborators plus
                // those matching that flag; with both set the whole list is kept.
                if (filtre.AfficherTiersInutilisables ^ filtre.AfficherTiersNonVisibles)
                {
                    listeCollaborateurs = listeCollaborateurs.Where(collaborateur => (filtre.AfficherTiersInutilisables && collaborateur.Inutilisable)
                                                                                     || (filtre.AfficherTiersNonVisibles && !collaborateur.Visibilite)
                                                                                     || (collaborateur.Visibilite && !collaborateur.Inutilisable));
                }

                if (!Data.EnumerableHelper.IsNullOrEmpty(filtre.Code))
                {
                    // Code match is case insensitive under the current UI culture and matches any
                    // substring.
                    listeCollaborateurs =
                        listeCollaborateurs.Where(collaborateur => collaborateur.Code.ToUpper(System.Globalization.CultureInfo.CurrentUICulture).Contains(filtre.Code.ToUpper(System.Globalization.CultureInfo.CurrentUICulture)));
                }

                if (!Data.EnumerableHelper.IsNullOrEmpty(filtre.Nom))
                {
                    listeCollaborateurs =
                        listeCollaborateurs.Where(collaborateur => collaborateur.PersonnePhysique.Description.NomUsage != null &&
                                                                   collaborateur.PersonnePhysique.Description.NomUsage.ToUpper(System.Globalization.CultureInfo.CurrentUICulture)
                                                                            .Contains(filtre.Nom.ToUpper(System.Globalization.CultureInfo.CurrentUICulture)));
                }
            }

            return listeCollaborateurs;
        }

        /// <summary>
        /// Donne le collaborateur GC associé à l'identifiant de l'utilisateur en paramètre.
        /// </summary>
        /// <param name="utilisateurId">L'identifiant de l'utilisateur.</param>
        /// <returns>Le collaborateur GC associé à l'utilisateur.</returns>
        public Data.BusinessResult<CollaborateurGC> DonnerCollaborateurGCParUtilisateurId(System.Guid utilisateurId)
        {
            Data.BusinessResult<CollaborateurGC> resultat = new Data.BusinessResult<CollaborateurGC>();
            // Searches the full list, including unusable and hidden collaborators.
            var brListeCollab = this.DonnerListe();
            resultat.Merge(brListeCollab);
            if (resultat.IsSuccess)
            {
                // Value stays null when no collaborator is linked to the user, while the result is
                // still a success.
                resultat.Value = brListeCollab.Value.FirstOrDefault(colla => GuidHelper.IsEqual(colla.UtilisateurId, utilisateurId));
            }

            return resultat;
        }
    }
}
