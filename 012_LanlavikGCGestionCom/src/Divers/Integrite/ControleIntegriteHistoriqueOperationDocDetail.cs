/*
 * Data contract for one recorded operation on a document detail line: the user, the date, the
 * article code and label, the line number, and the amounts, unit price and unit quantity at that
 * point.
 */
using Lanlavik.GC.Common;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Divers.Integrite
{
	[DataContract]
    public class ControleIntegriteHistoriqueOperationDocDetail : ControleIntegrite
	{
        [DataMember(Name = "CodeArticle")]
        public string CodeArticle { get; set; }

        [DataMember(Name = "CodeUtilisateur")]
        public string CodeUtilisateur { get; set; }

        [DataMember(Name = "DocDetailId")]
        public Guid DocDetailId { get; set; }

        [DataMember(Name = "DtOperation")]
        public DateTime DtOperation { get; set; }

        [DataMember(Name = "EntrepriseFacturanteId")]
        public Guid EntrepriseFacturanteId { get; set; }

        [DataMember(Name = "LibelleArticle")]
        public string LibelleArticle { get; set; }

        /// <summary>
        /// The amounts are decimal while PrixUnitaire and QuantiteUnitaire are double, so a price
        /// times quantity product is binary floating point and may not equal these amounts exactly;
        /// round before comparing them.
        /// </summary>
        [DataMember(Name = "MontantHT")]
        public decimal MontantHT { get; set; }

        [DataMember(Name = "MontantTTC")]
        public decimal MontantTTC { get; set; }

        [DataMember(Name = "MontantTVA")]
        public decimal MontantTVA { get; set; }

        /// <summary>
        /// NrLigne is an int position within the document, separate from DocDetailId, which
        /// identifies the line itself.
        /// </summary>
        [DataMember(Name = "NrLigne")]
        public int NrLigne { get; set; }

        [DataMember(Name = "OperationId")]
        public Guid OperationId { get; set; }

        [DataMember(Name = "PrixUnitaire")]
        public double PrixUnitaire { get; set; }

        [DataMember(Name = "QuantiteUnitaire")]
        public double QuantiteUnitaire { get; set; }

        [DataMember(Name = "SiteId")]
        public Guid SiteId { get; set; }

        [DataMember(Name = "TypeOperation")]
        public string TypeOperation { get; set; }
		
	}
}
