/*
 * Parameter contract carrying a TPVMtReglement container, a DateTime Dt and the string
 * ModeReglementEspece, in element order 0 to 2.
 */
using System;

using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Lanlavik.GC.GestionCom.Interop
{
    [DataContract(Namespace = "")]
    public class TPVMtReglementParam
    {
        /// <summary>
        /// This property has a public setter and no initialiser, so it stays null until it is
        /// assigned.
        /// </summary>
        [DataMember(IsRequired = false, Order = 0)]
        public TPVMtReglementCollectionContainer ListeTPVMtReglement { get; set; }

        [DataMember(IsRequired = false, Order = 1)]
        public DateTime Dt { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public string ModeReglementEspece { get; set; }
    }
}
