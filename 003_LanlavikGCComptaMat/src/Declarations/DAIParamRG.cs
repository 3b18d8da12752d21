/*
 * Request parameters for a DAI run: company code, tax entity id, form, and output destination with
 * printer, e-mail, export path and fax. It also carries an inventory month and provisional and
 * print flags.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [DataContract(Namespace = "")]
    public class DAIParamRG
    {
        #region Propriétés

        /// <summary>
        /// The explicit Order values fix the XML element sequence, and the empty namespace leaves
        /// elements unqualified. Renumbering or inserting a member changes the format that both
        /// ends must agree on.
        /// </summary>
        [DataMember(Order = 0)]
        public string SocieteCode { get; set; }

        [DataMember(Order = 1)]
        public Guid EntrFiscId { get; set; }

        [DataMember(Order = 2)]
        public string FormeDAI { get; set; }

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

        /// <summary>
        /// MoisInventaire is a non-nullable DateTime, so a request that never sets it sends
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 8)]
        public DateTime MoisInventaire { get; set; }

        [DataMember(Order = 9)]
        public bool EditionProvisoire { get; set; }

        [DataMember(Order = 10)]
        public bool ImprimerDAI { get; set; }
        #endregion
    }
}
