namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.Lookup {
    public class MandataireLookupModule : Lanlavik.Windows.Lookups.UICustomLookupModule<MandataireLookupModule, Lanlavik.GC.GestionCom.Tiers.ClientListe, System.Guid, Lanlavik.GC.GestionCom.Documents.ExportItalie.MandataireLookupFilter> {
        
        /// <summary>
        /// Convert a <see cref="Lanlavik.GC.GestionCom.Tiers.ClientListe"/> key to the corresponding entity.
        /// </summary>
        /// 
        /// <param name="key"> 
        /// The key for which the corresponding entity is to be loaded.
        /// </param>
        /// 
        /// <returns> 
        /// The loaded entity instance.
        /// </returns>
        protected override Lanlavik.GC.GestionCom.Tiers.ClientListe KeyToEntity(System.Guid key) {
            return this.Params.UpdatingEntity.ListeMandataire.Find((Lanlavik.GC.GestionCom.Tiers.ClientListe x) => Lanlavik.GuidHelper.IsEqual(x.Id, key));
        }
        
        /// <summary>
        /// Load all possible entities for this lookup filter.
        /// </summary>
        /// 
        /// <returns> 
        /// An enumerable of all entities found.
        /// </returns>
        protected override System.Collections.Generic.IEnumerable<Lanlavik.GC.GestionCom.Tiers.ClientListe> LoadEntities() {
            return this.Params.UpdatingEntity.ListeMandataire;
        }

        protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ClientListe> view) {
            Lanlavik.Requires.NotNull(view, "view");
            return view.Entity.Code;
        }
    }
}
