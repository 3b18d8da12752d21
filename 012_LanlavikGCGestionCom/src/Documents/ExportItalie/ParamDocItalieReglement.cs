using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Représente un paramètre Italien pour un Règlement.
    /// </summary>
    [DataContract]
    public class ParamDocItalieReglement
    {
        /// <summary>
        /// Récupère ou définit la modalité de paiement.
        /// </summary>
        [DataMember]
        public Nullable<ITAModalitePaiementEnum> ModalitePaiement { get; set; }
        /// <summary>
        /// Récupère ou définit le code attribué au mode de réglement.
        /// </summary>
        [DataMember]
        public string CodeModeReglement { get; set; }
         /// <summary>
        /// Identifiant fictif dans le système TRM, généré aléatoirement à la création.
        /// </summary>
        [DataMember]
        [Key]
        public Guid IdFictifOutils { get { return _idFictifOutils; } private set { _idFictifOutils = value; } }
        /// <summary>
        /// Each instance built with new gets its own random key. A deserialized instance keeps the
        /// key sent in the message, set through the private setter; no new one is drawn.
        /// </summary>
        private Guid _idFictifOutils = Guid.NewGuid();
    }
}
