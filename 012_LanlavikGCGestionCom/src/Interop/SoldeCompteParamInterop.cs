using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Param pour le calcul d'un solde de comptes
    /// </summary>
    [DataContract]
    public class SoldeCompteParamInterop
	{
        /// <summary>
        /// Date de fin
        /// </summary>
        [DataMember]
        public DateTime DateFin { get; set; }

        /// <summary>
        /// Compte
        /// </summary>
        [DataMember]
        public SoldeCompteCollectionContainer Compte { get; set; }
	}

}
