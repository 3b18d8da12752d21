// Missing from the first commit, written from its callers (part 015's bottling and disgorging views): the lookup of the
// cellar's containers. The containers come from the session's cache (part 009 ListeContenantsUIService, loaded from the
// Cuverie service IInventaireService) and are kept as the parameters' container filter says (part 013
// ContenantListeRules.FiltrerListeContenants).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Inventaire.Views;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.Cuverie.Inventaire.Lookup
{
    /// <summary>
    /// Liste de choix des contenants de la cuverie (clé : Id du contenant), selon le filtre des appelants.
    /// </summary>
    public class ListeContenantsLookupModule : UILookupModuleBase<ListeContenantsLookupModule, ContenantListe, ContenantListeView, Guid, ContenantListeLookupFilterUI, ContenantListeLookupFilterUIView>
    {
        private ListeContenantsUIService ListeContenantsUIService
        {
            get { return InstanceFor<InventaireDataProvider>(InventaireDataProvider.DefaultDescription).ListeContenantsUIService; }
        }

        protected override IEnumerable<ContenantListe> LoadEntities()
        {
            BusinessResult br;
            IEnumerable<ContenantListe> contenants = ListeContenantsUIService.DonnerListe(out br);
            ThrowBusinessResult(br);
            return contenants == null ? null : ContenantListeRules.FiltrerListeContenants(contenants, Params.Entity.ContenantFiltre).ToList();
        }

        protected override ContenantListe KeyToEntity(Guid key)
        {
            if (key == Guid.Empty)
            {
                return null;
            }
            BusinessResult br;
            ContenantListe contenant = ListeContenantsUIService.DonnerListe(out br).FirstOrDefault(c => c.Id == key);
            ThrowBusinessResult(br);
            return contenant;
        }

        protected override string ViewToText(ContenantListeView view)
        {
            return view == null || view.Entity == null ? string.Empty : view.Entity.Code;
        }
    }
}
