/*
 * Two data contracts for tiers families. One is a filter with two flags. The other is a list row
 * with code, label, client and supplier flags, and usability and visibility flags.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class FamilleTiersListeFiltre
    {
        /// <summary>
        /// A renseigner si l'on désire filtrer sur Inutilisable
        /// </summary>
        [DataMember]
        public bool FiltreUtilisable { get; set; }

        /// <summary>
        /// A renseigner si l'on désire filtrer sur Visibilité
        /// </summary>
        [DataMember]
        public bool FiltreVisibilite{ get; set; }
    }

    /// <summary>
    /// Row type keyed by Id. A family can be flagged for clients, suppliers, both or neither, since
    /// the two flags are independent.
    /// </summary>
    [DataContract]
    public class FamilleTiersListe
    {
        [DataMember]
        public string Code { get; set; }


        [DataMember]
        public bool FamilleClient { get; set; }


        [DataMember]
        public bool FamilleFournisseur { get; set; }

        [Data.KeyAttribute]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public bool Inutilisable { get; set; }


        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public bool Visibilite { get; set; }

    }
}
