// Stands in for the maker's lookup container's window settings (UIFormLookupContainerBase.Mode, ResizeMode): how the
// lookup's screen is shown, and how the window holding it may be resized (set on that window when the screen is loaded).
using System.Windows;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Windows.Controls
{
    public partial class UIFormLookupContainerBase
    {
        /// <summary>How the lookup's screen is shown.</summary>
        protected virtual LookupUIMode Mode
        {
            get { return LookupUIMode.Modal; }
        }

        /// <summary>How the window holding the lookup's screen may be resized (a window's own default).</summary>
        protected virtual ResizeMode ResizeMode
        {
            get { return ResizeMode.CanResize; }
        }

        /// <summary>The window holding the screen gets the container's resize mode.</summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);
            Window fenetre = Window.GetWindow(this);
            if (fenetre != null) fenetre.ResizeMode = ResizeMode;
        }
    }
}
