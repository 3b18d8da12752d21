/*
 * Declares one member that returns SituationTVA items wrapped in a generic BusinessResult, so the
 * data and the outcome travel together.
 */
#region Using

using System;
using System.Collections;
using System.Collections.Generic;

using IW.Common.Message;
using IW.Common.Model;

using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Divers;

#endregion

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface ISituationTVAInteropService
    {
        #region Méthodes

        BusinessResult<IEnumerable<SituationTVA>> ChargerListeSituationsTVA();

        #endregion
    }
}
