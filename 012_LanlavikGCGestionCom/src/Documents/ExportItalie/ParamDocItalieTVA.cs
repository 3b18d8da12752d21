/*
 * Data contract for one TVA code's settings per SocieteId, holding RefNorme and the optional
 * TypeEligibiliteTVA and TypeNatureTVA values.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
	[DataContract]
	public class ParamDocItalieTVA
	{
        [DataMember]
        [Key]
        public string CodeTVA { get; set; }

        [DataMember]
        public string RefNorme { get; set; }

        /// <summary>
        /// The second property marked Key, alongside CodeTVA.
        /// </summary>
        [DataMember]
        [Key]
        public Guid SocieteId { get; set; }

        [DataMember]
        public ITATypeEligibiliteTVAEnum? TypeEligibiliteTVA { get; set; }

        [DataMember]
        public ITATypeNatureTVAEnum? TypeNatureTVA { get; set; }

	}

}
