namespace Lanlavik.GC.GestionCom.Documents
{
    using System;
    using System.Windows;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.Query;

    public class DocumentDetailInformationView : EntityViewBase<DocumentDetailInformation>
    {
        public DocumentDetailInformationView()
        {
            DocumentDetailInformationViewInstance.Initialized += this.DocumentDetailInformationViewInstance_Initialized;
        }

        private void DocumentDetailInformationViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<DocumentDetailInformation, DocumentDetailInformationView> e)
        {
            if (this.Module != null)
            {
                DocumentDetailInformationViewInstance.Initialized -= this.DocumentDetailInformationViewInstance_Initialized;
                BusinessResult result;
                Devise devise = this.CommonDataProvider.DeviseUIService.DonnerDeviseCourante(out result);
                if (result.IsSuccess)
                {
                    PrixUnitaireTTCProperty.FormatText = StringFormatHelperGC.FormatTextPrixUnitaire(devise, true);
                }

                this.CheckBusinessResult(result);
            }
        }

        public CommonDataProvider CommonDataProvider
        {
            get
            {
                return ((IObjectProvider)this.Module).InstanceFor<CommonDataProvider>(DataProviderGCBase<CommonDataProvider, CommonRequetesCache>.DefaultDescription);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DocumentId
        {
            get
            {
                return this.GetValue(DocumentIdProperty);
            }
            set
            {
                this.SetValue(DocumentIdProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DocumentDetailId
        {
            get
            {
                return this.GetValue(DocumentDetailIdProperty);
            }
            set
            {
                this.SetValue(DocumentDetailIdProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> Quantite
        {
            get
            {
                return this.GetValue(QuantiteProperty);
            }
            set
            {
                this.SetValue(QuantiteProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> EmballageId
        {
            get
            {
                return this.GetValue(EmballageIdProperty);
            }
            set
            {
                this.SetValue(EmballageIdProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> NomenclatureId
        {
            get
            {
                return this.GetValue(NomenclatureIdProperty);
            }
            set
            {
                this.SetValue(NomenclatureIdProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> Volume
        {
            get
            {
                return this.GetValue(VolumeProperty);
            }
            set
            {
                this.SetValue(VolumeProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> QuantiteUnitaire
        {
            get
            {
                return this.GetValue(QuantiteUnitaireProperty);
            }
            set
            {
                this.SetValue(QuantiteUnitaireProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> QuantiteEnUniteStock
        {
            get
            {
                return this.GetValue(QuantiteEnUniteStockProperty);
            }
            set
            {
                this.SetValue(QuantiteEnUniteStockProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NbColis
        {
            get
            {
                return this.GetValue(NbColisProperty);
            }
            set
            {
                this.SetValue(NbColisProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> QtParColis
        {
            get
            {
                return this.GetValue(QtParColisProperty);
            }
            set
            {
                this.SetValue(QtParColisProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteVenteCode
        {
            get
            {
                return this.GetValue(UniteVenteCodeProperty);
            }
            set
            {
                this.SetValue(UniteVenteCodeProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> PrixUnitaireHT
        {
            get
            {
                return this.GetValue(PrixUnitaireHTProperty);
            }
            set
            {
                this.SetValue(PrixUnitaireHTProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> PrixUnitaireTTC
        {
            get
            {
                return this.GetValue(PrixUnitaireTTCProperty);
            }
            set
            {
                this.SetValue(PrixUnitaireTTCProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> GratuiteId
        {
            get
            {
                return this.GetValue(GratuiteIdProperty);
            }
            set
            {
                this.SetValue(GratuiteIdProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> TiersLivreId
        {
            get
            {
                return this.GetValue(TiersLivreIdProperty);
            }
            set
            {
                this.SetValue(TiersLivreIdProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> Quantite2
        {
            get
            {
                return this.GetValue(Quantite2Property);
            }
            set
            {
                this.SetValue(Quantite2Property, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> PoidsNet
        {
            get
            {
                return this.GetValue(PoidsNetProperty);
            }
            set
            {
                this.SetValue(PoidsNetProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> PoidsBrut
        {
            get
            {
                return this.GetValue(PoidsBrutProperty);
            }
            set
            {
                this.SetValue(PoidsBrutProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TypeComposition
        {
            get
            {
                return this.GetValue(TypeCompositionProperty);
            }
            set
            {
                this.SetValue(TypeCompositionProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> ConditionnementId
        {
            get
            {
                return this.GetValue(ConditionnementIdProperty);
            }
            set
            {
                this.SetValue(ConditionnementIdProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NrLigneParent
        {
            get
            {
                return this.GetValue(NrLigneParentProperty);
            }
            set
            {
                this.SetValue(NrLigneParentProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string DesignationLongueLigne
        {
            get
            {
                return this.GetValue(DesignationLongueLigneProperty);
            }
            set
            {
                this.SetValue(DesignationLongueLigneProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> LibarId
        {
            get
            {
                return this.GetValue(LibarIdProperty);
            }
            set
            {
                this.SetValue(LibarIdProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> ArtAssEnId
        {
            get
            {
                return this.GetValue(ArtAssEnIdProperty);
            }
            set
            {
                this.SetValue(ArtAssEnIdProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NrOrdre
        {
            get
            {
                return this.GetValue(NrOrdreProperty);
            }
            set
            {
                this.SetValue(NrOrdreProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ZlListe1
        {
            get
            {
                return this.GetValue(ZlListe1Property);
            }
            set
            {
                this.SetValue(ZlListe1Property, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ZlListe2
        {
            get
            {
                return this.GetValue(ZlListe2Property);
            }
            set
            {
                this.SetValue(ZlListe2Property, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstArticleStat
        {
            get
            {
                return this.GetValue(EstArticleStatProperty);
            }
            set
            {
                this.SetValue(EstArticleStatProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> Tare
        {
            get
            {
                return this.GetValue(TareProperty);
            }
            set
            {
                this.SetValue(TareProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<DocumentDetailInformation, DocumentDetailInformationView> DocumentDetailInformationViewInstance =
            new EntityInstanceProperty<DocumentDetailInformation, DocumentDetailInformationView>();

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Guid> DocumentIdProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Guid>("DocumentId");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Guid> DocumentDetailIdProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Guid>("DocumentDetailId");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<double>> QuantiteProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<double>>("Quantite");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<System.Guid>> EmballageIdProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<System.Guid>>("EmballageId");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<System.Guid>> NomenclatureIdProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<System.Guid>>("NomenclatureId");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<decimal>> VolumeProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<decimal>>("Volume");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<double>> QuantiteUnitaireProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<double>>("QuantiteUnitaire");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<double>> QuantiteEnUniteStockProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<double>>("QuantiteEnUniteStock");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<int>> NbColisProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<int>>("NbColis");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<double>> QtParColisProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<double>>("QtParColis");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, string> UniteVenteCodeProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, string>("UniteVenteCode");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<decimal>> PrixUnitaireHTProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<decimal>>("PrixUnitaireHT");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<decimal>> PrixUnitaireTTCProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<decimal>>("PrixUnitaireTTC");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<System.Guid>> GratuiteIdProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<System.Guid>>("GratuiteId");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<System.Guid>> TiersLivreIdProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<System.Guid>>("TiersLivreId");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<double>> Quantite2Property =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<double>>("Quantite2");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<double>> PoidsNetProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<double>>("PoidsNet");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<double>> PoidsBrutProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<double>>("PoidsBrut");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, string> TypeCompositionProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, string>("TypeComposition");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<System.Guid>> ConditionnementIdProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<System.Guid>>("ConditionnementId");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<int>> NrLigneParentProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<int>>("NrLigneParent");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, string> DesignationLongueLigneProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, string>("DesignationLongueLigne");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<int>> LibarIdProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<int>>("LibarId");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<int>> ArtAssEnIdProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<int>>("ArtAssEnId");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<int>> NrOrdreProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<int>>("NrOrdre");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, string> ZlListe1Property =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, string>("ZlListe1");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, string> ZlListe2Property =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, string>("ZlListe2");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<bool>> EstArticleStatProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<bool>>("EstArticleStat");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<double>> TareProperty =
            new EntityValueProperty<DocumentDetailInformation, DocumentDetailInformationView, System.Nullable<double>>("Tare");
    }
}
