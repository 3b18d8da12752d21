namespace Lanlavik.GC.GestionCom.TPV.HistoriqueClient {
    using System;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public partial class ProduitVenduView : EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ProduitVendu> {
        
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView> ProduitVenduViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView>();
        
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, System.Guid> ProduitIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, System.Guid>("ProduitId");
        
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, string> CodeArticleProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, string>("CodeArticle");
        
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, string> LibelleCourtProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, string>("LibelleCourt");
        
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, string> UniteProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, string>("Unite");
        
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, System.Nullable<int>> QuantiteUnitaireProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, System.Nullable<int>>("QuantiteUnitaire");
        
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, System.Nullable<double>> CaHtProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, System.Nullable<double>>("CaHt");
        
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, System.Nullable<double>> CaTtcProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, System.Nullable<double>>("CaTtc");
        
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, System.Nullable<double>> MoyenneProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, System.Nullable<double>>("Moyenne");
        
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, System.Nullable<double>> MoyenneTtcProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView, System.Nullable<double>>("MoyenneTtc");
        
        /// <summary>
        /// Record Guid identifiant la vue
        /// </summary>
        public System.Guid ProduitId {
            get {
                return this.GetValue(ProduitIdProperty);
            }
            set {
                this.SetValue(ProduitIdProperty, value);
            }
        }
        
        /// <summary>
        /// Identifiant (entité Article)
        /// </summary>
        public string CodeArticle {
            get {
                return this.GetValue(CodeArticleProperty);
            }
            set {
                this.SetValue(CodeArticleProperty, value);
            }
        }
        
        /// <summary>
        /// Libellé de l'article (en caractères restreints)
        /// </summary>
        public string LibelleCourt {
            get {
                return this.GetValue(LibelleCourtProperty);
            }
            set {
                this.SetValue(LibelleCourtProperty, value);
            }
        }
        
        /// <summary>
        /// Unité du produit
        /// </summary>
        public string Unite {
            get {
                return this.GetValue(UniteProperty);
            }
            set {
                this.SetValue(UniteProperty, value);
            }
        }
        
        /// <summary>
        /// Quantité utilisée pour le calcule de la consommation
        /// </summary>
        public System.Nullable<int> QuantiteUnitaire {
            get {
                return this.GetValue(QuantiteUnitaireProperty);
            }
            set {
                this.SetValue(QuantiteUnitaireProperty, value);
            }
        }
        
        /// <summary>
        /// Le custom Ca HT
        /// </summary>
        public System.Nullable<double> CaHt {
            get {
                return this.GetValue(CaHtProperty);
            }
            set {
                this.SetValue(CaHtProperty, value);
            }
        }
        
        /// <summary>
        /// Le custom Ca TTC
        /// </summary>
        public System.Nullable<double> CaTtc {
            get {
                return this.GetValue(CaTtcProperty);
            }
            set {
                this.SetValue(CaTtcProperty, value);
            }
        }
        
        public System.Nullable<double> Moyenne {
            get {
                return this.GetValue(MoyenneProperty);
            }
            set {
                this.SetValue(MoyenneProperty, value);
            }
        }
        
        public System.Nullable<double> MoyenneTtc {
            get {
                return this.GetValue(MoyenneTtcProperty);
            }
            set {
                this.SetValue(MoyenneTtcProperty, value);
            }
        }
    }
}
