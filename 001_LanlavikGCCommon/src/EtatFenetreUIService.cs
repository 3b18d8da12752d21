using System;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Reporting.External;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Implementation du service UI pour <see cref="EtatFenetre"/>
    /// </summary>
    public class EtatFenetreUIService : UIServiceCacheBase<EtatFenetreUIService, Guid, EtatFenetre>
    {
        /// <summary>
        /// One cache description shared by every instance; DomainClient scope means cached window
        /// states are shared per domain on the client, not per session.
        /// </summary>
        private static CacheDescription<Guid, EtatFenetre> EtatFenetreCacheDescription = new CacheDescription<Guid, EtatFenetre>(ObjectScope.DomainClient);

        /// <inheritdoc/>
        protected override CacheDescription<Guid, EtatFenetre> GetCacheDescription()
        {
            return EtatFenetreCacheDescription;
        }

        /// <inheritdoc/>
        protected override EtatFenetre ChargerElement(Guid key, out BusinessResult br)
        {
            return ServiceProviderHelper<IEtatFenetreService>.Instance.ChargerEtatFenetreParId(key, out br);
        }

        /// <summary>
        /// Retourne l'état filtré par fenetre id et code id
        /// </summary>
        /// <param name="fenetre">Fenêtre Id de l'état dont l'id est passé en paramètre</param>
        /// <param name="code">Code de l'état</param>
        /// <param name="br">Retour du business result</param>
        /// <returns>Etat</returns>
        public EtatFenetre DonnerElementParFenetreIdEtCode(CommonCst.Fenetre fenetre, string code, out BusinessResult br)
        {
            br = new BusinessResult();
            // Cache is searched first and the first match wins; if several cached entries share
            // the window and code, which one is returned depends on enumeration order.
            foreach (var etat in Cache.Values)
            {
                if (etat.FenetreId == fenetre && etat.Code == code)
                {
                    return etat;
                }
            }

            // On a cache miss the whole simple list for the window is loaded and cached, so later
            // lookups with other codes for the same window are served from the cache.
            var res = ServiceProviderHelper<IEtatFenetreService>.Instance.ChargerListeSimpleEtatFenetre(fenetre, out var brInter);
            br.Merge(brInter);
            if (res != null)
            {
                AjouterElements(res);
            }

            // Returns null when the service gives no list or no item matches the code; br still
            // carries any service errors merged above.
            return res?.Find(item => item.FenetreId == fenetre && item.Code == code);
        }

        /// <summary>
        /// Retourne un état par fenetre id
        /// </summary>
        /// <param name="code">Code de l'état</param>
        /// <param name="br">Retour du business result</param>
        /// <returns>Etat</returns>
        public EtatFenetre DonnerElementParFenetreId(CommonCst.Fenetre code, out BusinessResult br)
        {
            br = new BusinessResult();
            foreach (var etat in Cache.Values)
            {
                // Matches on window only, so any cached state for this window is returned,
                // whatever its code or company.
                if (etat.FenetreId == code)
                {
                    return etat;
                }
            }

            var res = ServiceProviderHelper<IEtatFenetreService>.Instance.ChargerEtatFenetreParFenetreId(code, out var brInter);
            br.Merge(brInter);
            if (res != null)
            {
                AjouterElement(res);
            }

            return res;
        }

        /// <summary>
        /// Retourne un état par son fenetre id et son id societe
        /// </summary>
        /// <param name="code">fenetre id de l'état</param>
        /// <param name="societeId">Id de l'entreprise de l'état</param>
        /// <param name="br">Retour du business result</param>
        /// <returns>Etat</returns>
        public EtatFenetre DonnerElementParFenetreIdEtSocieteId(CommonCst.Fenetre code, Guid societeId, out BusinessResult br)
        {
            br = new BusinessResult();
            foreach (var etat in Cache.Values)
            {
                // GuidHelper.IsEqual is used so the comparison does not depend on the entry's
                // SocieteId type; an empty societeId only matches entries whose company id it
                // considers equal.
                if (etat.FenetreId == code && GuidHelper.IsEqual(etat.SocieteId, societeId))
                {
                    return etat;
                }
            }

            var res = ServiceProviderHelper<IEtatFenetreService>.Instance.ChargerEtatFenetreParFenetreIdEtSocieteId(code, societeId, out var brInter);
            br.Merge(brInter);
            if (res != null)
            {
                AjouterElement(res);
            }

            return res;
        }

        /// <summary>
        /// Donne un états à partir de son id
        /// </summary>
        /// <param name="id">identifiant de l'état</param>
        /// <param name="br">Business result</param>
        /// <returns>état</returns>
        public EtatFenetre DonnerElement(Guid id, out BusinessResult br)
        {
            br = new BusinessResult();
            foreach (var etat in Cache.Values)
            {
                if (GuidHelper.IsEqual(etat.Id, id))
                {
                    return etat;
                }
            }

            var res = ServiceProviderHelper<IEtatFenetreService>.Instance.ChargerEtatFenetreParId(id, out var brInter);
            br.Merge(brInter);
            if (res != null)
            {
                AjouterElement(res);
            }

            return res;
        }

        /// <summary>
        /// Modifie un état
        /// </summary>
        /// <param name="element">Etat à modifier</param>
        public void ModifierElement(EtatFenetre element)
        {
            // Invalidating before adding replaces any stale copy under the same id rather than
            // keeping the old one.
            InvaliderElement(element.Id);
            AjouterElement(element);
        }

        /// <summary>
        /// Cherche le filtre par défaut
        /// </summary>
        /// <param name="fenetreId">Fenêtre à chercher le filtre</param>
        /// <returns>Renvoi le filtre par défaut</returns>
        public EtatFenetre ChercherFiltreParDefaut(CommonCst.Fenetre fenetreId)
        {
            // Looks only in the cache, with no service call; returns null if no default filter for
            // this window has been loaded yet.
            return Cache.Values.Where(filtre => filtre.EstParDefaut && filtre.FenetreId == fenetreId).FirstOrDefault();
        }
    }
}
