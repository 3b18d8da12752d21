/*
 * Declares a WCF contract that loads visibility settings, either for one concept or for several
 * concept lists at once, with each outcome reported through a BusinessResult.
 */
using System.Collections.Generic;
using System.ServiceModel;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Divers
{
    [ServiceContract]
    [StandardFaults]
    public interface IVisibiliteGestionComService : IServiceBase
    {
        [OperationContract]
        BusinessResult<VisibiliteGestionCom> ChargerVisibilite(VisibiliteGestionComEnum conceptACharger);
        /// <summary>
        /// Takes one concept list per enum family and fills one matching out list per family, while
        /// a single BusinessResult covers the whole call.
        /// </summary>
        [OperationContract]
        void ChargerListeVisibilite(
            List<VisibiliteGestionComEnum> conceptsGestionCom,
            List<VisibiliteComptaMatEnum> conceptsComptaMat,
            List<VisibiliteCommunEnum> conceptsCommun,
            out List<VisibiliteGestionCom> listeGestionCom,
            out List<VisibiliteComptaMat> listeComptaMat,
            out List<VisibiliteCommun> listeCommun,
            out BusinessResult businessResult);
    }
}
