/*
 * Reports whether the LienBalance link is active by combining two separate checks: the module flag
 * from the default InfosDossierUIContext and the UtiliserBalance setting in ParametersGC.Default.
 */
using System;
using Lanlavik.GC.Common;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    public static class LienBalanceHelper
    {
        public static bool EstLienBalanceConnecteeActif()
        {
            // Both checks must hold. The && stops early, so the parameters are not read when the
            // module is off.
            if (EstLienBalanceModuleActif() && EstLienBalanceParametreActif())
            {
                return true;
            }
            return false;
        }

        public static bool EstLienBalanceModuleActif()
        {
            return UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleTPVBalanceActif;
        }

        public static bool EstLienBalanceParametreActif()
        {
            // A missing LienBalance block or an unset UtiliserBalance counts as false rather than
            // throwing.
            if (ParametersGC.Default.LienBalance != null && ParametersGC.Default.LienBalance.UtiliserBalance != null)
            {
                return ParametersGC.Default.LienBalance.UtiliserBalance.Value;
            }
            return false;
        }
    }
}
