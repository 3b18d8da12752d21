// Stands in for the maker's layout-state manager of a form (Lanlavik.Windows.UIFormatStateManager, the form's
// FormatStateManager) and the module manager's layout events (ModuleManager.LoadFormatState / SaveFormatState /
// AfterLoadFormatState):
// when a form is loaded it asks its module's manager for the layout to show, and when it is unloaded it hands the
// layout it shows to that manager's SaveFormatState handlers to be stored; the sender of both events is the form.
using System;
using System.Reflection;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Windows.Behavior.FormatState;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ModuleManager
    {
        /// <summary>Raised when the form showing the module loads its layout: a handler gives the layout to show.</summary>
        public event EventHandler<FormatStateEventArgs> LoadFormatState;

        /// <summary>Raised when the form showing the module hands over its layout to be stored.</summary>
        public event EventHandler<FormatStateEventArgs> SaveFormatState;

        /// <summary>Raised once the form showing the module has loaded its layout (after the LoadFormatState handlers).</summary>
        public event EventHandler AfterLoadFormatState;

        internal void RaiseLoadFormatState(object form, FormatStateEventArgs e) { LoadFormatState?.Invoke(form, e); AfterLoadFormatState?.Invoke(form, EventArgs.Empty); }

        internal void RaiseSaveFormatState(object form, FormatStateEventArgs e) { SaveFormatState?.Invoke(form, e); }
    }
}

namespace Lanlavik.Windows
{
    /// <summary>The layout-state manager of a form: its layout comes from, and goes to, the manager of the form's module.</summary>
    public partial class UIFormatStateManager : FormatStateManager
    {
        public UIFormatStateManager(UIFormBase form)
        {
            Form = form;
            LoadingFormatState += (s, e) => { var manager = ManagerOf(Form); if (manager != null) manager.RaiseLoadFormatState(Form, e); };
            SavingFormatState += (s, e) => { var manager = ManagerOf(Form); if (manager != null) manager.RaiseSaveFormatState(Form, e); };
        }

        /// <summary>The form whose layout this manager keeps.</summary>
        public UIFormBase Form { get; private set; }

        /// <summary>The manager of the module the form shows (its DataContext), if it has one.</summary>
        private static ModuleManager ManagerOf(UIFormBase form)
        {
            var module = form == null ? null : form.DataContext;
            if (module == null) return null;
            var info = module.GetType().GetProperty("Manager", BindingFlags.Public | BindingFlags.Instance);
            return info == null ? null : info.GetValue(module, null) as ModuleManager;
        }
    }

    public abstract partial class UIFormBase
    {
        private UIFormatStateManager _formatStateManager;

        static UIFormBase()
        {
            EventManager.RegisterClassHandler(typeof(UIFormBase), LoadedEvent, new RoutedEventHandler((s, e) => ((UIFormBase)s).FormatStateManager.RefreshFormatState()));
            EventManager.RegisterClassHandler(typeof(UIFormBase), UnloadedEvent, new RoutedEventHandler((s, e) => ((UIFormBase)s).FormatStateManager.SaveFormatState()));
        }

        /// <summary>The form's layout-state manager.</summary>
        public UIFormatStateManager FormatStateManager
        {
            get { return _formatStateManager ?? (_formatStateManager = new UIFormatStateManager(this)); }
        }
    }
}
