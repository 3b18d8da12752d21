// Stands in for the maker's custom module lifecycle (Lanlavik.Windows.Data.UICustomModule<TEntity>): the form that shows
// the module runs its OnInitialized once, when it is first shown.
namespace Lanlavik.Windows.Data
{
    /// <summary>A module whose OnInitialized its form runs once it is shown.</summary>
    internal interface IModuleInitialise
    {
        void Initialiser();
    }

    public partial class UICustomModule<TEntity> : IModuleInitialise
    {
        private bool _initialise;

        void IModuleInitialise.Initialiser()
        {
            if (_initialise)
            {
                return;
            }
            _initialise = true;
            OnInitialized();
        }
    }
}
