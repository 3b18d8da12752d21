using System;
using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Code/Libellé (ancien ObjetIW021)
    /// </summary>
    [DataContract]
    public class CodeLibelle : IDonneeSystemeEntite, IOrdreEntite, ICodeLibelle, IVisibiliteEntite, ICouleurEntite
    {
        /// <summary>Property Id</summary>
        /// <returns>Id</returns>
        [Data.Key]
        [DataMember]
        public System.Guid Id { get; set; }

        /// <summary>Property DonneeSystemeId</summary>
        /// <returns>DonneeSystemeId</returns>
        [DataMember]
        public string DonneeSystemeId { get; set; }

        /// <summary>Property Code</summary>
        /// <returns>Code</returns>
        [DataMember]
        public string Code { get; set; }

        /// <summary>Property Couleur</summary>
        /// <returns>Couleur</returns>
        [DataMember]
        public string Couleur { get; set; }

        /// <summary>Property Libelle</summary>
        /// <returns>Libelle</returns>
        [DataMember]
        public string Libelle { get; set; }
        
        /// <summary>Property Ordre</summary>
        /// <returns>Ordre</returns>
        [DataMember]
        public int? Ordre { get; set; }

        /// <summary>Property Visibilite</summary>
        /// <returns>Visibilite</returns>
        [DataMember]
        public bool Visibilite { get; set; }
    }

    /// <summary>
    /// Operations CodeLibelle
    /// </summary>
    [DataContract]
    public class CodeLibelleContexte
    {
        /// <summary> Delegate pour gérer l'interopérabilité</summary>
        public delegate void SauvegardeInterop();

        /// <summary>
        /// Delegate methodeSauvegardeInterop
        /// </summary>
        /// <value>
        /// The methode sauvegarde interop.
        /// </value>
        public SauvegardeInterop MethodeSauvegardeInterop { get; set; }

        /// <summary>
        /// Nom table avec libellé paramétrable
        /// </summary>
        /// <value>
        /// The name of the table.
        /// </value>
        [DataMember]
        public string NomTable { get; set; }

        /// <summary>
        /// SchemaBDD sur lequels les paramètres sont utilées
        /// </summary>
        /// <value>
        /// The schema BDD.
        /// </value>
        [DataMember]
        public string SchemaBDD { get; set; }

        /// <summary>
        /// Type d'IDentifiant utilisée dans le cadre de l'affichage
        /// </summary>
        /// <value>
        /// The type id.
        /// </value>
        [DataMember]
        public Guid? TypeId { get; set; }

        /// <summary>
        /// Propriété de la table en question
        /// </summary>
        /// <value>
        /// The type description.
        /// </value>
        [DataMember]
        public DescriptionChampCodeLibelle TypeDescription { get; set; }

        /// <summary>
        /// Libellé
        /// </summary>
        /// <value>
        /// The libelle description.
        /// </value>
        [DataMember]
        public DescriptionChampCodeLibelle LibelleDescription { get; set; }

        /// <summary>
        /// Champ visibilité
        /// </summary>
        /// <value>
        /// The visibilite description.
        /// </value>
        [DataMember]
        public DescriptionChampCodeLibelle VisibiliteDescription { get; set; }

        /// <summary>
        /// Code
        /// </summary>
        /// <value>
        /// The code description.
        /// </value>
        [DataMember]
        public DescriptionChampCodeLibelle CodeDescription { get; set; }

        /// <summary>
        /// Couleur
        /// </summary>
        /// <value>
        /// The couleur description.
        /// </value>
        [DataMember]
        public DescriptionChampCodeLibelle CouleurDescription { get; set; }

        /// <summary>
        /// DonneeSystemeDescription
        /// </summary>
        /// <value>
        /// The donnee systeme identifier description.
        /// </value>
        [DataMember]
        public DescriptionChampCodeLibelle DonneeSystemeIdDescription { get; set; }

        /// <summary>
        /// Ordre
        /// </summary>
        /// <value>
        /// The ordre descritpion.
        /// </value>
        [DataMember]
        public DescriptionChampCodeLibelle OrdreDescritpion { get; set; }
    }
}
