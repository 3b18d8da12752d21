// Missing from the first commit, written from its caller (part 014's DocumentService): the times spent in each kind of
// container by the content a container line carries, handed to the cellar intervention the line gives.
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Traçabilite;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class MvtStockDetailContenant
    {
        private List<TempsPassage> _tempsPassages = new List<TempsPassage>();

        [DataMember]
        public List<TempsPassage> TempsPassages
        {
            get { return _tempsPassages; }
            set { _tempsPassages = value; }
        }
    }
}
