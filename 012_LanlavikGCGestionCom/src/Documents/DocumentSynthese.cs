/*
 * A data contract holding a document's computed totals. It covers gross, net, tax, VAT and TTC
 * amounts, discount figures, carriage type, parcel count, weights, volume and quantity, payment
 * terms, early-payment discount and agios amounts, and the remaining balance.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class DocumentSynthese
    {
        [DataMember]
        public Guid DocumentId { get; set; }

        [DataMember]
        public decimal MontantBrutHT { get; set; }

        [DataMember]
        public decimal MontantTaxesHT { get; set; }

        [DataMember]
        public decimal MontantHT { get; set; }

        [DataMember]
        public decimal MontantTVA { get; set; }

        [DataMember]
        public decimal MontantTaxesTTC { get; set; }

        [DataMember]
        public decimal MontantTTC { get; set; }

        /// <summary>
        /// Percentages, quantities, weights and the discount and agios amounts use double, while
        /// the main money totals use decimal. Converting between them must be explicit.
        /// </summary>
        [DataMember]
        public double PourcentageRemise { get; set; }

        [DataMember]
        public decimal MontantRemiseHT { get; set; }

        [DataMember]
        public decimal MontantRemiseTTC { get; set; }

        [DataMember]
        public double QuantiteRemisee { get; set; }

        [DataMember]
        public string PortSituationTVA { get; set; }

        [DataMember]
        public string TypePort { get; set; }

        [DataMember]
        public int NbColis { get; set; }

        [DataMember]
        public double PoidsBrut { get; set; }

        [DataMember]
        public double PoidsNet { get; set; }

        [DataMember]
        public double Volume { get; set; }

        [DataMember]
        public double Quantite { get; set; }

        [DataMember]
        public string CodeDelaiRglt { get; set; }

        [DataMember]
        public double TauxEscompte { get; set; }

        /// <summary>
        /// Nullable, so a document with no discount date carries null rather than a default
        /// DateTime.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> DateEscompte { get; set; }

        [DataMember]
        public double MontantEscompteAccorde { get; set; }

        [DataMember]
        public double MontantEscompteTtc { get; set; }

        [DataMember]
        public double MontantAgiosReclames { get; set; }

        [DataMember]
        public double MontantAgiosFactures { get; set; }

        /// <summary>
        /// decimal, like the other main totals.
        /// </summary>
        [DataMember]
        public decimal MontantRestantDu { get; set; }
    }
}
