// Stand-in for the maker's data links (Lanlavik.Windows.Data.DataLink, DataLinkOperations): a link names a property path
// of the form's module (the form's DataContext), and binding it sets a WPF binding on that path.
using System;
using System.Windows;
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
    /// <summary>A link to a property path of the module that the element shows.</summary>
    public class DataLink
    {
        public DataLink(string path)
        {
            Path = path;
        }

        /// <summary>The property path, from the module.</summary>
        public string Path { get; private set; }
    }

    /// <summary>Binds an element's property to a data link.</summary>
    public static class DataLinkOperations
    {
        public static BindingExpressionBase SetBinding(DependencyObject cible, DependencyProperty propriete, DataLink lien)
        {
            if (cible == null) throw new ArgumentNullException("cible");
            if (propriete == null) throw new ArgumentNullException("propriete");
            if (lien == null) throw new ArgumentNullException("lien");
            return BindingOperations.SetBinding(cible, propriete, new Binding(lien.Path));
        }
    }
}
