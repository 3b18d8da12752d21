// Stands in for the maker's module layer (Lanlavik.Windows.Data: ItemOfEntity, ListOfEntities, ExecutedEventArgs,
// GetCommandBindingsEventArgs, UIItemModule<TEntity,TView>, UIListModule<TEntity,TView>
// and their managers): an item module holds one entity view; a list module holds a ListView of its entities'
// views and a current item; the manager raises the screen's command events to the module's handlers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data
{
    /// <summary>The entity scope of an item module's own values.</summary>
    public partial class ItemOfEntity<TEntity> where TEntity : class { }

    /// <summary>The entity scope of a list module's own values.</summary>
    public partial class ListOfEntities<TEntity> where TEntity : class { }

    /// <summary>A screen command run by the module; Success tells the manager the command went through.</summary>
    public partial class ExecutedEventArgs : EventArgs
    {
        public ExecutedEventArgs() { Success = true; }
        public bool Success { get; set; }
    }

    /// <summary>Asks the module for the command bindings of its screen.</summary>
    public partial class GetCommandBindingsEventArgs : EventArgs
    {
        public GetCommandBindingsEventArgs() { CommandBindings = new CommandBindingCollection(); }
        public CommandBindingCollection CommandBindings { get; private set; }
    }

    /// <summary>Raises a module's command events; a command succeeds when every handler left Success set.</summary>
    public partial class ModuleManager
    {
        public event EventHandler<ExecutedEventArgs> FirstExecuted, LoadExecuted, SaveExecuted, AfterSaveExecuted,
            CancelExecuted, NextExecuted, FinishExecuted, DeleteCurrentItem;
        public event EventHandler<GetCommandBindingsEventArgs> NeedCommandBindings;

        internal object Owner;

        internal static bool Raise(object sender, EventHandler<ExecutedEventArgs> handler)
        {
            var e = new ExecutedEventArgs();
            if (handler != null) handler(sender, e);
            return e.Success;
        }

        public bool First() { return Raise(Owner, FirstExecuted); }
        public bool Load() { return Raise(Owner, LoadExecuted); }
        public bool Save() { return Raise(Owner, SaveExecuted) && Raise(Owner, AfterSaveExecuted); }
        public bool Cancel() { return Raise(Owner, CancelExecuted); }
        public bool Next() { return Raise(Owner, NextExecuted); }
        public bool Finish() { return Raise(Owner, FinishExecuted); }
        public bool Delete()
        {
            var e = new ExecutedEventArgs { Parameter = DeleteParameter == null ? null : DeleteParameter() };
            if (DeleteCurrentItem != null) DeleteCurrentItem(Owner, e);
            return e.Success;
        }

        /// <summary>The command bindings the module's handlers give for its screen.</summary>
        public CommandBindingCollection GetCommandBindings()
        {
            var e = new GetCommandBindingsEventArgs();
            var handler = NeedCommandBindings;
            if (handler != null) handler(Owner, e);
            return e.CommandBindings;
        }

        /// <summary>Runs the command's own handlers (the default behaviour of the command).</summary>
        public void LoadExecutedDefault(object sender) { Raise(sender, LoadExecuted); }
        /// <summary>Runs the load command's own handlers for the module of this manager.</summary>
        public void LoadExecutedDefault() { LoadExecutedDefault(Owner); }
        public bool SaveExecutedDefault(object sender) { return Raise(sender, SaveExecuted); }
        public void CancelExecutedDefault(object sender) { Raise(sender, CancelExecuted); }
    }

    /// <summary>An item module: one entity view, its current item.</summary>
    public abstract partial class UIItemModule<TEntity, TView> : ViewBase<ItemOfEntity<TEntity>>
        where TEntity : class where TView : Internal.ViewBase<TEntity>
    {
        protected UIItemModule() { Manager = new ItemModuleManager(this); CurrentItem = Activator.CreateInstance<TView>(); CurrentItem.Module = this; }

        public ItemModuleManager Manager { get; private set; }

        /// <summary>The view of the entity edited.</summary>
        public TView CurrentItem { get; private set; }

        /// <summary>The entity edited; setting it shows it in the current item.</summary>
        public TEntity CurrentEntity
        {
            get { return ((EntityViewBase<TEntity>)(object)CurrentItem).Entity; }
            set
            {
                IsLoadingEntity = true;
                try { ((EntityViewBase<TEntity>)(object)CurrentItem).Entity = value; OnPropertyChanged("CurrentItem"); OnPropertyChanged("CurrentEntity"); }
                finally { IsLoadingEntity = false; }
            }
        }

        /// <summary>True while the entity edited is being shown in the current item (the view's handlers run for a load, not for an entry).</summary>
        public bool IsLoadingEntity { get; private set; }

        /// <summary>Called once the module is built and shown: loads the first item.</summary>
        public virtual void OnInitialized() { }

        public T InstanceFor<T>() where T : class, new() { return Lanlavik.Windows.Data.ModuleInstances.For<T>(); }

        public partial class ItemModuleManager : UIModuleManager
        {
            protected internal ItemModuleManager(UIItemModule<TEntity, TView> module) { Owner = module; DeleteParameter = () => module.CurrentEntity; }
            public bool MoveCurrentToFirst() { return First(); }
        }
    }

    /// <summary>A list module: the views of its entities and the current one.</summary>
    public abstract partial class UIListModule<TEntity, TView> : UIModuleBase<ListOfEntities<TEntity>, UIListModuleManager>
        where TEntity : class, new() where TView : EntityViewBase<TEntity>
    {
        private TView _currentItem;

        protected UIListModule()
        {
            base.Manager = new ListModuleManager(this);
            CurrentItems = new ListView<TView>();
            CurrentItems.NewItem = NewView;
            CurrentItems.ItemAdded = v => CurrentItemsProperty.RaiseAddItem(this, v);
            RelierApercusElements();
        }

        public new ListModuleManager Manager { get { return (ListModuleManager)base.Manager; } }

        public ListView<TView> CurrentItems { get; private set; }

        public event EventHandler<CurrentItemChangeEventArgs<TView>> CurrentItemChanging;

        /// <summary>The item chosen in the list; a handler may refuse the change.</summary>
        public TView CurrentItem
        {
            get { return _currentItem; }
            set
            {
                if (ReferenceEquals(value, _currentItem)) return;
                var e = new CurrentItemChangeEventArgs<TView>(_currentItem, value);
                var handler = CurrentItemChanging;
                if (handler != null) handler(this, e);
                if (e.Cancel) return;
                _currentItem = value;
                CurrentItemsProperty.RaiseCurrentItemChange(this, e);
                OnPropertyChanged("CurrentItem");
            }
        }

        /// <summary>Shows these entities, one view each; the first becomes current.</summary>
        public void SetEntities(IEnumerable<TEntity> entities)
        {
            CurrentItems.Clear();
            foreach (var entity in entities ?? Enumerable.Empty<TEntity>()) CurrentItems.Add(CreerVue(this, entity));
            CurrentItem = CurrentItems.FirstOrDefault();
        }

        public IEnumerable<TEntity> Entities { get { return CurrentItems.Select(v => v.Entity); } }

        public virtual void OnInitialized() { }

        public T InstanceFor<T>() where T : class, new() { return ModuleInstances.For<T>(); }

        public partial class ListModuleManager : UIListModuleManager
        {
            private readonly UIListModule<TEntity, TView> _module;
            internal ListModuleManager(UIListModule<TEntity, TView> module) : base(module) { _module = module; }

            /// <summary>Adds a new entity to the list and makes it current.</summary>
            public TView Add()
            {
                var view = _module.CurrentItems.Add();
                _module.CurrentItem = view;
                return view;
            }

            /// <summary>Makes this view the current item.</summary>
            public void MoveCurrentTo(TView view) { _module.CurrentItem = view; }

            public void MoveCurrentToFirst() { _module.CurrentItem = _module.CurrentItems.FirstOrDefault(); }
        }
    }

    /// <summary>The UI services a module asks for: the shared instance of each type (the one of its DefaultDescription, if any).</summary>
    public static partial class ModuleInstances
    {
        public static T For<T>() where T : class, new()
        {
            return Lanlavik.ComponentModel.ObjectContext.ResolveType<T>();
        }
    }
}
