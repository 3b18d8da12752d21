// Stands in for the maker's message box with buttons of the caller's own (Lanlavik.Windows.DialogBox.ShowMessage
// with DialogButtonDescription items): a WPF window shows the message and the buttons; the button clicked
// gives the result of the same name (Button1 -> DialogResult.Button1) and its WindowDialogResult closes the window.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Host;

namespace Lanlavik.Windows.Host
{
    public partial class DialogButtonDescription
    {
        /// <summary>Which button of the dialog this is.</summary>
        public DialogHostFlags Button { get; set; }

        /// <summary>Result given to the window when the button is clicked.</summary>
        public bool? WindowDialogResult { get; set; }
    }
}

namespace Lanlavik.Windows
{
    public static partial class DialogBox
    {
        public static DialogResult ShowMessage(string message, IEnumerable<DialogButtonDescription> buttons)
        {
            var resultat = DialogResult.None;
            var boutons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            var fenetre = new Window
            {
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Content = new StackPanel { Children = { new TextBlock { Text = ApplicationResources.Instance.GetString(message ?? string.Empty), Margin = new Thickness(10) }, boutons } },
            };
            foreach (var bouton in buttons)
            {
                var description = bouton;
                description.Margin = new Thickness(5);
                description.Click += (s, e) =>
                {
                    DialogResult r;
                    resultat = Enum.TryParse(description.Button.ToString(), out r) ? r : DialogResult.None;
                    fenetre.DialogResult = description.WindowDialogResult ?? true;
                };
                boutons.Children.Add(description);
            }
            fenetre.ShowDialog();
            return resultat;
        }
    }
}
