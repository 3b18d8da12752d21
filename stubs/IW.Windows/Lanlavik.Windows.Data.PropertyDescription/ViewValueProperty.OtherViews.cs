// Stands in for the maker's view-value property (Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty) read and
// written on a view of its scope that is not of its declared view type: a value kept on the view itself needs only the
// view's own store, so such a view keeps it as well (the GC's item modules with a navigation list declare IsExpanded
// on UIModuleBase over UINavigationListeManager, a module base they are not). Changing and Changed are raised as for
// any view, with no typed view in their arguments.
using System.Collections.Generic;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class ViewValueProperty<TEntity, TView, T>
    {
        protected internal override T Read(object view)
        {
            if (view is TView) return base.Read(view);
            object value;
            return ((ViewBase<TEntity>)view).ViewValues.TryGetValue(Name, out value) ? (T)value : _defaultValue;
        }

        protected internal override void Write(object view, T value)
        {
            if (view is TView) { base.Write(view, value); return; }
            var v = (ViewBase<TEntity>)view;
            T current = Read(v);
            if (EqualityComparer<T>.Default.Equals(current, value)) return;
            v.ViewValues[Name] = value;
            v.OnPropertyChanged(Name);
            RaiseChanged(new UpdatablePropertyChangedEventArgs<TEntity, TView, T>(null, this, current, value));
        }
    }

    public abstract partial class UpdatablePropertyDescriptor<TEntity, TView, T>
    {
        /// <summary>Raises Changed with these arguments.</summary>
        protected void RaiseChanged(UpdatablePropertyChangedEventArgs<TEntity, TView, T> e)
        {
            var handler = Changed;
            if (handler != null) handler(this, e);
        }
    }
}
