#region Usages

using System;
using System.Windows.Markup;
using System.Windows;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using System.Linq;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

#endregion

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup
{
    /// <summary>
    /// Vue d'une propriété article d'un connecteur.
    /// </summary>
    public class ProprieteArticleConnecteurUIView : EntityViewBase<ProprieteArticleConnecteurUI>
    {
        #region Propriété(s)

        /// <summary>
        /// Propriétés article.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ProprieteArticleConnecteurEnum ProprieteArticle
        {
            get { return GetValue(ProprieteArticleProperty); }
            set { SetValue(ProprieteArticleProperty, value); }
        }

        /// <summary>
        /// Libellé d'une propriété article.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleProprieteArticle
        {
            get { return GetValue(LibelleProprieteArticleProperty); }
            set { SetValue(LibelleProprieteArticleProperty, value); }
        }

        #endregion

        #region Propriétés des descriptions

        /// <summary>
        ///Instance de l'entité liée à la vue.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<
            ProprieteArticleConnecteurUI,
            ProprieteArticleConnecteurUIView> ProprieteArticleConnecteurUIViewInstance =
        new EntityInstanceProperty<
            ProprieteArticleConnecteurUI,
            ProprieteArticleConnecteurUIView>();

        /// <summary>
        /// Description de la propriété: ProprieteArticle.
        /// </summary>
        /// <seealso cref="ProprieteArticle"/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<
            ProprieteArticleConnecteurUI,
            ProprieteArticleConnecteurUIView, ProprieteArticleConnecteurEnum> ProprieteArticleProperty =
        new EntityValueProperty<
            ProprieteArticleConnecteurUI,
            ProprieteArticleConnecteurUIView, ProprieteArticleConnecteurEnum>("ProprieteArticle");

        /// <summary>
        /// Description de la propriété: LibelleProprieteArticle.
        /// </summary>
        /// <seealso cref="LibelleProprieteArticle"/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<
            ProprieteArticleConnecteurUI,
            ProprieteArticleConnecteurUIView, string> LibelleProprieteArticleProperty =
        new EntityValueProperty<
            ProprieteArticleConnecteurUI,
            ProprieteArticleConnecteurUIView, string>("LibelleProprieteArticle");

        #endregion
    }
}
