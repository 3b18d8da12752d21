using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// InteropConteneur pour les délais de règlement en Interop
    /// </summary>
	[DataContract]
	public class DelaiReglementInterop
	{
        /// <summary>
        /// Code
        /// </summary>
        [DataMember]
        [Key]
        public string Code { get; set; }

        /// <summary>
        /// Libellé
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>
        /// Type de règlement
        /// </summary>
        [DataMember]
        public string TypeReglement { get; set; }
	}
}
