/*
 * Carries the six sections of the Spanish monthly declaration as one object, serialized to XML
 * under a DrmEsp root element and also exchanged as a data contract.
 */
using System;

using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Referentiel;
using Lanlavik.GC.Common.BLL;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Issus de la spécification SAXON
    /// Root de la déclaration mensuelle Espagnole sous forme de fichier XML
    /// </summary>
    [XmlRootAttribute("DrmEsp", IsNullable = false)]
    [DataContract]
    public class DrmEspXML
    {

        /// <summary>
        /// XmlSerializer writes each section as a child element named after its property, in
        /// declaration order; a section left null is left out of the XML.
        /// </summary>
        [XmlElement]
        [DataMember]
        public RegDouElaborationXML RegDouElaboration { set; get; }

        [XmlElement]
        [DataMember]
        public RegDouMatierePremiereXML RegDouMatierePremiere { set; get; }

        [XmlElement]
        [DataMember]
        public RegDouProduitFiniXML RegDouProduitFini { set; get; }

        [XmlElement]
        [DataMember]
        public RegAgriMiseEnBouteilleXML RegAgriMiseEnBouteille { set; get; }

        [XmlElement]
        [DataMember]
        public RegAgriPratOenologiqueXML RegAgriPratOenologique { set; get; }

        [XmlElement]
        [DataMember]
        public RegAgriESXML RegAgriES { set; get; }

    }
}
