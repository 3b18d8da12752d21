/*
 * The XML-serialised counterpart of DocumentLivraison, with the same five properties each written
 * as an element.
 */
using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{    
    public class DocumentLivraisonInterop
    {
        [XmlElement]
        public Guid DocumentId { get; set; }

        [XmlElement]
        public int NrExpedition { get; set; }

        [XmlElement]
        public string RemarquesLivraison { get; set; }

        [XmlElement]
        public string ConsignesPreparation { get; set; }

        [XmlElement]
        public bool EstPaletteMultiDoc { get; set; }
    }
}
