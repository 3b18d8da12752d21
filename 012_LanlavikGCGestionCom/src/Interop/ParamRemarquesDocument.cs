using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
	/// Paramètre
	/// </summary>
	[DataContract(Namespace = "")]
	public class ParamRemarquesDocument
    {
        /// <summary>
        /// Id du document
        /// </summary>
        [DataMember(Order = 0)]
        public Guid DocumentId { get; set; }

        /// <summary>
        /// RemqLivraison
        /// </summary>
        [DataMember(Order = 1)]
        public String RemarquesLivraison { get; set; }

        /// <summary>
        /// RemqPrepa
        /// </summary>
        [DataMember(Order = 2)]
        public String ConsignesPreparation { get; set; }
    }
}
