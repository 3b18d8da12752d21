// Stands in for the maker's options of a list module (Lanlavik.Windows.Data.UIListModuleOptions): ItemSaveMode saves the
// list item by item (each line as the user leaves it), ItemSaveConfirm asks before such a save. The module keeps them
// among its options (HasOption).
namespace Lanlavik.Windows.Data
{
    public static partial class UIListModuleOptions
    {
        public static readonly UIModuleOption ItemSaveMode = new UIModuleOption("ItemSaveMode");
        public static readonly UIModuleOption ItemSaveConfirm = new UIModuleOption("ItemSaveConfirm");
    }
}
