// Stands in for the maker's view base (Lanlavik.Windows.Data.Internal.ViewBase<TEntity>): a view keeps
// the values of its described properties, and tells bindings (INotifyPropertyChanged) when one changes,
// also for the properties marked [DependOn] the changed one.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity> : INotifyPropertyChanged where TEntity : class
    {
        internal readonly Dictionary<string, object> ViewValues = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        public T GetValue<T>(ViewProperty<T> property) { property.BeforeRead(this); return property.Read(this); }

        public void SetValue<T>(ViewProperty<T> property, T value) { property.Write(this, value); }

        // Whether the view's last validation passed with no value changed since (EntityViewBase.IsValidated).
        internal bool Validated;

        protected internal void OnPropertyChanged(string propertyName)
        {
            Validated = false;
            PropertyDescription.EntityInstancePropertiesChanged.Raise(this, propertyName);
            var handler = PropertyChanged;
            if (handler == null) return;
            handler(this, new PropertyChangedEventArgs(propertyName));
            foreach (var dependent in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetCustomAttributes(typeof(DependOnAttribute), true).Concat(p.GetGetMethod() == null ? new object[0] : p.GetGetMethod().GetCustomAttributes(typeof(DependOnAttribute), true)).Cast<DependOnAttribute>()
                    .Any(a => a.PropertyNames.Contains(propertyName))))
                handler(this, new PropertyChangedEventArgs(dependent.Name));
        }

        /// <summary>A value kept on the view itself, declared inside the view's entity scope.</summary>
        public partial class ViewValueProperty<TView, T> : PropertyDescription.ViewValueProperty<TEntity, TView, T>
            where TView : ViewBase<TEntity>
        {
            public ViewValueProperty(string name) : base(name) { }
            public ViewValueProperty(string name, ViewPropertyOptions options) : base(name, options) { }
        }

        /// <summary>A value read from and written to the entity, declared inside the view's entity scope.</summary>
        public partial class EntityValueProperty<TView, T> : PropertyDescription.EntityValueProperty<TEntity, TView, T>
            where TView : ViewBase<TEntity>
        {
            public EntityValueProperty(string name) : base(name) { }
        }
    }
}

namespace Lanlavik.Windows.Data
{
    /// <summary>Stands in for the maker's view over one entity: the described properties read and write it.</summary>
    public partial class EntityViewBase<TEntity> : Internal.ViewBase<TEntity> where TEntity : class
    {
        private TEntity _entity;

        /// <summary>The entity shown; setting it refreshes every bound property and raises the view's Initialized.</summary>
        public TEntity Entity
        {
            get { return _entity; }
            set
            {
                _entity = value;
                OnPropertyChanged(string.Empty);
                if (value != null) EntityInstanceProperty<TEntity, EntityViewBase<TEntity>>.RaiseInitialized(this);
            }
        }

        /// <summary>The entity being edited (the one the view holds).</summary>
        public TEntity UpdatingEntity { get { return Entity; } }
    }
}
