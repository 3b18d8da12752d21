using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Catégorie
    /// </summary>
    [DataContract]
    public class Categorie : Common.IVisibiliteEntite, Common.ICodeLibelle
    {
        /// <summary>
        /// Code
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Couleur
        /// </summary>
        [DataMember]
        public string Couleur { get; set; }

        /// <summary>
        /// Clé primaire
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Libellé
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>
        /// Visibilite
        /// </summary>
        [DataMember]
        public bool Visibilite { get; set; }

    }
}
