using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Classe correspondance pour DocumentDetailSynthese
    /// </summary>    
    public class DocumentDetailSyntheseView : EntityViewBase<DocumentDetailSynthese>
    {
        #region Instance views
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<DocumentDetailSynthese, DocumentDetailSyntheseView> DocumentDetailSyntheseViewInstance = new EntityInstanceProperty<DocumentDetailSynthese, DocumentDetailSyntheseView>();
        #endregion

        #region Properties descriptors
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Guid> DocumentIdProperty = new EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Guid>("DocumentId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Guid> DocumentDetailIdProperty = new EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Guid>("DocumentDetailId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Nullable<System.Decimal>> MontantDroitsProperty = new EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Nullable<System.Decimal>>("MontantDroits");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Nullable<System.Double>> PourcentageRemiseProperty = new EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Nullable<System.Double>>("PourcentageRemise");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Nullable<System.Decimal>> MontantRemiseHTProperty = new EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Nullable<System.Decimal>>("MontantRemiseHT");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Nullable<System.Decimal>> MontantRemiseTTCProperty = new EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Nullable<System.Decimal>>("MontantRemiseTTC");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Nullable<System.Decimal>> MontantHTProperty = new EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Nullable<System.Decimal>>("MontantHT");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Nullable<System.Decimal>> MontantTTCProperty = new EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Nullable<System.Decimal>>("MontantTTC");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.String> CodeTVAProperty = new EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.String>("CodeTVA");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Nullable<System.Decimal>> MontantMargeProperty = new EntityValueProperty<DocumentDetailSynthese, DocumentDetailSyntheseView, System.Nullable<System.Decimal>>("MontantMarge");
        #endregion

        #region Résumés
        #endregion

        #region Propriétés
        /// <summary>
        /// La propriété encapsulant la propriété [DocumentId] de l'entité [DocumentDetailSynthese].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DocumentId
        {
            get { return GetValue(DocumentIdProperty); }
            set { SetValue(DocumentIdProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [DocumentDetailId] de l'entité [DocumentDetailSynthese].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DocumentDetailId
        {
            get { return GetValue(DocumentDetailIdProperty); }
            set { SetValue(DocumentDetailIdProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [MontantDroits] de l'entité [DocumentDetailSynthese].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Decimal> MontantDroits
        {
            get { return GetValue(MontantDroitsProperty); }
            set { SetValue(MontantDroitsProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [PourcentageRemise] de l'entité [DocumentDetailSynthese].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Double> PourcentageRemise
        {
            get { return GetValue(PourcentageRemiseProperty); }
            set { SetValue(PourcentageRemiseProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [MontantRemiseHT] de l'entité [DocumentDetailSynthese].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Decimal> MontantRemiseHT
        {
            get { return GetValue(MontantRemiseHTProperty); }
            set { SetValue(MontantRemiseHTProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [MontantRemiseTTC] de l'entité [DocumentDetailSynthese].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Decimal> MontantRemiseTTC
        {
            get { return GetValue(MontantRemiseTTCProperty); }
            set { SetValue(MontantRemiseTTCProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [MontantHT] de l'entité [DocumentDetailSynthese].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Decimal> MontantHT
        {
            get { return GetValue(MontantHTProperty); }
            set { SetValue(MontantHTProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [MontantTTC] de l'entité [DocumentDetailSynthese].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Decimal> MontantTTC
        {
            get { return GetValue(MontantTTCProperty); }
            set { SetValue(MontantTTCProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [CodeTVA] de l'entité [DocumentDetailSynthese].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String CodeTVA
        {
            get { return GetValue(CodeTVAProperty); }
            set { SetValue(CodeTVAProperty, value); }
        }

        /// <summary>
        /// La propriété encapsulant la propriété [MontantMarge] de l'entité [DocumentDetailSynthese].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Decimal> MontantMarge
        {
            get { return GetValue(MontantMargeProperty); }
            set { SetValue(MontantMargeProperty, value); }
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
