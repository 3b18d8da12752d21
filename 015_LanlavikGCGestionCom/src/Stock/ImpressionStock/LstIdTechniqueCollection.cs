using System;
using System.Collections.ObjectModel;

namespace Lanlavik.GC.GestionCom.Stock.ImpressionStock
{
    /// <summary>
    /// The technical ids (companies, depots, locations) chosen in the stock print's filter; a
    /// notifying list, so that the lookups bound to it follow its changes.
    /// </summary>
    public class LstIdTechniqueCollection : ObservableCollection<Guid>
    {
    }
}
