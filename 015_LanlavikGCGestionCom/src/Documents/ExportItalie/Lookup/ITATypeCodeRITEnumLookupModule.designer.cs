namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.Lookup {
    public class ITATypeCodeRITEnumLookupModule : Lanlavik.Windows.Lookups.EnumLookupModule<ITATypeCodeRITEnumLookupModule, ITATypeCodeRITEnum, Lanlavik.Windows.Lookups.Internal.LookupParamsEmpty> {

        private System.Collections.Generic.List<ITATypeCodeRITEnum> _listeTypeCodeRIT;

        protected override System.Collections.Generic.IEnumerable<ITATypeCodeRITEnum> LoadValues() {
            if(_listeTypeCodeRIT == null) {
                _listeTypeCodeRIT = ParamsDocItalieRules.AfficherValeursTypeCodeRIT(Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.DateTravail);
            }
            // Trie de la liste
            _listeTypeCodeRIT.Sort();
            return _listeTypeCodeRIT;
        }
    }
}
