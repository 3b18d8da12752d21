namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.Lookup {
    public class ITATypeNatureTVAEnumLookupModule : Lanlavik.Windows.Lookups.EnumLookupModule<ITATypeNatureTVAEnumLookupModule, ITATypeNatureTVAEnum, Lanlavik.Windows.Lookups.Internal.LookupParamsEmpty> {
        
        private System.Collections.Generic.List<ITATypeNatureTVAEnum> _listeTypeNatureTVA;


        protected override System.Collections.Generic.IEnumerable<ITATypeNatureTVAEnum> LoadValues() {
            if(_listeTypeNatureTVA == null) {
                _listeTypeNatureTVA = ParamsDocItalieRules.AfficherValeursTypeNatureTVA(Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.DateTravail);
            }
            return _listeTypeNatureTVA;
        }
    }
}
