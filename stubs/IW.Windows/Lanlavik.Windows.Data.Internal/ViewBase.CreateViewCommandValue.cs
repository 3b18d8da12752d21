// Stands in for the maker's descriptors built from an init info (Lanlavik.Windows.Data.Internal.ViewBase<TEntity>.CreateViewCommand /
// CreateViewValue, ViewCommandPropertyInitInfo, ViewValuePropertyInitInfo, TransactionalParameter and the view's NewStatusBar):
// a command run by its action handler (its name is the handler's, XCommandProperty_Execute naming XCommand), and a value read
// and written through the view's own delegates (its name is the static field holding it, XProperty naming X). The transactional
// parameters (a new status bar while the command runs) are kept with the command.
using System;
using System.Linq;
using System.Reflection;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data
{
    /// <summary>A setting that a command's run is wrapped in (a new status bar while it runs).</summary>
    public partial class TransactionalParameter
    {
        public TransactionalParameter(string name) { Name = name; }
        public string Name { get; private set; }
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public abstract partial class PropertyBase
    {
        /// <summary>Names a descriptor built before its name was known (from the static field that holds it).</summary>
        internal void NommerDepuisChamp(Type declaringType)
        {
            if (Name != null) return;
            var champ = declaringType.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .FirstOrDefault(f => ReferenceEquals(f.GetValue(null), this));
            if (champ != null)
            {
                Name = champ.Name.EndsWith("Property", StringComparison.Ordinal) ? champ.Name.Substring(0, champ.Name.Length - "Property".Length) : champ.Name;
            }
        }
    }
}

namespace Lanlavik.Windows.Data.Internal
{
    /// <summary>What a command is built from: the handler run when it executes, and the settings its run is wrapped in.</summary>
    public partial class ViewCommandPropertyInitInfo<TView>
    {
        public TransactionalParameter[] Parameters { get; private set; }
        public EventHandler<ViewCommandExecutedEventArgs<TView>> Action { get; private set; }

        public static ViewCommandPropertyInitInfo<TView> Create(TransactionalParameter[] parameters, EventHandler<ViewCommandExecutedEventArgs<TView>> action)
        {
            return new ViewCommandPropertyInitInfo<TView> { Parameters = parameters ?? new TransactionalParameter[0], Action = action };
        }
    }

    /// <summary>What a computed value is built from: how the view reads it and how it takes a new one.</summary>
    public partial class ViewValuePropertyInitInfo<TView, T>
    {
        public Action<TView, T> SaveValue { get; private set; }
        public Func<TView, T> ReadValue { get; private set; }

        public static ViewValuePropertyInitInfo<TView, T> Create(Action<TView, T> saveValue, Func<TView, T> readValue)
        {
            return new ViewValuePropertyInitInfo<TView, T> { SaveValue = saveValue, ReadValue = readValue };
        }
    }

    public abstract partial class ViewBase<TEntity>
    {
        /// <summary>A new status bar while the command runs.</summary>
        public static readonly TransactionalParameter NewStatusBar = new TransactionalParameter("NewStatusBar");

        /// <summary>A command run by the handler of the init info, named after it.</summary>
        public static ViewCommandProperty<TView> CreateViewCommand<TView>(ViewCommandPropertyInitInfo<TView> info) where TView : ViewBase<TEntity>
        {
            string nom = info.Action.Method.Name;
            int fin = nom.IndexOf("Property_Execute", StringComparison.Ordinal);
            return new ViewCommandProperty<TView>(fin > 0 ? nom.Substring(0, fin) : nom, info.Action);
        }

        /// <summary>A value that the view reads and writes through the init info's delegates.</summary>
        public static ViewValueProperty<TView, T> CreateViewValue<TView, T>(ViewValuePropertyInitInfo<TView, T> info) where TView : ViewBase<TEntity>
        {
            return new ComputedViewValueProperty<TView, T>(info);
        }

        /// <summary>A value of the view computed by its delegates rather than kept.</summary>
        private sealed class ComputedViewValueProperty<TView, T> : ViewValueProperty<TView, T> where TView : ViewBase<TEntity>
        {
            private readonly ViewValuePropertyInitInfo<TView, T> _info;

            public ComputedViewValueProperty(ViewValuePropertyInitInfo<TView, T> info) : base(null) { _info = info; }

            protected override T Load(TView view)
            {
                NommerDepuisChamp(typeof(TView));
                return _info.ReadValue(view);
            }

            protected override void Store(TView view, T value)
            {
                NommerDepuisChamp(typeof(TView));
                _info.SaveValue(view, value);
            }
        }
    }
}
