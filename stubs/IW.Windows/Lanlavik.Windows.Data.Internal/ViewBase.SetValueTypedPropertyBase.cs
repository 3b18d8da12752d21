// Stands in for the maker's typed write of a view's value through the untyped description a change event gives
// (view.SetValue<T>(e.Property, value), UpdatablePropertyChangedEventArgs.Property being a PropertyBase): the value goes
// through the description's own write, with its checks and change events. An extension, so that it is only reached where
// no typed SetValue of the view applies.
using System;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Data
{
    public static class ViewSetValuePropertyBase
    {
        public static void SetValue<T>(this OwnedEditableObjectBase view, PropertyBase property, T value)
        {
            if (property == null) throw new ArgumentNullException("property");
            ((ViewProperty<T>)property).Write(view, value);
        }
    }
}
