using Lanlavik.GC.Common;
using System;
using System.Runtime.Serialization;


namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Informations de règlement retournées pour un client / fournisseur
    /// </summary>
    [DataContract]
    public class InformationsRetourClientFournisseur 
    {

        /// <summary>
        /// Libellé du mode de règlement. Peut être Null.
        /// </summary>
        [DataMember]
        public string ModeReglement { get; set; }


        /// <summary>
        /// Libellé du délai de règlement. Rempli à partir du modèle échéancier défaut. Peut être Null.
        /// </summary>
        [DataMember]
        public string DelaiReglement { get; set; }
    }
}
