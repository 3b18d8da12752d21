// Stands in for the maker's lookup modules (Lanlavik.Windows.Lookups: UICustomLookupModule, EnumLookupModule,
// UIValueLookupModule, UnknownValueToNewItemArgs, InitializeTrigger; Lanlavik.Windows.Lookups.Internal: UILookupModuleBase, UILookupModuleEntity, LookupParamsEmpty,
// the per-source LookupEvents): a lookup module holds its search parameters, the items its LoadEntities gives,
// and the chosen item; opening it for a source (a property description or a control) first raises that source's
// Initialize handlers so that they fill the parameters.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Lookups
{
    /// <summary>Why a lookup module is being initialised.</summary>
    public enum InitializeTrigger
    {
        LookupOpening, ValueValidating,
        // named by callers; no file shows its code
        Open, Initialize, Edit, New, Refresh, ValidationButton, DoubleClick,
        // named by the customer and supplier lookups (015), which restore their saved filter when their window shows: the
        // lookup's opening (its window shows then)
        Show = LookupOpening,
    }
}

namespace Lanlavik.Windows.Lookups.Internal
{
    /// <summary>The parameters of a lookup that has none.</summary>
    public partial class LookupParamsEmpty { }

    /// <summary>The entity scope of a lookup module: its parameters.</summary>
    public partial class UILookupModuleEntity<TEntity, TParams> where TEntity : class where TParams : class
    {
        public TParams Params { get; set; }

        /// <summary>A command of a lookup module, declared inside the module's entity scope.</summary>
        public partial class ViewCommandProperty<TView> : Lanlavik.Windows.Data.Internal.ViewBase<UILookupModuleEntity<TEntity, TParams>>.ViewCommandProperty<TView>
            where TView : Lanlavik.Windows.Data.Internal.ViewBase<UILookupModuleEntity<TEntity, TParams>>
        {
            public ViewCommandProperty(string name, EventHandler<Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<TView>> execute)
                : base(name, execute) { }

            public ViewCommandProperty(string name, EventHandler<Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<TView>> execute,
                EventHandler<Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<TView>> canExecute)
                : base(name, execute, canExecute) { }
        }
    }

    /// <summary>The lookup events of one source (a property description or a control).</summary>
    public partial class LookupEventSet<TParams>
    {
        public event EventHandler<InitializeLookupModuleEventArgs<TParams>> Initialize;

        internal void RaiseInitialize(object sender, InitializeLookupModuleEventArgs<TParams> e)
        {
            var handler = Initialize;
            if (handler != null) handler(sender, e);
        }
    }

    /// <summary>The lookup events of a lookup module type, by source.</summary>
    public partial class LookupEventsManager<TParams>
    {
        private readonly Dictionary<object, LookupEventSet<TParams>> _bySource = new Dictionary<object, LookupEventSet<TParams>>();

        public LookupEventSet<TParams> this[object source]
        {
            get
            {
                if (source == null) throw new ArgumentNullException("source");
                lock (_bySource)
                {
                    LookupEventSet<TParams> set;
                    if (!_bySource.TryGetValue(source, out set)) _bySource[source] = set = new LookupEventSet<TParams>();
                    return set;
                }
            }
        }

        internal bool TryGet(object source, out LookupEventSet<TParams> set)
        {
            lock (_bySource) return _bySource.TryGetValue(source, out set);
        }
    }

    /// <summary>A plain view over an entity, for the lookups whose item view is the base view.</summary>
    public sealed class PlainEntityView<TEntity> : EntityViewBase<TEntity> where TEntity : class { }

    /// <summary>Builds the view of an entity: the view type itself, or a plain view when it is the abstract base.</summary>
    public static partial class EntityViewFactory
    {
        public static TView Create<TView, TEntity>(TEntity entity) where TView : Lanlavik.Windows.Data.Internal.ViewBase<TEntity> where TEntity : class
        {
            return Create<TView, TEntity>(entity, null);
        }

        /// <summary>Builds the view of an entity shown by this module.</summary>
        public static TView Create<TView, TEntity>(TEntity entity, IUIModule module) where TView : Lanlavik.Windows.Data.Internal.ViewBase<TEntity> where TEntity : class
        {
            var view = typeof(TView).IsAbstract ? (TView)(object)new PlainEntityView<TEntity>() : Activator.CreateInstance<TView>();
            view.Module = module;
            ((EntityViewBase<TEntity>)(object)view).Entity = entity;
            return view;
        }
    }

    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView> : EntityViewBase<UILookupModuleEntity<TEntity, TParams>>, IUIModule
        where TEntity : class where TView : EntityViewBase<TEntity> where TParams : class, new() where TParamsView : EntityViewBase<TParams>
    {
        private static readonly LookupEventsManager<TParams> _lookupEvents = new LookupEventsManager<TParams>();
        private TView _selectedItem;

        protected UILookupModuleBase()
        {
            Items = new ListView<TView>();
            Entity = new UILookupModuleEntity<TEntity, TParams> { Params = new TParams() };
            Params = EntityViewFactory.Create<TParamsView, TParams>(Entity.Params, this);
        }

        /// <summary>The Initialize handlers of each source this lookup type is opened for.</summary>
        public static LookupEventsManager<TParams> LookupEvents { get { return _lookupEvents; } }

        /// <summary>The view of the search parameters.</summary>
        public TParamsView Params { get; private set; }

        /// <summary>The items found by the last load.</summary>
        public ListView<TView> Items { get; private set; }

        /// <summary>The item chosen.</summary>
        public TView SelectedItem
        {
            get { return _selectedItem; }
            set { var old = _selectedItem; _selectedItem = value; if (!ReferenceEquals(old, value)) ItemsProperty.RaiseCurrentItemChange(this, new Lanlavik.Windows.Data.PropertyDescription.CurrentItemChangeEventArgs<TView>(old, value)); OnPropertyChanged("SelectedItem"); OnPropertyChanged("KeyOfEntity"); OnPropertyChanged("Text"); }
        }

        /// <summary>The key of the chosen item (the default key when none is chosen).</summary>
        public virtual object KeyOfEntity { get { return SelectedItem == null ? DefaultKey : EntityToKey(SelectedItem.Entity); } }

        /// <summary>The key given when no item is chosen.</summary>
        protected virtual object DefaultKey { get { return default(TKey); } }

        /// <summary>The text shown for the chosen item.</summary>
        public string Text { get { return SelectedItem == null ? string.Empty : ViewToText(SelectedItem); } }

        protected abstract IEnumerable<TEntity> LoadEntities();
        protected abstract TEntity KeyToEntity(TKey key);
        /// <summary>The text shown for an item: the entity's own text unless the module says otherwise.</summary>
        protected virtual string ViewToText(TView view) { return view == null || view.Entity == null ? string.Empty : view.Entity.ToString(); }

        /// <summary>The key of an entity: its property named Id, else Code, of the key's type.</summary>
        protected virtual TKey EntityToKey(TEntity entity)
        {
            if (entity == null) return default(TKey);
            foreach (var name in new[] { "Id", "Code" })
            {
                var info = entity.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                if (info != null && typeof(TKey).IsAssignableFrom(info.PropertyType)) return (TKey)info.GetValue(entity, null);
            }
            throw new NotSupportedException(typeof(TSelf).Name + " gives no key for " + typeof(TEntity).Name + ".");
        }

        /// <summary>The entity made from a text that matches no item; none by default.</summary>
        protected virtual TEntity UnknownValueToNewEntity(string text) { return null; }

        /// <summary>The entity made from a text that matches no item; the module may refuse the text (e.CancelValue).</summary>
        protected virtual TEntity UnknownValueToNewEntity(string text, UnknownValueToNewItemArgs e) { return UnknownValueToNewEntity(text); }

        /// <summary>Puts the search parameters back to new ones.</summary>
        public virtual void ClearFilters()
        {
            Entity.Params = new TParams();
            Params.Entity = Entity.Params;
        }

        protected virtual void OnInitialize(InitializeTrigger trigger, ref object param) { }
        public virtual void OnInitialized() { }
        protected virtual void OnShowing(CancelEventArgs e) { }
        protected virtual void BeforeValidate() { }

        /// <summary>Loads the items the module's LoadEntities gives, one view each.</summary>
        public void LoadItems()
        {
            Items.Clear();
            foreach (var entity in LoadEntities() ?? Enumerable.Empty<TEntity>())
                Items.Add(EntityViewFactory.Create<TView, TEntity>(entity, this));
        }

        /// <summary>Opens the lookup for a source: its Initialize handlers fill the parameters, then the items load.
        /// False when OnShowing cancels.</summary>
        public bool Open(object source, object param)
        {
            LookupEventSet<TParams> set;
            if (source != null && _lookupEvents.TryGet(source, out set))
                set.RaiseInitialize(this, new InitializeLookupModuleEventArgs<TParams>(Params.Entity));
            var control = source as Lanlavik.Windows.Controls.ILookupEventsOwner;
            if (control != null) control.LookupEvents.RaiseInitialize(this, new InitializeLookupModuleEventArgs<TParams>(Params.Entity));
            OnInitialize(InitializeTrigger.LookupOpening, ref param);
            var showing = new CancelEventArgs();
            OnShowing(showing);
            if (showing.Cancel) return false;
            IsShow = true;
            LoadItems();
            OnInitialized();
            return true;
        }

        /// <summary>Chooses the entity of a key (none when the key gives none).</summary>
        public TView SelectKey(TKey key)
        {
            var entity = KeyToEntity(key);
            SelectedItem = entity == null ? null : EntityViewFactory.Create<TView, TEntity>(entity, this);
            return SelectedItem;
        }

        /// <summary>Chooses the item shown with this text; a text that matches none gives the module's new entity, if any.</summary>
        public TView SelectText(string text)
        {
            return SelectTextInFilter(() => SelectTextCore(text));
        }

        private TView SelectTextCore(string text)
        {
            BeforeValidate();
            var found = Items.FirstOrDefault(v => string.Equals(ViewToText(v), text, StringComparison.CurrentCultureIgnoreCase));
            if (found == null)
            {
                var args = new UnknownValueToNewItemArgs();
                var entity = UnknownValueToNewEntity(text, args);
                if (entity != null && !args.CancelValue) found = EntityViewFactory.Create<TView, TEntity>(entity, this);
            }
            SelectedItem = found;
            return found;
        }

        public T InstanceFor<T>() where T : class, new() { return ObjectContext.ResolveType<T>(); }
    }
}

namespace Lanlavik.Windows.Lookups
{
    using Lanlavik.Windows.Lookups.Internal;

    public abstract partial class UICustomLookupModule<TSelf, TEntity, TView, TKey, TParams, TParamsView>
        : UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView>
        where TEntity : class where TView : EntityViewBase<TEntity> where TParams : class, new() where TParamsView : EntityViewBase<TParams>
    { }

    public abstract partial class UICustomLookupModule<TSelf, TEntity, TView, TKey, TParams>
        : UICustomLookupModule<TSelf, TEntity, TView, TKey, TParams, EntityViewBase<TParams>>
        where TEntity : class where TView : EntityViewBase<TEntity> where TParams : class, new()
    { }

    public abstract partial class UICustomLookupModule<TSelf, TEntity, TKey, TParams>
        : UICustomLookupModule<TSelf, TEntity, EntityViewBase<TEntity>, TKey, TParams>
        where TEntity : class where TParams : class, new()
    { }

    public abstract partial class UICustomLookupModule<TSelf, TEntity, TKey>
        : UICustomLookupModule<TSelf, TEntity, TKey, LookupParamsEmpty>
        where TEntity : class
    { }

    /// <summary>A lookup over plain values that its LoadValues gives, each item a ValueEntity shown by ValueToText.</summary>
    public abstract partial class UIValueLookupModule<TSelf, TValue, TParams>
        : UICustomLookupModule<TSelf, ValueEntity<TValue>, TValue, TParams>
        where TParams : class, new()
    {
        protected abstract IEnumerable<TValue> LoadValues();

        protected override IEnumerable<ValueEntity<TValue>> LoadEntities()
        {
            return (LoadValues() ?? Enumerable.Empty<TValue>()).Select(v => new ValueEntity<TValue> { Value = v }).ToList();
        }

        protected override ValueEntity<TValue> KeyToEntity(TValue key) { return new ValueEntity<TValue> { Value = key }; }
        protected override TValue EntityToKey(ValueEntity<TValue> entity) { return entity == null ? default(TValue) : entity.Value; }
        protected override string ViewToText(EntityViewBase<ValueEntity<TValue>> view) { return view == null || view.Entity == null ? string.Empty : ValueToText(view.Entity.Value); }

        /// <summary>The text shown for a value.</summary>
        protected virtual string ValueToText(TValue value) { return Convert.ToString(value); }
    }

    /// <summary>A lookup over the values of an enum that its LoadValues gives, shown by their description.</summary>
    public abstract partial class EnumLookupModule<TSelf, TEnum, TParams> : UIValueLookupModule<TSelf, TEnum, TParams>
        where TEnum : struct where TParams : class, new()
    {
        protected override string ValueToText(TEnum value)
        {
            var description = Lanlavik.Data.EnumHelper.GetValueDescription(value);
            return description != null && !string.IsNullOrEmpty(description.description) ? description.description : value.ToString();
        }
    }

    /// <summary>What a lookup does with a text that matches none of its items: CancelValue refuses the text.</summary>
    public partial class UnknownValueToNewItemArgs : EventArgs
    {
        public bool CancelValue { get; set; }
    }

    public abstract partial class EnumLookupModule<TSelf, TEnum> : EnumLookupModule<TSelf, TEnum, LookupParamsEmpty>
        where TEnum : struct
    { }
}
