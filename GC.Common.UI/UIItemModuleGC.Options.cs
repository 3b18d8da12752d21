// The GC entry modules with a navigation list built with module options (the bottling additions' entry, part 015:
// base(false, UIModuleBaseOptions.NotNotifyEditing)): the options go to the framework's item module, the rest is built
// as by the constructor without options.
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Common
{
    public abstract partial class UIItemModuleGC<TEntity, TView, TEntityList, TEntityListView, TModuleNavigation>
    {
        protected UIItemModuleGC(bool sauverEtatFenetre, params UIModuleOption[] options) : base(options)
        {
            SauverEtatFenetre = sauverEtatFenetre;
            ListeNavigation = new TModuleNavigation();
            UseManager(new NavigationManager(this));
        }
    }

    public abstract partial class UIItemModuleGC<TEntity, TView, TEntityList, TModuleNavigation>
    {
        protected UIItemModuleGC(bool sauverEtatFenetre, params UIModuleOption[] options) : base(sauverEtatFenetre, options) { }
    }
}
