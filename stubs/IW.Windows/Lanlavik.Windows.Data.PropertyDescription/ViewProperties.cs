// Stands in for the maker's described properties (Lanlavik.Windows.Data.PropertyDescription): static
// descriptions of a view's properties, which read and write the value (on the entity, or on the view)
// and raise Changing (cancellable) and Changed around each write.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    [Flags]
    public enum ViewPropertyOptions : long { None = 0, Designable = 1, Validating = 2, NotSerialized = 4, Internal = 8,
        // named by callers; no file shows its code
        Bindable = 16,
        DelegateToEntity = 32,
        Editable = 64,
        InternalProperty = 128,
        PersistInView = 256,
        StoreInViewModel = 512,
        Transient = 1024,
        // named by callers (a view value the view does not keep): the transient option under another name
        NotPersistant = Transient,
        Updatable = 2048,
        Stored = 4096,
        AllowSavingWhileSessionReadOnly = 8192,
        IsDesignOnly = 16384,
        ClearPattern = 32768,
        PreventRaisingChangeSelectedRowEvent = 8388608,
        // named by callers; no file shows its code
        IsOnlyForUpdatable = 65536,
        TriggerUpdate = 131072,
        // named by callers; no file shows its code
        AffectsDisplay = 16777216,
        // named by callers; no file shows its code
        Persists = 262144,
        // named by the product-in-stock view (015); no file shows its code
        Initializable = 524288,
        // named by the wine/alcohol record (a view value its screen binds to the view itself): Bindable under another name
        IsSelfBindable = Bindable,
        // named by the saleable-stock transfer view (015): a value that is never null; no file shows its code
        NotNull = 1048576,
        // named by the representative's view (015); no file shows its code
        KeepInSync = 2097152,
        // named by the customer/supplier accounting view (015); no file shows its code
        PropagateChanges = 4194304,
        // named by the shipment's mixing view: the plain options under another name
        Standard = None,
        // named by the till settings' views; no file shows their codes
        NoValueChangedEvent = 33554432,
        AffectsIsChanged = 67108864,
        // named by the chaptalisation entry (015: a value the user enters); no file shows its code: the next free bit
        Input = 134217728,
        // named by the consumption line and bottling detail views (015); no file shows their codes: the next free flags
        NoTracking = 268435456,
        RaiseChangedEventWhenSetValue = 536870912,
        // named by the harvest entry (015: a value whose changes are notified; a flag that changes without starting an edit); no file shows their codes: the next free bits
        NotifyChanges = 2147483648, NotAffectedByEditMode = 4294967296,
        // named by the contract-work entry (015) (a value whose change asks a new validation); no file shows its code: the next free bit
        AffectsValidation = 1073741824,
        // named by the customer/supplier import wizard (015): a module value kept between openings; no file shows its code: the next free bit
        SaveValue = 8589934592,
        // named by the disgorging entry (015: a reference that is an entity of its own; a value of the view only); no file shows their codes: the next free bits
        IsEntity = 17179869184, ViewOnly = 34359738368,
        // named by the carrier's view (015: a view value whose change marks the record as changed); no file shows its code: the next free bit
        AffectsIsDirty = 68719476736,
    }

    public abstract partial class PropertyBase : InputPropertyDescriptor
    {
        protected PropertyBase(string name) { Name = name; }
        public string Name { get; private set; }
        public int MaxLength { get; set; }
        public string FormatText { get; set; }
        public bool FixedDecimal { get; set; }
        public string FilterChar { get; set; }
        // Kept as an int so that the view classes load where WPF is absent (tests under Mono).
        private int _characterCasing;
        public CharacterCasing CharacterCasing { get { return (CharacterCasing)_characterCasing; } set { _characterCasing = (int)value; } }
    }

    public abstract partial class ViewProperty<T> : PropertyBase, IInputPropertyDescriptor<T>
    {
        protected ViewProperty(string name) : base(name) { }
        protected internal abstract T Read(object view);
        protected internal abstract void Write(object view, T value);
    }

    public abstract partial class UpdatablePropertyDescriptor<TEntity, TView, T> : ValuePropertyDescriptor<TEntity, TView, T>
        where TEntity : class where TView : ViewBase<TEntity>
    {
        protected UpdatablePropertyDescriptor(string name) : base(name) { }

        public event EventHandler<UpdatablePropertyChangingEventArgs<TEntity, TView, T>> Changing;
        public event EventHandler<UpdatablePropertyChangedEventArgs<TEntity, TView, T>> Changed;

        /// <summary>The result of the last change tried (a change whose result holds an error is refused).</summary>
        public Lanlavik.Data.BusinessResult LastChangeResult { get; private set; }

        protected abstract T Load(TView view);
        protected abstract void Store(TView view, T value);

        protected internal override T Read(object view) { return Load((TView)view); }

        protected internal override void Write(object view, T value)
        {
            var v = (TView)view;
            var current = Load(v);
            if (EqualityComparer<T>.Default.Equals(current, value)) return;
            var changing = new UpdatablePropertyChangingEventArgs<TEntity, TView, T>(v, this, current, value);
            if (Changing != null) Changing(this, changing);
            v.RetenirViolationsPropriete(Name, changing.BusinessResult);
            if (changing.CancelValue || changing.BusinessResult.IsNotSuccess) { LastChangeResult = changing.BusinessResult; return; }
            LastChangeResult = changing.BusinessResult;
            Store(v, changing.ProposedValue);
            v.OnPropertyChanged(Name);
            if (Changed != null) Changed(this, new UpdatablePropertyChangedEventArgs<TEntity, TView, T>(v, this, current, changing.ProposedValue));
            Notify(v);
        }
    }

    /// <summary>A property of the entity, read and written by name on the view's entity.</summary>
    public partial class EntityValueProperty<TEntity, TView, T> : UpdatablePropertyDescriptor<TEntity, TView, T>
        where TEntity : class where TView : ViewBase<TEntity>
    {
        public EntityValueProperty(string name) : base(name) { }

        private PropertyInfo Info { get { return typeof(TEntity).GetProperty(Name); } }

        private static TEntity EntityOf(TView view)
        {
            var ev = view as EntityViewBase<TEntity>;
            return ev == null ? null : ev.Entity;
        }

        protected override T Load(TView view)
        {
            var entity = EntityOf(view);
            return entity == null ? default(T) : (T)Info.GetValue(entity, null);
        }

        protected override void Store(TView view, T value)
        {
            var entity = EntityOf(view);
            if (entity == null) throw new InvalidOperationException("The view has no entity.");
            Info.SetValue(entity, value, null);
        }
    }

    /// <summary>A value kept on the view itself (not on the entity).</summary>
    public partial class ViewValueProperty<TEntity, TView, T> : UpdatablePropertyDescriptor<TEntity, TView, T>
        where TEntity : class where TView : ViewBase<TEntity>
    {
        public ViewValueProperty(string name) : this(name, ViewPropertyOptions.None) { }
        public ViewValueProperty(string name, ViewPropertyOptions options) : base(name) { Options = options; }
        public ViewPropertyOptions Options { get; private set; }

        protected override T Load(TView view)
        {
            object value;
            return view.ViewValues.TryGetValue(Name, out value) ? (T)value : _defaultValue;
        }

        protected override void Store(TView view, T value) { view.ViewValues[Name] = value; }
    }

    public partial class UpdatablePropertyChangingEventArgs<TEntity, TView, T> : InputPropertyDescriptorEventArgs<TEntity, TView, T>
        where TEntity : class where TView : ViewBase<TEntity>
    {
        public UpdatablePropertyChangingEventArgs(TView view, PropertyBase property, T currentValue, T proposedValue)
        { EntityView = view; Property = property; CurrentValue = currentValue; ProposedValue = proposedValue; }
        public PropertyBase Property { get; private set; }
        public T ProposedValue { get; set; }
        /// <summary>Set to keep the current value.</summary>
        public bool CancelValue { get; set; }
        public bool Handled { get; set; }
        /// <summary>Violations of the proposed value; any error refuses the change.</summary>
        public Lanlavik.Data.BusinessResult BusinessResult { get; } = new Lanlavik.Data.BusinessResult();
    }

    public partial class UpdatablePropertyChangedEventArgs<TEntity, TView, T> : InputPropertyDescriptorEventArgs<TEntity, TView, T>
        where TEntity : class where TView : ViewBase<TEntity>
    {
        public UpdatablePropertyChangedEventArgs(TView view, PropertyBase property, T oldValue, T value)
        { EntityView = view; Property = property; OldValue = oldValue; Value = value; CurrentValue = value; }
        public PropertyBase Property { get; private set; }
        public T OldValue { get; private set; }
        public T Value { get; private set; }
    }
}
