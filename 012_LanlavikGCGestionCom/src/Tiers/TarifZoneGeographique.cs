using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    ///<summary>
    /// entité "TarifZoneGeographique" :
    /// représente le tarif d'une zone geographique de livraison pour un transporteur donné
    ///</summary>
    [DataContract]
    public class TarifZoneGeographique
    {
        #region Propriétés

        /// <summary>
        /// Identifiant de la zone tarifaire
        /// </summary>
        [DataMember]
        public string ZoneTarif { get; set; }

        /// <summary>
        /// Quantité
        /// </summary>
        [DataMember]
        public double Quantite { get; set; }

        /// <summary>
        /// Montant
        /// </summary>
        [DataMember]
        public double Montant { get; set; }

        /// <summary>
        /// Code devise
        /// </summary>
        [DataMember]
        public string Devise { get; set; }

        /// <summary>
        /// Indique si le tarif est soumis au forfait
        /// </summary>
        [DataMember]
        public bool Forfait { get; set; }

        /// <summary>
        /// Plain double with no range check; when it is missing from an incoming message it is read
        /// as 0, like the other numeric members.
        /// </summary>
        [DataMember]
        public double FALP { get; set; }

        #endregion
    }
}
