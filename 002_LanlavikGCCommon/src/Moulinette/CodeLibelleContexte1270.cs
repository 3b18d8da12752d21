namespace Lanlavik.GC.Common.Moulinette
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Correspond à un contexte de traitement spécifique au générique des codes libellés.
    /// </summary>
    [DataContract]
    public class CodeLibelleContexte1270
    {
        #region Delegates

        /// <summary>
        /// Délégué appelé lors de l'exécution de la méthode de sauvegarde interop
        /// </summary>
        public delegate void SauvegardeInterop();

        #endregion

        #region Des membres spécifiques.

        /// <summary>
        /// Le nom de la table ciblée par le traitement.
        /// </summary>
        [DataMember]
        public string NomTable { get; set; }

        /// <summary>
        /// Le nom du schéma BDD ciblé par le traitement.
        /// </summary>
        [DataMember]
        public string SchemaBDD { get; set; }

        /// <summary>
        /// L'id de la valeur du champ type permettant de sélectionner le code libellé sur lequel travailler.
        /// </summary>
        [DataMember]
        public Guid? TypeId { get; set; }

        /// <summary>
        /// Contient l'ensemble des informations du champ Type du code libellé;
        /// </summary>
        [DataMember]
        public DescriptionChampCodeLibelle TypeDescription { get; set; }

        /// <summary>
        /// Contient l'ensemble des informations du champ libelle du code libellé;
        /// </summary>
        [DataMember]
        public DescriptionChampCodeLibelle LibelleDescription { get; set; }

        /// <summary>
        /// Contient l'ensemble des informations du champ visibilité du code libellé;
        /// </summary>
        [DataMember]
        public DescriptionChampCodeLibelle VisibiliteDescription { get; set; }

        /// <summary>
        /// Contient l'ensemble des informations du champ code du code libellé;
        /// </summary>
        [DataMember]
        public DescriptionChampCodeLibelle CodeDescription { get; set; }

        /// <summary>
        /// Contient l'ensemble des informations du champ couleur du code libellé;
        /// </summary>
        [DataMember]
        public DescriptionChampCodeLibelle CouleurDescription { get; set; }

        /// <summary>
        /// Contient l'ensemble des informations du champ DonneeSystemeId du code libellé;
        /// </summary>
        [DataMember]
        public DescriptionChampCodeLibelle DonneeSystemeIdDescription { get; set; }

        /// <summary>
        /// Contient l'ensemble des informations du champ Ordre du code libellé;
        /// </summary>
        [DataMember]
        public DescriptionChampCodeLibelle OrdreDescritpion { get; set; }

        /// <summary>
        /// La méthode à appeler pour effectuer les sauvegarde du caputère intéropérabilité
        /// </summary>
        public SauvegardeInterop MethodeSauvegardeInterop { get; set; }

        #endregion
    }
}
