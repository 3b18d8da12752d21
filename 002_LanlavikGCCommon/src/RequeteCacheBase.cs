namespace Lanlavik.GC.Common
{
    using System.Runtime.Serialization;
    using Lanlavik.Data;

    /// <summary>
    /// Requete permettant de mettre en cache un enregistrement pendant la durée de la sessionGC
    /// </summary>
    [DataContract]
    public abstract class RequeteCacheBase<TTechnicalKey, TEntity>
    {
        /// <summary>
        /// Clé technique
        /// </summary>
        [DataMember()]
        [Key()]
        public TTechnicalKey CleTechnique { get; set; }

        /// <summary>
        /// Entité à mettre en cache
        /// </summary>
        [DataMember()]
        public TEntity Entite { get; set; }
    }
}
