#region Directives
using System;
#endregion
namespace Lanlavik.GC.GestionCom.Stock.ImpressionStock {
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class ImpressionStockCritereTriView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.ImpressionStockCritereTri> {
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockCritereTri, ImpressionStockCritereTriView> ImpressionStockCritereTriViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockCritereTri, ImpressionStockCritereTriView>();
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockCritereTri, ImpressionStockCritereTriView, Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum> lstTrisProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockCritereTri, ImpressionStockCritereTriView, Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum>("lstTris");
        
        public System.Collections.Generic.IList<Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum> lstTris {
            get {
                return this.GetValue<System.Collections.Generic.IList<Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum>>(lstTrisProperty);
            }
            set {
                this.SetValue<System.Collections.Generic.IList<Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum>>(lstTrisProperty, value);
            }
        }
    }
}
namespace Lanlavik.GC.GestionCom.Stock.ImpressionStock {
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class ImpressionStockOptionsView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions> {
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView> ImpressionStockOptionsViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView>();
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, Lanlavik.GC.GestionCom.Stock.StockCst.TypeEditionSimplifieeStockEnum> TypeEditionProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, Lanlavik.GC.GestionCom.Stock.StockCst.TypeEditionSimplifieeStockEnum>("TypeEdition");
        
        [Lanlavik.Data.DependOn("DetailArticle")]
        [Lanlavik.Data.DependOn("TypeEdition")]
        public Lanlavik.Rights.RightType LotRightType {
            get {
                if (Lanlavik.GC.GestionCom.VisibiliteGestionComUIService.DonnerVisibiliter(Lanlavik.GC.GestionCom.VisibiliteGestionComEnum.Lots).Visible) {
                    if ((this.TypeEdition != Lanlavik.GC.GestionCom.Stock.StockCst.TypeEditionSimplifieeStockEnum.EtatStockLots) && (this.TypeEdition != Lanlavik.GC.GestionCom.Stock.StockCst.TypeEditionSimplifieeStockEnum.EtatMvtStockLots)) {
                        if (this.DetailArticle.HasValue && this.DetailArticle.Value) {
                            return Lanlavik.Rights.RightType.Write;
                        }
                        return Lanlavik.Rights.RightType.Read;
                    }
                    return Lanlavik.Rights.RightType.Write;
                }
                return Lanlavik.Rights.RightType.None;
            }
        }
        
        public Lanlavik.GC.GestionCom.Stock.StockCst.TypeEditionSimplifieeStockEnum TypeEdition {
            get {
                return this.GetValue<Lanlavik.GC.GestionCom.Stock.StockCst.TypeEditionSimplifieeStockEnum>(TypeEditionProperty);
            }
            set {
                this.SetValue<Lanlavik.GC.GestionCom.Stock.StockCst.TypeEditionSimplifieeStockEnum>(TypeEditionProperty, value);
            }
        }
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>> DetailArticleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>>("DetailArticle");
        
        public System.Nullable<bool> DetailArticle {
            get {
                return this.GetValue<System.Nullable<bool>>(DetailArticleProperty);
            }
            set {
                this.SetValue<System.Nullable<bool>>(DetailArticleProperty, value);
            }
        }
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>> RuptureDepotAvanceProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>>("RuptureDepotAvance");
        
        public System.Nullable<bool> RuptureDepotAvance {
            get {
                return this.GetValue<System.Nullable<bool>>(RuptureDepotAvanceProperty);
            }
            set {
                this.SetValue<System.Nullable<bool>>(RuptureDepotAvanceProperty, value);
            }
        }
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>> DetailLotsEtatStockProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>>("DetailLotsEtatStock");
        
        public System.Nullable<bool> DetailLotsEtatStock {
            get {
                return this.GetValue<System.Nullable<bool>>(DetailLotsEtatStockProperty);
            }
            set {
                this.SetValue<System.Nullable<bool>>(DetailLotsEtatStockProperty, value);
            }
        }
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>> DetailLotsEtatMvtStockProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>>("DetailLotsEtatMvtStock");
        
        public System.Nullable<bool> DetailLotsEtatMvtStock {
            get {
                return this.GetValue<System.Nullable<bool>>(DetailLotsEtatMvtStockProperty);
            }
            set {
                this.SetValue<System.Nullable<bool>>(DetailLotsEtatMvtStockProperty, value);
            }
        }
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, Lanlavik.GC.GestionCom.Stock.StockCst.VolAExprimerEnum> VolAExprimerProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, Lanlavik.GC.GestionCom.Stock.StockCst.VolAExprimerEnum>("VolAExprimer");
        
        public Lanlavik.GC.GestionCom.Stock.StockCst.VolAExprimerEnum VolAExprimer {
            get {
                return this.GetValue<Lanlavik.GC.GestionCom.Stock.StockCst.VolAExprimerEnum>(VolAExprimerProperty);
            }
            set {
                this.SetValue<Lanlavik.GC.GestionCom.Stock.StockCst.VolAExprimerEnum>(VolAExprimerProperty, value);
            }
        }
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, Lanlavik.GC.GestionCom.Stock.StockCst.ValorisationEnum> ValorisationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, Lanlavik.GC.GestionCom.Stock.StockCst.ValorisationEnum>("Valorisation");
        
        public Lanlavik.GC.GestionCom.Stock.StockCst.ValorisationEnum Valorisation {
            get {
                return this.GetValue<Lanlavik.GC.GestionCom.Stock.StockCst.ValorisationEnum>(ValorisationProperty);
            }
            set {
                this.SetValue<Lanlavik.GC.GestionCom.Stock.StockCst.ValorisationEnum>(ValorisationProperty, value);
            }
        }
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, Lanlavik.GC.GestionCom.Stock.StockCst.VolAExprimerEnum> StockArtAExprimerProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, Lanlavik.GC.GestionCom.Stock.StockCst.VolAExprimerEnum>("StockArtAExprimer");
        
        public Lanlavik.GC.GestionCom.Stock.StockCst.VolAExprimerEnum StockArtAExprimer {
            get {
                return this.GetValue<Lanlavik.GC.GestionCom.Stock.StockCst.VolAExprimerEnum>(StockArtAExprimerProperty);
            }
            set {
                this.SetValue<Lanlavik.GC.GestionCom.Stock.StockCst.VolAExprimerEnum>(StockArtAExprimerProperty, value);
            }
        }
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum>> ChampADetaillerProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum>>("ChampADetailler");
        
        public System.Nullable<Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum> ChampADetailler {
            get {
                return this.GetValue<System.Nullable<Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum>>(ChampADetaillerProperty);
            }
            set {
                this.SetValue<System.Nullable<Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockTriNotionEnum>>(ChampADetaillerProperty, value);
            }
        }
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, Lanlavik.GC.GestionCom.Stock.StockCst.TypeEditionAvanceeStockEnum> TypeEditionAvanceeStockProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, Lanlavik.GC.GestionCom.Stock.StockCst.TypeEditionAvanceeStockEnum>("TypeEditionAvanceeStock");
        
        public Lanlavik.GC.GestionCom.Stock.StockCst.TypeEditionAvanceeStockEnum TypeEditionAvanceeStock {
            get {
                return this.GetValue<Lanlavik.GC.GestionCom.Stock.StockCst.TypeEditionAvanceeStockEnum>(TypeEditionAvanceeStockProperty);
            }
            set {
                this.SetValue<Lanlavik.GC.GestionCom.Stock.StockCst.TypeEditionAvanceeStockEnum>(TypeEditionAvanceeStockProperty, value);
            }
        }
        
        public static Lanlavik.Rights.RightType VolAlcPurRightType {
            get {
                return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(Lanlavik.GC.ComptaMat.VisibiliteComptaMatUIService.DonnerVisibiliter(Lanlavik.GC.ComptaMat.VisibiliteComptaMatEnum.Alcool_Pur).Visible);
            }
        }
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>> AfficherArtNonVisiblesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>>("AfficherArtNonVisibles");
        
        public System.Nullable<bool> AfficherArtNonVisibles {
            get {
                return this.GetValue<System.Nullable<bool>>(AfficherArtNonVisiblesProperty);
            }
            set {
                this.SetValue<System.Nullable<bool>>(AfficherArtNonVisiblesProperty, value);
            }
        }
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>> SelectionnerArtNonMouvementesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>>("SelectionnerArtNonMouvementes");
        
        public System.Nullable<bool> SelectionnerArtNonMouvementes {
            get {
                return this.GetValue<System.Nullable<bool>>(SelectionnerArtNonMouvementesProperty);
            }
            set {
                this.SetValue<System.Nullable<bool>>(SelectionnerArtNonMouvementesProperty, value);
            }
        }
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, Lanlavik.GC.GestionCom.Stock.StockCst.ChoixLibelleEditionEnum> ChoixLibArticlesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, Lanlavik.GC.GestionCom.Stock.StockCst.ChoixLibelleEditionEnum>("ChoixLibArticles");
        
        public Lanlavik.GC.GestionCom.Stock.StockCst.ChoixLibelleEditionEnum ChoixLibArticles {
            get {
                return this.GetValue<Lanlavik.GC.GestionCom.Stock.StockCst.ChoixLibelleEditionEnum>(ChoixLibArticlesProperty);
            }
            set {
                this.SetValue<Lanlavik.GC.GestionCom.Stock.StockCst.ChoixLibelleEditionEnum>(ChoixLibArticlesProperty, value);
            }
        }
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, Lanlavik.GC.GestionCom.Stock.StockCst.ChoixLibelleEditionEnum> ChoixLibDepotsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, Lanlavik.GC.GestionCom.Stock.StockCst.ChoixLibelleEditionEnum>("ChoixLibDepots");
        
        public Lanlavik.GC.GestionCom.Stock.StockCst.ChoixLibelleEditionEnum ChoixLibDepots {
            get {
                return this.GetValue<Lanlavik.GC.GestionCom.Stock.StockCst.ChoixLibelleEditionEnum>(ChoixLibDepotsProperty);
            }
            set {
                this.SetValue<Lanlavik.GC.GestionCom.Stock.StockCst.ChoixLibelleEditionEnum>(ChoixLibDepotsProperty, value);
            }
        }
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>> RuptureDepotSimplifieProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>>("RuptureDepotSimplifie");
        
        public System.Nullable<bool> RuptureDepotSimplifie {
            get {
                return this.GetValue<System.Nullable<bool>>(RuptureDepotSimplifieProperty);
            }
            set {
                this.SetValue<System.Nullable<bool>>(RuptureDepotSimplifieProperty, value);
            }
        }
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>> AfficherLotsStockZeroProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>>("AfficherLotsStockZero");
        
        public System.Nullable<bool> AfficherLotsStockZero {
            get {
                return this.GetValue<System.Nullable<bool>>(AfficherLotsStockZeroProperty);
            }
            set {
                this.SetValue<System.Nullable<bool>>(AfficherLotsStockZeroProperty, value);
            }
        }
        
        public ImpressionStockOptionsView() {
            DetailArticleProperty.Changed += this.DetailArticleProperty_Changed;
        }
        
        private void DetailArticleProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>> e) {
            if (((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptorEventArgs<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>>)(e)).CurrentValue.HasValue) {
                if ((((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptorEventArgs<Lanlavik.GC.GestionCom.Stock.ImpressionStockOptions, ImpressionStockOptionsView, System.Nullable<bool>>)(e)).CurrentValue.Value == false)) {
                    this.DetailLotsEtatStock = false;
                }
            }
        }
    }
}
