// Stands in for the maker's list view (Lanlavik.Windows.Data.ListView<TView>.AddRangeEntityWithoutMove): entities added as
// item views while the list's current item stays where it was, the added views then validated when asked (not unless asked).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
    /// <summary>What is run on the views a range adds.</summary>
    [Flags]
    public enum ListViewAddRangeTriggerValidation
    {
        /// <summary>Each added view validates itself.</summary>
        DoInternalValidate = 1,
    }

    public partial class ListView<TView>
    {
        public void AddRangeEntityWithoutMove<TEntity>(IEnumerable<TEntity> entities, ListViewAddRangeTriggerValidation validation = 0)
        {
            var vue = CollectionViewSource.GetDefaultView(this);
            int position = vue.CurrentPosition;
            var ajoutees = new List<TView>();
            foreach (var entity in entities)
            {
                TView item = AddEntityItem != null ? AddEntityItem(entity) : Activator.CreateInstance<TView>();
                if (AddEntityItem == null) typeof(TView).GetProperty("Entity").SetValue(item, entity, null);
                Add(item);
                ajoutees.Add(item);
            }
            if (vue.CurrentPosition != position) vue.MoveCurrentToPosition(position);
            if ((validation & ListViewAddRangeTriggerValidation.DoInternalValidate) != 0)
            {
                foreach (var item in ajoutees)
                {
                    var validate = item.GetType().GetMethod("Validate", new[] { typeof(CultureInfo) });
                    if (validate != null) validate.Invoke(item, new object[] { CultureInfo.CurrentCulture });
                }
            }
        }
    }
}
