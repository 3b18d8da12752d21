using System;
using System.Runtime.Serialization;
using CommunCFGIP;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe permettant de passer un object via l'interface tout en se basant sur AdresseInfos
    /// via DataContract
    /// </summary>
    [DataContract(Namespace = "")]
    public class AdresseInfosInterop
    {
        #region Variable

        /// <summary>
        /// Explicit Order values fix the element sequence on the wire; changing or reusing a number
        /// changes the contract that peers expect.
        /// </summary>
        [DataMember(Order = 0)]
        public string Complement { get; set; }

        [DataMember(Order = 1)]
        public string CPDistribution { get; set; }

        [DataMember(Order = 2)]
        public string CommuneDistribution { get; set; }

        [DataMember(Order = 3)]
        public string BoitePostale { get; set; }

        [DataMember(Order = 4)]
        public string Cedex { get; set; }

        [DataMember(Order = 5)]
        public string Province { get; set; }

        /// <summary>
        /// A new member should take the next free Order, here 7, to keep existing positions.
        /// </summary>
        [DataMember(Order = 6)]
        public string NrIdentification { get; set; }

        #endregion
    }
}
