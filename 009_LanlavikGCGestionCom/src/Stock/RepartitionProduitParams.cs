// GC's own entity (Lanlavik GC client), missing from the first commit, written from its caller (ActivationModuleDataProvider):
// what the product distribution window is opened with after the cellar register is activated, the champagne products and the
// champagne families they are distributed into (both lists start empty).
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class RepartitionProduitParams
    {
        private readonly List<ProduitBase> _listeProduitChampagne = new List<ProduitBase>();
        private readonly List<FamArt> _listeFamilleChampagne = new List<FamArt>();

        public List<ProduitBase> ListeProduitChampagne
        {
            get { return _listeProduitChampagne; }
        }

        public List<FamArt> ListeFamilleChampagne
        {
            get { return _listeFamilleChampagne; }
        }
    }
}
