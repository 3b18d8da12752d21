using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.TPV.Catalogue
{
    /// <summary>
    /// Service de type windows associé à la gestion du cache des filtres familles
    /// </summary>
    public class FiltreCatalogueListeUIService : UIServiceListeCacheBase<FiltreCatalogueListeUIService, EntityKey, FiltreCatalogue>
    {
        #region Override

        /// <summary>
        /// <see cref="UIAncServiceCacheBase{TObject,TKey,TValue}.GetCacheDescription"/>
        /// </summary>
        protected override CacheDescription<EntityKey, FiltreCatalogue> GetCacheDescription()
        {
            return _filtreCatalogueListeCacheDescription;
        }

        #region DonnerListeParSiteId

        /// <summary>
        /// Permet de retourner la liste de tous les filtres apartir d'un site passé en paramètre
        /// </summary>
        /// <param name="siteId">Id du site</param>
        /// <returns>Liste des FiltreCatalogue</returns>
        public BusinessResult<IEnumerable<FiltreCatalogue>> DonnerListeParSiteId(Guid siteId)
        {
            BusinessResult<IEnumerable<FiltreCatalogue>> result = new BusinessResult<IEnumerable<FiltreCatalogue>>();
            BusinessResult<IEnumerable<FiltreCatalogue>> listeFiltreCatalogue = DonnerListe();
            result.Merge(listeFiltreCatalogue);
            // A null list from a failed load throws here. The filter is deferred over the cached
            // list.
            result.Value = listeFiltreCatalogue.Value.Where(x => GuidHelper.IsEqual(x.SiteId, siteId));
            return result;
        }

        #endregion DonnerListeParSiteId

        #region ChargerListeParSiteId

        /// <summary>
        /// Permet de charger la liste de tous les filtres apartir d'un site passé en paramètre
        /// </summary>
        /// <param name="siteId">Id du site</param>
        /// <returns>Liste des FiltreCatalogue</returns>
        public BusinessResult<IEnumerable<FiltreCatalogue>> ChargerListeParSiteId(Guid siteId)
        {
            BusinessResult<IEnumerable<FiltreCatalogue>> result = new BusinessResult<IEnumerable<FiltreCatalogue>>();
            // Always calls the server, skipping the cache, and the fresh list is not put into the
            // cache.
            BusinessResult<IEnumerable<FiltreCatalogue>> listeFiltreCatalogue = ChargerListe();
            result.Merge(listeFiltreCatalogue);
            result.Value = listeFiltreCatalogue.Value.Where(x => GuidHelper.IsEqual(x.SiteId, siteId));
            return result;
        }

        #endregion ChargerListeParSiteId

        #region ChargerListe

        /// <summary>
        /// Charge la liste des filtres Catalogues.
        /// </summary>
        /// <returns></returns>
        protected override BusinessResult<IEnumerable<FiltreCatalogue>> ChargerListe()
        {
            BusinessResult<IEnumerable<FiltreCatalogue>> result = new BusinessResult<IEnumerable<FiltreCatalogue>>();
            FiltreCatalogueDataProvider dp = new FiltreCatalogueDataProvider(this);
            List<FiltreCatalogue> listeFiltreCatalogue = new List<FiltreCatalogue>();

            //Chargement de la liste des compositions de code
            BusinessResult br;
            // Code compositions come sorted later by NrOrdre; a failed load is merged, and an
            // empty list falls back to family filters.
            List<CompoCodeElement> listeCompoCode = InstanceFor<CompoCodeUIService>(UIServiceCacheBase<CompoCodeUIService, Guid, CompoCodeElement>.DefaultDescription).DonnerListe(out br).ToList();
            result.Merge(br);

            //Chargement de la liste des compositions de code
            BusinessResult<List<TPVCompositionCode>> brCompos = ServiceProviderHelper<IParamGenCaisseService>.Instance.ChargerListeTPVCompositionCode();
            result.Merge(brCompos);

            //Chargement de la liste des ParamGenCaisses
            BusinessResult<IEnumerable<ParamGenCaisse>> brParamsCaisse = InstanceFor<ParamGenCaisseUIService>(UIServiceCacheBase<ParamGenCaisseUIService, EntityKey, ParamGenCaisse>.DefaultDescription).DonnerListe();
            result.Merge(brParamsCaisse);

            // Any earlier failure skips building filters and returns an empty list with the
            // errors.
            if (result.IsSuccess)
            {
                //Chargement de la liste des filtres Catalogues
                if (result.IsSuccess && listeCompoCode != null && listeCompoCode.Count > 0)
                {
                    //------------------------------------------------------------------------
                    //    START FILTRES TPV : Chargement des filtres Catalogue à partir
                    //    de la liste des compositions de code
                    //------------------------------------------------------------------------
                    //Tri de la liste des compositions par Ordre
                    listeCompoCode = listeCompoCode.OrderBy(compo => compo.NrOrdre).ToList();

                    //Chargement des filtres d'article à partir de la composition de code
                    BusinessResult<List<FiltreCatalogue>> brFiltreDelphi = ParamGenCaisseRules.ChargerFiltresDelphi(listeCompoCode, brParamsCaisse.Value, brCompos.Value, dp);
                    result.Merge(brFiltreDelphi);

                    if (result.IsSuccess)
                    {
                        List<FiltreCatalogue> liste = brFiltreDelphi.Value;

                        //Chargement des filtres Catalogue pour DotNet
                        foreach (ParamGenCaisse paramGenCaisse in brParamsCaisse.Value)
                        {
                            // Each site gets only its own filters from the shared list; the first
                            // failure stops the loop and keeps what was already built.
                            BusinessResult<List<FiltreCatalogue>> brFiltreNet = ParamGenCaisseRules.ChargerFiltreCataloguePourFiltresNet(listeCompoCode, brCompos.Value, liste.Where(t => GuidHelper.IsEqual(t.SiteId, paramGenCaisse.SiteId)), paramGenCaisse.SiteId, dp);
                            result.Merge(brFiltreNet);
                            if (!result.IsSuccess)
                            {
                                break;
                            }
                            listeFiltreCatalogue.AddRange(brFiltreNet.Value);
                        }
                    }
                }
                else if (brParamsCaisse.Value.Any())
                {
                    //------------------------------------------------------------------------
                    //    START FILTRES TPV : Chargement du filtre Catalogue à partir
                    //    de la liste des ParamGenCaisse
                    //------------------------------------------------------------------------

                    foreach (ParamGenCaisse paramGenCaisse in brParamsCaisse.Value)
                    {
                        BusinessResult<FiltreCatalogue> brFiltreFamille = ParamGenCaisseRules.ChargerFiltreFamille(brCompos.Value, paramGenCaisse.SiteId, dp);
                        result.Merge(brFiltreFamille);

                        //Ajout du filtre si il existe
                        if (brFiltreFamille.Value != null)
                        {
                            listeFiltreCatalogue.Add(brFiltreFamille.Value);
                        }
                    }
                }
            }

            // Always a list, never null, even when nothing was built or loading failed.
            result.Value = listeFiltreCatalogue;

            return result;
        }

        #endregion ChargerListe
        #endregion Override

        #region Membres de données
        

        /// <summary>
        /// Session scope keeps filters until the session ends; ChargerListeParSiteId reads fresh
        /// data without touching this cache.
        /// </summary>
        private static CacheDescription<EntityKey, FiltreCatalogue> _filtreCatalogueListeCacheDescription = new CacheDescription<EntityKey, FiltreCatalogue>(ObjectScope.Session);

        #endregion Membres de données
    }
}
