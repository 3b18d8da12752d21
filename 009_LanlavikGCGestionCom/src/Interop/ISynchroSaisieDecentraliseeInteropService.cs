/*
 * Declares two parallel members for the SyncLi and SyncEn integrity types. Each takes a list of
 * ControleIntegrite criteria objects and returns a list of the matching Interop type.
 */
#region Using

using Lanlavik.GC.Common.Divers.Integrite;
using System.Collections.Generic;

#endregion

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface ISynchroSaisieDecentraliseeInteropService
    {
        #region Méthodes

        List<ControleIntegriteSyncLiInterop> ChargerListeSyncLiSecuriser(List<ControleIntegriteSyncLi> criteresFiltre);
        List<ControleIntegriteSyncEnInterop> ChargerListeSyncEnSecuriser(List<ControleIntegriteSyncEn> criteresFiltre);

        #endregion
    }
}
