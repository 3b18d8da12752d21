using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Etat des soldes
    /// </summary>
    [DataContract]
    public class SoldeCompteInterop
	{
        /// <summary>
        /// Code de la société
        /// </summary>
        [DataMember]
        public string SocieteId { get; set; }

        /// <summary>
        /// Compte
        /// </summary>
        [DataMember]
        public string Compte { get; set; }

        /// <summary>
        /// Solde
        /// </summary>
        [DataMember]
        public decimal Solde { get; set; }
	}
}
