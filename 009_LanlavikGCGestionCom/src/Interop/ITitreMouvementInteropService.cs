/*
 * Declares single and list forms of one operation on InfosTitreMvtInterop; both return void and
 * report no outcome through the signature.
 */
using System;

using Lanlavik.Data;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface ITitreMouvementInteropService
    {
        #region Méthodes

        void ImprimerTitreMouvement(InfosTitreMvtInterop infosTitreMouvement);
        void ImprimerListeTitreMouvement(List<InfosTitreMvtInterop> listeInfosTitreMvt);

        #endregion
    }
}
