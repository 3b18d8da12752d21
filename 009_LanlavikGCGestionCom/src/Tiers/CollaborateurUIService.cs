using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Configuration;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service d'accès aux informations des collaborateurs.
    /// </summary>
    public class CollaborateurUIService : UIServiceListeCacheBase<CollaborateurUIService, System.Guid, Collaborateur>
    {
        /// <summary>
        /// Description d'accès au cache des collaborateurs.
        /// </summary>
        static CacheDescription<System.Guid, Collaborateur> CollaborateurCacheDescription = new CacheDescription<System.Guid, Collaborateur>(ConfigurationLocation.User);

        /// <summary>
        /// Donne la description du cache du service.
        /// </summary>
        /// <returns>La description du cache du service.</returns>
        protected override CacheDescription<System.Guid, Collaborateur> GetCacheDescription()
        {
            return CollaborateurCacheDescription;
        }

        /// <summary>
        /// Méthode permettant de charger la liste des collaborateurs spécifique à chaque service.
        /// </summary>
        /// <param name="br">The BusinessResult to use.</param>
        /// <returns>Liste des collaborateurs.</returns>
        protected override IEnumerable<Collaborateur> ChargerListe(out BusinessResult br)
        {
            return TiersInteropServiceProxy.Instance.ChargerListeCollaborateur(out br);
        }

        /// <summary>
        /// Charge la liste des utilisateurs accessibles dans le TPV.
        /// </summary>
        /// <param name="br">Le résultat de l'opération.</param>
        /// <returns>La liste des utilisateurs accessibles dans le TPV.</returns>
        public List<Collaborateur> ChargerListeUtilisateursTPV(out BusinessResult br)
        {
            br = new BusinessResult();
            List<Collaborateur> listeUtilisateurs = new List<Collaborateur>();
            // Any failure returns an empty list and br carries the error.
            var listeCollaborateurResult = this.DonnerListeVisible();
            br.Merge(listeCollaborateurResult);
            if (!br.IsSuccess || listeCollaborateurResult.Value == null)
            {
                return listeUtilisateurs;
            }

            // GC collaborators give the user id needed for the rights check; they are matched to
            // collaborators by identical Id.
            var listeCollaborateurGCResult = this.InstanceFor<TiersDataProvider>(DataProviderGCBase<TiersDataProvider, TiersRequetesCache>.DefaultDescription).CollaborateurGCUIService.DonnerListeVisible();
            br.Merge(listeCollaborateurGCResult);
            if (!br.IsSuccess || Data.EnumerableHelper.IsNullOrEmpty(listeCollaborateurGCResult.Value))
            {
                return listeUtilisateurs;
            }

            // Only collaborators marked as users that also have a GC record with a user id are
            // considered.
            foreach (var collabUtilisateur in listeCollaborateurResult.Value.Where(c => c.EstUtilisateur))
            {
                CollaborateurGC collaborateurGC = listeCollaborateurGCResult.Value.FirstOrDefault(c => GuidHelper.IsEqual(c.Id, collabUtilisateur.Id));
                if (collaborateurGC != null)
                {
                    if (collaborateurGC.UtilisateurId.HasValue)
                    {
                        // One rights check per candidate; once one check fails br is failed and no
                        // later candidate is added.
                        var estAutoriseTpv = ManagerDroitsGC.PossedeDroitUtilisateurPourFonctionnalite(collaborateurGC.UtilisateurId.Value, IdentifiantsFonctionnalites.Tpv.TpvTicket);
                        br.Merge(estAutoriseTpv);
                        if (br.IsSuccess && estAutoriseTpv.Value)
                        {
                            listeUtilisateurs.Add(collabUtilisateur);
                        }
                    }
                }
            }

            return listeUtilisateurs;
        }
    }
}
