// GC's own lookup (Lanlavik GC client), written from the import wizards of part 015: offers the columns that its
// source's Initialize handler puts in its parameters (the source file's columns read by the import engine); a
// column is chosen by its name.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.Common.Import.Lookup
{
    public class ColonneUILookupModule : UICustomLookupModule<ColonneUILookupModule, ColonneUI, EntityViewBase<ColonneUI>, string,
        ColonneUILookupModuleParam, EntityViewBase<ColonneUILookupModuleParam>>
    {
        protected override IEnumerable<ColonneUI> LoadEntities()
        {
            return Params.Entity == null ? new List<ColonneUI>() : Params.Entity.ColonnesAAfficher.ToList();
        }

        protected override ColonneUI KeyToEntity(string key)
        {
            return Params.Entity == null ? null : Params.Entity.ColonnesAAfficher.FirstOrDefault(c => string.Equals(c.Name, key, StringComparison.Ordinal));
        }

        protected override string EntityToKey(ColonneUI entity)
        {
            return entity == null ? null : entity.Name;
        }

        protected override string ViewToText(EntityViewBase<ColonneUI> view)
        {
            return view == null || view.Entity == null ? string.Empty : view.Entity.Name;
        }
    }
}
