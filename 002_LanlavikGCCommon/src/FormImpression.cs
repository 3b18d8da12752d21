/*
 * Print form record in the empty XML namespace, with TypForm and FormImpressionId both marked
 * [Key]. It also has text fields for the label, category and printer, and the form content as a
 * Stream.
 */
using System;
using System.Runtime.Serialization;
using System.IO;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    [DataContract(Namespace = "")]
    public class FormImpression
    {
		[Key]
        [DataMember(Order = 0)]
        public string TypForm { get; set; }

		[Key]
		[DataMember(Order = 1)]
		public string FormImpressionId { get; set; }
        
		[DataMember(Order = 2)]
        public string Libelle { get; set; }

        [DataMember(Order = 3)]
        public string Categ { get; set; }

        /// <summary>
        /// The Stream is held only by reference, and nothing in this class opens, rewinds or
        /// disposes it.
        /// </summary>
        [DataMember(Order = 4)]
        public Stream FluxForme { get; set; }

        [DataMember(Order = 5)]
        public string Imprimante { get; set; }
    }
}
