using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Per-recipient statistics for one campaign. The named members match Odyssey's keys.
    /// </summary>
    [DataContract]
    public class StatistiquesOdyssey
    {
        /// <summary>
        /// Premier champ passé dans le mail, dans le cadre d'une personnalisation du nom de la campagne
        /// </summary>
        [DataMember(Name = "UD1")]
        public string Champ1 { get; set; }
        /// <summary>
        /// Second champ passé dans le mail, dans le cadre d'une personnalisation de l'objet du mail
        /// </summary>
        [DataMember(Name = "UD2")]
        public string Champ2 { get; set; }
        /// <summary>
        /// Troisième champ passé dans le mail, dans le cadre d'une automatisation de règle
        /// </summary>
        [DataMember(Name = "UD3")]
        public string Champ3 { get; set; }
        /// <summary>
        /// Quatrième champ passé dans le mail, dans le cadre d'une automatisation de règle
        /// </summary>
        [DataMember(Name = "UD4")]
        public string Champ4 { get; set; }
        /// <summary>
        /// Cinquième champ passé dans le mail, dans le cadre d'une automatisation de règle
        /// </summary>
        [DataMember(Name = "UD5")]
        public string Champ5 { get; set; }
        /// <summary>
        /// Code du tiers
        /// </summary>
        [DataMember]
        public string CodeTiers { get; set; }
        /// <summary>
        /// Adresse email du destinataire
        /// </summary>
        [DataMember(Name = "Address")]
        public string Email { get; set; }
        /// <summary>
        /// Drapeau indiquant si le mail a bien été envoyé
        /// </summary>
        [DataMember(Name = "IsSent")]
        public bool EstEnvoye { get; set; }
        /// <summary>
        /// Drapeau indiquant si le mail a été ouvert
        /// </summary>
        [DataMember(Name = "IsOpened")]
        public bool EstOuvert { get; set; }
        /// <summary>
        /// Nom du tiers
        /// </summary>
        [DataMember(Name = "Recipient")]
        public string NomTiers { get; set; }
    }
}
