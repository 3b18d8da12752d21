using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Ensembles;
using Lanlavik.GC.Common.Entities;
using Lanlavik.Data;
using Lanlavik.Rights;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur
{
    public class CorrespondanceProduitConnecteurView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur>
    {
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView> CorrespondanceProduitConnecteurViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView>();
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, string> CodeArticleExterneProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, string>("CodeArticleExterne");
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, string> CodeConnecteurProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, string>("CodeConnecteur");
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, string> CodeDeclinaisonArticleExterneProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, string>("CodeDeclinaisonArticleExterne");
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, string> CodeImageExterneProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, string>("CodeImageExterne");
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, global::System.Guid> ConnecteurIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, global::System.Guid>("ConnecteurId");
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, global::System.Guid> ProduitIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, global::System.Guid>("ProduitId");
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, global::System.Nullable<int>> EquipementModeleIdKarnottProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, global::System.Nullable<int>>("EquipementModeleIdKarnott");
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, global::System.Nullable<double>> TailleKarnottProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, global::System.Nullable<double>>("TailleKarnott");
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeFacturationKarnottEnum> TypeFacturationKarnottProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeFacturationKarnottEnum>("TypeFacturationKarnott");
    
        static CorrespondanceProduitConnecteurView()
        {
            CodeArticleExterneProperty.MaxLength = global::Lanlavik.GC.Common.CommonCst.TailleDonnees.CodeArticleExterneTaille;
        }
        
        [DependOn("CodeArticleExterne")]
        public RightType LookupsDeclinaisonArticleRightType
        {
            get
            {
                var connecteurResult = ((IObjectProvider)this.Module).InstanceFor<ConnecteurUIService>(ConnecteurUIService.DefaultDescription).DonnerElement(this.ConnecteurId);
                if (CheckBusinessResult(connecteurResult) && connecteurResult.Value != null &&
                    connecteurResult.Value.TypeConnecteur == TypeConnecteurEnum.CatalogueCommercial &&
                    !this.CodeArticleExterne.IsNullOrEmpty())
                {
                    return RightType.ReadWrite;
                }
                return RightType.ReadOnly;
            }
        }
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeArticleExterne
        {
            get
            {
                return GetValue(CodeArticleExterneProperty);
            }
            set
            {
                SetValue(CodeArticleExterneProperty, value);
            }
        }
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeConnecteur
        {
            get
            {
                return GetValue(CodeConnecteurProperty);
            }
            set
            {
                SetValue(CodeConnecteurProperty, value);
            }
        }
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeDeclinaisonArticleExterne
        {
            get
            {
                return GetValue(CodeDeclinaisonArticleExterneProperty);
            }
            set
            {
                SetValue(CodeDeclinaisonArticleExterneProperty, value);
            }
        }
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeImageExterne
        {
            get
            {
                return GetValue(CodeImageExterneProperty);
            }
            set
            {
                SetValue(CodeImageExterneProperty, value);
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
        public global::System.Guid ProduitId
        {
            get
            {
                return GetValue(ProduitIdProperty);
            }
            set
            {
                SetValue(ProduitIdProperty, value);
            }
        }
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<int> EquipementModeleIdKarnott
        {
            get
            {
                return GetValue(EquipementModeleIdKarnottProperty);
            }
            set
            {
                SetValue(EquipementModeleIdKarnottProperty, value);
            }
        }
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<double> TailleKarnott
        {
            get
            {
                return GetValue(TailleKarnottProperty);
            }
            set
            {
                SetValue(TailleKarnottProperty, value);
            }
        }
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeFacturationKarnottEnum TypeFacturationKarnott
        {
            get
            {
                return GetValue(TypeFacturationKarnottProperty);
            }
            set
            {
                SetValue(TypeFacturationKarnottProperty, value);
            }
        }
    }
}
