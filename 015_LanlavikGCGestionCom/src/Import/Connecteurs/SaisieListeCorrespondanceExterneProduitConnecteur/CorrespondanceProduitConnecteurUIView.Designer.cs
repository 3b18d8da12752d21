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
    public class CorrespondanceProduitConnecteurUIView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurUI>
    {
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurUI, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurUIView> CorrespondanceProduitConnecteurUIViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurUI, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurUIView>();
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurUI, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurUIView, global::System.Guid> ProduitIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurUI, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurUIView, global::System.Guid>("ProduitId");
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurUI, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurUIView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView> CorrespondanceProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurUI, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurUIView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProduitConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView>("Correspondance");
    
        [DependOn("ProduitId")]
        public string CodeProduit
        {
            get
            {
                var produit = Produit;
                if (produit != null)
                {
                    return produit.Code;
                }
                return string.Empty;
            }
        }

        [DependOn("ProduitId")]
        public string LibelleProduit
        {
            get
            {
                var produit = Produit;
                if (produit != null)
                {
                    return produit.LibCourt;
                }
                return string.Empty;
            }
        }

        private Lanlavik.GC.GestionCom.Produits.Produit Produit
        {
            get {
                global::Lanlavik.Data.BusinessResult<global::Lanlavik.GC.GestionCom.Produits.Produit> valeurElementResult = ((IObjectProvider)this.Module).InstanceFor<global::Lanlavik.GC.GestionCom.Produits.ProduitUIService>(global::Lanlavik.GC.GestionCom.Produits.ProduitUIService.DefaultDescription).DonnerElement(ProduitId);
                CheckBusinessResult(valeurElementResult);
                return valeurElementResult.Value;
            }
        }
        
        [DependOn("Correspondance.CodeArticleExterne")]
        public RightType LookupsDeclinaisonArticleRightType
        {
            get
            {
                if (this.Correspondance.CodeArticleExterne.IsNullOrEmpty())
                {
                    return RightType.ReadOnly;
                }
                return RightType.ReadWrite;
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
        public global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur.CorrespondanceProduitConnecteurView Correspondance
        {
            get
            {
                return GetValue(CorrespondanceProperty);
            }
        }
    }
}
