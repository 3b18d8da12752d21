// Stands in for the parameter of a module's command (Lanlavik.Windows.Data.ExecutedEventArgs.Parameter): for the delete
// command of an item module, the entity being deleted (the module's current entity).
using System;

namespace Lanlavik.Windows.Data
{
    public partial class ExecutedEventArgs
    {
        public object Parameter { get; set; }
    }

    public partial class ModuleManager
    {
        /// <summary>Gives the delete command's parameter (an item module's current entity).</summary>
        internal Func<object> DeleteParameter;
    }
}
