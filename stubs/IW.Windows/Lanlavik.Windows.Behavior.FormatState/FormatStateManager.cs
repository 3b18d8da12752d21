// Stands in for the framework's layout-state manager of a form (Lanlavik.Windows.Behavior.FormatState): it holds the
// form's saved layout (MainFormatState), hands it to its SavingFormatState handlers to be stored, and takes the layout
// to show back from its LoadingFormatState handlers on a refresh; the refresh level says how deep into the form it goes.
using System;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;

namespace Lanlavik.Windows.Behavior.FormatState
{
    public enum FormatStateRefreshLevel
    {
        UIElement,
        UIElementAndChildren,
    }

    public partial class FormatStateManager
    {
        public event EventHandler<FormatStateEventArgs> LoadingFormatState, SavingFormatState;

        /// <summary>The layout the form shows.</summary>
        public MainFormatState MainFormatState { get; set; }

        /// <summary>The level of the last refresh.</summary>
        public FormatStateRefreshLevel DernierNiveauRafraichi { get; private set; }

        public void SaveFormatState()
        {
            var handler = SavingFormatState;
            if (handler != null) handler(this, new FormatStateEventArgs { MainFormatState = MainFormatState });
        }

        public void RefreshFormatState()
        {
            RefreshFormatState(FormatStateRefreshLevel.UIElementAndChildren);
        }

        /// <summary>Reloads the layout from the LoadingFormatState handlers; the layout held stays when none gives one.</summary>
        public void RefreshFormatState(FormatStateRefreshLevel level)
        {
            var e = new FormatStateEventArgs();
            var handler = LoadingFormatState;
            if (handler != null) handler(this, e);
            if (e.MainFormatState != null) MainFormatState = e.MainFormatState;
            DernierNiveauRafraichi = level;
        }
    }
}
