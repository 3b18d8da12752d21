/*
 * Declares one member that returns a List of SiteSocie and reports its outcome through an out
 * BusinessResult parameter.
 */
#region Using

using System;

using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using System.Collections.Generic;

#endregion

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface ISocieteInteropService
    {
        #region Méthodes

        List<SiteSocie> ChargerListeSiteSocie(out BusinessResult br);

        #endregion
    }
}
