// The notifications text that InterventionService's constructor (InterventionService.Constructeur.cs) starts; no file of the class declares it.
using System.Text;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class InterventionService
    {
        private StringBuilder _messageInfosNotifications;
    }
}
