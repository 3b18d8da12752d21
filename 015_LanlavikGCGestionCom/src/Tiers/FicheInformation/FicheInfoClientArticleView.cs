namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    using System;

    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Cette classe est le composant View associé au composant Data <see cref="FicheInfoClientArticle"/>
    /// </summary>
    public class FicheInfoClientArticleView : Lanlavik.Windows.Data.EntityViewBase<FicheInfoClientArticle>
    {
        #region GeneratedProperties
        /// <summary>
        /// Instance de <see cref="FicheInfoClientArticleView"/> décrite grâce à la propriété de dépendance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<FicheInfoClientArticle, FicheInfoClientArticleView> FicheInfoClientArticleViewInstance =
             new EntityInstanceProperty<FicheInfoClientArticle, FicheInfoClientArticleView>();

        /// <summary>
        /// Obtient ou définit <see cref="FicheInfoClientArticle.ChiffreAffaireHT"/>
        /// <para>Cette propriété supporte l'assignation!</para>  Cet élément est initialisé à null.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientArticle, FicheInfoClientArticleView, Nullable<double>> ChiffreAffaireHTProperty =
            new EntityValueProperty<FicheInfoClientArticle, FicheInfoClientArticleView, Nullable<double>>(nameof(ChiffreAffaireHT));

        /// <summary>
        /// Obtient ou définit <see cref="FicheInfoClientArticle.CodeArticle"/>
        /// <para>Cette propriété supporte l'assignation!</para>  Cet élément est initialisé à null.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientArticle, FicheInfoClientArticleView, string> CodeArticleProperty =
            new EntityValueProperty<FicheInfoClientArticle, FicheInfoClientArticleView, string>(nameof(CodeArticle));

        /// <summary>
        /// Obtient ou définit <see cref="FicheInfoClientArticle.Id"/>
        /// <para>Cette propriété supporte l'assignation!</para>  Cet élément est initialisé à null.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientArticle, FicheInfoClientArticleView, Guid> IdProperty =
            new EntityValueProperty<FicheInfoClientArticle, FicheInfoClientArticleView, Guid>(nameof(Id));

        /// <summary>
        /// Obtient ou définit <see cref="FicheInfoClientArticle.LibelleCourt"/>
        /// <para>Cette propriété supporte l'assignation!</para>  Cet élément est initialisé à null.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientArticle, FicheInfoClientArticleView, string> LibelleCourtProperty =
            new EntityValueProperty<FicheInfoClientArticle, FicheInfoClientArticleView, string>(nameof(LibelleCourt));

        /// <summary>
        /// Obtient ou définit <see cref="FicheInfoClientArticle.QuantiteVendu"/>
        /// <para>Cette propriété supporte l'assignation!</para>  Cet élément est initialisé à null.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientArticle, FicheInfoClientArticleView, Nullable<int>> QuantiteVenduProperty =
            new EntityValueProperty<FicheInfoClientArticle, FicheInfoClientArticleView, Nullable<int>>(nameof(QuantiteVendu));

        /// <summary>
        /// Obtient ou définit <see cref="FicheInfoClientArticle.UniteStockage"/>
        /// <para>Cette propriété supporte l'assignation!</para>  Cet élément est initialisé à null.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientArticle, FicheInfoClientArticleView, string> UniteStockageProperty =
            new EntityValueProperty<FicheInfoClientArticle, FicheInfoClientArticleView, string>(nameof(UniteStockage));

        /// <summary>
        /// Obtient ou définit <see cref="FicheInfoClientArticle.ChiffreAffaireHT"/>
        /// <para>Cette propriété supporte l'assignation!</para>  Cet élément est initialisé à null.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> ChiffreAffaireHT
        {
            get
            {
                return this.GetValue(ChiffreAffaireHTProperty);
            }
            set
            {
                this.SetValue(ChiffreAffaireHTProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit <see cref="FicheInfoClientArticle.CodeArticle"/>
        /// <para>Cette propriété supporte l'assignation!</para>  Cet élément est initialisé à null.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeArticle
        {
            get
            {
                return this.GetValue(CodeArticleProperty);
            }
            set
            {
                this.SetValue(CodeArticleProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit <see cref="FicheInfoClientArticle.Id"/>
        /// <para>Cette propriété supporte l'assignation!</para>  Cet élément est initialisé à null.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get
            {
                return this.GetValue(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit <see cref="FicheInfoClientArticle.LibelleCourt"/>
        /// <para>Cette propriété supporte l'assignation!</para>  Cet élément est initialisé à null.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleCourt
        {
            get
            {
                return this.GetValue(LibelleCourtProperty);
            }
            set
            {
                this.SetValue(LibelleCourtProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit <see cref="FicheInfoClientArticle.QuantiteVendu"/>
        /// <para>Cette propriété supporte l'assignation!</para>  Cet élément est initialisé à null.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<int> QuantiteVendu
        {
            get
            {
                return this.GetValue(QuantiteVenduProperty);
            }
            set
            {
                this.SetValue(QuantiteVenduProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit <see cref="FicheInfoClientArticle.UniteStockage"/>
        /// <para>Cette propriété supporte l'assignation!</para>  Cet élément est initialisé à null.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteStockage
        {
            get
            {
                return this.GetValue(UniteStockageProperty);
            }
            set
            {
                this.SetValue(UniteStockageProperty, value);
            }
        }

        #endregion
    }
}
