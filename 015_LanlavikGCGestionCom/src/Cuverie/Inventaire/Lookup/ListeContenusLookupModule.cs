// Missing from the first commit, written from its callers (part 015's stock entry screens: bottling, additions, tasting,
// contract work, mutage, purchases; document interop): the lookup of the cellar's contents. Its parameters' content filter,
// filled by the callers' Initialize handlers, goes to the Cuverie service IInventaireService (part 010, hosted by the GC
// server start), and the lines it gives are kept as that filter says (part 013 ContenuListeRules.FiltrerListeContenus).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Inventaire.Views;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.Cuverie.Inventaire.Lookup
{
    /// <summary>
    /// Liste de choix des contenus de la cuverie (clé : Id du contenu), à la date et selon le filtre des appelants.
    /// </summary>
    public class ListeContenusLookupModule : UILookupModuleBase<ListeContenusLookupModule, ContenuListe, ContenuListeView, Guid, ContenuListeLookupFilterUI, ContenuListeLookupFilterUIView>
    {
        protected override IEnumerable<ContenuListe> LoadEntities()
        {
            BusinessResult br;
            ContenuListeLookupFilter filtre = Params.Entity.ContenuFiltre;
            List<ContenuListe> contenus = ServiceProviderHelper<IInventaireService>.Instance.ChargerContenusListes(filtre,
                ContenuListeInfosAChargerEnum.Infos, ContenantListeInfosAChargerEnum.Code, out br);
            ThrowBusinessResult(br);
            return contenus == null ? null : ContenuListeRules.FiltrerListeContenus(contenus, filtre).ToList();
        }

        protected override ContenuListe KeyToEntity(Guid key)
        {
            if (key == Guid.Empty)
            {
                return null;
            }
            BusinessResult br;
            ContenuListe contenu = InstanceFor<InventaireDataProvider>(InventaireDataProvider.DefaultDescription).ListeContenusUIService.DonnerElement(key, out br);
            ThrowBusinessResult(br);
            return contenu;
        }

        protected override string ViewToText(ContenuListeView view)
        {
            return view == null || view.Entity == null || view.Entity.ContenantListe == null ? string.Empty : view.Entity.ContenantListe.Code;
        }
    }
}
