// GC's own window (GC.Common.UI), missing from the first commit, written from its caller (RapportErreurFormProxy, opened
// by part 015's connector reception summary): an import report shown modal, one block a file (its label and status, the
// errors of the whole file, then the errors of each line by line number), with a button that closes it.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.Common
{
    public class RapportErreurForm : Window
    {
        public RapportErreurForm(ParamMessageRapportErreurUI rapport, DialogHostButton boutons)
        {
            Width = 640;
            Height = 480;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            var messages = new StackPanel { Margin = new Thickness(12) };
            if (rapport != null && rapport.ListeMessagesErreurs != null)
            {
                foreach (MessageRapportErreurUI message in rapport.ListeMessagesErreurs)
                {
                    messages.Children.Add(new TextBlock { Text = message.Libelle + " (" + message.StatutImport + ")", FontWeight = FontWeights.Bold, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 8, 0, 2) });
                    foreach (string erreur in message.ErreursFichier)
                        messages.Children.Add(new TextBlock { Text = erreur, TextWrapping = TextWrapping.Wrap });
                    foreach (var ligne in message.ErreursLigne.OrderBy(l => l.Key))
                        foreach (string erreur in ligne.Value)
                            messages.Children.Add(new TextBlock { Text = ligne.Key + " : " + erreur, TextWrapping = TextWrapping.Wrap });
                }
            }
            var fermer = new Button { Content = "OK", IsDefault = true, IsCancel = true, MinWidth = 75, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(12) };
            fermer.Click += (s, e) => Close();
            var contenu = new DockPanel();
            DockPanel.SetDock(fermer, Dock.Bottom);
            contenu.Children.Add(fermer);
            contenu.Children.Add(new ScrollViewer { Content = messages, VerticalScrollBarVisibility = ScrollBarVisibility.Auto });
            Content = contenu;
        }
    }
}
