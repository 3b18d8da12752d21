namespace Lanlavik.GC.GestionCom.TPV.HistoriqueClient {
    using System;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public partial class PeriodeVenteView : EntityViewBase<Lanlavik.GC.GestionCom.Tiers.PeriodeVente> {
        
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.PeriodeVente, PeriodeVenteView> PeriodeVenteViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.PeriodeVente, PeriodeVenteView>();
        
        public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Tiers.PeriodeVente, PeriodeVenteView, Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView> ProduitsVendusProperty = new EntityListProperty<Lanlavik.GC.GestionCom.Tiers.PeriodeVente, PeriodeVenteView, Lanlavik.GC.GestionCom.Tiers.ProduitVendu, ProduitVenduView>("ProduitsVendus");
        
        public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.PeriodeVente, PeriodeVenteView, Lanlavik.GC.GestionCom.Tiers.Periode, PeriodeView> PeriodeProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.PeriodeVente, PeriodeVenteView, Lanlavik.GC.GestionCom.Tiers.Periode, PeriodeView>("Periode");
        
        /// <summary>
        /// Retourne la liste des produits
        /// </summary>
        public ListView<ProduitVenduView> ProduitsVendus {
            get {
                return this.GetValue(ProduitsVendusProperty);
            }
        }
        
        /// <summary>
        /// La période concernée par le chiffre d'affaire
        /// </summary>
        public PeriodeView Periode {
            get {
                return this.GetValue(PeriodeProperty);
            }
        }
    }
}
