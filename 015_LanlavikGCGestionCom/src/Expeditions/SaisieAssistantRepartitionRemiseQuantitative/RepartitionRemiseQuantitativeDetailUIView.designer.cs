namespace Lanlavik.GC.GestionCom.Expeditions.SaisieAssistantRepartitionRemiseQuantitative {
    using Lanlavik;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    using System.CodeDom.Compiler;
    
    
    public class RepartitionRemiseQuantitativeDetailUIView : EntityViewBase<RepartitionRemiseQuantitativeDetailUI> {
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView> RepartitionRemiseQuantitativeDetailUIViewInstance = new EntityInstanceProperty<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView>();
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView, System.Guid> DocumentIdProperty = new EntityValueProperty<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView, System.Guid>("DocumentId");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView, Nullable<double>> QuantiteEnUniteRemiseQuantProperty = new EntityValueProperty<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView, Nullable<double>>("QuantiteEnUniteRemiseQuant");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView, Nullable<decimal>> RemiseHTProperty = new EntityValueProperty<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView, Nullable<decimal>>("RemiseHT");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView, Nullable<decimal>> RemiseTTCProperty = new EntityValueProperty<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView, Nullable<decimal>>("RemiseTTC");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView, Nullable<decimal>> MontantTotalLignesRemisablesProperty = new EntityValueProperty<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView, Nullable<decimal>>("MontantTotalLignesRemisables");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView, TVA, TVAView> TVARemiseProperty = new EntityReferenceProperty<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView, TVA, TVAView>("TVARemise");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView, DocumentDetailBase, DocumentDetailBaseView> DocumentDetailsRemisablesQuantitativementsProperty = new EntityListProperty<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView, DocumentDetailBase, DocumentDetailBaseView>("DocumentDetailsRemisablesQuantitativements");
        
        private DocumentBase _document;
        
        private GestionCom.Tiers.TiersDoc _tiersDocument;
        
        static RepartitionRemiseQuantitativeDetailUIView() {
            RemiseHTProperty.FormatText = "#0.00";
            RemiseHTProperty.FixedDecimal = true;
            RemiseTTCProperty.FormatText = "#0.00";
            RemiseTTCProperty.FixedDecimal = true;
            RemiseHTProperty.Changed += (sender, e) => e.EntityView.RemiseHTProperty_Changed(sender, e);
            RemiseTTCProperty.Changed += (sender, e) => e.EntityView.RemiseTTCProperty_Changed(sender, e);
        }
        
        public RepartitionRemiseQuantitativeDetailUIView() {
        }
        
        private void RemiseHTProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView, Nullable<decimal>> e) {
            if ((RemiseHT.HasValue && (TVARemise != null))) {
                if (TVARemise.Taux.HasValue) {
                    RemiseTTC = Convert.ToDecimal(Compta.TVARules.HTVersTTC(Convert.ToDouble(RemiseHT.Value), TVARemise.Taux.Value));
                }
            }
        }
        
        private void RemiseTTCProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepartitionRemiseQuantitativeDetailUI, RepartitionRemiseQuantitativeDetailUIView, Nullable<decimal>> e) {
            if ((RemiseTTC.HasValue && (TVARemise != null))) {
                if (TVARemise.Taux.HasValue) {
                    RemiseHT = Convert.ToDecimal(Compta.TVARules.TTCVersHT(Convert.ToDouble(RemiseTTC.Value), TVARemise.Taux.Value));
                }
            }
        }
        
        [Data.DependOn("DocumentId")]
        public DocumentBase Document {
            get {
                if (((_document == null) 
                            || (_document.Id != DocumentId))) {
                    Data.BusinessResult result;
                    DocumentBase tempDocument = Module.InstanceFor<DocumentDataProvider>(Lanlavik.GC.Common.DataProviderGCBase<DocumentDataProvider, DocumentRequeteCache>.DefaultDescription).DocumentUIService.DonnerDocumentBaseParId(this.DocumentId, Lanlavik.GC.GestionCom.Documents.DocumentChargementEnum.Entetes, Lanlavik.GC.GestionCom.Documents.DocumentDetailChargementEnum.EnteteDetail, out result);
                    ThrowBusinessResult(result);
                    if (result.IsSuccess) {
                        _document = tempDocument;
                    }
                }
                return _document;
            }
        }
        
        [Data.DependOn("DocumentId")]
        public string TypeDocument {
            get {
                if ((Document == null)) {
                    return "";
                }
                return Data.EnumHelper.GetDataValue(Document.TypeDocument);
            }
        }
        
        [Data.DependOn("DocumentId")]
        public GestionCom.Tiers.TiersDoc TiersDocument {
            get {
                GestionCom.Tiers.Client outClient;
                Data.BusinessResult result;
                if (((Document == null) 
                            || (Module == null))) {
                    _tiersDocument = null;
                }
                else {
                    if (((_tiersDocument == null) 
                                || (Document.DocumentTiers.TiersId != _tiersDocument.TiersId))) {
                        outClient = Module.InstanceFor<GestionCom.Tiers.TiersDataProvider>(Tiers.TiersDataProvider.DefaultDescription).ClientUIService.DonnerElement(Document.DocumentTiers.TiersId, out result);
                        if (result.IsSuccess) {
                            if ((outClient != null)) {
                                _tiersDocument = Tiers.TiersTransformation.ClientVersTiersDoc(outClient);
                            }
                        }
                        ThrowBusinessResult(result);
                    }
                }
                return _tiersDocument;
            }
        }
        
        [Data.DependOn("DocumentId")]
        public decimal MontantRestantDuTTCHorsRemise {
            get {
                decimal montantRestantDuHorsRemise = 0;
                if (((Document != null) && (Document.DocumentSynthese != null))) {
                    montantRestantDuHorsRemise = (Document.DocumentSynthese.MontantRestantDu + Document.DocumentSynthese.MontantRemiseTTC);
                }
                return montantRestantDuHorsRemise;
            }
        }
        
        [Data.DependOn("DocumentId")]
        public decimal MontantRestantDuHTVARemiseHorsRemise {
            get {
                decimal montantRestantDuHTVARemiseHorsRemise = 0;
                if (((Document != null) && (Document.DocumentSynthese != null))) {
                    if ((TVARemise != null)) {
                        if (TVARemise.Taux.HasValue) {
                            montantRestantDuHTVARemiseHorsRemise = Convert.ToDecimal(Compta.TVARules.TTCVersHT(Convert.ToDouble(MontantRestantDuTTCHorsRemise), TVARemise.Taux.Value));
                        }
                        else {
                            montantRestantDuHTVARemiseHorsRemise = MontantRestantDuTTCHorsRemise;
                        }
                    }
                    else {
                        montantRestantDuHTVARemiseHorsRemise = MontantRestantDuTTCHorsRemise;
                    }
                }
                return montantRestantDuHTVARemiseHorsRemise;
            }
        }
        
        [Data.DependOn("DocumentId")]
        [Data.DependOn("RemiseTTC")]
        public decimal MontantRestantDuActuel {
            get {
                if (RemiseTTC.HasValue) {
                    return (MontantRestantDuTTCHorsRemise - RemiseTTC.Value);
                }
                return MontantRestantDuTTCHorsRemise;
            }
        }
        
        [Data.DependOn("DocumentId")]
        public bool RemisePersonnalisable {
            get {
                bool remisePersonnalisable = false;
                if ((Document != null)) {
                    remisePersonnalisable = (!Document.DocumentInformation.EstRemiseQuantitative 
                                && !(MontantRestantDuTTCHorsRemise == decimal.Zero));
                }
                return remisePersonnalisable;
            }
        }
        
        [Data.DependOn("RemisePersonnalisable")]
        public string CocheApplicationRemise {
            get {
                return RenvoyerIconeCoche(RemisePersonnalisable);
            }
        }
        
        [Data.DependOn("DocumentId")]
        public Rights.RightType DetailRightType {
            get {
                Rights.RightType rightType = Rights.RightType.readOnly;
                if (RemisePersonnalisable) {
                    rightType = Rights.RightType.modification;
                }
                return rightType;
            }
        }
        
        [Data.DependOn("DocumentId")]
        public string NomPrenomTiersDoc {
            get {
                if (((TiersDocument != null) 
                            && (TiersDocument.AdresFac != null))) {
                    return (TiersDocument.AdresFac.Nom + (string.IsNullOrEmpty(TiersDocument.AdresFac.Prenom) ? string.Empty : (" " + TiersDocument.AdresFac.Prenom)));
                }
                return string.Empty;
            }
        }
        
        public static string RenvoyerIconeCoche(bool etat) {
            if (etat) {
                return "IconeCoche";
            }
            else {
                return string.Empty;
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DocumentId {
            get {
                return GetValue(DocumentIdProperty);
            }
            set {
                SetValue(DocumentIdProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> QuantiteEnUniteRemiseQuant {
            get {
                return GetValue(QuantiteEnUniteRemiseQuantProperty);
            }
            set {
                SetValue(QuantiteEnUniteRemiseQuantProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<decimal> RemiseHT {
            get {
                return GetValue(RemiseHTProperty);
            }
            set {
                SetValue(RemiseHTProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<decimal> RemiseTTC {
            get {
                return GetValue(RemiseTTCProperty);
            }
            set {
                SetValue(RemiseTTCProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<decimal> MontantTotalLignesRemisables {
            get {
                return GetValue(MontantTotalLignesRemisablesProperty);
            }
            set {
                SetValue(MontantTotalLignesRemisablesProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TVAView TVARemise {
            get {
                return GetValue(TVARemiseProperty);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<DocumentDetailBaseView> DocumentDetailsRemisablesQuantitativements {
            get {
                return GetValue(DocumentDetailsRemisablesQuantitativementsProperty);
            }
        }
    }
}
