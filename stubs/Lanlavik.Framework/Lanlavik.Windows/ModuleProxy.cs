// Stand-in for the maker's framework (Lanlavik.Windows.ModuleProxy): the proxy of a module run without a window of its own
// (an IModuleProxy of a UI assembly), found by its type name when it is run: Execute builds the module and runs its Execute
// (a fault of the module's Execute reaches the caller as it was thrown).
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Lanlavik.Windows
{
    public abstract partial class ModuleProxy
    {
        /// <summary>The module's assembly-qualified type name.</summary>
        protected abstract string ModuleTypeName { get; }

        public object Execute(object param)
        {
            Type moduleType = Type.GetType(ModuleTypeName, false);
            if (moduleType == null)
            {
                throw new InvalidOperationException("The module " + ModuleTypeName + " is not available.");
            }
            object module = Activator.CreateInstance(moduleType);
            try
            {
                return moduleType.GetMethod("Execute", new[] { typeof(object) }).Invoke(module, new[] { param });
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
