using System;
using System.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Commands;
using Lanlavik.Windows.Resources;
using Lanlavik.Windows.Localization;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie
{
    public class ParamDocItalieArticleView : Lanlavik.Windows.Data.EntityViewBase<ParamDocItalieArticle>
    {
        #region Members

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ParamDocItalieArticle, ParamDocItalieArticleView> ParamDocItalieArticleViewInstance =
            new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ParamDocItalieArticle, ParamDocItalieArticleView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieArticle, ParamDocItalieArticleView, Nullable<ITATypeCommentaireEnum>> TypeCommentaireProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieArticle, ParamDocItalieArticleView, Nullable<ITATypeCommentaireEnum>>("TypeCommentaire");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieArticle, ParamDocItalieArticleView, Guid> ArticleIdProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieArticle, ParamDocItalieArticleView, Guid>("ArticleId");

        #endregion

        #region Public properties

        public Article ArticleCommentaireCourant
        {
            get
            {
                var businessResultArticleCommentaireCourant = new Lanlavik.Data.BusinessResult();
                var articleCommentaireCourant = new Article();
                if (ArticleId.IsNotNullOrEmpty())
                {
                    articleCommentaireCourant = this.Module
                                                  .InstanceFor<Interop.ArticleUIService>()
                                                  .DonnerElement(ArticleId, out businessResultArticleCommentaireCourant);
                }
                CheckBusinessResult(businessResultArticleCommentaireCourant);
                return articleCommentaireCourant;
            }
        }

        public String CodeCommentaire
        {
            get
            {
                if (ArticleCommentaireCourant.IsNotNull() && ArticleCommentaireCourant.Code.IsNotNullOrEmpty())
                {
                    return ArticleCommentaireCourant.Code;
                }
                return string.Empty;
            }
        }
        public String LibelleCommentaire
        {
            get
            {
                if (ArticleCommentaireCourant.IsNotNull() && ArticleCommentaireCourant.LibCourt.IsNotNullOrEmpty())
                {
                    return ArticleCommentaireCourant.LibCourt;
                }
                return string.Empty;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<ITATypeCommentaireEnum> TypeCommentaire
        {
            get
            {
                return GetValue<Nullable<ITATypeCommentaireEnum>>(TypeCommentaireProperty);
            }
            set
            {
                SetValue<Nullable<ITATypeCommentaireEnum>>(TypeCommentaireProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ArticleId
        {
            get
            {
                return GetValue<Guid>(ArticleIdProperty);
            }
            set
            {
                SetValue<Guid>(ArticleIdProperty, value);
            }
        }

        #endregion
    }
}
