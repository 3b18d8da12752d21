// GC's own lookup module (Lanlavik GC client): the till's country list, shown by PaysLookupControl (one touch button a
// country), keyed by the country's ISO code; the countries are those of the common reference data (PaysUIService). Written
// from its control.
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    public class PaysLookupModule : UICustomLookupModule<PaysLookupModule, Pays, string>
    {
        protected override Pays KeyToEntity(string key)
        {
            BusinessResult br;
            Pays pays = this.InstanceFor<PaysUIService>().DonnerElement(key, out br);
            this.CheckBusinessResult(br);
            return pays;
        }

        protected override IEnumerable<Pays> LoadEntities()
        {
            BusinessResult br;
            IEnumerable<Pays> liste = this.InstanceFor<PaysUIService>().DonnerListe(out br);
            this.CheckBusinessResult(br);
            return liste ?? new List<Pays>();
        }

        protected override string ViewToText(EntityViewBase<Pays> view)
        {
            return view.Entity.Libelle;
        }
    }
}
