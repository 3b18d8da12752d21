/*
 * Parameters for the register report: a company code, an EntrFiscId and a FormeRegCave string,
 * followed by output delivery options. The contract has an empty namespace and explicit Order
 * values 0 to 8, so members are written in that fixed sequence; a new member added without Order
 * would be written before all of them.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract(Namespace = "")]
    public class RegCaveParamRG
    {
        [DataMember(Order = 0)]
        public string SocieteCode { get; set; }

        [DataMember(Order = 1)]
        public Guid EntrFiscId { get; set; }

        [DataMember(Order = 2)]
        public string FormeRegCave { get; set; }

        #region Communication du bilan d'entrée

        /// <summary>
        /// Delivery options grouped around a ReportGInfoRetourDestination value; the printer,
        /// e-mail, export path, fax and file name strings are independent and none is checked here.
        /// </summary>
        [DataMember(Order = 3)]
        public ReportGInfoRetourDestination Destination { get; set; }

        [DataMember(Order = 4)]
        public string NomImprimante { get; set; }

        [DataMember(Order = 5)]
        public string EMail { get; set; }

        [DataMember(Order = 6)]
        public string CheminFichierExport { get; set; }

        [DataMember(Order = 7)]
        public string Fax { get; set; }

        [DataMember(Order = 8)]
        public string NomFichier { get; set; }

        #endregion
    }
}
