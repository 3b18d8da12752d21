/*
 * The XML-serialised counterpart of DocumentSynthese, with the same properties and types each
 * written as an element. The one exception is DateEscompte, which uses the interop nullable date
 * type.
 */
using System;
using System.Xml.Serialization;

using Lanlavik.GC.Common.Interop;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentSyntheseInterop
    {

        [XmlElement]
        public Guid DocumentId { get; set; }

        [XmlElement]
        public decimal MontantBrutHT { get; set; }

        [XmlElement]
        public decimal MontantTaxesHT { get; set; }

        [XmlElement]
        public decimal MontantHT { get; set; }

        [XmlElement]
        public decimal MontantTVA { get; set; }

        [XmlElement]
        public decimal MontantTaxesTTC { get; set; }

        [XmlElement]
        public decimal MontantTTC { get; set; }

        [XmlElement]
        public double PourcentageRemise { get; set; }

        [XmlElement]
        public decimal MontantRemiseHT { get; set; }

        [XmlElement]
        public decimal MontantRemiseTTC { get; set; }

        [XmlElement]
        public double QuantiteRemisee { get; set; }

        [XmlElement]
        public string PortSituationTVA { get; set; }

        [XmlElement]
        public string TypePort { get; set; }

        [XmlElement]
        public int NbColis { get; set; }

        [XmlElement]
        public double PoidsBrut { get; set; }

        [XmlElement]
        public double PoidsNet { get; set; }

        [XmlElement]
        public double Volume { get; set; }

        [XmlElement]
        public double Quantite { get; set; }

        [XmlElement]
        public string CodeDelaiRglt { get; set; }

        [XmlElement]
        public double TauxEscompte { get; set; }

        /// <summary>
        /// Replaces DocumentSynthese's Nullable&lt;DateTime&gt; with DateTimeInteropNullable. Any
        /// copy between the two classes has to convert this property explicitly.
        /// </summary>
        [XmlElement]
        public DateTimeInteropNullable DateEscompte { get; set; }

        [XmlElement]
        public double MontantEscompteAccorde { get; set; }

        [XmlElement]
        public double MontantEscompteTtc { get; set; }

        [XmlElement]
        public double MontantAgiosReclames { get; set; }

        [XmlElement]
        public double MontantAgiosFactures { get; set; }

        /// <summary>
        /// Last field, matching DocumentSynthese.MontantRestantDu, and also decimal.
        /// </summary>
        [XmlElement]
        public decimal MontantRestantDu { get; set; }
    }
}
