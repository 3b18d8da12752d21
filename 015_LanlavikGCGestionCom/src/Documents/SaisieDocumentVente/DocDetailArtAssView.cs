using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Runtime.InteropServices;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente
{
    /// <summary>
    /// Classe DocDetailArtAssView qui représente une liste d'instance de l'entité DocDetailArtAss
    /// </summary>
    public class DocDetailArtAssView : EntityViewBase<DocDetailArtAss>
    {
        #region Members

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<DocDetailArtAss, DocDetailArtAssView> DocDetailArtAssViewInstance;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocDetailArtAss, DocDetailArtAssView, System.Guid> ProduitIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocDetailArtAss, DocDetailArtAssView, System.Nullable<System.Guid>> LotIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocDetailArtAss, DocDetailArtAssView, System.Nullable<double>> QuantiteProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocDetailArtAss, DocDetailArtAssView, System.Nullable<System.Guid>> CapsuleDefautIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocDetailArtAss, DocDetailArtAssView, string> EtatFiscalLogeDefautIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<DocDetailArtAss, DocDetailArtAssView, DocDetailArtAss, DocDetailArtAssView> ArticlesAssociesProperty;
        static DocDetailArtAssView()
        {
            DocDetailArtAssViewInstance = new EntityInstanceProperty<DocDetailArtAss, DocDetailArtAssView>();
            ProduitIdProperty = new EntityValueProperty<DocDetailArtAss, DocDetailArtAssView, System.Guid>("ProduitId");
            LotIdProperty = new EntityValueProperty<DocDetailArtAss, DocDetailArtAssView, System.Nullable<System.Guid>>("LotId");
            QuantiteProperty = new EntityValueProperty<DocDetailArtAss, DocDetailArtAssView, System.Nullable<double>>("Quantite");
            CapsuleDefautIdProperty = new EntityValueProperty<DocDetailArtAss, DocDetailArtAssView, System.Nullable<System.Guid>>("CapsuleDefautId");
            EtatFiscalLogeDefautIdProperty = new EntityValueProperty<DocDetailArtAss, DocDetailArtAssView, string>("EtatFiscalLogeDefautId");
            ArticlesAssociesProperty = new EntityListProperty<DocDetailArtAss, DocDetailArtAssView, DocDetailArtAss, DocDetailArtAssView>("ArticlesAssocies");
        }

        public DocDetailArtAssView()
        {
        }
        /// <summary>
        /// Représente l'id de produit associé
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ProduitId
        {
            get
            {
                return base.GetValue(ProduitIdProperty);
            }
            set
            {
                base.SetValue(ProduitIdProperty, value);
            }
        }
        /// <summary>
        /// Représente l'id de lot associé
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> LotId
        {
            get
            {
                return base.GetValue(LotIdProperty);
            }
            set
            {
                base.SetValue(LotIdProperty, value);
            }
        }
        /// <summary>
        /// Représente la quantité
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> Quantite
        {
            get
            {
                return base.GetValue(QuantiteProperty);
            }
            set
            {
                base.SetValue(QuantiteProperty, value);
            }
        }
        /// <summary>
        /// Représente l'id de capsule
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> CapsuleDefautId
        {
            get
            {
                return base.GetValue(CapsuleDefautIdProperty);
            }
            set
            {
                base.SetValue(CapsuleDefautIdProperty, value);
            }
        }
        /// <summary>
        /// Représente l'id fiscal associé
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string EtatFiscalLogeDefautId
        {
            get
            {
                return base.GetValue(EtatFiscalLogeDefautIdProperty);
            }
            set
            {
                base.SetValue(EtatFiscalLogeDefautIdProperty, value);
            }
        }
        /// <summary>
        /// Représente la liste des articles associés
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Windows.Data.ListView<DocDetailArtAssView> ArticlesAssocies
        {
            get
            {
                return base.GetValue(ArticlesAssociesProperty);
            }
        }

        #endregion //Members
    }
}
