/*
 * One complement of a CAVE detail movement: document, contract and country references, a volume,
 * the destination product's appellation, colour and INAO codes, and the buyer's excise number and
 * name.
 */
using Lanlavik.GC.Common.Entities;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys
{
    [DataContract]
    public class DRMDematLigneDetailCAVECompl
    {
        /// <summary>
        /// Nullable, unlike DateNonApurement on the ANNEXE line, so an absent date stays null
        /// instead of becoming DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? DateNonApurement { get; set; }

        [DataMember]
        public string LibellePays { get; set; }

        [DataMember]
        public string NrContrat { get; set; }

        [DataMember]
        public string NrDocAccompagnement { get; set; }

        [DataMember]
        public decimal Volume { get; set; }


        [DataMember]
        public string CodeAppellationProduitDestination { get; set; }
        [DataMember]
        public string CouleurProduitDestination { get; set; }
        [DataMember]
        public string CodeINAOProduitDestination { get; set; }
        [DataMember]
        public string NrAccisesAcheteur { get; set; }
        [DataMember]
        public string NomAcheteur { get; set; }

    }
}
