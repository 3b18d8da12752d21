// Stands in for the maker's lookup managers (Lanlavik.Windows.Lookups.Managers): the link between a lookup and the module
// that lists its items, which commits the item the user marked (IsSelected) as the lookup's choice; and the lookup's
// command that asks a manager to do so (Lookup.CommitSelectionCommand), as part 005's lookups run it after an entry form.
using System;
using System.Linq;
using System.Windows.Input;
using Lanlavik.Windows.Lookups.Managers;

namespace Lanlavik.Windows.Lookups.Managers
{
    public interface ILookupManagerProvider
    {
        LookupManagerBase LookupManager { get; }
    }

    public partial class LookupManagerBase : ILookupManagerProvider
    {
        public LookupManagerBase(Internal.ILookupModule module)
        {
            Module = module;
        }

        public Internal.ILookupModule Module { get; private set; }

        public LookupManagerBase LookupManager
        {
            get { return this; }
        }

        /// <summary>Raised once the module's marked item is the lookup's choice.</summary>
        public event EventHandler SelectionCommitted;

        public void CommitSelection()
        {
            Module.CommitSelection();
            SelectionCommitted?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Lanlavik.Windows.Lookups.Internal
{
    public partial interface ILookupModule
    {
        /// <summary>The manager of the lookup the module lists the items of.</summary>
        LookupManagerBase CurrentManager { get; }

        /// <summary>Takes the first marked item (IsSelected) as the chosen one; the choice stays when none is marked.</summary>
        void CommitSelection();
    }

    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView>
    {
        private LookupManagerBase _currentManager;

        LookupManagerBase ILookupModule.CurrentManager
        {
            get { return _currentManager ?? (_currentManager = new LookupManagerBase(this)); }
        }

        void ILookupModule.CommitSelection()
        {
            SelectedItem = Items.FirstOrDefault(v => v.IsSelected) ?? SelectedItem;
        }
    }
}

namespace Lanlavik.Windows.Controls
{
    public partial class Lookup
    {
        /// <summary>Commits the marked item of the manager given as parameter (an ILookupManagerProvider).</summary>
        public static readonly ICommand CommitSelectionCommand = new CommandeValidationSelection();

        private sealed class CommandeValidationSelection : ICommand
        {
            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter)
            {
                return parameter is ILookupManagerProvider;
            }

            public void Execute(object parameter)
            {
                var fournisseur = parameter as ILookupManagerProvider;
                if (fournisseur == null)
                {
                    throw new ArgumentException("CommitSelectionCommand takes the lookup's manager.", "parameter");
                }
                fournisseur.LookupManager.CommitSelection();
            }
        }
    }
}
