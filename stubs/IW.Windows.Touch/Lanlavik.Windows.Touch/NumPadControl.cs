// Stands in for the touch assembly's numeric keypad (Lanlavik.Windows.Touch.NumPadControl): a grid of buttons 0-9,
// the decimal separator and erase, which types into the text box that has the keyboard focus.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Lanlavik.Windows.Touch
{
    public class NumPadControl : UserControl
    {
        private static readonly string[] Touches = { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0", ",", "<" };

        public NumPadControl()
        {
            var grille = new UniformGrid { Columns = 3 };
            foreach (var touche in Touches)
            {
                var bouton = new Button { Content = touche, Focusable = false, Tag = touche };
                bouton.Click += Bouton_Click;
                grille.Children.Add(bouton);
            }
            Content = grille;
        }

        private static void Bouton_Click(object sender, RoutedEventArgs e)
        {
            var texte = Keyboard.FocusedElement as TextBox;
            if (texte == null) return;
            var touche = (string)((Button)sender).Tag;
            if (touche == "<")
            {
                if (texte.SelectionLength > 0) texte.SelectedText = string.Empty;
                else if (texte.CaretIndex > 0)
                {
                    int position = texte.CaretIndex - 1;
                    texte.Text = texte.Text.Remove(position, 1);
                    texte.CaretIndex = position;
                }
                return;
            }
            texte.SelectedText = touche;
            texte.CaretIndex += touche.Length;
            texte.SelectionLength = 0;
        }
    }
}
