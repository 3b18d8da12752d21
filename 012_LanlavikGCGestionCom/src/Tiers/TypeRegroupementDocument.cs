using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>Entité de TypeRegroupementDocumentEnum</summary>
    [DataContract]
    public class TypeRegroupementDocument : Lanlavik.GC.Common.ICodeResource
    {
        /// <summary>Domaine de regroupement</summary>
        [Key, DataMember]
        public string Id { get; set; }

        /// <summary>Domaine de regroupement</summary>
        [DataMember]
        public string Libelle { get; set; }
    }
}
