/*
 * Pairs an amount with a date for till print settings. The date is the property marked Key, and
 * its time part counts too.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class TPVParamMontantEdition
    {
        #region Properties

        [DataMember()]
        [Key()]
        public DateTime Date { get; set; }

        [DataMember()]
        public decimal Montant { get; set; }

        #endregion
    }
}
