using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Classe helper mettant en commun les méthodes liées aux petites fenêtres pour les lookups en mode TPV Touch
    /// </summary>
    public static class TouchLookupHelper
    {
        /// <summary>
        /// Déplacement de la fenêtre en haut centré, margeHaut en px
        /// </summary>
        /// <param name="win"></param>
        /// <param name="margeHaut"></param>
        public static void DeplacerFenetreXPixelHaut(Window win, double margeHaut)
        {
            win.WindowStartupLocation = WindowStartupLocation.Manual;
            int largeur = Convert.ToInt32(SystemParameters.PrimaryScreenWidth);
            // Horizontal centring uses the primary screen width and ActualWidth. ActualWidth is 0
            // before the window has been laid out, so calling this too early puts the left edge at
            // the centre of the screen.
            win.Left = (largeur / 2) - (win.ActualWidth / 2);
            win.Top = margeHaut;
        }

        /// <summary>
        /// Centre une fenetre
        /// </summary>
        /// <param name="win"></param>
        public static void CentrerFenetre(Window win)
        {            
            win.WindowStartupLocation = WindowStartupLocation.Manual;
            int largeur = Convert.ToInt32(SystemParameters.PrimaryScreenWidth);
            int hauteur = Convert.ToInt32(SystemParameters.PrimaryScreenHeight);
            win.Left = (largeur / 2) - (win.ActualWidth / 2);
            // Same primary-screen centring on both axes; it depends on ActualWidth and
            // ActualHeight being already measured.
            win.Top = (hauteur / 2) - (win.ActualHeight / 2);
        }
                

        /// <summary>
        /// Gestion des boutons haut/bas pour les preformes d'articles et les clients
        /// </summary>
        /// <param name="nbItems"></param>
        /// <param name="buttonUp"></param>
        /// <param name="buttonDown"></param>
        /// <param name="liste"></param>
        public static void GestionVisibiliteBtHautBas(int nbItems, Button buttonUp, Button buttonDown, FrameworkElement liste)
        {
            // Five rows is the most the list shows before scrolling is needed; above that the
            // up/down buttons appear.
            if (nbItems > 5)
            {
                //On affiche les boutons           
                buttonUp.Visibility = Visibility.Visible;
                buttonDown.Visibility = Visibility.Visible;
                // Rows are 69 px high, and five rows minus one pixel gives 344 px.
                liste.Height = 69 * 5 - 1;                  
            }
            else
            {
                //On ne les affiches pas
                buttonUp.Visibility = Visibility.Collapsed;
                buttonDown.Visibility = Visibility.Collapsed;
                // With zero items the list height becomes 0.
                liste.Height = (nbItems * 69);
            }          
        }

        /// <summary>
        /// Retourne la hauteur du lookup
        /// </summary>
        public static int HauteurLookup(int nbItems)
        {
            int decalageEnPixel = 0;
            int hauteurEcran = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height;
            if (nbItems > 5)
            {
                // 600 matches the fixed StackPanel height in the touch lookup. The result is half
                // of the space left on the screen, used as a top offset; on a 1080 px screen this
                // gives 240.
                decalageEnPixel = (hauteurEcran - 600) / 2;
            }
            else
            {
                //decalage global (largeur de 69 par élement + 2 pour les marges
                //Compris le bouton annuler , le cadre " Sélectionner un nouveau bouton"
                decalageEnPixel = (hauteurEcran - (nbItems * 69) - 53) / 2;
            }
            return decalageEnPixel;
        }
    }
}
