/*
 * Data contract for a reply whose only flag tells whether application entry must stop.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common.Parametres;

namespace Lanlavik.GC.Common.Interop
{
    [DataContract]
    public class RetourEntreeAppliInterop
    {
        /// <summary>
        /// False unless set.
        /// </summary>
        [DataMember]
        public bool DoitArreterEntreeApplication { get; set; }

    }
}
