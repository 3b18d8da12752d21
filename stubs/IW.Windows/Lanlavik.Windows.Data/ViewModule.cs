// Stands in for the maker's link between a view and its module (Lanlavik.Windows.Data: IUIModule, a view's Module
// and ParentView): the module that shows a view (its current item, the items of its list, its lookup items) is
// the view's Module; the views of an entity's lists and references have the view that holds them as ParentView,
// and reach the module through it. A module hands out the shared objects (InstanceFor) and checks results.
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
    /// <summary>A screen's module, as its views see it.</summary>
    public partial interface IUIModule : IObjectProvider
    {
        T InstanceFor<T>() where T : class, new();
        bool CheckBusinessResult(BusinessResult result);
        void ThrowBusinessResult(BusinessResult result);
        StateSet States { get; }
    }

    public abstract partial class UIItemModule<TEntity, TView> : IUIModule { }

    public abstract partial class UIListModule<TEntity, TView> : IUIModule { }

    public partial class UICustomModule<TEntity> : IUIModule
    {
        public T InstanceFor<T>() where T : class, new() { return ModuleInstances.For<T>(); }
    }
}

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity> : IObjectProvider
    {
        private IUIModule _module;

        /// <summary>The module showing the view (the one of its parent view when it was not given one).</summary>
        public IUIModule Module
        {
            get
            {
                if (_module != null) return _module;
                var parent = ParentView as IViewOfModule;
                return parent == null ? null : parent.ViewModule;
            }
            set { _module = value; }
        }

        /// <summary>The view holding this one (in one of its lists or references), if any.</summary>
        public object ParentView { get; set; }

        /// <summary>The shared object of this description.</summary>
        public T InstanceFor<T>(IObjectDescription<T> description) where T : class { return ObjectContext.Resolve(description); }
    }

    /// <summary>A view's module, whatever the view's entity.</summary>
    internal interface IViewOfModule
    {
        IUIModule ViewModule { get; }
    }

    public abstract partial class ViewBase<TEntity> : IViewOfModule
    {
        IUIModule IViewOfModule.ViewModule { get { return Module; } }
    }
}
