using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Touch;
using Lanlavik.GC.Common.Lookups;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    /// <summary>
    /// Description du produit par langue.
    /// </summary>
    public partial class LangueProduitDescription : UISmallLookupTouchControlBase
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public LangueProduitDescription()
        {
            this.InitializeComponent();
            this.Unloaded += LangueProduitDescription_Unloaded;
            this.Loaded += LangueProduitDescription_Loaded;

        }
        /// <summary>
        /// Déplace la fenêtre à X pixel vers le haut la fois d'après.
        /// </summary>
        private void LangueProduitDescription_Loaded(object sender, RoutedEventArgs e)
        {
            // The window only exists once the control is loaded, so the handler is attached here
            // rather than in the constructor.
            Window.GetWindow(this.xDisplay).ContentRendered += Win_ContentRendered;
        }


        /// <summary>
        /// Déplace la fenêtre à X pixel vers le haut la première fois.
        /// </summary>
        private void Win_ContentRendered(object sender, EventArgs e)
        {

            Window win = sender as Window;
            if (win != null && Module != null)
            {
                // The shift upward depends on the number of language rows, so it can only be
                // computed once the module items are rendered.
                int nblignes = Module.Items.Count;
                TouchLookupHelper.DeplacerFenetreXPixelHaut(win, TouchLookupHelper.HauteurLookup(nblignes));

                // Detached after the first successful move so later renders do not push the window
                // up again; if the module is not yet set, the handler stays and retries on the
                // next render.
                win.ContentRendered -= Win_ContentRendered;
            }
        }

        private void LangueProduitDescription_Unloaded(object sender, RoutedEventArgs e)
        {
            // The on-screen keyboard is minimized whenever the list closes.
            VisualKeyBoardHelper.Minimize();
        }

        /// <summary>
        /// Module sous-jacent.
        /// </summary>
        public LangueProduitDescriptionLookupModule Module
        {
            get
            {
                return DataContext as LangueProduitDescriptionLookupModule;
            }
        }

        private void ExtendedButton_Click(object sender, RoutedEventArgs e)
        {
            // Choosing a language button confirms the selection straight away, with no separate OK
            // step.
            UICommands.Ok.Execute(null, this);
            e.Handled = true;
        }
       
    }
}
