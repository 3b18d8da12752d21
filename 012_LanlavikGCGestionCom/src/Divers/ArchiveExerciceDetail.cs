/*
 * Data contract pairing an archive's raw Image bytes with its ArchiveExerciceListe descriptor.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Divers
{
	[DataContract]
	public class ArchiveExerciceDetail
	{
        [DataMember]
        public byte[] Image { get; set; }

        [DataMember]
        public ArchiveExerciceListe Description { get; set; }

	}
}
