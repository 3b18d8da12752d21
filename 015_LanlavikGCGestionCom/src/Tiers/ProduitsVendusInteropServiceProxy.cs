/*
 * Holds one process-wide ProduitsVendusInteropService exposed as IProduitsVendusInteropService,
 * created when the class is first initialized, which is also when the native component gets
 * loaded.
 */
using System;

using Lanlavik.ComponentModel;
using Lanlavik.ComponentModel.Composition;
using System.ComponentModel.Composition;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.BusinessInterface;
using Lanlavik.GC.Common.Data;
using Lanlavik.GC.Common.Interop;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.Data.Library.PropertyValue;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy permettant de récupérer une instance de l'interop des produits vendus.
    /// </summary>
    public class ProduitsVendusInteropServiceProxy
    {
        /// <summary>
        /// Private constructor: the class is reached only through Instance.
        /// </summary>
        private ProduitsVendusInteropServiceProxy()
        {
        }

        /// <summary>
        /// The static initializer runs once, so every Instance read returns this same object.
        /// </summary>
        private static IProduitsVendusInteropService _instance = new ProduitsVendusInteropService();

        /// <summary>
        /// Instance du service d'interopérabilité.
        /// </summary>
        public static IProduitsVendusInteropService Instance
        {
            get
            {
                return _instance;
            }        
        }
    }
}
