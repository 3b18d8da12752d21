using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Classe correspondance pour DocumentDetailStockProduit
    /// </summary>    
    public class DocumentDetailStockProduitView : EntityViewBase<DocumentDetailStockProduit>
    {
        #region Classe métier

        private ProduitBase _produitCourant;
        private System.Guid _produitCourantId;
        #endregion

        #region Instance views
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView> DocumentDetailStockProduitViewInstance = new EntityInstanceProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView>();
        #endregion

        #region Properties descriptors
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Guid> DocumentIdProperty = new EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Guid>("DocumentId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Guid> DocumentDetailIdProperty = new EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Guid>("DocumentDetailId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Guid> ProduitIdProperty = new EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Guid>("ProduitId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Guid> CondiIdProperty = new EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Guid>("CondiId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.String> EtatFiscalIdProperty = new EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.String>("EtatFiscalId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Nullable<System.Guid>> LotIdProperty = new EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Nullable<System.Guid>>("LotId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Nullable<System.Guid>> MillesimeIdProperty = new EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Nullable<System.Guid>>("MillesimeId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Nullable<System.Guid>> CuveeIdProperty = new EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Nullable<System.Guid>>("CuveeId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.String> UniteStockIdProperty = new EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.String>("UniteStockId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.String> UniteVenteCodeProperty = new EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.String>("UniteVenteCode");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.String> DetentionDroitIdProperty = new EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.String>("DetentionDroitId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.String> GTINProperty = new EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.String>("GTIN");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Nullable<System.DateTime>> DLCProperty = new EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Nullable<System.DateTime>>("DLC");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Nullable<System.DateTime>> DLUOProperty = new EntityValueProperty<DocumentDetailStockProduit, DocumentDetailStockProduitView, System.Nullable<System.DateTime>>("DLUO");
        #endregion

        #region Résumés
        #endregion

        #region Propriétés
        /// <summary> 
        /// Récupère le code présent dans le produit courant 
        /// </summary> 
        /// <value>le code du produit.</value> 
        [DependOn("ProduitId")]
        public string CodeArticle
        {
            get
            {
                if (this.ProduitCourant != null && this.ProduitCourant.Code != null)
                {
                    return this.ProduitCourant.Code;
                }
                return string.Empty;
            }
        }

        /// <summary> 
        /// Récupère la désignation du produit courant 
        /// </summary> 
        /// <value>la désignation courte du produit.</value> 
        [DependOn("ProduitId")]
        public string Designation
        {
            get
            {
                if (this.ProduitCourant != null && this.ProduitCourant.LibCourt != null)
                {
                    return this.ProduitCourant.LibCourt;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Permet d'avoir le produit courant
        /// </summary>
        /// <value>le produit courant associé</value>
        public ProduitBase ProduitCourant
        {
            get
            {
                if (_produitCourant != null && _produitCourantId == this.ProduitId)
                {
                    return _produitCourant;
                }

                BusinessResult businessResult;
                _produitCourantId = this.ProduitId;
                _produitCourant = Module.InstanceFor<ProduitBaseUIService>(ProduitBaseUIService.DefaultDescription).DonnerProduitBaseInfosParId(this.ProduitId, ProduitBaseChargementEnum.ProduitSimple, out businessResult);

                if (businessResult.IsSuccess && _produitCourant != null)
                {
                    return _produitCourant;
                }

                this.ThrowBusinessResult(businessResult);
                return null;
            }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [DocumentId] de l'entité [DocumentDetailStockProduit].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DocumentId
        {
            get { return GetValue(DocumentIdProperty); }
            set { SetValue(DocumentIdProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [DocumentDetailId] de l'entité [DocumentDetailStockProduit].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DocumentDetailId
        {
            get { return GetValue(DocumentDetailIdProperty); }
            set { SetValue(DocumentDetailIdProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [ProduitId] de l'entité [DocumentDetailStockProduit].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ProduitId
        {
            get { return GetValue(ProduitIdProperty); }
            set { SetValue(ProduitIdProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [CondiId] de l'entité [DocumentDetailStockProduit].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid CondiId
        {
            get { return GetValue(CondiIdProperty); }
            set { SetValue(CondiIdProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [EtatFiscalId] de l'entité [DocumentDetailStockProduit].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String EtatFiscalId
        {
            get { return GetValue(EtatFiscalIdProperty); }
            set { SetValue(EtatFiscalIdProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [LotId] de l'entité [DocumentDetailStockProduit].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> LotId
        {
            get { return GetValue(LotIdProperty); }
            set { SetValue(LotIdProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [MillesimeId] de l'entité [DocumentDetailStockProduit].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> MillesimeId
        {
            get { return GetValue(MillesimeIdProperty); }
            set { SetValue(MillesimeIdProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [CuveeId] de l'entité [DocumentDetailStockProduit].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> CuveeId
        {
            get { return GetValue(CuveeIdProperty); }
            set { SetValue(CuveeIdProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [UniteStockId] de l'entité [DocumentDetailStockProduit].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String UniteStockId
        {
            get { return GetValue(UniteStockIdProperty); }
            set { SetValue(UniteStockIdProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [UniteVenteCode] de l'entité [DocumentDetailStockProduit].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String UniteVenteCode
        {
            get { return GetValue(UniteVenteCodeProperty); }
            set { SetValue(UniteVenteCodeProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [DetentionDroitId] de l'entité [DocumentDetailStockProduit].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String DetentionDroitId
        {
            get { return GetValue(DetentionDroitIdProperty); }
            set { SetValue(DetentionDroitIdProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [GTIN] de l'entité [DocumentDetailStockProduit].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String GTIN
        {
            get { return GetValue(GTINProperty); }
            set { SetValue(GTINProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [DLC] de l'entité [DocumentDetailStockProduit].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DLC
        {
            get { return GetValue(DLCProperty); }
            set { SetValue(DLCProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [DLUO] de l'entité [DocumentDetailStockProduit].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DLUO
        {
            get { return GetValue(DLUOProperty); }
            set { SetValue(DLUOProperty, value); }
        }
        #endregion

        #region Traductions
        #endregion

        #region Méthodes
        #endregion
    }

    #region Définitions spécifiques des classes autogénérées
    #endregion
}
