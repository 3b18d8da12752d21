using System.ServiceModel;
using Lanlavik.Data;

// The window-state write that the client side calls (EtatFenetreSaisieMetierManager, GC.Common.UI); the hosted
// EtatFenetreService holds it.
namespace Lanlavik.GC.Common
{
    public partial interface IEtatFenetreService
    {
        [OperationContract]
        void SauverEtatFenetreMultiple(EtatFenetre etatFenetre, ref BusinessResult br);
    }
}
