// Missing from the first commit, written from its callers (DRMClotureMoisAncienUIView and the old-months closing module):
// the view of a month that can be closed, its date (the entity's key) and its label.
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class DRMClotureMoisAncienCloturableView : EntityViewBase<DRMClotureMoisAncienCloturable>
    {
        public static readonly EntityValueProperty<DRMClotureMoisAncienCloturable, DRMClotureMoisAncienCloturableView, DateTime> MoisProperty =
            new EntityValueProperty<DRMClotureMoisAncienCloturable, DRMClotureMoisAncienCloturableView, DateTime>("Mois");
        public static readonly EntityValueProperty<DRMClotureMoisAncienCloturable, DRMClotureMoisAncienCloturableView, string> MoisLibProperty =
            new EntityValueProperty<DRMClotureMoisAncienCloturable, DRMClotureMoisAncienCloturableView, string>("MoisLib");

        public DateTime Mois
        {
            get { return GetValue<DateTime>(MoisProperty); }
            set { SetValue<DateTime>(MoisProperty, value); }
        }

        public string MoisLib
        {
            get { return GetValue<string>(MoisLibProperty); }
            set { SetValue<string>(MoisLibProperty, value); }
        }
    }
}
