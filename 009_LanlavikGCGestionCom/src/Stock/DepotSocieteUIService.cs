using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service UI DepotSociete
    /// </summary>
    /// <remarks>
    /// Le service DepotSociete sert à spécifier le depot par défaut pour chaque societe
    /// </remarks>
    public class DepotSocieteUIService : UIServiceListeCacheBase<DepotSocieteUIService, EntityKey, DepotSociete>
    {
        /// <summary>
        /// The cache is static and shared by every instance, with Session scope.
        /// </summary>
        private static CacheDescription<EntityKey, DepotSociete> DepotSocieteCacheDescription = new CacheDescription<EntityKey, DepotSociete>(ObjectScope.Session); 

        protected override CacheDescription<EntityKey, DepotSociete> GetCacheDescription()
        {
            return DepotSocieteCacheDescription;
        }

        protected override IEnumerable<DepotSociete> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IDepotService>.Instance.ChargerListeDepotsSocietes(out br);
        }

        /// <summary>
        /// Méthode retournant la liste des DepotSociete visible par l'utilisateur.
        /// </summary>
        /// <param name="br">resultat métier contenant les exceptions.</param>
        /// <returns>La liste des DepotSociete visible par l'utilisateur.</returns>
        public override IEnumerable<DepotSociete> DonnerListeVisible(out BusinessResult br)
        {
            // A company depot is kept only if its DepotId matches a depot visible in
            // DepotUIService.
            var listeDepot = DonnerListe(out br).ToList();

            // This returns null, not an empty list, on failure or when no company depot exists;
            // callers must check for null.
            if (br.IsSuccess && listeDepot != null && listeDepot.Count > 0)
            {
                var listeDepotSoc = InstanceFor<DepotUIService>(UIAncServiceCacheBase<DepotUIService, Guid, Depot>.DefaultDescription).DonnerListeVisible(out br).ToList();
                if (br.IsSuccess)
                {
                    // The list is filtered against the visible depots by Id; for example, 3
                    // company depots where 2 match the visible depots leave 2.
                    listeDepot.RemoveAll(depSoc => !listeDepotSoc.Exists(dep => depSoc.DepotId.IsEqual(dep.Id)));
                    return listeDepot;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Méthode retournant la liste des DepotSociete visible par l'utilisateur.
        /// </summary>
        /// <returns>La liste des DepotSociete visible par l'utilisateur.</returns>
        public override BusinessResult<IEnumerable<DepotSociete>> DonnerListeVisible()
        {
            var retour = new BusinessResult<IEnumerable<DepotSociete>>();
            var listeDepot = DonnerListe();
            retour.Merge(listeDepot);
            // Unlike the out overload, an empty or failed load gives a result with no Value
            // instead of null.
            if (retour.IsSuccess && listeDepot.Value.IsNotNullOrEmpty())
            {
                var listeDepotSoc = InstanceFor<DepotUIService>(UIAncServiceCacheBase<DepotUIService, Guid, Depot>.DefaultDescription).DonnerListeVisible();
                retour.Merge(listeDepotSoc);
                if (retour.IsSuccess)
                {
                    var liste = listeDepot.Value.ToList();
                    var depots = listeDepotSoc.Value.ToList();
                    liste.RemoveAll(depSoc => !depots.Exists(dep => depSoc.DepotId.IsEqual(dep.Id)));
                    retour.Value = liste;
                }
            }
            return retour;
        }

        /// <summary>
        /// Retourne true si les depots passés en paramètre on la même EntrFiscId
        /// </summary>
        /// <param name="societeId">La société dont on veut récupérer les dépots</param>
        /// <param name="depotId1">Premier DPEt</param>
        /// <param name="depotId2">second DPEt</param>
        /// <param name="br">Eventuelles exceptions</param>
        /// <returns></returns>
        public bool MemeEntrFisc(Guid societeId, Guid depotId1, Guid depotId2, out BusinessResult br)
        {
            // When either id is empty the answer is false with an empty result, and no lookup is
            // made.
            if (!depotId1.IsNullOrEmpty() && !depotId2.IsNullOrEmpty())
            {
                var depSoc1 = DonnerElementParEntityKey(societeId, depotId1, out br);
                // The second lookup replaces br, so an error from the first lookup is lost.
                var depSoc2 = DonnerElementParEntityKey(societeId, depotId2, out br);
                if (depSoc1 != null && depSoc2 != null &&
                    depSoc1.EntrFiscId.IsEqual(depSoc2.EntrFiscId))
                {
                    return true;
                }
            }
            else
            {
                br = new BusinessResult();
            }
            return false;

        }

        /// <summary>
        /// Donner Element par EntityKey
        /// </summary>
        /// <param name="societeId">societeId</param>
        /// <param name="depotId">depotId</param>
        /// <param name="br">br</param>
        /// <returns>retourne Element par EntityKey</returns>
        public DepotSociete DonnerElementParEntityKey(Guid societeId, Guid depotId, out BusinessResult br)
        {
            var ds = new DepotSociete
            {
                SocieteId = societeId,
                DepotId = depotId
            };
            return DonnerElement(EntityKey.Create(ds), out br);
        }

        /// <summary>
        /// Donner Element par EntityKey
        /// </summary>
        /// <param name="societeId">societeId</param>
        /// <param name="depotId">depotId</param>
        public BusinessResult<DepotSociete> DonnerElementParEntityKey(Guid societeId, Guid depotId)
        {
            return DonnerElement(EntityKey.Create(new DepotSociete { SocieteId = societeId, DepotId = depotId }));
        }

        /// <summary>
        /// Donner dépot du contexte société entrée applicatif.
        /// </summary>
        /// <returns></returns>
        public BusinessResult<DepotSociete> DonnerDepotSocieteEntreeApplication()
        {
            // The depot is the entry company's only depot; a company with several depots (or none)
            // gives no element.
            var ds = new DepotSociete
            {
                SocieteId = UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId,
                DepotId = DonnerDepotIdSiUnSeulDepotPourUneSociete(UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId, out _)
            };
            return DonnerElement(EntityKey.Create(ds));
        }

        /// <summary>
        /// Charger l'identifiant du depot de la société passée en paramètre si il n'y a qu'un seul dépot pour cette société.
        /// </summary>
        /// <param name="societeId">Identifiant de la société dont on veut charger le dépot.</param>
        /// <param name="br">résultat métier.</param>
        /// <returns>Identifiant du dépot pour la société passée en paramètre s'il n'en existe qu'un seul.</returns>
        public Guid DonnerDepotIdSiUnSeulDepotPourUneSociete(Guid societeId, out BusinessResult br)
        {
            var listeDepotSociete = DonnerListe(out br);
            if (br.IsSuccess)
            {
                // The id is returned only when exactly one depot matches; none or several give
                // Guid.Empty.
                var listeDepotSocieteAAfficher = listeDepotSociete.Where(depotSociete => depotSociete.SocieteId.IsEqual(societeId));
                if ((listeDepotSocieteAAfficher.Count() == 1))
                    return listeDepotSocieteAAfficher.First().DepotId;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Méthode retournant la liste des dépots correspondant à un EntrFisc passé en paramètre.
        /// </summary>
        /// <param name="entrFiscId">Identifiant de l'EntFisc souhaité.</param>
        /// <param name="br">Résultat métier</param>
        /// <returns>La liste des dépots pour l'EntFisc passé en paramètre.</returns>
        public List<Guid> ChargerListeDepotParEntrFisc(Guid entrFiscId, out BusinessResult br)
        {
            var retour = new List<Guid>();
            // This calls ChargerListe directly, skipping the cache, so each call reaches the
            // service.
            var listeDepotSociete = ChargerListe(out br);
            if (br.IsSuccess)
            {
                // Rows with no EntrFiscId are skipped before Value is read.
                retour.AddRange(listeDepotSociete.Where(depotSociete => depotSociete.EntrFiscId != null)
                                                 .Where(depotSociete => depotSociete.EntrFiscId.Value.IsEqual(entrFiscId))
                                                 .Select(depotSociete => depotSociete.DepotId));
            }
            return retour;
        }
    }
}
