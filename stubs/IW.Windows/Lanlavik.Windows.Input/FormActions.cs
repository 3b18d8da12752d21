// Stands in for the maker's form actions and dialog buttons (Lanlavik.Windows.Input.ToolBar*Action,
// Lanlavik.Windows.Host.DialogButtonDescription, and UIForm's action and button collections): the
// actions a form offers in its ribbon, tool bar and menus, and the buttons of its dialog window,
// as the form's XAML describes them.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;

namespace Lanlavik.Windows.Input
{
    public partial class Action
    {
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(Action));
        public static readonly DependencyProperty CommandTargetProperty =
            DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(Action));
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(Action));

        public object CommandParameter { get { return GetValue(CommandParameterProperty); } set { SetValue(CommandParameterProperty, value); } }
        public IInputElement CommandTarget { get { return (IInputElement)GetValue(CommandTargetProperty); } set { SetValue(CommandTargetProperty, value); } }
        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
        /// <summary>Whether the action can be used (the entry is enabled).</summary>
        public bool Enabled { get { return IsEnabled; } set { IsEnabled = value; } }
    }

    /// <summary>An entry of the ribbon or tool bar.</summary>
    public abstract partial class ToolBarActionBase : Action
    {
        public static readonly DependencyProperty ActionProperty =
            DependencyProperty.Register("Action", typeof(Action), typeof(ToolBarActionBase));

        /// <summary>The action this entry shows (its header, command and sub-actions), when it shows another one.</summary>
        public Action Action { get { return (Action)GetValue(ActionProperty); } set { SetValue(ActionProperty, value); } }
    }

    public partial class ToolBarContextualTabGroupAction : ToolBarActionBase { }
    public partial class ToolBarTabAction : ToolBarActionBase { }
    public partial class ToolBarGroupAction : ToolBarActionBase { }
    public partial class ToolBarButtonAction : ToolBarActionBase { }
    public partial class ToolBarToggleButtonAction : ToolBarActionBase { }
    public partial class ToolBarSplitButtonAction : ToolBarActionBase { }
    public partial class ToolBarDropDownButtonAction : ToolBarActionBase { }
    public partial class ToolBarMenuItemAction : ToolBarActionBase { }

    /// <summary>An entry of the ribbon that shows a control of the form's own (its settings panel).</summary>
    public partial class ToolBarUIControlAction : ToolBarActionBase
    {
        public static readonly DependencyProperty ControlProperty =
            DependencyProperty.Register("Control", typeof(FrameworkElement), typeof(ToolBarUIControlAction));

        /// <summary>The control the entry shows.</summary>
        public FrameworkElement Control { get { return (FrameworkElement)GetValue(ControlProperty); } set { SetValue(ControlProperty, value); } }
    }
}

namespace Lanlavik.Windows.Host
{
    /// <summary>A button of the form's dialog window.</summary>
    public partial class DialogButtonDescription : Button { }
}

namespace Lanlavik.Progiciel.Windows
{
    using Lanlavik.Windows;
    public partial class UIForm
    {
        private readonly Collection<object> _actions = new Collection<object>();
        private readonly Collection<object> _toolBarActions = new Collection<object>();
        private readonly Collection<object> _contextualActions = new Collection<object>();
        private readonly Collection<object> _contextMenuActions = new Collection<object>();
        private readonly Collection<object> _toolBarItems = new Collection<object>();
        private readonly Collection<object> _toolBarTabs = new Collection<object>();
        private readonly Collection<object> _toolBar = new Collection<object>();
        private readonly Collection<DialogButtonDescription> _dialogButtons = new Collection<DialogButtonDescription>();

        public Collection<object> Actions { get { return _actions; } }
        public Collection<object> ToolBarActions { get { return _toolBarActions; } }
        public Collection<object> ContextualActions { get { return _contextualActions; } }
        public Collection<object> ContextMenuActions { get { return _contextMenuActions; } }
        public Collection<object> ToolBarItems { get { return _toolBarItems; } }
        public Collection<object> ToolBarTabs { get { return _toolBarTabs; } }
        public Collection<object> ToolBar { get { return _toolBar; } }
        /// <summary>The buttons of the form's dialog window.</summary>
        public Collection<DialogButtonDescription> DialogButtons { get { return _dialogButtons; } }

        /// <summary>The form's title (its window's title when shown in one).</summary>
        public string Title { get; set; }
    }
}
