/*
 * Holds one ITiersInteropService, built as a TiersInteropService when the type initializes. The
 * private constructor blocks instances, so every caller of Instance receives that same object.
 */
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;

namespace Lanlavik.GC.GestionCom.Interop
{
    public class TiersInteropServiceProxy
    {
        private TiersInteropServiceProxy() { }

        private static ITiersInteropService _instance = new TiersInteropService();

        public static ITiersInteropService Instance
        {
            get
            {
                return _instance;
            }
        }
    }
}
