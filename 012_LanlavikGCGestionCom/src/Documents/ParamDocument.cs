using Lanlavik.Data;
using System;
using System.Runtime.Serialization;


namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Document settings for one company, keyed by SocieteId, so there is one row per company.
    /// </summary>
    [DataContract]
    public class ParamDocument
    {
        /// <summary>
        /// Identifiant de la société.
        /// </summary>
        /// <value>La société.</value>
        [Key]
        [DataMember]
        public Guid SocieteId { get; set; }
        
        /// <summary>
        /// Article Port
        /// </summary>
        /// <value>Article Port.</value>
        [DataMember]
        public Guid? ArticlePortId { get; set; }



        /// <summary>
        /// Article Remise
        /// </summary>
        /// <value>Article Remise.</value>
        [DataMember]
        public Guid? ArticleRemiseId { get; set; }

        /// <summary>
        /// ZLibreAlpha.
        /// </summary>
        /// <value>ZLibreAlpha.</value>
        [DataMember]
        public string ZlibreAlpha { get; set; }

        /// <summary>
        /// ZListeAlpha.
        /// </summary>
        /// <value>ZListeAlpha.</value>
        [DataMember]
        public string ZListeAlpha { get; set; }

        /// <summary>
        /// ZListe 1 d'une ligne de document
        /// </summary>
        /// <value>ZLibreListe1LigneDoc.</value>
        [DataMember]
        public string ZLibreListe1LigneDoc { get; set; }

        /// <summary>
        /// ZListe 2 d'une ligne de document
        /// </summary>
        /// <value>ZLibreListe2LigneDoc.</value>
        [DataMember]
        public string ZLibreListe2LigneDoc { get; set; }
    }
}
