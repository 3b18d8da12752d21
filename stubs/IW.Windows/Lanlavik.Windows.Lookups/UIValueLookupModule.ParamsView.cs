// Stand-in for the maker's framework (Lanlavik.Windows.Lookups): a lookup over plain values that its
// LoadValues gives, whose search parameters have a view of their own (TParamsView).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Windows.Lookups
{
    public abstract partial class UIValueLookupModule<TSelf, TValue, TParams, TParamsView>
        : UILookupModuleBase<TSelf, ValueEntity<TValue>, EntityViewBase<ValueEntity<TValue>>, TValue, TParams, TParamsView>
        where TParams : class, new() where TParamsView : EntityViewBase<TParams>
    {
        protected abstract IEnumerable<TValue> LoadValues();

        protected override IEnumerable<ValueEntity<TValue>> LoadEntities()
        {
            return (LoadValues() ?? Enumerable.Empty<TValue>()).Select(v => new ValueEntity<TValue> { Value = v }).ToList();
        }

        protected override ValueEntity<TValue> KeyToEntity(TValue key) { return new ValueEntity<TValue> { Value = key }; }
        protected override TValue EntityToKey(ValueEntity<TValue> entity) { return entity == null ? default(TValue) : entity.Value; }
        protected override string ViewToText(EntityViewBase<ValueEntity<TValue>> view) { return view == null || view.Entity == null ? string.Empty : Convert.ToString(view.Entity.Value); }
    }
}
