// Stands in for the maker's module options and view states (Lanlavik.Windows.Data.UIModuleOption,
// UIModuleBaseOptions; a view's States; EntityInstancePropertyBaseEventArgs, the common base of the events of
// a view's instance description): a module built with ReadOnly refuses edits, NotNotifyEditing does not mark
// the screen as being edited, ValidationScopeStable keeps the validation scope while the item changes.
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
    public partial class UIModuleOption
    {
        public UIModuleOption(string name) : this(name, true) { }
        public UIModuleOption(string name, bool isImmutable) { Name = name; IsImmutable = isImmutable; }
        public string Name { get; private set; }
        /// <summary>False for an option whose values the module may change (an option carrying data).</summary>
        public bool IsImmutable { get; private set; }
        public override string ToString() { return Name; }
    }

    public static partial class UIModuleBaseOptions
    {
        public static readonly UIModuleOption ReadOnly = new UIModuleOption("ReadOnly");
        public static readonly UIModuleOption NotNotifyEditing = new UIModuleOption("NotNotifyEditing");
        public static readonly UIModuleOption ValidationScopeStable = new UIModuleOption("ValidationScopeStable");
    }

    public abstract partial class UIItemModule<TEntity, TView>
    {
        private UIModuleOption[] _options = new UIModuleOption[0];

        protected UIItemModule(params UIModuleOption[] options) : this() { _options = options ?? new UIModuleOption[0]; }

        /// <summary>The options the module was built with.</summary>
        public IEnumerable<UIModuleOption> Options { get { return _options; } }

        public bool HasOption(UIModuleOption option) { return _options.Contains(option); }

        /// <summary>True when the module was built read-only.</summary>
        public bool IsReadOnly { get { return HasOption(UIModuleBaseOptions.ReadOnly); } }
    }

    public partial class UICustomModule<TEntity>
    {
        private UIModuleOption[] _options = new UIModuleOption[0];

        public UICustomModule(params UIModuleOption[] options) : this() { _options = options ?? new UIModuleOption[0]; }

        public IEnumerable<UIModuleOption> Options { get { return _options; } }

        public bool HasOption(UIModuleOption option) { return _options.Contains(option); }
    }
}

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        private StateSet _states;

        /// <summary>The states the view is in.</summary>
        public StateSet States { get { return _states ?? (_states = new StateSet()); } }
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>The common part of the events of a view's instance description: the view concerned.</summary>
    // an instance event is an input event of the view: the screens cast it to InputPropertyDescriptorEventArgs
    public abstract partial class EntityInstancePropertyBaseEventArgs<TEntity, TView> : InputPropertyDescriptorEventArgs<TEntity, TView>
        where TEntity : class where TView : ViewBase<TEntity>
    {
    }
}

namespace Lanlavik.Windows.Data
{
    public abstract partial class UIListModule<TEntity, TView>
    {
        private UIModuleOption[] _options = new UIModuleOption[0];

        protected UIListModule(params UIModuleOption[] options) : this() { _options = options ?? new UIModuleOption[0]; }

        public IEnumerable<UIModuleOption> Options { get { return _options; } }

        public bool HasOption(UIModuleOption option) { return _options.Contains(option); }

        public bool IsReadOnly { get { return HasOption(UIModuleBaseOptions.ReadOnly); } }
    }
}
