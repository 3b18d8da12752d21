// Stand-in for the maker's framework (Lanlavik.Windows.Data.UIListModule): the making of the view of one of the
// list's entities. The list's view type is made through its public parameterless constructor, which the list modules
// of the GC do not always ask of it by a constraint (SaisieTiersListModuleBase names its view type without new()).
using System;

namespace Lanlavik.Windows.Data
{
    public abstract partial class UIListModule<TEntity, TView>
    {
        /// <summary>A view of the list's module on that entity (none given: the entity is set later).</summary>
        internal static TView CreerVue(IUIModule module, TEntity entity)
        {
            var view = Activator.CreateInstance<TView>();
            view.Module = module;
            if (entity != null)
                view.Entity = entity;
            return view;
        }
    }
}
