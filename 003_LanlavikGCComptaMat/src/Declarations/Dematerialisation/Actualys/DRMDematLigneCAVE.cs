/*
 * Describes one CAVE product line: its descriptive strings, an optional complement degree, a
 * premix flag, and two DRMDematLigneCAVEStocks blocks, Suspendus and Acquittes, each with its own
 * stocks and details.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys
{
    [DataContract]
    public class DRMDematLigneCAVE
    {

        [DataMember]
        public string Appellation { get; set; }

        [DataMember]
        public string Cepage { get; set; }

        [DataMember]
        public string Certification { get; set; }

        [DataMember]
        public bool ComplementEstPremix { get; set; }

        /// <summary>
        /// Nullable, so null stays distinct from a degree of zero.
        /// </summary>
        [DataMember]
        public double? ComplementDegreDemat { get; set; }

        [DataMember]
        public string Couleur { get; set; }

        [DataMember]
        public string Genre { get; set; }

        /// <summary>
        /// Marked with Lanlavik.Data.KeyAttribute as the line's key. It is Guid.Empty until a
        /// caller assigns it.
        /// </summary>
        [DataMember]
        [Lanlavik.Data.KeyAttribute()]
        public Guid Id { get; set; }

        [DataMember]
        public string LibellePerso { get; set; }

        [DataMember]
        public string Lieu { get; set; }

        [DataMember]
        public string Mention { get; set; }

        [DataMember]
        public string Complement { get; set; }

        /// <summary>
        /// Neither block is initialized here, so Suspendus and Acquittes are null until a caller
        /// assigns them.
        /// </summary>
        [DataMember]
        public DRMDematLigneCAVEStocks Suspendus { get; set; }

        [DataMember]
        public DRMDematLigneCAVEStocks Acquittes { get; set; }
    }
}
