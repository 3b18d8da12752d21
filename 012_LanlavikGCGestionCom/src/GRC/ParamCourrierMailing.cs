using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Mail-merge settings for the word processor used to produce letters.
    /// </summary>
    [DataContract]
    public class ParamCourrierMailing
    {
        #region Accesseurs

        /// <summary>
        /// Chemin du traitement de texte [DataMember]
        /// </summary>
        [DataMember]
        public string CheminDuTraitementDeTexte { get; set; }

        /// <summary>
        /// Type du traitement de texte [DataMember]
        /// </summary>
        [DataMember]
        public TypeTraitementDeTexteEnum TypeTraitementDeTexte { get; set; }

        /// <summary>
        /// Indicateur de visibilité du bouton [DataMember]
        /// </summary>
        [DataMember]
        public bool EstVisible { get; set; }
        #endregion
    }
}
