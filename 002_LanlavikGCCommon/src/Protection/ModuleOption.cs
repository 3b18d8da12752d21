namespace Lanlavik.GC.Common.Protection
{
    using System.Runtime.Serialization;
    using Lanlavik.Data;

    /// <summary>
    /// Représente une option d'un module métier de l'application, permet de bloquer l'accès à des fonctionnalités
    /// </summary>
    [DataContract]
    public class ModuleOption
    {
        /// <summary>
        /// Obtient ou définit le code de l'option
        /// </summary>
        [Key]
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit la description de l'option
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Obtient ou définit un indicateur booléen permettant de savoir si l'option est activée pour l'utilisateur
        /// </summary>
        [DataMember]
        public bool EstActif { get; set; }

        /// <summary>
        /// Obtient ou définit le libellé de l'option
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }
    }
}
