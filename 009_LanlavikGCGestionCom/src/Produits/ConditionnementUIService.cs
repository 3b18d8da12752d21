/*
 * Serves packaging units (Conditionnement) to the UI from a Guid-keyed, application-scope list
 * cache whose contents come from the product service's ChargerListeConditionnement. Each lookup
 * first goes through the inherited DonnerListe, DonnerElement or DonnerListeVisible, then filters
 * in memory: by code ignoring case, by the Loge flag, or by a ConditionnementLookupFilter. The out
 * BusinessResult of each lookup is the one returned by that underlying read. TrierParVolume works
 * on any sequence it is given and returns a new list sorted by ascending Volume.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;

using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.TPV;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class ConditionnementUIService : UIServiceListeCacheBase<ConditionnementUIService, System.Guid, Conditionnement>
    {
        /// <summary>
        /// Static, so every instance of this service shares one cache description, and its scope is
        /// the whole application rather than a session.
        /// </summary>
        private static CacheDescription<System.Guid, Conditionnement> _conditionnementCacheDescription =
             new CacheDescription<System.Guid, Conditionnement>(ObjectScope.Application);

        #region Liste en cache
        protected override IEnumerable<Conditionnement> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IProduitService>.Instance.ChargerListeConditionnement(out br);
        }       
        #endregion

        #region Gestion du cache sur l'UI
        protected override CacheDescription<System.Guid, Conditionnement> GetCacheDescription()
        {
            return _conditionnementCacheDescription;
        }

        #endregion

        public Conditionnement DonnerElementParCode(string code, out BusinessResult br)
        {
            // Find returns the first match, or null when no code matches. OrdinalIgnoreCase makes
            // "ab" match "AB" without using culture rules.
            return DonnerListe(out br).ToList().Find(delegate(Conditionnement c) { return c.Code.Equals(code, System.StringComparison.OrdinalIgnoreCase); });
        }

        /// <summary>
        /// Retourne la liste des conditionnements à logé
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public IEnumerable<Conditionnement> DonnerListeCondiLoge(out BusinessResult br)
        {
            // FindAll returns an empty list, not null, when no conditionnement has Loge set.
            return DonnerListe(out br).ToList().FindAll(delegate(Lanlavik.GC.GestionCom.Produits.Conditionnement r) { return r.Loge; });
        }
        /// <summary>
        /// Retourne le conditionnement s'il doit être logé
        /// </summary>
        /// <param name="condiId"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public Conditionnement DonnerElementCondiLoge(System.Guid condiId, out BusinessResult br)
        {
            // br comes from this read. Null is returned both for an unknown id and for a
            // conditionnement that is not Loge, so a caller cannot tell the two cases apart from
            // the return value.
            Conditionnement condi = DonnerElement(condiId, out br);

            if (condi == null)
                return null;
            if (!condi.Loge)
                return null;

            return condi;
        }


        /// <summary>
        /// Comparison for List.Sort that orders by ascending Volume. For volumes 0.75 and 1.5 it
        /// returns -1, so 0.75 comes first, and equal volumes give 0.
        /// </summary>
        private int ComparerVolume(Conditionnement condi1, Conditionnement condi2)
        {
            if (condi1.Volume < condi2.Volume)
                return -1;

            if (condi1.Volume == condi2.Volume)
                return 0;

            return 1;
        }

        /// <summary>
        /// Tri une liste de condi par colonne de volume
        /// </summary>
        /// <param name="listCondi"></param>
        /// <returns></returns>
        public IEnumerable<Conditionnement> TrierParVolume(IEnumerable<Conditionnement> listCondi)
        {
            // ToList builds a new list, so the in-place Sort below does not reorder the caller's
            // collection. List.Sort is not stable, so conditionnements with equal Volume may come
            // out in any order.
            List<Conditionnement> listeCondiTriee = listCondi.ToList();
            listeCondiTriee.Sort(ComparerVolume);

            return listeCondiTriee;
        }

        /// <summary>
        /// Permet de retourner la liste des conditionnements en fonction du filtre voulu
        /// </summary>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public IEnumerable<Conditionnement> DonnerListeVisible(ConditionnementLookupFilter filtre, out BusinessResult br)
        {


            // Calls the inherited parameterless DonnerListeVisible overload, then narrows its
            // result with the filter rules. br reflects only that list read.
            return ConditionnementLookupFilterRules.FiltrerListeConditionnements(DonnerListeVisible(out br), filtre);
        }
    }
}
