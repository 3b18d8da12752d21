namespace Lanlavik.GC.GestionCom.Stock {
    
    
    public partial class ImpressionStockAvanceeModule : Lanlavik.Windows.Data.UICustomModule<ImpressionStockAvanceeUI> {
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public ImpressionStockAvanceeModule() : 
                base(Lanlavik.Windows.Data.UIModuleBaseOptions.NotNotifyEditing) {
            this.Manager.NeedCommandBindings += this.Manager_NeedCommandBindings;
            Lanlavik.GC.GestionCom.Stock.Lookup.ImpressionAvanceeStockTriLookupModule.LookupEvents[Tri1Property].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Stock.Lookup.ImpressionStockAvanceNotionTriLookupFilter>>(this.ImpressionStockAvanceeModule_Initialize);
            Lanlavik.GC.GestionCom.Stock.Lookup.ImpressionAvanceeStockTriLookupModule.LookupEvents[Tri2Property].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Stock.Lookup.ImpressionStockAvanceNotionTriLookupFilter>>(this.ImpressionStockAvanceeModule_Initialize);
            Lanlavik.GC.GestionCom.Stock.Lookup.ImpressionAvanceeStockTriLookupModule.LookupEvents[Tri3Property].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Stock.Lookup.ImpressionStockAvanceNotionTriLookupFilter>>(this.ImpressionStockAvanceeModule_Initialize);
            Lanlavik.GC.GestionCom.Stock.Lookup.ImpressionAvanceeStockTriLookupModule.LookupEvents[Tri4Property].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Stock.Lookup.ImpressionStockAvanceNotionTriLookupFilter>>(this.ImpressionStockAvanceeModule_Initialize);
            Lanlavik.GC.GestionCom.Stock.Lookup.ImpressionAvanceeStockTriLookupModule.LookupEvents[DetailMvtTri1Property].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Stock.Lookup.ImpressionStockAvanceNotionTriLookupFilter>>(this.ImpressionStockAvanceeModule_Initialize);
            Lanlavik.GC.GestionCom.Stock.Lookup.ImpressionAvanceeStockTriLookupModule.LookupEvents[DetailMvtTri2Property].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Stock.Lookup.ImpressionStockAvanceNotionTriLookupFilter>>(this.ImpressionStockAvanceeModule_Initialize);
            Lanlavik.GC.GestionCom.Stock.Lookup.ImpressionAvanceeStockTriLookupModule.LookupEvents[DetailMvtTri3Property].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Stock.Lookup.ImpressionStockAvanceNotionTriLookupFilter>>(this.ImpressionStockAvanceeModule_Initialize);
            Lanlavik.GC.GestionCom.Stock.Lookup.ImpressionAvanceeStockTriLookupModule.LookupEvents[DetailMvtTri4Property].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Stock.Lookup.ImpressionStockAvanceNotionTriLookupFilter>>(this.ImpressionStockAvanceeModule_Initialize);
            Tri1Property.Changing += this.TriProperty_Changing;
            Tri2Property.Changing += this.TriProperty_Changing;
            Tri3Property.Changing += this.TriProperty_Changing;
            Tri4Property.Changing += this.TriProperty_Changing;
            DetailMvtTri1Property.Changing += this.TriProperty_Changing;
            DetailMvtTri2Property.Changing += this.TriProperty_Changing;
            DetailMvtTri3Property.Changing += this.TriProperty_Changing;
            DetailMvtTri4Property.Changing += this.TriProperty_Changing;
            ParamImpressionAvanceeStockIdProperty.Changed += this.ParamImpressionAvanceeStockIdProperty_Changed;
            Lanlavik.GC.GestionCom.Stock.ImpressionStock.ImpressionStockOptionsView.RuptureDepotAvanceProperty.Changed += this.RuptureDepotAvanceProperty_Changed;
            Lanlavik.GC.GestionCom.Stock.ImpressionStock.ImpressionStockCritereFiltreView.TypeArtAutreProperty.Changed += TypeArtAutreProperty_Changed;

            this.RuptureDepotRightType = Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(Lanlavik.GC.GestionCom.VisibiliteGestionComUIService.EstVisibleConcept(Lanlavik.GC.GestionCom.VisibiliteGestionComEnum.RuptureDepotVisible));

            ChargerCaracteristiques();

            Lanlavik.Data.BusinessResult __LanlavikRes;
            this.lstCompleteChampsAEditer = Lanlavik.GC.GestionCom.Stock.ImpressionStock.GenerateurImpressionStockAvance.ChargerChampsAEditer(this.lstLib, this.NotionCuveeUIService.GetNotionCuveeResLocale("GestionCom.Stock.SaisieCuvee", "Notion", Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.NotionCuvee, out __LanlavikRes));
            this.champsAEditerCache.Add(this.lstCompleteChampsAEditer);
            
            ImpressionStockAvanceeUIViewInstance.SetDefaultValues += ImpressionStockAvanceeUIViewInstance_SetDefaultValues;
            ImpressionStockAvanceeUIViewInstance.Initialized += ImpressionStockAvanceeUIViewInstance_Initialized;
            this.ChangementOnglet();
        }
    }
}
