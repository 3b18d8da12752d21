/*
 * Serializable block of regional settings: tax payment modes, contribution and bottling loss
 * rates, vinification coefficients and formula factors, the change day and month for the age
 * counter and its maximum, the form name used for each printed document, and the CRD exit type.
 * All members are flat values or strings, so it holds no links to other records.
 */
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract(Namespace = "")]
    public class ParamRegionDetails
    {
        /// <summary>
        /// Chapitrage sucre possible, faux si toutes les regions ont chapitrage sucre non
        /// </summary>
        [DataMember]
        public bool ChaptSucrePossible { get; set; }

        [DataMember]
        public ParametreCst.PeriodPaieTaxeSucreEnum PeriodPaieTaxeSucre { get; set; }

        [DataMember]
        public ParametreCst.PaieTaxeAchVenteVendangeEnum PaieTaxeAchVenteVendange { get; set; }

        [DataMember]
        public bool Recolte { get; set; }

        /// <summary>
        /// Rates and coefficients are decimals, so a value such as 0.1 is held exactly rather than
        /// rounded as a double would be.
        /// </summary>
        [DataMember]
        public decimal TauxCotisationInterprof { get; set; }

        [DataMember]
        public bool CotisationVisible { get; set; }

        [DataMember]
        public decimal TauxPerteEmbouteillage { get; set; }

        [DataMember]
        public decimal CoeffVinifChampBlanc { get; set; }

        [DataMember]
        public decimal CoeffVinifChampRouge { get; set; }

        [DataMember]
        public decimal CoeffVinifNonChamp { get; set; }

        /// <summary>
        /// Each formula is split into a multiplier and a divisor stored apart. A divisor left unset
        /// reads 0.
        /// </summary>
        [DataMember]
        public decimal FormuleChampBlancMultip { get; set; }

        [DataMember]
        public decimal FormuleChampBlancDiviseur { get; set; }

        [DataMember]
        public decimal FormuleChampRougeMultip { get; set; }

        [DataMember]
        public decimal FormuleChampRougeDiviseur { get; set; }

        /// <summary>
        /// The day and the month are kept as strings, not numbers, so any parsing or range check
        /// falls to the code that reads them.
        /// </summary>
        [DataMember]
        public string JourChgtCompteAge { get; set; }

        [DataMember]
        public string MoisChgtCompteAge { get; set; }

        [DataMember]
        public int CompteAgeMax { get; set; }

        [DataMember]
        public string FormExempDeclarant { get; set; }

        [DataMember]
        public string FormDouane { get; set; }

        [DataMember]
        public string FormInterprof1 { get; set; }

        [DataMember]
        public string FormInterprof2 { get; set; }

        [DataMember]
        public string FormLiquiDroits { get; set; }

        [DataMember]
        public string FormNonApur { get; set; }

        [DataMember]
        public string FormLstdaa { get; set; }

        [DataMember]
        public string FormDAI { get; set; }

        [DataMember]
        public string FormRegistreES { get; set; }

        [DataMember]
        public string FormRegistreEmbou { get; set; }

        [DataMember]
        public ParametreCst.TypeSortieParamCRDEnum TypeSortieCRD { get; set; }

        /// <summary>
        /// Marked not required, so a payload without this element still deserializes and leaves the
        /// property null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string FormRegistreESDemat { get; set; }
    }
}
