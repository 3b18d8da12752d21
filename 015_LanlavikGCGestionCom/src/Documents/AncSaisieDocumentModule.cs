using System.Windows;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.Services;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    ///  Abstraction portant les fonctionnalités communes aux modules de saisie d'articles.
    /// </summary>
    /// <typeparam name="TEntity">Entité dont elle hérite</typeparam>
    /// <typeparam name="TEntityView">La vue correspondante</typeparam>
    public abstract class AncSaisieDocumentModule<TEntity, TEntityView> : UIItemModule<TEntity, TEntityView>
        where TEntity : DocumentUI
        where TEntityView : ViewBase<TEntity>
    {
        /// <summary>
        /// The module options are passed through to the base module unchanged; this type adds no
        /// state of its own.
        /// </summary>
        public AncSaisieDocumentModule(params UIModuleOption[] moduleOptions) : base(moduleOptions)
        {
        }
    }
}
