using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Libellés des caractéristiques à afficher associées au produit
    /// </summary>
    [DataContract(Namespace = "")]
    public class CaracteristiquesLibellePdt
    {

        /// <summary>
        /// Carac1
        /// </summary>
        [DataMember(Order = 1)]
        public CaracLibellePdt Carac1 { get; set; }


        /// <summary>
        /// Carac2
        /// </summary>
        [DataMember(Order = 2)]
        public CaracLibellePdt Carac2 { get; set; }


        /// <summary>
        /// Carac3
        /// </summary>
        [DataMember(Order = 3)]
        public CaracLibellePdt Carac3 { get; set; }

        /// <summary>
        /// Carac4
        /// </summary>
        [DataMember(Order = 4)]
        public CaracLibellePdt Carac4 { get; set; }

        /// <summary>
        /// Carac5
        /// </summary>
        [DataMember(Order = 5)]
        public CaracLibellePdt Carac5 { get; set; }

        /// <summary>
        /// Carac6
        /// </summary>
        [DataMember(Order = 6)]
        public CaracLibellePdt Carac6 { get; set; }

        /// <summary>
        /// Carac7
        /// </summary>
        [DataMember(Order = 7)]
        public CaracLibellePdt Carac7 { get; set; }

        /// <summary>
        /// Carac8
        /// </summary>
        [DataMember(Order = 8)]
        public CaracLibellePdt Carac8 { get; set; }

        /// <summary>
        /// Carac9
        /// </summary>
        [DataMember(Order = 9)]
        public CaracLibellePdt Carac9 { get; set; }
    }
}
