// Stands in for the maker's CFGIP list module with a filter (Lanlavik.CFGIP.Common.Modules.CFGIPListAvecFiltreModule):
// a list module whose filter entity the module itself makes (CreerFiltreEntity) and shows through its filter view
// (Filtres), built the first time it is read, on this module.
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.CFGIP.Common.Modules
{
    public abstract class CFGIPListAvecFiltreModule<TEntity, TView, TFiltre, TFiltreView> : UIListModule<TEntity, TView>
        where TEntity : class, new() where TView : EntityViewBase<TEntity>, new()
        where TFiltre : class where TFiltreView : EntityViewBase<TFiltre>, new()
    {
        private TFiltreView _filtres;

        protected CFGIPListAvecFiltreModule()
        {
            RelierFiltreElements();
        }

        /// <summary>The new filter entity that the list starts with.</summary>
        protected abstract TFiltre CreerFiltreEntity();

        /// <summary>The view of the list's filter.</summary>
        public TFiltreView Filtres
        {
            get
            {
                if (_filtres == null)
                {
                    _filtres = EntityViewFactory.Create<TFiltreView, TFiltre>(CreerFiltreEntity(), this);
                }
                return _filtres;
            }
        }
    }
}
