namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.Lookup {
    public class ITATypeTaxeEnumLookupModule : Lanlavik.Windows.Lookups.EnumLookupModule<ITATypeTaxeEnumLookupModule, ITATypeTaxeEnum, Lanlavik.Windows.Lookups.Internal.LookupParamsEmpty> {
        
        private System.Collections.Generic.List<ITATypeTaxeEnum> _listeTypeTaxe;


        protected override System.Collections.Generic.IEnumerable<ITATypeTaxeEnum> LoadValues() {
            if(_listeTypeTaxe == null) {
                _listeTypeTaxe = ParamsDocItalieRules.AfficherValeursTypeTaxe(Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.DateTravail);
            }
            return _listeTypeTaxe;
        }

    }
}
