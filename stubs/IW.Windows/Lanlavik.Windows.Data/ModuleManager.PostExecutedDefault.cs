// Stands in for more of the maker's module manager (Lanlavik.Windows.Data.ModuleManager): the post-execution step that a
// module runs once it is registered (PostExecutedDefault raises the handlers of PostExecuted, as the other *Default
// methods raise their command's handlers).
using System;

namespace Lanlavik.Windows.Data
{
    public partial class ModuleManager
    {
        public event EventHandler<ExecutedEventArgs> PostExecuted;

        /// <summary>Runs the post-execution handlers (the default post-execution of the module).</summary>
        public bool PostExecutedDefault(object sender) { return Raise(sender, PostExecuted); }
    }
}
