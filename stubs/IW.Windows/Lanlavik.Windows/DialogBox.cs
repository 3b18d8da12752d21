// Stands in for the maker's WPF message boxes (Lanlavik.Windows.DialogBox): a message given as a resource
// name or as a text (a name that no resource holds is shown as it is), formatted with the arguments given,
// shown in a WPF MessageBox with the buttons asked for; the user's answer is given back. The non-WPF
// parts' copy (stubs/Lanlavik.Framework/Part001) is internal to them, so that this one is the class the
// WPF parts see.
using System.Globalization;
using System.Windows;

namespace Lanlavik.Windows
{
    public static partial class DialogBox
    {
        private static MessageBoxResult Show(string message, object[] args, MessageBoxButton button, MessageBoxImage image, MessageBoxResult defaultResult)
        {
            var text = ApplicationResources.Instance.GetString(message ?? string.Empty);
            if (args != null && args.Length > 0)
            {
                text = string.Format(CultureInfo.CurrentCulture, text, args);
            }
            return MessageBox.Show(text, string.Empty, button, image, defaultResult);
        }

        public static MessageBoxResult ShowMessage(string message, MessageBoxButton button, params object[] args)
        {
            return Show(message, args, button, MessageBoxImage.None, MessageBoxResult.None);
        }

        public static MessageBoxResult ShowMessage(string message)
        {
            return Show(message, null, MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None);
        }

        public static MessageBoxResult ShowInformation(string message, params object[] args)
        {
            return Show(message, args, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.None);
        }

        public static MessageBoxResult Warning(string message, params object[] args)
        {
            return Show(message, args, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.None);
        }

        public static MessageBoxResult Warning(string message, MessageBoxButton button)
        {
            return Show(message, null, button, MessageBoxImage.Warning, MessageBoxResult.None);
        }

        public static MessageBoxResult Warning(string message, MessageBoxButton button, MessageBoxResult defaultResult)
        {
            return Show(message, null, button, MessageBoxImage.Warning, defaultResult);
        }

        public static MessageBoxResult Error(string message, params object[] args)
        {
            return Show(message, args, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None);
        }

        public static MessageBoxResult ShowCriticalError(string message)
        {
            return Show(message, null, MessageBoxButton.OK, MessageBoxImage.Stop, MessageBoxResult.None);
        }

        /// <summary>Asks the user to confirm: OK or Cancel.</summary>
        public static MessageBoxResult Confirm(string message, params object[] args)
        {
            return Show(message, args, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel);
        }

        /// <summary>Asks before a deletion: Yes or No, No by default.</summary>
        public static MessageBoxResult ShowDeletingWarning(string message)
        {
            return Show(message, null, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No);
        }

        public static MessageBoxResult ShowDeletingWarning()
        {
            return ShowDeletingWarning("Confirmez-vous la suppression ?");
        }

        /// <summary>Asks whether the pending changes are saved (Yes), dropped (No) or kept in edition (Cancel).</summary>
        public static MessageBoxResult ShowApplyUpdates()
        {
            return Show("Voulez-vous enregistrer les modifications ?", null, MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);
        }

        public static MessageBoxResult ShowSaved()
        {
            return Show("Enregistrement effectué.", null, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.None);
        }
    }
}
