// Stands in for the maker's input-property descriptors (Lanlavik.Windows.Data.PropertyDescription: InputPropertyDescriptor,
// IInputPropertyDescriptor<T>, ValuePropertyDescriptor<TEntity,TView,T>, InputPropertyDescriptorEventArgs): the bases
// of a view's described properties and of their change events, by which views read and write a value through
// its description and handlers take the view and the value of any property's change.
using System;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>Any described input property of a view (a key of the lookups opened for it).</summary>
    public abstract partial class InputPropertyDescriptor { }

    /// <summary>A described property holding a T.</summary>
    public partial interface IInputPropertyDescriptor<T>
    {
        string Name { get; }
    }

    /// <summary>A described value of a view's entity scope (with its input settings: MaxLength, format...).</summary>
    public abstract partial class ValuePropertyDescriptor<TEntity, TView, T> : ViewProperty<T>
        where TEntity : class where TView : ViewBase<TEntity>
    {
        protected ValuePropertyDescriptor(string name) : base(name) { }
    }

    /// <summary>The view concerned by a change of one of its described properties.</summary>
    public abstract partial class InputPropertyDescriptorEventArgs<TEntity, TView> : EventArgs
        where TEntity : class where TView : ViewBase<TEntity>
    {
        public TView EntityView { get; protected set; }
    }

    /// <summary>The view and the value (the property's value at the time of the event) of a change.</summary>
    public abstract partial class InputPropertyDescriptorEventArgs<TEntity, TView, T> : InputPropertyDescriptorEventArgs<TEntity, TView>
        where TEntity : class where TView : ViewBase<TEntity>
    {
        public T CurrentValue { get; protected set; }
    }
}

namespace Lanlavik.Windows.Data.Internal
{
    using Lanlavik.Windows.Data.PropertyDescription;

    public abstract partial class ViewBase<TEntity>
    {
        /// <summary>Reads a value through its description.</summary>
        public T GetValue<T>(IInputPropertyDescriptor<T> property) { return ((ViewProperty<T>)property).Read(this); }

        /// <summary>Writes a value through its description.</summary>
        public void SetValue<T>(IInputPropertyDescriptor<T> property, T value) { ((ViewProperty<T>)property).Write(this, value); }
    }
}
