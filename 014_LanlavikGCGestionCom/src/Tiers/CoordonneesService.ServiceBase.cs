// The GC's service of the phones and e-mails of a third party, served to the screens at its contract (ICoordonneesService, 002).
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public partial class CoordonneesService : ServiceBase, ICoordonneesService
    {
    }
}
