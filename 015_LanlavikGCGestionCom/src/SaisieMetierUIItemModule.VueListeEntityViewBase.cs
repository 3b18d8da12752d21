using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Classe commune de SaisieMetierUIItemModule<T0,T1,T2,T3,T4> permettant d'implémenter
    /// la fonctionnalité d'impression / export commune à plusieurs modules d'élément
    /// dérivant de SaisieMetierUIItemModule.
    /// </summary>
    /// <remarks>
    /// Variante dont la vue de la liste est une EntityViewBase de l'entité de liste.
    /// </remarks>
    public abstract class SaisieMetierUIItemModule<TEntity, TEntityView, TEntityList, TModuleNavigation>
        : SaisieMetierUIItemModule<TEntity, TEntityView, TEntityList, Windows.Data.EntityViewBase<TEntityList>, TModuleNavigation>
        where TEntity : class
        where TEntityView : Lanlavik.Windows.Data.Internal.ViewBase<TEntity>
        where TEntityList : class
        where TModuleNavigation : NavigationListeModule<TEntityList, Windows.Data.EntityViewBase<TEntityList>>, new()
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieMetierUIItemModule()
            : base()
        { }

        /// <summary>
        /// Constructeur avec choix de la sauvegarde de l'état de la fenêtre
        /// </summary>
        /// <param name="sauverEtatFenetre">vrai pour sauver l'état de la fenêtre</param>
        public SaisieMetierUIItemModule(bool sauverEtatFenetre)
            : base(sauverEtatFenetre)
        { }

        #endregion Constructeur
    }
}
