namespace Lanlavik.GC.Common
{
    // The function codes (rights) of a GC item screen, one per action; a screen overrides those it guards (empty: not guarded).
    public abstract partial class UIItemModuleGC<TEntity, TView>
    {
        public virtual string CodeFonctionnaliteConsultation { get { return string.Empty; } }

        public virtual string CodeFonctionnaliteCreation { get { return string.Empty; } }

        public virtual string CodeFonctionnaliteModification { get { return string.Empty; } }

        public virtual string CodeFonctionnaliteSuppression { get { return string.Empty; } }
    }
}
