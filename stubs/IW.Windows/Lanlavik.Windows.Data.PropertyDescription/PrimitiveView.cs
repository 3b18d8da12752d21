// Stands in for the maker's view layer (Lanlavik.Windows.Data.PropertyDescription.CurrentItemChangeEventArgs, moved here
// from the module layer's file where it stood under Lanlavik.Windows.Data; Lanlavik.Windows.Data.PrimitiveView and
// EntityListPrimitiveProperty.CurrentItemChange; Lanlavik.Windows.Lookups.Internal.ValueEntity): a list of plain values (ids, days) shows each value through a view,
// and the list property tells when the list's current value changes.
using System;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>The current item of a list is about to change.</summary>
    public partial class CurrentItemChangeEventArgs<TView> : EventArgs
    {
        public CurrentItemChangeEventArgs(TView oldItem, TView newItem) { OldCurrentItem = oldItem; NewCurrentItem = newItem; }
        public TView OldCurrentItem { get; private set; }
        public TView NewCurrentItem { get; private set; }
        public bool Cancel { get; set; }
    }

    public partial class EntityListPrimitiveProperty<TEntity, TView, T>
    {
        /// <summary>The current value of the list shown for this property changes (on any view of its type).</summary>
        public event EventHandler<CurrentItemChangeEventArgs<PrimitiveView<T>>> CurrentItemChange;

        /// <summary>Raised by the list that shows the property when its current value moves; false when a handler refused it.</summary>
        public bool OnCurrentItemChange(object view, PrimitiveView<T> oldItem, PrimitiveView<T> newItem)
        {
            var e = new CurrentItemChangeEventArgs<PrimitiveView<T>>(oldItem, newItem);
            var handler = CurrentItemChange;
            if (handler != null) handler(view, e);
            return !e.Cancel;
        }
    }
}

namespace Lanlavik.Windows.Lookups.Internal
{
    /// <summary>One plain value of a list or of a value lookup, as an entity (read where Lanlavik.Windows.Lookups.Internal is open).</summary>
    public partial class ValueEntity<T>
    {
        public T Value { get; set; }
    }
}

namespace Lanlavik.Windows.Data
{
    using Lanlavik.Windows.Lookups.Internal;

    /// <summary>The view of one plain value of a list.</summary>
    public partial class PrimitiveView<T> : EntityViewBase<ValueEntity<T>>
    {
        public T Value
        {
            get { return Entity == null ? default(T) : Entity.Value; }
            set { Entity.Value = value; OnPropertyChanged("Value"); }
        }
    }
}
