/*
 * Data contract for a date-range filter with a start DateTime and an end DateTime.
 */
using System;
using System.Linq;
using Lanlavik.Data;
using System.Linq.Expressions;

namespace Lanlavik.GC.Common.Lookup
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class MoisAnneeFilter
    {
        /// <summary>
        /// No ordering check is made between DateDebut and DateFin. Both equal DateTime.MinValue
        /// when unset.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public System.DateTime DateDebut { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public System.DateTime DateFin { get; set; }
    }
}
