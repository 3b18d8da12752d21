using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using Lanlavik.Common;
using Lanlavik.Common.Calculation;
using Lanlavik.Common.ExternalEntities;
using Lanlavik.Common.Lookup;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using GC = Lanlavik.GC.GestionCom.Client.Proxy;
using Lanlavik.GC.Common;
using GDSD.UI;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.GestionCom.GDSD;
using Lanlavik.GC.GestionCom.GestionComCst;
using Lanlavik.GC.Common.UIEntities.Command;
using Lanlavik.Windows.Reporting;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Forms;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.UI;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Rules.GRC;
using Lanlavik.GC.GestionCom.Client.GRC;
using Lanlavik.GC.GestionCom.Client.GDSD;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.GRC.UIEntities;

namespace Lanlavik.GC.GestionCom.GRC.Views
{
    #region CourrierMailingUIView
    public class CourrierMailingUIView : EntityViewBase<CourrierMailingUI>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityInstanceProperty<CourrierMailingUI, CourrierMailingUIView> CourrierMailingUIViewInstance = new EntityInstanceProperty<CourrierMailingUI, CourrierMailingUIView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityReferenceProperty<CourrierMailingUI, CourrierMailingUIView, CourrierMailing, CourrierMailingView> CourrierMailingProperty = new EntityReferenceProperty<CourrierMailingUI, CourrierMailingUIView, CourrierMailing, CourrierMailingView>("CourrierMailing");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityListProperty<CourrierMailingUI, CourrierMailingUIView, InformationsCourrierUI, InformationsCourrierUIView> ListeDocumentProperty = new EntityListProperty<CourrierMailingUI, CourrierMailingUIView, InformationsCourrierUI, InformationsCourrierUIView>("ListeDocument");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public CourrierMailingView CourrierMailing
        {
            get
            {
                return GetValue<CourrierMailingView>(CourrierMailingProperty);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<InformationsCourrierUIView> ListeDocument
        {
            get
            {
                return GetValue<ListView<InformationsCourrierUIView>>(ListeDocumentProperty);
            }
        }
    }

    #endregion //CourrierMailingUIView

    public class InformationsCourrierUIView : EntityViewBase<InformationsCourrierUI>
    {
        #region Accesseur

        /// <summary>
        /// Droit d'édition du courrier, désactivé pour une génération d'état ou un export
        /// </summary>
        [Data.DependOn(new string[] { "TypeCourrier" })]
        public Rights.RightType EditionCourrierRightType
        {
            get
            {
                if (this.TypeCourrier == TypeCourrierEnum.GenerationEtat)
                {
                    return Rights.RightType.Disabled;
                }
                else if (this.TypeCourrier == TypeCourrierEnum.Export)
                {
                    return Rights.RightType.Disabled;
                }
                return Rights.RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Concerne la forme document que l'on a choisi
        /// </summary>
        public string FormEtiquetteEnveloppe
        {
            get { return GetValue(FormEtiquetteEnveloppeProperty); }
            set { SetValue(FormEtiquetteEnveloppeProperty, value); }
        }

        /// <summary>
        /// Concerne la date utilisation dans la liste des documents qui est en lecture seule car mise à jour lors de la consultation d'un document
        /// </summary>
        public Rights.RightType DateUtilisationRightType
        {
            get
            {
                if (this.TypeCourrier == TypeCourrierEnum.Export)
                {
                    return Rights.RightType.Disabled;
                }
                else if (this.TypeCourrier == TypeCourrierEnum.GenerationEtat)
                {
                    return Rights.RightType.Disabled;
                }
                return Rights.RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Texte d'en-tête de documents
        /// </summary>
        public string Informations
        {
            get
            {
                if (this.TypeCourrier == TypeCourrierEnum.GenerationEtat)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.InformationsGenerateurDEtat");
                }
                else if (this.TypeCourrier == TypeCourrierEnum.Export)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.InformationsExport");
                }
                return string.Empty;
            }
        }

        #endregion //Accesseur

        #region Evenements

        /// <summary>
        /// Evenement qui cache la liste des documents qui n'ont pas le même type que celui qui est passé en paramètre
        /// </summary>
        void FormeDocumentView_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e)
        {
            if (this.TypeCourrier == TypeCourrierEnum.GenerationEtat)
            {
                e.Params.FormType = GestionComCst.CourrierMailing.TypeFormeImpression;
            }
        }
        #endregion //Evenements

        public InformationsCourrierUIView()
        {
            UILookupModuleBase<FormImpressionLookupModule, FormImpression, EntityViewBase<FormImpression>, string, FormImpressionLookupFilter, EntityViewBase<FormImpressionLookupFilter>>.LookupEvents[FormEtiquetteEnveloppeProperty].Initialize += FormeDocumentView_Initialize;
        }

        public static readonly ViewBase<InformationsCourrierUI>.ViewValueProperty<InformationsCourrierUIView, string> FormEtiquetteEnveloppeProperty = new ViewBase<InformationsCourrierUI>.ViewValueProperty<InformationsCourrierUIView, string>("FormEtiquetteEnveloppe");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityInstanceProperty<InformationsCourrierUI, InformationsCourrierUIView> InformationsCourrierUIViewInstance = new EntityInstanceProperty<InformationsCourrierUI, InformationsCourrierUIView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityValueProperty<InformationsCourrierUI, InformationsCourrierUIView, string> CheminProperty = new EntityValueProperty<InformationsCourrierUI, InformationsCourrierUIView, string>("Chemin");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityValueProperty<InformationsCourrierUI, InformationsCourrierUIView, System.Nullable<System.DateTime>> DateDerniereUtilisationProperty = new EntityValueProperty<InformationsCourrierUI, InformationsCourrierUIView, System.Nullable<System.DateTime>>("DateDerniereUtilisation");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityValueProperty<InformationsCourrierUI, InformationsCourrierUIView, string> LibelleTypeProperty = new EntityValueProperty<InformationsCourrierUI, InformationsCourrierUIView, string>("LibelleType");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityValueProperty<InformationsCourrierUI, InformationsCourrierUIView, string> NomProperty = new EntityValueProperty<InformationsCourrierUI, InformationsCourrierUIView, string>("Nom");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityValueProperty<InformationsCourrierUI, InformationsCourrierUIView, string> NomLogoProperty = new EntityValueProperty<InformationsCourrierUI, InformationsCourrierUIView, string>("NomLogo");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityValueProperty<InformationsCourrierUI, InformationsCourrierUIView, TypeCourrierEnum> TypeCourrierProperty = new EntityValueProperty<InformationsCourrierUI, InformationsCourrierUIView, TypeCourrierEnum>("TypeCourrier");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Chemin
        {
            get
            {
                return GetValue<string>(CheminProperty);
            }
            set
            {
                SetValue<string>(CheminProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateDerniereUtilisation
        {
            get
            {
                return GetValue<System.Nullable<System.DateTime>>(DateDerniereUtilisationProperty);
            }
            set
            {
                SetValue<System.Nullable<System.DateTime>>(DateDerniereUtilisationProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleType
        {
            get
            {
                return GetValue<string>(LibelleTypeProperty);
            }
            set
            {
                SetValue<string>(LibelleTypeProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Nom
        {
            get
            {
                return GetValue<string>(NomProperty);
            }
            set
            {
                SetValue<string>(NomProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomLogo
        {
            get
            {
                return GetValue<string>(NomLogoProperty);
            }
            set
            {
                SetValue<string>(NomLogoProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeCourrierEnum TypeCourrier
        {
            get
            {
                return GetValue<TypeCourrierEnum>(TypeCourrierProperty);
            }
            set
            {
                SetValue<TypeCourrierEnum>(TypeCourrierProperty, value);
            }
        }
    }

    #region ParamCourrierMailingView
    public class ParamCourrierMailingView : EntityViewBase<ParamCourrierMailing>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityInstanceProperty<ParamCourrierMailing, ParamCourrierMailingView> ParamCourrierMailingViewInstance = new EntityInstanceProperty<ParamCourrierMailing, ParamCourrierMailingView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityValueProperty<ParamCourrierMailing, ParamCourrierMailingView, string> CheminDuTraitementDeTexteProperty = new EntityValueProperty<ParamCourrierMailing, ParamCourrierMailingView, string>("CheminDuTraitementDeTexte");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityValueProperty<ParamCourrierMailing, ParamCourrierMailingView, TypeTraitementDeTexteEnum> TypeTraitementDeTexteProperty = new EntityValueProperty<ParamCourrierMailing, ParamCourrierMailingView, TypeTraitementDeTexteEnum>("TypeTraitementDeTexte");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CheminDuTraitementDeTexte
        {
            get
            {
                return GetValue<string>(CheminDuTraitementDeTexteProperty);
            }
            set
            {
                SetValue<string>(CheminDuTraitementDeTexteProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeTraitementDeTexteEnum TypeTraitementDeTexte
        {
            get
            {
                return GetValue<TypeTraitementDeTexteEnum>(TypeTraitementDeTexteProperty);
            }
            set
            {
                SetValue<TypeTraitementDeTexteEnum>(TypeTraitementDeTexteProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityValueProperty<ParamCourrierMailing, ParamCourrierMailingView, System.Nullable<bool>> EstVisibleProperty = new EntityValueProperty<ParamCourrierMailing, ParamCourrierMailingView, System.Nullable<bool>>("EstVisible");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstVisible
        {
            get
            {
                return GetValue<System.Nullable<bool>>(EstVisibleProperty);
            }
            set
            {
                SetValue<System.Nullable<bool>>(EstVisibleProperty, value);
            }
        }

        public ParamCourrierMailingView()
        {
        }
    }

    #endregion //ParamCourrierMailingView

    #region ParamCourrierMailingUIView
    public class ParamCourrierMailingUIView : EntityViewBase<ParamCourrierMailingUI>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityInstanceProperty<ParamCourrierMailingUI, ParamCourrierMailingUIView> ParamCourrierMailingUIViewInstance = new EntityInstanceProperty<ParamCourrierMailingUI, ParamCourrierMailingUIView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityReferenceProperty<ParamCourrierMailingUI, ParamCourrierMailingUIView, ParamCourrierMailing, ParamCourrierMailingView> ParamCourrierMailingProperty = new EntityReferenceProperty<ParamCourrierMailingUI, ParamCourrierMailingUIView, ParamCourrierMailing, ParamCourrierMailingView>("ParamCourrierMailing");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityReferenceProperty<ParamCourrierMailingUI, ParamCourrierMailingUIView, ParamTypeTraitementDeTexteUI, ParamTypeTraitementDeTexteUIView> ParamTypeTraitementDeTexteProperty = new EntityReferenceProperty<ParamCourrierMailingUI, ParamCourrierMailingUIView, ParamTypeTraitementDeTexteUI, ParamTypeTraitementDeTexteUIView>("ParamTypeTraitementDeTexte");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ParamCourrierMailingView ParamCourrierMailing
        {
            get
            {
                return GetValue<ParamCourrierMailingView>(ParamCourrierMailingProperty);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ParamTypeTraitementDeTexteUIView ParamTypeTraitementDeTexte
        {
            get
            {
                return GetValue<ParamTypeTraitementDeTexteUIView>(ParamTypeTraitementDeTexteProperty);
            }
        }
    }

    #endregion //ParamCourrierMailingUIView

    #region ParamDocumentCourrierMailingUIView
    public class ParamDocumentCourrierMailingUIView : EntityViewBase<ParamDocumentCourrierMailingUI>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityInstanceProperty<ParamDocumentCourrierMailingUI, ParamDocumentCourrierMailingUIView> ParamDocumentCourrierMailingUIViewInstance = new EntityInstanceProperty<ParamDocumentCourrierMailingUI, ParamDocumentCourrierMailingUIView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityValueProperty<ParamDocumentCourrierMailingUI, ParamDocumentCourrierMailingUIView, string> NomDocumentProperty = new EntityValueProperty<ParamDocumentCourrierMailingUI, ParamDocumentCourrierMailingUIView, string>("NomDocument");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityValueProperty<ParamDocumentCourrierMailingUI, ParamDocumentCourrierMailingUIView, TypeTraitementDeTexteEnum> TypeTraitementDeTexteProperty = new EntityValueProperty<ParamDocumentCourrierMailingUI, ParamDocumentCourrierMailingUIView, TypeTraitementDeTexteEnum>("TypeTraitementDeTexte");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomDocument
        {
            get
            {
                return GetValue<string>(NomDocumentProperty);
            }
            set
            {
                SetValue<string>(NomDocumentProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeTraitementDeTexteEnum TypeTraitementDeTexte
        {
            get
            {
                return GetValue<TypeTraitementDeTexteEnum>(TypeTraitementDeTexteProperty);
            }
            set
            {
                SetValue<TypeTraitementDeTexteEnum>(TypeTraitementDeTexteProperty, value);
            }
        }
    }

    #endregion //ParamDocumentCourrierMailingUIView

    #region ParamDuplicationCourrierUIView
    public class ParamDuplicationCourrierUIView : EntityViewBase<ParamDuplicationCourrierUI>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityInstanceProperty<ParamDuplicationCourrierUI, ParamDuplicationCourrierUIView> ParamDuplicationCourrierUIViewInstance = new EntityInstanceProperty<ParamDuplicationCourrierUI, ParamDuplicationCourrierUIView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityValueProperty<ParamDuplicationCourrierUI, ParamDuplicationCourrierUIView, string> NomNouveauFichierProperty = new EntityValueProperty<ParamDuplicationCourrierUI, ParamDuplicationCourrierUIView, string>("NomNouveauFichier");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityValueProperty<ParamDuplicationCourrierUI, ParamDuplicationCourrierUIView, string> NomFichierOrigineProperty = new EntityValueProperty<ParamDuplicationCourrierUI, ParamDuplicationCourrierUIView, string>("NomFichierOrigine");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomNouveauFichier
        {
            get
            {
                return GetValue<string>(NomNouveauFichierProperty);
            }
            set
            {
                SetValue<string>(NomNouveauFichierProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomFichierOrigine
        {
            get
            {
                return GetValue<string>(NomFichierOrigineProperty);
            }
            set
            {
                SetValue<string>(NomFichierOrigineProperty, value);
            }
        }
    }

    #endregion //ParamDuplicationCourrierUIView

    #region ParamTypeTraitementDeTexteUIView
    public class ParamTypeTraitementDeTexteUIView : EntityViewBase<ParamTypeTraitementDeTexteUI>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityInstanceProperty<ParamTypeTraitementDeTexteUI, ParamTypeTraitementDeTexteUIView> ParamTypeTraitementDeTexteUIViewInstance = new EntityInstanceProperty<ParamTypeTraitementDeTexteUI, ParamTypeTraitementDeTexteUIView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityValueProperty<ParamTypeTraitementDeTexteUI, ParamTypeTraitementDeTexteUIView, TypeTraitementDeTexteEnum> TypeTraitementDeTexteProperty = new EntityValueProperty<ParamTypeTraitementDeTexteUI, ParamTypeTraitementDeTexteUIView, TypeTraitementDeTexteEnum>("TypeTraitementDeTexte");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityValueProperty<ParamTypeTraitementDeTexteUI, ParamTypeTraitementDeTexteUIView, string> CheminAutreTraitementDeTexteProperty = new EntityValueProperty<ParamTypeTraitementDeTexteUI, ParamTypeTraitementDeTexteUIView, string>("CheminAutreTraitementDeTexte");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeTraitementDeTexteEnum TypeTraitementDeTexte
        {
            get
            {
                return GetValue<TypeTraitementDeTexteEnum>(TypeTraitementDeTexteProperty);
            }
            set
            {
                SetValue<TypeTraitementDeTexteEnum>(TypeTraitementDeTexteProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CheminAutreTraitementDeTexte
        {
            get
            {
                return GetValue<string>(CheminAutreTraitementDeTexteProperty);
            }
            set
            {
                SetValue<string>(CheminAutreTraitementDeTexteProperty, value);
            }
        }
    }

    #endregion //ParamTypeTraitementDeTexteUIView
}
