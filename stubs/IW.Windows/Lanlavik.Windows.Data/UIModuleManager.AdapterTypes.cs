// Stands in for the maker's registration of a module's view types (Lanlavik.Windows.Data.UIModuleManager.NeedAdapterTypes,
// GetAdapterTypesEventArgs): a module's manager names the views (adapters) of the entities that its screen shows; asked
// for them, it gathers what each override adds.
using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Data
{
    /// <summary>Collects the view types that a module's manager names.</summary>
    public partial class GetAdapterTypesEventArgs : EventArgs
    {
        private readonly List<Type> _adapterTypes = new List<Type>();

        public IList<Type> AdapterTypes { get { return _adapterTypes; } }
    }

    public abstract partial class UIModuleManager
    {
        /// <summary>Adds the view types of the module's entities (a manager adds its own after the base's).</summary>
        protected virtual void NeedAdapterTypes(GetAdapterTypesEventArgs e) { }

        /// <summary>The view types that this manager names.</summary>
        public IList<Type> GetAdapterTypes()
        {
            var e = new GetAdapterTypesEventArgs();
            NeedAdapterTypes(e);
            return e.AdapterTypes;
        }
    }
}
