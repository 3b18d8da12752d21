using System;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.SaisieParamStock
{
    public class ParamEditionSimplView : Lanlavik.Windows.Data.EntityViewBase<ParamEditionSimpl>
    {
        #region Propriétés générées

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ParamEditionSimpl, ParamEditionSimplView> ParamEditionSimplViewInstance = new EntityInstanceProperty<ParamEditionSimpl, ParamEditionSimplView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Guid> IdProperty = new EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Guid>("Id");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, StockCst.ChoixLibelleEditionEnum> ChoixLibArticlesProperty = new EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, StockCst.ChoixLibelleEditionEnum>("ChoixLibArticles");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, StockCst.ChoixLibelleEditionEnum> ChoixLibDepotsProperty = new EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, StockCst.ChoixLibelleEditionEnum>("ChoixLibDepots");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>> DetailArticleProperty = new EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>>("DetailArticle");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>> DetailLotProperty = new EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>>("DetailLot");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>> AfficherArtNonVisiblesProperty = new EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>>("AfficherArtNonVisibles");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>> AfficherFamNonVisiblesProperty = new EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>>("AfficherFamNonVisibles");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, StockCst.VolAExprimerEnum> UniteTotalisationProperty = new EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, StockCst.VolAExprimerEnum>("UniteTotalisation");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>> SelectionArtNonMvtProperty = new EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>>("SelectionArtNonMvt");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, StockCst.ValorisationEnum> ChoixValorisationProperty = new EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, StockCst.ValorisationEnum>("ChoixValorisation");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>> AfficherArtStockFinZeroProperty = new EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>>("AfficherArtStockFinZero");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>> RuptureDepotProperty = new EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>>("RuptureDepot");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>> AfficherLotsStockZeroProperty = new EntityValueProperty<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>>("AfficherLotsStockZero");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockCst.ChoixLibelleEditionEnum ChoixLibArticles
        {
            get { return GetValue<StockCst.ChoixLibelleEditionEnum>(ChoixLibArticlesProperty); }
            set { SetValue<StockCst.ChoixLibelleEditionEnum>(ChoixLibArticlesProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockCst.ChoixLibelleEditionEnum ChoixLibDepots
        {
            get { return GetValue<StockCst.ChoixLibelleEditionEnum>(ChoixLibDepotsProperty); }
            set { SetValue<StockCst.ChoixLibelleEditionEnum>(ChoixLibDepotsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> DetailArticle
        {
            get { return GetValue<Nullable<bool>>(DetailArticleProperty); }
            set { SetValue<Nullable<bool>>(DetailArticleProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> DetailLot
        {
            get { return GetValue<Nullable<bool>>(DetailLotProperty); }
            set { SetValue<Nullable<bool>>(DetailLotProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> AfficherArtNonVisibles
        {
            get { return GetValue<Nullable<bool>>(AfficherArtNonVisiblesProperty); }
            set { SetValue<Nullable<bool>>(AfficherArtNonVisiblesProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> AfficherFamNonVisibles
        {
            get { return GetValue<Nullable<bool>>(AfficherFamNonVisiblesProperty); }
            set { SetValue<Nullable<bool>>(AfficherFamNonVisiblesProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockCst.VolAExprimerEnum UniteTotalisation
        {
            get { return GetValue<StockCst.VolAExprimerEnum>(UniteTotalisationProperty); }
            set { SetValue<StockCst.VolAExprimerEnum>(UniteTotalisationProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> SelectionArtNonMvt
        {
            get { return GetValue<Nullable<bool>>(SelectionArtNonMvtProperty); }
            set { SetValue<Nullable<bool>>(SelectionArtNonMvtProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockCst.ValorisationEnum ChoixValorisation
        {
            get { return GetValue<StockCst.ValorisationEnum>(ChoixValorisationProperty); }
            set { SetValue<StockCst.ValorisationEnum>(ChoixValorisationProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> AfficherArtStockFinZero
        {
            get { return GetValue<Nullable<bool>>(AfficherArtStockFinZeroProperty); }
            set { SetValue<Nullable<bool>>(AfficherArtStockFinZeroProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RuptureDepot
        {
            get { return GetValue<Nullable<bool>>(RuptureDepotProperty); }
            set { SetValue<Nullable<bool>>(RuptureDepotProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> AfficherLotsStockZero
        {
            get { return GetValue<Nullable<bool>>(AfficherLotsStockZeroProperty); }
            set { SetValue<Nullable<bool>>(AfficherLotsStockZeroProperty, value); }
        }

        #endregion

        static ParamEditionSimplView()
        {
            DetailArticleProperty.Changed += DetailArticleProperty_Changed;
            DetailLotProperty.Changed += DetailLotProperty_Changed;
        }
        public ParamEditionSimplView()
        {
        }
        static void DetailArticleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>> e)
        {
            if (e.CurrentValue == false)
            {
                e.EntityView.DetailLot = false;
                e.EntityView.AfficherArtNonVisibles = true;
            }
        }
        static void DetailLotProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamEditionSimpl, ParamEditionSimplView, Nullable<bool>> e)
        {
            if (e.CurrentValue == false)
                e.EntityView.AfficherLotsStockZero = false;
        }
        
        #region Context

        public static Lanlavik.Rights.RightType RuptureDepotRightType
        {
            get
            {
                if (Lanlavik.GC.GestionCom.VisibiliteGestionComUIService.DonnerVisibiliter(Lanlavik.GC.GestionCom.VisibiliteGestionComEnum.RupturedepotDansEditionFichesDeStock).Visible)
                    return Lanlavik.Rights.RightType.Writable;
                else
                    return Lanlavik.Rights.RightType.Invisible;
            }
        }
        #endregion

        #region Droits
        public static Lanlavik.Rights.RightType UniteTotalisationRightType
        {
            get
            {
                if (Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                    return Lanlavik.Rights.RightType.Writable;
                else
                    return Lanlavik.Rights.RightType.Ghosted;
            }
        }

        [DependOn("DetailArticle")]
        public Lanlavik.Rights.RightType DetailLotRightType
        {
            get
            {
                if (this.DetailArticle == true)
                    return Lanlavik.Rights.RightType.Writable;
                else
                    return Lanlavik.Rights.RightType.Invisible;
            }
        }

        [DependOn("DetailLot")]
        public Lanlavik.Rights.RightType AfficherLotsStockZeroRightType
        {
            get
            {
                if (this.DetailLot == true)
                    return Lanlavik.Rights.RightType.Writable;
                else
                    return Lanlavik.Rights.RightType.Invisible;
            }
        }

        #endregion
    }
}
