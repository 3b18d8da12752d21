namespace Lanlavik.GC.GestionCom.Documents.SaisieJournalDocumentAttenteSupprime {
    using Lanlavik.Windows.Data.PropertyDescription;
    
    
    public partial class DocumentSupprimeListeView {
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView> DocumentSupprimeListeViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView>();
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string> AdresseTiersProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string>("AdresseTiers");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string AdresseTiers {
            get {
                return this.GetValue<string>(AdresseTiersProperty);
            }
            set {
                this.SetValue(AdresseTiersProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, System.Nullable<System.DateTime>> DateDocumentProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, System.Nullable<System.DateTime>>("DateDocument");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateDocument {
            get {
                return this.GetValue<System.Nullable<System.DateTime>>(DateDocumentProperty);
            }
            set {
                this.SetValue(DateDocumentProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, System.Nullable<System.DateTime>> DateSuppressionProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, System.Nullable<System.DateTime>>("DateSuppression");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateSuppression {
            get {
                return this.GetValue<System.Nullable<System.DateTime>>(DateSuppressionProperty);
            }
            set {
                this.SetValue(DateSuppressionProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, System.Guid> IdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, System.Guid>("Id");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id {
            get {
                return this.GetValue<System.Guid>(IdProperty);
            }
            set {
                this.SetValue(IdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string> ModeDeSaisieProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string>("ModeDeSaisie");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ModeDeSaisie {
            get {
                return this.GetValue<string>(ModeDeSaisieProperty);
            }
            set {
                this.SetValue(ModeDeSaisieProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, System.Nullable<decimal>> MontantHTProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, System.Nullable<decimal>>("MontantHT");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> MontantHT {
            get {
                return this.GetValue<System.Nullable<decimal>>(MontantHTProperty);
            }
            set {
                this.SetValue(MontantHTProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, System.Nullable<decimal>> MontantTTCProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, System.Nullable<decimal>>("MontantTTC");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> MontantTTC {
            get {
                return this.GetValue<System.Nullable<decimal>>(MontantTTCProperty);
            }
            set {
                this.SetValue(MontantTTCProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, System.Nullable<decimal>> MontantTVAProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, System.Nullable<decimal>>("MontantTVA");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> MontantTVA {
            get {
                return this.GetValue<System.Nullable<decimal>>(MontantTVAProperty);
            }
            set {
                this.SetValue(MontantTVAProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string> NrDocumentProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string>("NrDocument");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrDocument {
            get {
                return this.GetValue<string>(NrDocumentProperty);
            }
            set {
                this.SetValue(NrDocumentProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string> SiteCodeProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string>("SiteCode");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string SiteCode {
            get {
                return this.GetValue<string>(SiteCodeProperty);
            }
            set {
                this.SetValue(SiteCodeProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string> SocieteCodeProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string>("SocieteCode");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string SocieteCode {
            get {
                return this.GetValue<string>(SocieteCodeProperty);
            }
            set {
                this.SetValue(SocieteCodeProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string> TypeDocumentProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string>("TypeDocument");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TypeDocument {
            get {
                return this.GetValue<string>(TypeDocumentProperty);
            }
            set {
                this.SetValue(TypeDocumentProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string> EtatSynchroIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string>("EtatSynchroId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string EtatSynchroId {
            get {
                return this.GetValue<string>(EtatSynchroIdProperty);
            }
            set {
                this.SetValue(EtatSynchroIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, System.Guid> DocumentIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, System.Guid>("DocumentId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DocumentId {
            get {
                return this.GetValue<System.Guid>(DocumentIdProperty);
            }
            set {
                this.SetValue(DocumentIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string> DeviseProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string>("Devise");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Devise {
            get {
                return this.GetValue<string>(DeviseProperty);
            }
            set {
                this.SetValue(DeviseProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, System.Guid> SocieteIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, System.Guid>("SocieteId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid SocieteId {
            get {
                return this.GetValue<System.Guid>(SocieteIdProperty);
            }
            set {
                this.SetValue(SocieteIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string> CommentaireProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentSupprimeListe, DocumentSupprimeListeView, string>("Commentaire");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire {
            get {
                return this.GetValue<string>(CommentaireProperty);
            }
            set {
                this.SetValue(CommentaireProperty, value);
            }
        }
    }
}
