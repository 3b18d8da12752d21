// Missing from the first commit, written from its caller (part 015's bottling entry): beside the session's cache of
// contents, the cache of the contents an entry screen shows (the contents of the run loaded, the contents the user
// picked), filled by the screen, read back as a list, refreshed from the main cache after a save; the list of containers
// found by a container's code; the cache of the barrel stacks' contents, emptied with the others after a save.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public partial class ListeContenusUIService
    {
        private static readonly CacheDescription<Guid, ContenuListe> ListeContenusSaisieCacheDescription = new CacheDescription<Guid, ContenuListe>(ObjectScope.Session);

        private Cache<Guid, ContenuListe> _contenusSaisie { get { return ObjectContext.Resolve(ListeContenusSaisieCacheDescription); } }

        /// <summary>Puts the contents into the entry screen's cache (replacing those of the same id).</summary>
        public void AjouterContenusListesAuCacheSaisie(IEnumerable<ContenuListe> contenus, out BusinessResult br)
        {
            br = new BusinessResult();
            foreach (ContenuListe contenu in contenus.Where(c => c != null))
            {
                _contenusSaisie.Add(contenu.Id, contenu);
            }
        }

        /// <summary>The contents of the entry screen's cache, in the order they were put in.</summary>
        public BusinessResult<IEnumerable<ContenuListe>> DonnerListe()
        {
            return new BusinessResult<IEnumerable<ContenuListe>> { Value = _contenusSaisie.Values };
        }

        /// <summary>Reads these contents again through the main cache and puts them into the entry screen's cache.</summary>
        public void CopierContenusListesDuCachePrincipalVersCacheSaisie(IEnumerable<Guid> contenusId, ref BusinessResult br)
        {
            if (br == null) br = new BusinessResult();
            if (contenusId == null) return;
            foreach (Guid contenuId in contenusId)
            {
                BusinessResult<ContenuListe> resultat = DonnerElement(contenuId);
                br.Merge(resultat);
                if (resultat.IsSuccess && resultat.Value != null)
                {
                    _contenusSaisie.Add(contenuId, resultat.Value);
                }
            }
        }

        /// <summary>Empties the main cache: the next read asks the service again.</summary>
        public void InvaliderListe()
        {
            _contenus.Clear();
        }
    }

    public partial class ListeContenantsUIService
    {
        /// <summary>The cache of the containers (emptied by CacheHelper.ClearAllCache).</summary>
        public static CacheDescription<Guid, ContenantListe> ListeContenantsCacheDescription { get { return _contenantsCacheDescription; } }

        /// <summary>The container of this code, from the list of containers (null value when none has it).</summary>
        public BusinessResult<ContenantListe> DonnerContenantListeParCodeContenant(string codeContenant)
        {
            var resultat = new BusinessResult<ContenantListe>();
            BusinessResult<IEnumerable<ContenantListe>> liste = DonnerListe();
            resultat.Merge(liste);
            if (liste.IsSuccess && liste.Value != null)
            {
                resultat.Value = liste.Value.FirstOrDefault(c => string.Equals(c.Code, codeContenant, StringComparison.OrdinalIgnoreCase));
            }
            return resultat;
        }
    }

    /// <summary>The contents of the barrel stacks: their session cache, emptied with the others after a save.</summary>
    public class ContenusPilesBarriquesUIService
    {
        public static readonly CacheDescription<Guid, ContenuListe> ContenusPilesBarriquesCacheDescription = new CacheDescription<Guid, ContenuListe>(ObjectScope.Session);
    }
}
