// Missing from the first commit, written from its caller (part 014's DocumentService): the times spent in each kind of
// container by the wine of the element's bottle lot, handed to the cellar intervention that enters the lot.
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Traçabilite;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    public partial class SynchroCuveElement
    {
        private List<TempsPassage> _tempsPassageLotBouteilles = new List<TempsPassage>();

        [DataMember]
        public List<TempsPassage> TempsPassageLotBouteilles
        {
            get { return _tempsPassageLotBouteilles; }
            set { _tempsPassageLotBouteilles = value; }
        }
    }
}
