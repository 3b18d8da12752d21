using IW;
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Représente un paramètre Italien pour un document commercial (BL/BP/AV).
    /// </summary>
    [DataContract]
    public class ParamDocItalieDocument
    {
        /// <summary>
        /// Identifiant fictif dans le système TRM, généré aléatoirement à la création.
        /// </summary>
        [DataMember]
        [Key]
        public Guid IdFictifOutils { get { return _idFictifOutils; } private set { _idFictifOutils = value; } }
        /// <summary>
        /// A fresh identifier is drawn each time an instance is built with new, so two objects
        /// built for the same document never share a key. On deserialization the initializer does
        /// not run: the key comes only from the message through the private setter, and is not
        /// regenerated if absent.
        /// </summary>
        private Guid _idFictifOutils = Guid.NewGuid();
        /// <summary>
        /// Récupère ou définit le type d'élément d'opération.
        /// </summary>
        [DataMember]        
        public Nullable<ITATypeActionARealiserEnum> ActionARealiser { get; set; }
        /// <summary>
        /// Identifiant du document.
        /// </summary>
        [DataMember]        
        public Guid DocumentId { get; set; }
        /// <summary>
        /// Récupère ou définit l'indicateur pour indiquer si un doc doit être généré (indicateur).
        /// </summary>
        [DataMember]
        public Boolean EstAGenerer { get; set; }
        /// <summary>
        /// Récupère ou définit la date de traitement pour une génération effectuée.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> DateTraitement { get; set; }
        /// <summary>
        /// Récupère ou définit le type de doc à générer.
        /// </summary>
        [DataMember]
        public Nullable<ITATypeDocumentAGenererEnum> TypeDocAGenerer { get; set; }
    }
}
