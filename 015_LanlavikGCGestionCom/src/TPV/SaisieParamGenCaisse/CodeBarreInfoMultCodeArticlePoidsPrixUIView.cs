#region Using Directives
using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Proxy;
using Lanlavik.Windows.Input;
using Lanlavik.Windows;
using Lanlavik.Windows.UIFormProxy;
using System.Globalization;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Balance;
#endregion
namespace Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse
{
    public class CodeBarreInfoMultCodeArticlePoidsPrixUIView : EntityViewBase<CodeBarreInfoMultCodeArticlePoidsPrixUI>
    {
        #region Propriétés de description
        public static readonly ViewBase<CodeBarreInfoMultCodeArticlePoidsPrixUI>.ViewCommandProperty<CodeBarreInfoMultCodeArticlePoidsPrixUIView> ApercuCodeBarreInfoMultCommandProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView> CodeBarreInfoMultCodeArticlePoidsPrixUIViewInstance;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, int?> CodeArticleAProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, int?> CodeArticleDeProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, string> CodeDevisePrixProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, Guid?> DescriptionCodeArticleIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, Guid?> DescriptionPoidsIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, Guid?> DescriptionPrixIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, bool?> EstImportNormeProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, Guid> IdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, int?> LongueurCodeBarreProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, int?> PoidsAProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, int?> PoidsDeProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, string> PrefixeProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, int?> PrixAProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, int?> PrixDeProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, Guid> SiteIdProperty;
        #endregion
        #region Constructeurs
        static CodeBarreInfoMultCodeArticlePoidsPrixUIView()
        {
            ApercuCodeBarreInfoMultCommandProperty = new ViewBase<CodeBarreInfoMultCodeArticlePoidsPrixUI>.ViewCommandProperty<CodeBarreInfoMultCodeArticlePoidsPrixUIView>("ApercuCodeBarreInfoMultCommand", new EventHandler<ViewCommandExecutedEventArgs<CodeBarreInfoMultCodeArticlePoidsPrixUIView>>(ApercuCodeBarreInfoMultCommandProperty_Execute), new IExtendedInputGesture[0]);
            CodeBarreInfoMultCodeArticlePoidsPrixUIViewInstance = new EntityInstanceProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView>();
            CodeArticleAProperty = new EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, int?>("CodeArticleA");
            CodeArticleDeProperty = new EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, int?>("CodeArticleDe");
            CodeDevisePrixProperty = new EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, string>("CodeDevisePrix");
            DescriptionCodeArticleIdProperty = new EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, Guid?>("DescriptionCodeArticleId");
            DescriptionPoidsIdProperty = new EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, Guid?>("DescriptionPoidsId");
            DescriptionPrixIdProperty = new EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, Guid?>("DescriptionPrixId");
            EstImportNormeProperty = new EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, bool?>("EstImportNorme");
            IdProperty = new EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, Guid>("Id");
            LongueurCodeBarreProperty = new EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, int?>("LongueurCodeBarre");
            PoidsAProperty = new EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, int?>("PoidsA");
            PoidsDeProperty = new EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, int?>("PoidsDe");
            PrefixeProperty = new EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, string>("Prefixe");
            PrixAProperty = new EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, int?>("PrixA");
            PrixDeProperty = new EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, int?>("PrixDe");
            SiteIdProperty = new EntityValueProperty<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView, Guid>("SiteId");
            LongueurCodeBarreProperty.MinValue = 1;
            LongueurCodeBarreProperty.MaxValue = 128;
            LongueurCodeBarreProperty.MaxLength = 3;
            CodeArticleDeProperty.MinValue = 1;
            CodeArticleDeProperty.MaxValue = 128;
            CodeArticleDeProperty.MaxLength = 3;
            CodeArticleAProperty.MinValue = 1;
            CodeArticleAProperty.MaxValue = 128;
            CodeArticleAProperty.MaxLength = 3;
            PrixDeProperty.MinValue = 1;
            PrixDeProperty.MaxValue = 128;
            PrixDeProperty.MaxLength = 3;
            PrixAProperty.MinValue = 1;
            PrixAProperty.MaxValue = 128;
            PrixAProperty.MaxLength = 3;
            PoidsDeProperty.MinValue = 1;
            PoidsDeProperty.MaxValue = 128;
            PoidsDeProperty.MaxLength = 3;
            PoidsAProperty.MinValue = 1;
            PoidsAProperty.MaxValue = 128;
            PoidsAProperty.MaxLength = 3;
        }
        public CodeBarreInfoMultCodeArticlePoidsPrixUIView()
        {
            CodeBarreInfoMultCodeArticlePoidsPrixUIViewInstance.Validating += CodeBarreInfoMultCodeArticlePoidsPrixUIViewInstance_Validating;
            CodeBarreInfoMultCodeArticlePoidsPrixUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView>>(this.CodeBarreInfoMultCodeArticlePoidsPrixUIViewInstance_SetDefaultValues);
        }
        private void CodeBarreInfoMultCodeArticlePoidsPrixUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView> e)
        {
            CodeBarreInfoMultCodeArticlePoidsPrixUIRules.Initialiser(e.NewEntity);
            var deviseService = Module.InstanceFor<DeviseUIService>(DeviseUIService.DefaultDescription);
            BusinessResult resultat;
            Devise deviseCourante = deviseService.DonnerDeviseCourante(out resultat);
            CheckBusinessResult(resultat);
            if (resultat.IsSuccess)
            {
                if(deviseCourante!= null)
                {
                    e.NewEntity.CodeDevisePrix = deviseCourante.Code;
                }
            }
        }
        void CodeBarreInfoMultCodeArticlePoidsPrixUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<CodeBarreInfoMultCodeArticlePoidsPrixUI, CodeBarreInfoMultCodeArticlePoidsPrixUIView> e)
        {
            CodeBarreInfoMultCodeArticlePoidsPrixUIRules.Controler(e.EntityView.UpdatingEntity, TPVCst.LongueurMaxSaisieBloquant, e.BusinessResult);
        }
        #endregion
        #region Expressions de proprieté
        [Lanlavik.Data.DependOn("EstImportNorme")]
        public string CocheEstImportNorme
        {
            get
            {
                if (this.EstImportNorme.HasValue)
                {
                    return RenvoyerIconeCoche(this.EstImportNorme.Value);
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        private static string RenvoyerIconeCoche(bool etat)
        {
            if (etat)
            {
                return "IconeCoche";
            }

            return string.Empty;
        }
        [Lanlavik.Data.DependOn("EstImportNorme")]
        public RightType AccesLigneRightType
        {
            get
            {
                if (this.EstImportNorme.HasValue)
                {
                    if (this.EstImportNorme.Value)
                    {
                        return RightType.Consult;
                    }
                }
                return RightType.Update;
            }
        }
        #endregion
        #region Commandes
        public ViewCommand ApercuCodeBarreInfoMultCommand { get { return GetValue(ApercuCodeBarreInfoMultCommandProperty); } }
        private static void ApercuCodeBarreInfoMultCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CodeBarreInfoMultCodeArticlePoidsPrixUIView> e)
        {
            if (e.EntityView.Validate(CultureInfo.CurrentUICulture))
            {
                // affichage de l'illustration des codes barres
                CodeBarreInfoMultDescription codeBarreInfoMultDescription =
                    CodeBarreInfoMultCodeArticlePoidsPrixUITransformation.CodeBarreInfoMultCodeArticlePoidsPrixUIVersCodeBarreInfoMultDescription(e.EntityView.UpdatingEntity);
                if (!codeBarreInfoMultDescription.ElementsDescription.IsNullOrEmpty())
                {
                    ParamIllustrationCodeBarresUI paramIllustrationCodeBarresUI = new ParamIllustrationCodeBarresUI();
                    paramIllustrationCodeBarresUI.SiteId = e.EntityView.SiteId;
                    paramIllustrationCodeBarresUI.CodeBarreInfoMultDescription = codeBarreInfoMultDescription;
                    UIFormProxy<SaisieIllustrationCodeBarresFormProxy>.Instance.ShowDialog(paramIllustrationCodeBarresUI);
                }
                else
                {
                    Lanlavik.Windows.DialogBox.ShowMessage(
                        Lanlavik.ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieParamGenCaisseForm.ExempleNonDisponible"),
                        MessageBoxButton.OK);
                }
            }
        }
        #endregion
        #region Propriétés
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? CodeArticleA
        {
            get { return GetValue(CodeArticleAProperty); }
            set { SetValue(CodeArticleAProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? CodeArticleDe
        {
            get { return GetValue(CodeArticleDeProperty); }
            set { SetValue(CodeArticleDeProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeDevisePrix
        {
            get { return GetValue(CodeDevisePrixProperty); }
            set { SetValue(CodeDevisePrixProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? DescriptionCodeArticleId
        {
            get { return GetValue(DescriptionCodeArticleIdProperty); }
            set { SetValue(DescriptionCodeArticleIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? DescriptionPoidsId
        {
            get { return GetValue(DescriptionPoidsIdProperty); }
            set { SetValue(DescriptionPoidsIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? DescriptionPrixId
        {
            get { return GetValue(DescriptionPrixIdProperty); }
            set { SetValue(DescriptionPrixIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstImportNorme
        {
            get { return GetValue(EstImportNormeProperty); }
            set { SetValue(EstImportNormeProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? LongueurCodeBarre
        {
            get { return GetValue(LongueurCodeBarreProperty); }
            set { SetValue(LongueurCodeBarreProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? PoidsA
        {
            get { return GetValue(PoidsAProperty); }
            set { SetValue(PoidsAProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? PoidsDe
        {
            get { return GetValue(PoidsDeProperty); }
            set { SetValue(PoidsDeProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Prefixe
        {
            get { return GetValue(PrefixeProperty); }
            set { SetValue(PrefixeProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? PrixA
        {
            get { return GetValue(PrixAProperty); }
            set { SetValue(PrixAProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? PrixDe
        {
            get { return GetValue(PrixDeProperty); }
            set { SetValue(PrixDeProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SiteId
        {
            get { return GetValue(SiteIdProperty); }
            set { SetValue(SiteIdProperty, value); }
        }
        #endregion
    }
}
