namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.Lookup {
    public class ITATypeDocumentAGenererEnumLookupModule : Lanlavik.Windows.Lookups.EnumLookupModule<ITATypeDocumentAGenererEnumLookupModule, ITATypeDocumentAGenererEnum, Lanlavik.Windows.Lookups.Internal.LookupParamsEmpty> {

        private System.Collections.Generic.List<ITATypeDocumentAGenererEnum> _listeTypeDocument;

        protected override System.Collections.Generic.IEnumerable<ITATypeDocumentAGenererEnum> LoadValues() {
            if(_listeTypeDocument == null) {
                _listeTypeDocument = ParamsDocItalieRules.AfficherValeursTypeDocumentAGenerer(Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.DateTravail);
            }
            // Trie de la liste
            _listeTypeDocument.Sort();
            return _listeTypeDocument;
        }
    }
}
