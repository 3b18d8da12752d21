using System;
using System.Windows.Input;
using Lanlavik.Windows;

namespace Lanlavik.GC.Common.Lookup
{
    public abstract partial class CodeLibelleLookupModule<TSelf, TEntity, TKey, TUIService>
    {
        /// <summary>Opens the table's entry screen from the list (the modules bind it in their NeedCommandBindings).</summary>
        public static readonly RoutedCommand OuvrirSaisieCommand = new RoutedCommand("OuvrirSaisie", typeof(TSelf));

        /// <summary>Opens the entry screen the module names, then reads the table again so that the list shows what was entered.</summary>
        protected void OuvrirSaisie(object sender, ExecutedRoutedEventArgs e)
        {
            var proxy = (UIFormProxyBase)Activator.CreateInstance(GetUIFormProxyType());
            proxy.ShowDialog();
            GetUIService.InvaliderListe();
            LoadItems();
        }
    }
}
