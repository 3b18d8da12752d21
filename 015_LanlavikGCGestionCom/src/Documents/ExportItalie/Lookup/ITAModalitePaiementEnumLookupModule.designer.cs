namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.Lookup {
    public class ITAModalitePaiementEnumLookupModule : Lanlavik.Windows.Lookups.EnumLookupModule<ITAModalitePaiementEnumLookupModule, ITAModalitePaiementEnum, Lanlavik.Windows.Lookups.Internal.LookupParamsEmpty> {
        
        private System.Collections.Generic.List<ITAModalitePaiementEnum> _listeModalitePaiement;

        protected override System.Collections.Generic.IEnumerable<ITAModalitePaiementEnum> LoadValues() {
            if(_listeModalitePaiement == null) {
                _listeModalitePaiement = ParamsDocItalieRules.AfficherValeursModalitePaiement(Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.DateTravail);
            }
            // Trie de la liste
            _listeModalitePaiement.Sort();
            return _listeModalitePaiement;
        }
    }
}
