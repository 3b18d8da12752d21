using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentDetailListeView : EntityViewBase<DocumentDetailListe>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailListe, Lanlavik.GC.GestionCom.Documents.DocumentDetailListeView> DocumentDetailListeViewInstance;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailListe, Lanlavik.GC.GestionCom.Documents.DocumentDetailListeView, System.Guid> IdProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailListe, Lanlavik.GC.GestionCom.Documents.DocumentDetailListeView, System.Guid> DocumentIdProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailListe, Lanlavik.GC.GestionCom.Documents.DocumentDetailListeView, System.Guid> ProduitIdProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailListe, Lanlavik.GC.GestionCom.Documents.DocumentDetailListeView, System.Guid> LotIdProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailListe, Lanlavik.GC.GestionCom.Documents.DocumentDetailListeView, System.Guid> EmballageIdProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailListe, Lanlavik.GC.GestionCom.Documents.DocumentDetailListeView, System.Guid> GratuiteIdProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailListe, Lanlavik.GC.GestionCom.Documents.DocumentDetailListeView, System.Nullable<double>> QuantiteUnitaireProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailListe, Lanlavik.GC.GestionCom.Documents.DocumentDetailListeView, System.Nullable<decimal>> PrixUnitaireTTCProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailListe, Lanlavik.GC.GestionCom.Documents.DocumentDetailListeView, System.Nullable<double>> PourcentageRemiseProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailListe, Lanlavik.GC.GestionCom.Documents.DocumentDetailListeView, System.Nullable<decimal>> MontantHTProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailListe, Lanlavik.GC.GestionCom.Documents.DocumentDetailListeView, System.Nullable<decimal>> MontantTTCProperty;

        static DocumentDetailListeView()
        {
            DocumentDetailListeViewInstance = new EntityInstanceProperty<DocumentDetailListe, DocumentDetailListeView>();
            IdProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid>("Id");
            DocumentIdProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid>("DocumentId");
            ProduitIdProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid>("ProduitId");
            LotIdProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid>("LotId");
            EmballageIdProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid>("EmballageId");
            GratuiteIdProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid>("GratuiteId");
            QuantiteUnitaireProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Nullable<double>>("QuantiteUnitaire");
            PrixUnitaireTTCProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Nullable<decimal>>("PrixUnitaireTTC");
            PourcentageRemiseProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Nullable<double>>("PourcentageRemise");
            MontantHTProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Nullable<decimal>>("MontantHT");
            MontantTTCProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Nullable<decimal>>("MontantTTC");
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Guid Id
    {
        get
        {
            return this.GetValue<System.Guid>(IdProperty);
        }
        set
        {
                this.SetValue<System.Guid>(IdProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Guid DocumentId
    {
        get
        {
            return this.GetValue<System.Guid>(DocumentIdProperty);
        }
        set
        {
                this.SetValue<System.Guid>(DocumentIdProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Guid ProduitId
    {
        get
        {
            return this.GetValue<System.Guid>(ProduitIdProperty);
        }
        set
        {
                this.SetValue<System.Guid>(ProduitIdProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Guid LotId
    {
        get
        {
            return this.GetValue<System.Guid>(LotIdProperty);
        }
        set
        {
                this.SetValue<System.Guid>(LotIdProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Guid EmballageId
    {
        get
        {
            return this.GetValue<System.Guid>(EmballageIdProperty);
        }
        set
        {
                this.SetValue<System.Guid>(EmballageIdProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Guid GratuiteId
    {
        get
        {
            return this.GetValue<System.Guid>(GratuiteIdProperty);
        }
        set
        {
                this.SetValue<System.Guid>(GratuiteIdProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<double> QuantiteUnitaire
    {
        get
        {
            return this.GetValue<System.Nullable<double>>(QuantiteUnitaireProperty);
        }
        set
        {
                this.SetValue<System.Nullable<double>>(QuantiteUnitaireProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<decimal> PrixUnitaireTTC
    {
        get
        {
            return this.GetValue<System.Nullable<decimal>>(PrixUnitaireTTCProperty);
        }
        set
        {
                this.SetValue<System.Nullable<decimal>>(PrixUnitaireTTCProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<double> PourcentageRemise
    {
        get
        {
            return this.GetValue<System.Nullable<double>>(PourcentageRemiseProperty);
        }
        set
        {
                this.SetValue<System.Nullable<double>>(PourcentageRemiseProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<decimal> MontantHT
    {
        get
        {
            return this.GetValue<System.Nullable<decimal>>(MontantHTProperty);
        }
        set
        {
                this.SetValue<System.Nullable<decimal>>(MontantHTProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<decimal> MontantTTC
    {
        get
        {
            return this.GetValue<System.Nullable<decimal>>(MontantTTCProperty);
        }
        set
        {
                this.SetValue<System.Nullable<decimal>>(MontantTTCProperty, value);
        }
    }
    }
}
