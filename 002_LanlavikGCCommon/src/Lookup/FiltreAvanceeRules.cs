// Missing from the first commit, written from its callers (part 013 ClientFournisseurListeRules, part 015's lookup rules): the
// fields an advanced search over a list offers, one per filterable column.
using Lanlavik.Data.AdvancedFilter;

namespace Lanlavik.GC.Common
{
    public static partial class FiltreAvanceeRules
    {
        /// <summary>The search field of a column: its name and label, the property it reads (bindingPath), the kind of value,
        /// the category it is listed under, the lookup that picks its values (if any) and whether a combo picks them.</summary>
        public static FilterField CreerChampFiltrage(string nomColonne, string libelleColonne, string bindingPath, FieldType typeChamp, string categorie, string lookupKind, bool isComboField)
        {
            return new FilterField
            {
                Name = nomColonne,
                Label = libelleColonne,
                BindingPath = bindingPath,
                Type = typeChamp,
                Category = categorie,
                LookupKind = lookupKind,
                IsComboField = isComboField,
            };
        }
    }
}
