/*
 * Code-behind for a touch lookup of cash-movement categories. Once the control is loaded, it hooks
 * the host window's ContentRendered event. On the first render where a module is bound, it moves
 * the window up by a height computed from the item count and then unhooks. A category button click
 * runs the Ok command and marks the event handled.
 */
using System.Windows;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    public partial class CategorieMvtEspeceTPVLookupControl
    {
        #region Méthodes

        public CategorieMvtEspeceTPVLookupControl()
        {
            this.InitializeComponent();

            this.Loaded += CategorieMvtEspeceTPVLookupControl_Loaded;
        }

        private void CategorieMvtEspeceTPVLookupControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window win = Window.GetWindow(this.xDisplay);
            win.ContentRendered += Win_ContentRendered;
        }

        private void Win_ContentRendered(object sender, System.EventArgs e)
        {
            Window win = sender as Window;
            if (win != null)
            {
                if (this.Module != null)
                {
                    int gabBas = TouchLookupHelper.HauteurLookup(this.Module.Items.Count);

                    TouchLookupHelper.DeplacerFenetreXPixelHaut(win, gabBas);
                    // The handler is removed only once a module is present, so a render that
                    // happens before the DataContext is set leaves it attached for a later render.
                    win.ContentRendered -= Win_ContentRendered;
                }
            }
        }
        #endregion

        #region Propriétés
        public CategorieMvtEspeceTPVLookupModule Module
        {
            get { return DataContext as CategorieMvtEspeceTPVLookupModule; }
        }
        #endregion


        private void XButtonCategorie_Click(object sender, RoutedEventArgs e)
        {
            Windows.Input.UICommands.Ok.Execute(null, this);
            e.Handled = true;
        }
    }
}
