// Stands in for the maker's list description's delete question (Lanlavik.Windows.Data.PropertyDescription.EntityListProperty
// .DeleteRequestMessage, DeleteRequestMessageEventArgs): before lines of a list are deleted, its handlers may put the
// question the user is asked (the invoicing company's production towns ask it when the last one goes).
using System;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class DeleteRequestMessageEventArgs<TItemView> : EventArgs
    {
        public DeleteRequestMessageEventArgs(ListView<TItemView> listView, string message) { ListView = listView; Message = message; }

        /// <summary>The lines to delete.</summary>
        public ListView<TItemView> ListView { get; private set; }

        /// <summary>The question asked before the deletion.</summary>
        public string Message { get; set; }
    }

    public partial class EntityListProperty<TEntity, TView, TItem, TItemView>
    {
        public event EventHandler<DeleteRequestMessageEventArgs<TItemView>> DeleteRequestMessage;

        /// <summary>The question to ask before these lines of the view's list are deleted: the handlers' one, else the given one.</summary>
        public string DonnerMessageSuppression(object view, ListView<TItemView> lignes, string message)
        {
            var args = new DeleteRequestMessageEventArgs<TItemView>(lignes, message);
            var handler = DeleteRequestMessage;
            if (handler != null) handler(view, args);
            return args.Message;
        }
    }
}
