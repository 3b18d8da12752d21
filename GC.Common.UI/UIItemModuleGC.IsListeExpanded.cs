// GC's own module base (GC.Common.UI), missing from the first commit, written from its callers (the movement-title and
// third-party-family screens' code-behinds): whether the screen's navigation list is unfolded.
namespace Lanlavik.GC.Common
{
    public abstract partial class UIItemModuleGC<TEntity, TView, TEntityList, TEntityListView, TModuleNavigation>
    {
        private bool _isListeExpanded;

        /// <summary>Vrai quand la liste de navigation de l'écran est dépliée.</summary>
        public bool IsListeExpanded
        {
            get { return _isListeExpanded; }
            set
            {
                if (_isListeExpanded != value)
                {
                    _isListeExpanded = value;
                    OnPropertyChanged("IsListeExpanded");
                }
            }
        }
    }
}
