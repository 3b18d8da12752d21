/*
 * Exposes one shared IParamGenCaisseInteropService through the read-only Instance property, backed
 * by a ParamGenCaisseInteropService created in a static field initializer. The private constructor
 * keeps the holder itself from being instantiated.
 */
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Generator;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV;

using Lanlavik.Runtime.InteropServices.Serialization;

using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.TPV.InteropEntities;

namespace Lanlavik.GC.GestionCom.Interop
{
    public class ParamGenCaisseInteropServiceProxy
    {
        private ParamGenCaisseInteropServiceProxy()
        {
        }

        public static IParamGenCaisseInteropService Instance
        {
            get
            {
                return _instance;
            }
        }

        private static IParamGenCaisseInteropService _instance = new ParamGenCaisseInteropService();
    }
}
