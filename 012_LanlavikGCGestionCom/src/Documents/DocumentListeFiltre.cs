/*
 * Carries the search criteria for a document list: type, number, client, date range, total range,
 * settled flag, cash register and a set of company ids.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class DocumentListeFiltre
    {
        /// <summary>
        /// Initialised so ListeSocieteId starts empty rather than null. The setter is private, so
        /// callers add ids to the existing list instead of replacing it.
        /// </summary>
        private List<Guid> _listeSocieteId = new List<Guid>();

        [DataMember]
        public DocumentCst.TypeDocumentEnum TypeDocument { get; set; }

        [DataMember]
        public string NumDocument { get; set; }

        [DataMember]
        public Guid ClientId { get; set; }

        [DataMember]
        public DateTime DateDebut { get; set; }

        [DataMember]
        public DateTime DateFin { get; set; }

        [DataMember]
        public double TotalMin { get; set; }

        [DataMember]
        public double TotalMax { get; set; }

        [DataMember]
        public bool DocumentSoldee { get; set; }

        [DataMember]
        public Guid CaisseId { get; set; }

        //cas de Propal interSite
        [DataMember]
        public List<Guid> ListeSocieteId
        {
            get { return _listeSocieteId; }
            private set { _listeSocieteId = value; }
        }
    }
}
