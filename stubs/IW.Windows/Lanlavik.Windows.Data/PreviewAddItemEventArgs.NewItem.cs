// Stands in for more of the framework's list-property add preview (PreviewAddItemEventArgs): the item about to be added
// (a view of a new entity, not yet in the list) and the list it would go to, which the handlers read to refuse the add.
namespace Lanlavik.Windows.Data
{
    public partial class PreviewAddItemEventArgs<TItemView>
    {
        public TItemView NewItem { get; set; }

        public ListView<TItemView> ListView { get; set; }
    }
}
