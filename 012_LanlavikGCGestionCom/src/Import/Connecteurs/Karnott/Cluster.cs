/*
 * Maps a Karnott cluster record onto plain properties through data-contract attributes. Each
 * DataMember name gives the key used in the serialized form, for example tva_number for Tva, phone
 * for Tel and role for Rule.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    #region Classe Cluster

    /// <summary>
    /// Classe Cluster pour utilisation des webServices Karnott
    /// </summary>
    [DataContract(Name = "cluster")]
    public class Cluster
    {
        #region Proprietes
        /// <summary>
        /// No member sets IsRequired, so an absent key raises no error. A missing id leaves Id at
        /// 0, and a missing string member stays null.
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "details")]
        public string Details { get; set; }

        [DataMember(Name = "address")]
        public string Address { get; set; }

        [DataMember(Name = "cluster_type")]
        public ClusterType ClusterType { get; set; }

        [DataMember(Name = "tva_number")]
        public string Tva { get; set; }

        [DataMember(Name = "phone")]
        public string Tel { get; set; }

        [DataMember(Name = "iban")]
        public string Iban { get; set; }

        [DataMember(Name = "siren")]
        public string Siren { get; set; }

        [DataMember(Name = "role")]
        public string Rule { get; set; }
        #endregion Proprietes

    }
    #endregion Classe Cluster
}
