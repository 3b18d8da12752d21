namespace Lanlavik.GC.GestionCom.Documents
{
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    using System.CodeDom.Compiler;

    public class DocumentDetailStockComptaMatView : EntityViewBase<DocumentDetailStockComptaMat>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMat, Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMatView> DocumentDetailStockComptaMatViewInstance;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMat, Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMatView, System.Guid> DocumentIdProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMat, Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMatView, System.Guid> DocumentDetailIdProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMat, Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMatView, System.Guid> DepotIdProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMat, Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMatView, System.Nullable<System.Guid>> EmplacementIdProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMat, Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMatView, System.Nullable<System.Guid>> DepotDestinationIdProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMat, Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMatView, System.Nullable<System.Guid>> EmplacementDestinationIdProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMat, Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMatView, System.Nullable<System.Guid>> MvtComptaMatDetailIdProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMat, Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMatView, System.Nullable<System.Guid>> MvtComptaMatDetailDestIdProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMat, Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMatView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeTitreMvtEnum> TypeTitreMvtIdProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMat, Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMatView, System.Nullable<System.Guid>> CapsuleIdProperty;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMat, Lanlavik.GC.GestionCom.Documents.DocumentDetailStockComptaMatView, System.Nullable<double>> DegreProperty;

        static DocumentDetailStockComptaMatView()
        {
            DocumentDetailStockComptaMatViewInstance = new EntityInstanceProperty<DocumentDetailStockComptaMat, DocumentDetailStockComptaMatView>();
            DocumentIdProperty = new EntityValueProperty<DocumentDetailStockComptaMat, DocumentDetailStockComptaMatView, System.Guid>("DocumentId");
            DocumentDetailIdProperty = new EntityValueProperty<DocumentDetailStockComptaMat, DocumentDetailStockComptaMatView, System.Guid>("DocumentDetailId");
            DepotIdProperty = new EntityValueProperty<DocumentDetailStockComptaMat, DocumentDetailStockComptaMatView, System.Guid>("DepotId");
            EmplacementIdProperty = new EntityValueProperty<DocumentDetailStockComptaMat, DocumentDetailStockComptaMatView, System.Nullable<System.Guid>>("EmplacementId");
            DepotDestinationIdProperty = new EntityValueProperty<DocumentDetailStockComptaMat, DocumentDetailStockComptaMatView, System.Nullable<System.Guid>>("DepotDestinationId");
            EmplacementDestinationIdProperty = new EntityValueProperty<DocumentDetailStockComptaMat, DocumentDetailStockComptaMatView, System.Nullable<System.Guid>>("EmplacementDestinationId");
            MvtComptaMatDetailIdProperty = new EntityValueProperty<DocumentDetailStockComptaMat, DocumentDetailStockComptaMatView, System.Nullable<System.Guid>>("MvtComptaMatDetailId");
            MvtComptaMatDetailDestIdProperty = new EntityValueProperty<DocumentDetailStockComptaMat, DocumentDetailStockComptaMatView, System.Nullable<System.Guid>>("MvtComptaMatDetailDestId");
            TypeTitreMvtIdProperty = new EntityValueProperty<DocumentDetailStockComptaMat, DocumentDetailStockComptaMatView, ParametreCst.TypeTitreMvtEnum>("TypeTitreMvtId");
            CapsuleIdProperty = new EntityValueProperty<DocumentDetailStockComptaMat, DocumentDetailStockComptaMatView, System.Nullable<System.Guid>>("CapsuleId");
            DegreProperty = new EntityValueProperty<DocumentDetailStockComptaMat, DocumentDetailStockComptaMatView, System.Nullable<double>>("Degre");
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
    public System.Guid DocumentDetailId
    {
        get
        {
            return this.GetValue<System.Guid>(DocumentDetailIdProperty);
        }
        set
        {
                this.SetValue<System.Guid>(DocumentDetailIdProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Guid DepotId
    {
        get
        {
            return this.GetValue<System.Guid>(DepotIdProperty);
        }
        set
        {
                this.SetValue<System.Guid>(DepotIdProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<System.Guid> EmplacementId
    {
        get
        {
            return this.GetValue<System.Nullable<System.Guid>>(EmplacementIdProperty);
        }
        set
        {
                this.SetValue<System.Nullable<System.Guid>>(EmplacementIdProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<System.Guid> DepotDestinationId
    {
        get
        {
            return this.GetValue<System.Nullable<System.Guid>>(DepotDestinationIdProperty);
        }
        set
        {
                this.SetValue<System.Nullable<System.Guid>>(DepotDestinationIdProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<System.Guid> EmplacementDestinationId
    {
        get
        {
            return this.GetValue<System.Nullable<System.Guid>>(EmplacementDestinationIdProperty);
        }
        set
        {
                this.SetValue<System.Nullable<System.Guid>>(EmplacementDestinationIdProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<System.Guid> MvtComptaMatDetailId
    {
        get
        {
            return this.GetValue<System.Nullable<System.Guid>>(MvtComptaMatDetailIdProperty);
        }
        set
        {
                this.SetValue<System.Nullable<System.Guid>>(MvtComptaMatDetailIdProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<System.Guid> MvtComptaMatDetailDestId
    {
        get
        {
            return this.GetValue<System.Nullable<System.Guid>>(MvtComptaMatDetailDestIdProperty);
        }
        set
        {
                this.SetValue<System.Nullable<System.Guid>>(MvtComptaMatDetailDestIdProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeTitreMvtEnum TypeTitreMvtId
    {
        get
        {
            return this.GetValue<Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeTitreMvtEnum>(TypeTitreMvtIdProperty);
        }
        set
        {
                this.SetValue<Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeTitreMvtEnum>(TypeTitreMvtIdProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<System.Guid> CapsuleId
    {
        get
        {
            return this.GetValue<System.Nullable<System.Guid>>(CapsuleIdProperty);
        }
        set
        {
                this.SetValue<System.Nullable<System.Guid>>(CapsuleIdProperty, value);
        }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<double> Degre
    {
        get
        {
            return this.GetValue<System.Nullable<double>>(DegreProperty);
        }
        set
        {
                this.SetValue<System.Nullable<double>>(DegreProperty, value);
        }
    }
    }
}
