using System;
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

        // the campaign statistics screen (015): the one state of its window, idSauve the id kept for it
        [OperationContract]
        void SauverEtatFenetreUnique(EtatFenetre etatFenetre, ref Guid idSauve, ref BusinessResult br);
    }
}
