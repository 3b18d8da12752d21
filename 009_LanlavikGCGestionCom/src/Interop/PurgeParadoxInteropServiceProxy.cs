/*
 * Holds one PurgeParadoxInteropService, built with true when the type is initialized, and hands it
 * out as IPurgeParadoxInteropService.
 */
using System;
using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;

namespace Lanlavik.GC.GestionCom.Interop
{
    public static class PurgeParadoxInteropServiceProxy
    {
        public static IPurgeParadoxInteropService Instance
        {
            get { return _instance; }
        }
        private static IPurgeParadoxInteropService _instance = new PurgeParadoxInteropService(true);
    }
}
