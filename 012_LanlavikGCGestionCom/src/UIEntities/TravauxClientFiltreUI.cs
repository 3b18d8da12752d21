// GC's own UI entity (Lanlavik GC client): the filters of the customer works screen (TravauxClientModule), written from
// what its module and view in part 015 read and write: the customer filter and the keys of the products chosen for its
// sales selection.
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class TravauxClientFiltreUI : TravauxClientFournisseurFiltreUI<TravauxClientFournisseurFiltre>
    {
        private List<EntityKey> _listeProduitListeEntityKey = new List<EntityKey>();

        public List<EntityKey> ListeProduitListeEntityKey
        {
            get { return _listeProduitListeEntityKey; }
            set { _listeProduitListeEntityKey = value; }
        }
    }
}
