using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication
{
    /// <summary>
    /// EntityView "OrdreFabricationListeView"
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class OrdreFabricationListeView : EntityViewBase<OrdreFabricationListe>
    {
        /// <summary>
        /// Description of the 'OrdreFabricationListeViewInstance' EntityInstanceProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<OrdreFabricationListe, OrdreFabricationListeView> OrdreFabricationListeViewInstance = new EntityInstanceProperty<OrdreFabricationListe, OrdreFabricationListeView>();
        
        /// <summary>
        /// Description of the 'CommentaireContreEtiquette' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationListe, OrdreFabricationListeView, string> CommentaireContreEtiquetteProperty = new EntityValueProperty<OrdreFabricationListe, OrdreFabricationListeView, string>("CommentaireContreEtiquette");
        
        /// <summary>
        /// Description of the 'Dt' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationListe, OrdreFabricationListeView, System.Nullable<System.DateTime>> DtProperty = new EntityValueProperty<OrdreFabricationListe, OrdreFabricationListeView, System.Nullable<System.DateTime>>("Dt");
        
        /// <summary>
        /// Description of the 'Id' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationListe, OrdreFabricationListeView, System.Guid> IdProperty = new EntityValueProperty<OrdreFabricationListe, OrdreFabricationListeView, System.Guid>("Id");
        
        /// <summary>
        /// Description of the 'NrOrdre' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationListe, OrdreFabricationListeView, string> NrOrdreProperty = new EntityValueProperty<OrdreFabricationListe, OrdreFabricationListeView, string>("NrOrdre");
        
        /// <summary>
        /// Description of the 'CodeProduit' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationListe, OrdreFabricationListeView, string> CodeProduitProperty = new EntityValueProperty<OrdreFabricationListe, OrdreFabricationListeView, string>("CodeProduit");
        
        /// <summary>
        /// Description of the 'Quantite' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationListe, OrdreFabricationListeView, System.Nullable<double>> QuantiteProperty = new EntityValueProperty<OrdreFabricationListe, OrdreFabricationListeView, System.Nullable<double>>("Quantite");
        
        /// <summary>
        /// Description of the 'Realise' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationListe, OrdreFabricationListeView, string> RealiseProperty = new EntityValueProperty<OrdreFabricationListe, OrdreFabricationListeView, string>("Realise");
        
        /// <summary>
        /// Description of the 'LibelleMiseHabillage' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationListe, OrdreFabricationListeView, string> LibelleMiseHabillageProperty = new EntityValueProperty<OrdreFabricationListe, OrdreFabricationListeView, string>("LibelleMiseHabillage");

        /// <summary>
        /// Gets the 'Dt' value without its time part
        /// </summary>
        [DependOn("Dt")]
        public System.Nullable<System.DateTime> DateSansHeure
        {
            get
            {
                return Dt.HasValue ? new Nullable<DateTime>(Dt.Value.Date) : Dt;
            }
        }
        
        /// <summary>
        /// Gets or sets the 'CommentaireContreEtiquette' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CommentaireContreEtiquette
        {
            get
            {
                return this.GetValue(CommentaireContreEtiquetteProperty);
            }
            set
            {
                this.SetValue(CommentaireContreEtiquetteProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Dt' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> Dt
        {
            get
            {
                return this.GetValue(DtProperty);
            }
            set
            {
                this.SetValue(DtProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Id' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'NrOrdre' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrOrdre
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
        
        /// <summary>
        /// Gets or sets the 'CodeProduit' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeProduit
        {
            get
            {
                return this.GetValue(CodeProduitProperty);
            }
            set
            {
                this.SetValue(CodeProduitProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Quantite' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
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
        
        /// <summary>
        /// Gets or sets the 'Realise' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Realise
        {
            get
            {
                return this.GetValue(RealiseProperty);
            }
            set
            {
                this.SetValue(RealiseProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'LibelleMiseHabillage' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleMiseHabillage
        {
            get
            {
                return this.GetValue(LibelleMiseHabillageProperty);
            }
            set
            {
                this.SetValue(LibelleMiseHabillageProperty, value);
            }
        }
    }
}
