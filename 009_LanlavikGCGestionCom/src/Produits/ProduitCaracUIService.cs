using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Wpf;
using System.Linq;
using Lanlavik.GC.Parametrage;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
    public partial class ProduitCaracUIService : UIAncServiceCacheBase<ProduitCaracUIService, EntityKey, ProduitCarac>
    {
        #region "Structures"
        #endregion

        #region "Constantes"
        /// <summary>
        /// Characteristics are cached at application scope, so they last until InvaliderCache is
        /// called.
        /// </summary>
        private static readonly CacheDescription<EntityKey, ProduitCarac> _produitCaracCacheDescription = new CacheDescription<EntityKey, ProduitCarac>(ObjectScope.Application);
        #endregion

        #region "Variables"
        #endregion

        #region "Propriétés"
        #endregion

        #region "Evènements déclenchés"
        #endregion

        #region "Evènements gérés"
        #endregion

        #region "Méthodes"
        protected override CacheDescription<EntityKey, ProduitCarac> GetCacheDescription()
        {
            return _produitCaracCacheDescription;
        }

        /// <summary>
        /// Retourne la liste des caractéristiques produits pour le type de notion passé en paramètre
        /// </summary>
        /// <param name="notion"></param>
        /// <returns></returns>
        public BusinessResult<IEnumerable<ProduitCarac>> DonnerListeSuivantNotion(ProduitCst.CompoCodeNotion notion)
        {
            BusinessResult<IEnumerable<ProduitCarac>> brRetour = new BusinessResult<IEnumerable<ProduitCarac>>();

            // A deferred query over the cache: it is evaluated again when read, so after Cache.Add
            // below it returns the newly loaded items.
            var eltsDansLeCache = Cache.Values.Where(pdt => pdt.Objet == notion);

            // Si il n'y a rien dans le cache, j'appelle le service
            if (!eltsDansLeCache.Any())
            {
                BusinessResult br;
                var caracs = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(notion, out br);
                brRetour.Merge(br);
                // Items are added even when br reports a failure.
                Cache.Add(caracs);
            }
            brRetour.Value = eltsDansLeCache;
            return brRetour;
        }

        /// <summary>
        /// Renvoi l'élément de la liste suivant la notion dont la clé a été passée en paramètre
        /// </summary>
        /// <param name="key">clé</param>
        /// <param name="notion">définit la liste à interroger</param>
        /// <returns></returns>
        public BusinessResult<ProduitCarac> DonnerElementSuivantNotion(string key, ProduitCst.CompoCodeNotion notion)
        {
            BusinessResult<ProduitCarac> brRetour = new BusinessResult<ProduitCarac>();

            var listeResult = DonnerListeSuivantNotion(notion);
            brRetour.Merge(listeResult);

            IEnumerable<ProduitCarac> elements = null;
            if (brRetour.IsSuccess)
            {
                // Codes are compared without regard to case; when no code matches, the value is
                // null while the result is still a success.
                elements = listeResult.Value.Where(elt => string.Equals(elt.Code, key, StringComparison.OrdinalIgnoreCase));
                brRetour.Value = elements.FirstOrDefault();
            }
            return brRetour;
        }

        /// <summary>
        ///  Vide le cache
        /// </summary>
        public void InvaliderCache()
        {
            this.Cache.Clear();
        }
        #endregion
    }
}
