using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Libellé d'une caractéristique à afficher
    /// </summary>
    [DataContract(Namespace = "")]
    public class CaracLibellePdt
    {
        /// <summary>
        /// Libellé
        /// </summary>
        [DataMember(Order = 1)]
        public string Libelle { get; set; }

        /// <summary>
        /// Indique si le libellé est visible
        /// </summary>
        [DataMember(Order = 2)]
        public bool EstVisible { get; set; }
    }
}
