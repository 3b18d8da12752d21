// Stands in for the maker's ListView.AddDispatched: adds a new item once the current work of the screen's dispatcher is
// done (at once where no application runs), so that a handler of the list can ask for a new line while the list changes.
using System;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        public void AddDispatched()
        {
            var application = System.Windows.Application.Current;
            if (application == null)
            {
                Add();
                return;
            }
            application.Dispatcher.BeginInvoke(new Action(() => Add()));
        }
    }
}
