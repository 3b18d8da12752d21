/*
 * Data contract for one recorded operation on a whole document, with CodeClient, CodeSiteFact and
 * CodeUtilisateur, the operation date and type, and TauxRemise.
 */
using Lanlavik.GC.Common;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Divers.Integrite
{
	[DataContract]
    public class ControleIntegriteHistoriqueOperationDocument : ControleIntegrite
	{
        [DataMember(Name = "CodeClient")]
        public string CodeClient { get; set; }

        [DataMember(Name = "CodeSiteFact")]
        public string CodeSiteFact { get; set; }

        [DataMember(Name = "CodeUtilisateur")]
        public string CodeUtilisateur { get; set; }

        [DataMember(Name = "DocumentId")]
        public Guid DocumentId { get; set; }

        [DataMember(Name = "DtOperation")]
        public DateTime DtOperation { get; set; }

        [DataMember(Name = "EntrepriseFacturanteId")]
        public Guid EntrepriseFacturanteId { get; set; }

        [DataMember(Name = "NrDocument")]
        public string NrDocument { get; set; }

        /// <summary>
        /// Neither OperationId nor DocumentId carries a Key attribute here, unlike the document and
        /// TVA line contracts, so no property is marked as the identifier.
        /// </summary>
        [DataMember(Name = "OperationId")]
        public Guid OperationId { get; set; }

        [DataMember(Name = "SiteId")]
        public Guid SiteId { get; set; }

        /// <summary>
        /// TauxRemise is a double, unlike the decimal amounts used in the other integrity
        /// contracts.
        /// </summary>
        [DataMember(Name = "TauxRemise")]
        public double TauxRemise { get; set; }

        [DataMember(Name = "TypeDocument")]
        public string TypeDocument { get; set; }

        [DataMember(Name = "TypeOperation")]
        public string TypeOperation { get; set; }
		
	}
}
