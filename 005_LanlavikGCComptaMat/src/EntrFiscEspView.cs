using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.ComptaMat
{
    /// <summary>
    /// View over a warehouse's Spanish register settings (EntrFiscEsp), as the warehouse view names it
    /// (Lanlavik.GC.ComptaMat.EntrFiscEspView) for its EntrepotEsp reference.
    /// </summary>
    public class EntrFiscEspView : EntityViewBase<EntrFiscEsp>
    {
    }
}
