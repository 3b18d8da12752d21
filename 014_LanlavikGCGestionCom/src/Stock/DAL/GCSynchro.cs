// GC's synchronisation type that StockDAL.SauvegardeEtExistence.cs names in a using alias (GCSynchro = Lanlavik.GC.SynchroBase.GCSynchro);
// no file reads or writes a member of it.
namespace Lanlavik.GC.SynchroBase
{
    public partial class GCSynchro
    {
    }
}
