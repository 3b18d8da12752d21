using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.Common
{
    /// <summary>Gestionnaire de la navigation vers un élément de la liste d'un module (OnNavigationChanged).</summary>
    public delegate void NavigationListeHandler<TEntity, TView>(object sender, NavigationListeEventArgs<TEntity, TView> e)
        where TEntity : class where TView : ViewBase<TEntity>;

    /// <summary>Gestionnaire de la demande de sélection d'un élément de la liste d'un module (OnNeedSelection).</summary>
    public delegate void NavigationListeSelectionHandler<TEntity, TView>(object sender, NavigationListeSelectionEventArgs<TEntity, TView> e)
        where TEntity : class where TView : ViewBase<TEntity>;
}
