/*
 * Reports whether the Chorus Pro module is active, read straight from the current folder context.
 */
using System;
using Lanlavik.GC.Common;
using Lanlavik.Windows;

namespace Lanlavik.GC.Common
{
    public static class ChorusProHelper
    {
        public static bool EstChorusProModuleActif()
        {
            return InfosDossierUIContext.DefaultContext.PossedeModuleChorusProActif;
        }

    }
}
