// Missing from the first commit, written from its caller (ProduitListeLookupControl): the list's display mode (simple
// list or stock list), the keys of the products chosen, and the choice put back after the screen has rebuilt its grid.
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    public partial class ProduitListeLookupModule
    {
        private ProduitListeModeAffichageEnum _modeAffichage;

        /// <summary>Which list the screen shows: the simple list (the default) or the stock list.</summary>
        public ProduitListeModeAffichageEnum ModeAffichage
        {
            get { return _modeAffichage; }
            set
            {
                if (_modeAffichage == value) return;
                _modeAffichage = value;
                OnPropertyChanged("ModeAffichage");
            }
        }

        /// <summary>The keys of the products chosen.</summary>
        public IList<EntityKey> Selection
        {
            get { return SelectedKeys; }
        }

        /// <summary>
        /// Chooses again the products of these keys: the items of these keys are marked selected (the others not), and
        /// the first of them becomes the chosen item (none when no item has one of these keys).
        /// </summary>
        public void AppliquerSelection(IEnumerable<EntityKey> cles)
        {
            var choisies = (cles ?? Enumerable.Empty<EntityKey>()).Where(c => c != null).ToList();
            ProduitListeView premier = null;
            foreach (ProduitListeView vue in Items)
            {
                bool choisie = vue.Entity != null && choisies.Any(c => c.Equals(EntityToKey(vue.Entity)));
                vue.IsSelected = choisie;
                if (choisie && premier == null) premier = vue;
            }
            SelectedItem = premier;
        }
    }
}
