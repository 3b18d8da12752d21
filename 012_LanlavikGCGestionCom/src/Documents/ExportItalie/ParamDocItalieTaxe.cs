using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Représente un paramètre Italien pour une taxe.
    /// </summary>
    [DataContract]
    public class ParamDocItalieTaxe
    {
        /// <summary>
        /// Identifiant fictif dans le système TRM, généré aléatoirement à la création.
        /// </summary>
        [DataMember]
        [Key]
        public Guid IdFictifOutils { get { return _idFictifOutils; } private set { _idFictifOutils = value; } }
        /// <summary>
        /// A new random key per constructed instance; deserialized instances take the key from the
        /// message only, because the serializer does not run this initializer.
        /// </summary>
        private Guid _idFictifOutils = Guid.NewGuid();
        /// <summary>
        /// Récupère ou définit le code taxe.
        /// </summary>
        [DataMember]
        public string CodeTaxe { get; set; }
        /// <summary>
        /// Récupère ou définit le type de taxe.
        /// </summary>
        [DataMember]
        public Nullable<ITATypeTaxeEnum> TypeTaxe { get; set; }
        /// <summary>
        /// Récupère ou définit le type CodeCPR de la taxe.
        /// </summary>
        [DataMember]
        public Nullable<ITATypeCodeCPREnum> TypeCodeCPR { get; set; }
        /// <summary>
        /// Récupère ou définit le type Type CodeRIT de la taxe.
        /// </summary>
        [DataMember]
        public Nullable<ITATypeCodeRITEnum> TypeCodeRIT { get; set; }
    }
}
