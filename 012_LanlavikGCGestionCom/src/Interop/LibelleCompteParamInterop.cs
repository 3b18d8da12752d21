using System;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Param pour le libellé d'un compte
    /// </summary>
    public class LibelleCompteParamInterop
    {
        /// <summary>
        /// Code de la société
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string CodeSociete { get; set; }

        /// <summary>
        /// Code de l'exercice
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public int CodeExercice { get; set; }

        /// <summary>
        /// Compte
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string Compte { get; set; }
    }

}
