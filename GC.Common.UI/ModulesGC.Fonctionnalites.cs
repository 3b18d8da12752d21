namespace Lanlavik.GC.Common
{
    /// <summary>Codes des fonctionnalités (droits) qu'un écran GC consulte, crée, modifie ou supprime ; aucun code par défaut.</summary>
    public abstract partial class UIItemModuleGC<TEntity, TView>
    {
        public virtual string CodeFonctionnaliteConsultation { get { return null; } }
        public virtual string CodeFonctionnaliteCreation { get { return null; } }
        public virtual string CodeFonctionnaliteModification { get { return null; } }
        public virtual string CodeFonctionnaliteSuppression { get { return null; } }
    }

    public abstract partial class UIListModuleGC<TEntity, TView>
    {
        public virtual string CodeFonctionnaliteConsultation { get { return null; } }
        public virtual string CodeFonctionnaliteCreation { get { return null; } }
        public virtual string CodeFonctionnaliteModification { get { return null; } }
        public virtual string CodeFonctionnaliteSuppression { get { return null; } }
    }
}
