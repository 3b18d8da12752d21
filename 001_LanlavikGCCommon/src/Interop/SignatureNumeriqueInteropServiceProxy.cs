using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Proxy de la classe <see cref="SignatureNumeriqueInteropService"/>
    /// </summary>
    public class SignatureNumeriqueInteropServiceProxy
    {

        private SignatureNumeriqueInteropServiceProxy()
        {
        }

        /// <summary>
        /// Accesseur sur le service
        /// </summary>
        public static ISignatureNumeriqueInteropService Instance
        {
            // This is the single shared instance, built with the argument true.
            get { return _instance; }
        }
        
        /// <summary>
        /// The true argument is passed to the constructor; its meaning depends on
        /// SignatureNumeriqueInteropService's own code.
        /// </summary>
        private static ISignatureNumeriqueInteropService _instance = new SignatureNumeriqueInteropService(true);
    }


}
