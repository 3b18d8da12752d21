// Stands in for the maker's form lifecycle (Lanlavik.Progiciel.Windows.UIForm): once a form holding a custom module is
// shown (loaded), the module's OnInitialized runs, once, so that the module loads what it shows.
using System.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Progiciel.Windows
{
    public partial class UIForm
    {
        private void InitialiserModuleAuChargement(object module)
        {
            var initialisable = module as IModuleInitialise;
            if (initialisable == null)
            {
                return;
            }
            if (IsLoaded)
            {
                initialisable.Initialiser();
                return;
            }
            RoutedEventHandler charge = null;
            charge = (s, e) =>
            {
                Loaded -= charge;
                if (ReferenceEquals(InternalModule, module))
                {
                    initialisable.Initialiser();
                }
            };
            Loaded += charge;
        }
    }
}
