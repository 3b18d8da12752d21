namespace Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente
{
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Annotations;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Classe de vue DocDetailConsigneView
    /// </summary>
    public class DocDetailConsigneView : EntityViewBase<DocDetailConsigne>
    {
        private const string GeneratorName = "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator";
        private const string GeneratorVersion = "10.66.26.0";

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityInstanceProperty<DocDetailConsigne, DocDetailConsigneView> DocDetailConsigneViewInstance;

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, Guid> IdProperty;

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, int?> NrLigneProperty;

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, Guid> ProduitIdProperty;

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, DateTime?> DtLivraisonProperty;

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, Guid> DepotIdProperty;

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, Guid?> EmplacementIdProperty;

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, Guid?> DepotDestinationIdProperty;

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, Guid?> EmplacementDestinationIdProperty;

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, double?> QuantiteProperty;

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, decimal?> PrixUnitaireHTProperty;

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, string> OriNrDocProperty;

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, string> OriTypDocProperty;

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, int?> OriNrLigneProperty;

        static DocDetailConsigneView()
        {
            DocDetailConsigneViewInstance = new EntityInstanceProperty<DocDetailConsigne, DocDetailConsigneView>();
            IdProperty = new EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, Guid>("Id");
            NrLigneProperty = new EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, int?>("NrLigne");
            ProduitIdProperty = new EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, Guid>("ProduitId");
            DtLivraisonProperty = new EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, DateTime?>("DtLivraison");
            DepotIdProperty = new EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, Guid>("DepotId");
            EmplacementIdProperty = new EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, Guid?>("EmplacementId");
            DepotDestinationIdProperty = new EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, Guid?>("DepotDestinationId");
            EmplacementDestinationIdProperty = new EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, Guid?>("EmplacementDestinationId");
            QuantiteProperty = new EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, double?>("Quantite");
            PrixUnitaireHTProperty = new EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, decimal?>("PrixUnitaireHT");
            OriNrDocProperty = new EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, string>("OriNrDoc");
            OriTypDocProperty = new EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, string>("OriTypDoc");
            OriNrLigneProperty = new EntityValueProperty<DocDetailConsigne, DocDetailConsigneView, int?>("OriNrLigne");
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid Id
        {
            get { return GetValue<Guid>((IInputPropertyDescriptor<Guid>)IdProperty); }
            set { SetValue<Guid>((IInputPropertyDescriptor<Guid>)IdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? NrLigne
        {
            get { return GetValue<int?>((IInputPropertyDescriptor<int?>)NrLigneProperty); }
            set { SetValue<int?>((IInputPropertyDescriptor<int?>)NrLigneProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid ProduitId
        {
            get { return GetValue<Guid>((IInputPropertyDescriptor<Guid>)ProduitIdProperty); }
            set { SetValue<Guid>((IInputPropertyDescriptor<Guid>)ProduitIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public DateTime? DtLivraison
        {
            get { return GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DtLivraisonProperty); }
            set { SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DtLivraisonProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid DepotId
        {
            get { return GetValue<Guid>((IInputPropertyDescriptor<Guid>)DepotIdProperty); }
            set { SetValue<Guid>((IInputPropertyDescriptor<Guid>)DepotIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? EmplacementId
        {
            get { return GetValue<Guid?>((IInputPropertyDescriptor<Guid?>)EmplacementIdProperty); }
            set { SetValue<Guid?>((IInputPropertyDescriptor<Guid?>)EmplacementIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? DepotDestinationId
        {
            get { return GetValue<Guid?>((IInputPropertyDescriptor<Guid?>)DepotDestinationIdProperty); }
            set { SetValue<Guid?>((IInputPropertyDescriptor<Guid?>)DepotDestinationIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? EmplacementDestinationId
        {
            get { return GetValue<Guid?>((IInputPropertyDescriptor<Guid?>)EmplacementDestinationIdProperty); }
            set { SetValue<Guid?>((IInputPropertyDescriptor<Guid?>)EmplacementDestinationIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public double? Quantite
        {
            get { return GetValue<double?>((IInputPropertyDescriptor<double?>)QuantiteProperty); }
            set { SetValue<double?>((IInputPropertyDescriptor<double?>)QuantiteProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public decimal? PrixUnitaireHT
        {
            get { return GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)PrixUnitaireHTProperty); }
            set { SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)PrixUnitaireHTProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string OriNrDoc
        {
            get { return GetValue<string>((IInputPropertyDescriptor<string>)OriNrDocProperty); }
            set { SetValue<string>((IInputPropertyDescriptor<string>)OriNrDocProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string OriTypDoc
        {
            get { return GetValue<string>((IInputPropertyDescriptor<string>)OriTypDocProperty); }
            set { SetValue<string>((IInputPropertyDescriptor<string>)OriTypDocProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? OriNrLigne
        {
            get { return GetValue<int?>((IInputPropertyDescriptor<int?>)OriNrLigneProperty); }
            set { SetValue<int?>((IInputPropertyDescriptor<int?>)OriNrLigneProperty, value); }
        }
    }
}
