/*
 * Builds a touch lookup for communes whose search bar filters the xDisplay grid by postal code or
 * name, using contains matching without autocompletion. On load it creates one SearchPlugin
 * resolved through the grid's DataContext, wraps it in a QueryControl attached to the grid, and
 * gives that control to xCommunesTPVLookup as its search part. On unload it clears the resolver,
 * detaches the grid and removes the plugins. It also hooks the host window's ContentRendered once
 * to move the window up, then unsubscribes.
 */
namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.Windows.Controls.Internal;
using Microsoft.Windows.Controls;
using Lanlavik.Data.Query;
using Lanlavik.Windows.Controls.Telerik;

/// <summary>
/// Logique d'interaction pour CommuneLookupControl.xaml
/// </summary>
public partial class CommuneLookupControl:UIFormLookupContainerBase
{
#region Constructeur
public CommuneLookupControl()
{
    this.InitializeComponent();
    // Loaded and Unloaded are paired: Loaded creates the search objects that Unloaded tears down,
    // so Unloaded relies on Loaded having run first.
    this.Loaded += new RoutedEventHandler(CommuneLookupControl_Loaded);
    this.Unloaded += new RoutedEventHandler(CommuneLookupControl_Unloaded);
}

#endregion

#region Propriétés
/// <summary>
/// Retourne le module d'interface utilisateur associé au lookup.
/// </summary>
public CommuneLookupModule Module
{
    get
    {
        // Yields null whenever the DataContext is not a CommuneLookupModule.
        return this.DataContext as CommuneLookupModule;
    }
}

#endregion

#region Evennements

private void CommuneLookupControl_Unloaded(object sender, RoutedEventArgs e)
{
    // Clearing the resolver and the grid link releases the references the search objects hold to
    // the grid and its DataContext.
    _searchPlugin.Resolver = null;
    _searchControl.AttachedDataGrid = null;
    _searchControl.DetachAllPlugins();
}

private void CommuneLookupControl_Loaded(object sender, RoutedEventArgs e)
{
    // Déplacement au dessus
    Window.GetWindow(xDisplay).ContentRendered += Win_ContentRendered;

    // Configuration de la recherche
    _plugins = new List<Lanlavik.Windows.Controls.Internal.IQueryPlugin>();
    _searchPlugin = new SearchPlugin();
    _searchPlugin.AutoCompletion = false;
    // The resolver is null when the grid's DataContext does not implement ISearchResolver.
    _searchPlugin.Resolver = xDisplay.DataContext as ISearchResolver;
    _searchPlugin.Orientation = SearchOrientation.Contains;
    // Index orders the columns, postal code at 0 and name at 1, and only the postal code column is
    // marked as the default search target.
    var col0 = new QueryColumnDescription();
    col0.Index = 0;
    col0.IsDefault = true;
    col0.CanUserChoose = false;
    col0.Path = "PostalCode";
    col0.Label = "PostalCode";
    var col1 = new QueryColumnDescription();
    col1.Index = 1;
    col1.IsDefault = false;
    col1.CanUserChoose = false;
    col1.Path = "Name";
    col1.Label = "Name";
    _searchPlugin.ColumnDescriptions.Add(col0);
    _searchPlugin.ColumnDescriptions.Add(col1);
    _plugins.Add(_searchPlugin);
    _searchControl = new QueryControl();
    _searchControl.AttachPlugins(_plugins);
    _searchControl.AttachedDataGrid = xDisplay;

    // Association au contrôle principal
    this.xCommunesTPVLookup.SearchPart = _searchControl;
}

/// <summary>
/// Positionner la fenêtre en haut.
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
private void Win_ContentRendered(object sender, EventArgs e)
{
var win = sender as Window;
if (win != null)
{
    // Placer la fenêtre en haut
    TouchLookupHelper.DeplacerFenetreXPixelHaut(win, 20);
    // Désinscrire pour ne plus le faire par la suite
    win.ContentRendered -= this.Win_ContentRendered;
}
}
#endregion
#region Window Management
/// <summary>
/// Created in the Loaded handler and released in the Unloaded handler; null before the first load.
/// </summary>
private QueryControl _searchControl;
private SearchPlugin _searchPlugin;
private List<Lanlavik.Windows.Controls.Internal.IQueryPlugin> _plugins;
#endregion
}
}
