using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// The list starts empty when built locally, but is null after deserialization if Contenants is
    /// missing. Null DtDebut or DtFin leaves that end of the period open.
    /// </summary>
    [DataContract]
    public class ChaptalisationFiltre
    {
        private List<Guid> _contenants = new List<Guid>();
        [DataMember]
        public List<Guid> Contenants
        {
            get { return _contenants; }
            private set { _contenants = value; }
        }
        /// <summary>
        /// Date de début sur la période de recherche des ordres de chaptalisation
        /// </summary>
        [DataMember]
        public DateTime? DtDebut { get; set; }
        /// <summary>
        /// Date de fin sur la période de recherche des ordres de chaptalisation
        /// </summary>
        [DataMember]
        public DateTime? DtFin { get; set; }
    }
}
