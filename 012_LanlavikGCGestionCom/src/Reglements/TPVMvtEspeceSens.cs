/*
 * Lookup entry pairing a SensMvtEspece value, used as its key, with a Libelle; TPVMvtEspece refers
 * to it through Sens.
 */
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Reglements
{
    [DataContract]
    public class TPVMvtEspeceSens
    {
        [Key]
        [DataMember]
        public ReglementCst.SensMvtEspece Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
