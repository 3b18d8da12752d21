/*
 * Declarant identity, the agreement number then the CVI number, written as two string elements in
 * that Order; a null string is left out of the XML.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux
{
    /// <summary>
    /// Identification du déclarant
    /// </summary>
    [DataContract]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public class IdentificationDeclarant
    {
        /// <summary>
        /// Numéro d'agrément
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("numero-agrement", Order=1)]
        [DataMember]
        public string NumeroAgrement
        {
            get; set;
        }

        /// <summary>
        /// Numéro CVI
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("numero-cvi", Order=2)]
        [DataMember]
        public string NumeroCVI
        {
            // Order 2, so numero-cvi always follows numero-agrement when both are set.
            get; set;
        }
    }
}
