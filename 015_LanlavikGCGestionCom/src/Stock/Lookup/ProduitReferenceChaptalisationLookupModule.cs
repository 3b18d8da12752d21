// Missing from the first commit, written from its caller (ChaptalisationView, which hooks this lookup's Initialize to give
// it the entry's date), in the form of the other lookup modules of this folder.
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
    /// <summary>
    /// Recherche des produits de référence de chaptalisation valables à la date du filtre (début au plus tard ce jour-là, fin
    /// absente ou pas encore passée) ; sans date, tous.
    /// </summary>
    public class ProduitReferenceChaptalisationLookupModule : UILookupModuleBase<ProduitReferenceChaptalisationLookupModule, ProduitReferenceChaptalisation, EntityViewBase<ProduitReferenceChaptalisation>, string, ProduitReferenceChaptalisationLookupFilter, EntityViewBase<ProduitReferenceChaptalisationLookupFilter>>
    {
        private ProduitReferenceChaptalisationUIService Service { get { return InstanceFor<ProduitReferenceChaptalisationUIService>(); } }

        protected override IEnumerable<ProduitReferenceChaptalisation> LoadEntities()
        {
            BusinessResult br;
            List<ProduitReferenceChaptalisation> liste = Service.DonnerListe(out br).ToList();
            ThrowBusinessResult(br);
            ProduitReferenceChaptalisationLookupFilter filtre = Params.Entity;
            if (filtre == null || !filtre.DateChaptalisation.HasValue)
            {
                return liste;
            }
            var date = filtre.DateChaptalisation.Value.Date;
            return liste.Where(p => p.DateDebut.Date <= date && (!p.DateFin.HasValue || p.DateFin.Value.Date >= date)).ToList();
        }

        protected override ProduitReferenceChaptalisation KeyToEntity(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            BusinessResult br;
            ProduitReferenceChaptalisation produit = Service.DonnerListe(out br).FirstOrDefault(p => p.Id == key);
            ThrowBusinessResult(br);
            return produit;
        }

        protected override string ViewToText(EntityViewBase<ProduitReferenceChaptalisation> view)
        {
            return view == null || view.Entity == null ? string.Empty : view.Entity.Libelle;
        }
    }
}
