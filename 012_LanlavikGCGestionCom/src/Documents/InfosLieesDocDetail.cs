using Lanlavik.GC.GestionCom;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Links a document line to its origin and, when present, its destination line; uses public
    /// fields, which DataContract serializes like properties.
    /// </summary>
    [DataContract]
    public class InfosLieesDocDetail
    {
        [DataMember]
        public Guid DocDetailId;

        /// <summary>
        /// Null when the line has no destination line.
        /// </summary>
        [DataMember]
        public Guid? DocDetailIdDestination;

        [DataMember]
        public string NrDoc;

        [DataMember]
        public DocumentCst.TypeDocumentEnum TypDoc;

        [DataMember]
        public int NrLigne;

        //champs utilisé pour le lien vers le registre de stock
        [DataMember]
        public Guid? MvtComptaMatDetailId;

        //champs utilisé pour le lien vers le registre de stock
        [DataMember]
        public Guid? MvtComptaMatDetailDestId;

        [DataMember]
        public Guid? TitreMvtDetailOrigineId;

        [DataMember]
        public Guid? TitreMvtDetailDestId;

    }
}
