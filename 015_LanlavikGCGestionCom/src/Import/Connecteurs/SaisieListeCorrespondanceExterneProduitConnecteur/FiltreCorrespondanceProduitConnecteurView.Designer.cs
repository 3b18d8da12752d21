using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Ensembles;
using Lanlavik.GC.Common.Entities;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur
{
    public class FiltreCorrespondanceProduitConnecteurView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreCorrespondanceProduitConnecteur>
    {
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreCorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.FiltreCorrespondanceProduitConnecteurView> FiltreCorrespondanceProduitConnecteurViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreCorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.FiltreCorrespondanceProduitConnecteurView>();
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreCorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.FiltreCorrespondanceProduitConnecteurView, string> CodeFiltreProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreCorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.FiltreCorrespondanceProduitConnecteurView, string>("CodeFiltre");
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreCorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.FiltreCorrespondanceProduitConnecteurView, global::System.Guid> ConnecteurIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreCorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.FiltreCorrespondanceProduitConnecteurView, global::System.Guid>("ConnecteurId");
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreCorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.FiltreCorrespondanceProduitConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeSelectionEnvoiConnecteurEnum> TypeSelectionArticleProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreCorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.FiltreCorrespondanceProduitConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeSelectionEnvoiConnecteurEnum>("TypeSelectionArticle");
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreCorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.FiltreCorrespondanceProduitConnecteurView, global::System.Guid> ListeProduitIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreCorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.FiltreCorrespondanceProduitConnecteurView, global::System.Guid>("ListeProduitId");
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreCorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.FiltreCorrespondanceProduitConnecteurView, global::System.Nullable<bool>> InclureNonDefiniesProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreCorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.FiltreCorrespondanceProduitConnecteurView, global::System.Nullable<bool>>("InclureNonDefinies");

        static FiltreCorrespondanceProduitConnecteurView()
        {
            FiltreCorrespondanceProduitConnecteurViewInstance.Validating += (sender, e) => e.EntityView.FiltreCorrespondanceProduitConnecteurViewInstance_Validating(sender, e);
        }

        private void FiltreCorrespondanceProduitConnecteurViewInstance_Validating(object sender, global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreCorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.FiltreCorrespondanceProduitConnecteurView> e)
        {
            var filtre = this.UpdatingEntity;
            if (filtre.TypeSelectionArticle == TypeSelectionEnvoiConnecteurEnum.SelectionFiltreCode && this.CodeFiltre.IsNullOrEmpty())
            {
                e.BusinessResult.AddError(() => filtre.CodeFiltre, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResCommon.ErreursCommunes.CodeObligatoire);
            }

            if (filtre.ConnecteurId.IsNullOrEmpty())
            {
                e.BusinessResult.AddError(() => filtre.ConnecteurId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResCommon.ErreursCommunes.CodeObligatoire);
            }
        }
    
        [DependOn("TypeSelectionArticle")]
        public RightType CodeFiltreRightType
        {
            get
            {
                return RightTypeHelper.ReadOnlyToRightType(!(TypeSelectionArticle == TypeSelectionEnvoiConnecteurEnum.SelectionFiltreCode));
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeFiltre
        {
            get
            {
                return GetValue(CodeFiltreProperty);
            }
            set
            {
                SetValue(CodeFiltreProperty, value);
            }
        }
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid ConnecteurId
        {
            get
            {
                return GetValue(ConnecteurIdProperty);
            }
            set
            {
                SetValue(ConnecteurIdProperty, value);
            }
        }
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeSelectionEnvoiConnecteurEnum TypeSelectionArticle
        {
            get
            {
                return GetValue(TypeSelectionArticleProperty);
            }
            set
            {
                SetValue(TypeSelectionArticleProperty, value);
            }
        }
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Collections.Generic.IList<global::System.Guid> ListeProduitId
        {
            get
            {
                return GetValue(ListeProduitIdProperty);
            }
            set
            {
                SetValue(ListeProduitIdProperty, value);
            }
        }
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<bool> InclureNonDefinies
        {
            get
            {
                return GetValue(InclureNonDefiniesProperty);
            }
            set
            {
                SetValue(InclureNonDefiniesProperty, value);
            }
        }
    }
}
