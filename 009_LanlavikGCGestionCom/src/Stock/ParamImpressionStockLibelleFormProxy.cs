// Missing from the first commit, written from its caller (part 015's advanced stock print, whose "save as" asks the label
// under which the print's settings are kept): the proxy of the window that asks for that label. No file holds the window;
// it is built here in its plainest form (a text field, OK and Cancel), modal; OK gives the label typed.
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ParamImpressionStockLibelleFormProxy
    {
        private static readonly ParamImpressionStockLibelleFormProxy _instance = new ParamImpressionStockLibelleFormProxy();

        public static ParamImpressionStockLibelleFormProxy Instance
        {
            get { return _instance; }
        }

        /// <summary>Asks the label; Ok with the label typed, Cancel (and no label) otherwise.</summary>
        public DialogResult ShowModal(out string libelle)
        {
            var saisie = new TextBox { MinWidth = 300, Margin = new Thickness(8) };
            var ok = new Button { Content = "OK", IsDefault = true, MinWidth = 80, Margin = new Thickness(4) };
            var annuler = new Button { Content = "Annuler", IsCancel = true, MinWidth = 80, Margin = new Thickness(4) };
            var boutons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            boutons.Children.Add(ok);
            boutons.Children.Add(annuler);
            var corps = new StackPanel();
            corps.Children.Add(saisie);
            corps.Children.Add(boutons);
            var fenetre = new Window
            {
                Content = corps,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = System.Windows.Application.Current != null ? System.Windows.Application.Current.MainWindow : null
            };
            ok.Click += (s, e) => fenetre.DialogResult = true;
            saisie.Focus();
            if (fenetre.ShowDialog() == true)
            {
                libelle = saisie.Text;
                return DialogResult.Ok;
            }
            libelle = null;
            return DialogResult.Cancel;
        }
    }
}
