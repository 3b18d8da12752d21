/*
 * The private constructor blocks instances; Instance returns one ReglementInteropService, created
 * at type initialization and shared by all callers.
 */
using System;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.GestionCom.Interop
{
    public class ReglementInteropServiceProxy
    {
        private ReglementInteropServiceProxy()
        {
        }
        public static IReglementInteropService Instance
        {
            get { return _instance; }
        }
        private static IReglementInteropService _instance = new ReglementInteropService();
    }
}
