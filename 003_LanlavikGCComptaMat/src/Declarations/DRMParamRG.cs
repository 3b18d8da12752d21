using System;

using System.Runtime.Serialization;
using Lanlavik.GC.Common;


namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Pour le paramètre en entrée du spool rocket generix
    /// </summary>
    [DataContract(Namespace = "")]
    public class DRMParamRG
    {
        /// <summary>
        /// Write a description of EditionProvisoire property here.
        /// </summary>
        [DataMember(Order = 0)]
        public bool EditionProvisoire { get; set; }

        /// <summary>
        /// Write a description of ImprimerBalanceDeclarant property here.
        /// </summary>
        [DataMember(Order = 1)]
        public bool ImprimerBalanceDeclarant { get; set; }

        /// <summary>
        /// Write a description of FormeBalanceDeclarant property here.
        /// </summary>
        [DataMember(Order = 2)]
        public string FormeBalanceDeclarant { get; set; }

        /// <summary>
        /// Write a description of ImprimerBalanceDouane property here.
        /// </summary>
        [DataMember(Order = 3)]
        public bool ImprimerBalanceDouane { get; set; }

        /// <summary>
        /// Write a description of FormeBalanceDouane property here.
        /// </summary>
        [DataMember(Order = 4)]
        public string FormeBalanceDouane { get; set; }

        /// <summary>
        /// Write a description of ImprimerBalanceInterprof1 property here.
        /// </summary>
        [DataMember(Order = 5)]
        public bool ImprimerBalanceInterprof1 { get; set; }

        /// <summary>
        /// Write a description of FormeBalanceInterprof1 property here.
        /// </summary>
        [DataMember(Order = 6)]
        public string FormeBalanceInterprof1 { get; set; }

        /// <summary>
        /// Write a description of ImprimerBalanceInterprof2 property here.
        /// </summary>
        [DataMember(Order = 7)]
        public bool ImprimerBalanceInterprof2 { get; set; }

        /// <summary>
        /// Write a description of FormeBalanceInterprof2 property here.
        /// </summary>
        [DataMember(Order = 8)]
        public string FormeBalanceInterprof2 { get; set; }

        /// <summary>
        /// Write a description of ImprimerLiquidation property here.
        /// </summary>
        [DataMember(Order = 9)]
        public bool ImprimerLiquidation { get; set; }

        /// <summary>
        /// Write a description of FormeLiquidation property here.
        /// </summary>
        [DataMember(Order = 10)]
        public string FormeLiquidation { get; set; }

        /// <summary>
        /// Write a description of ImprimerReleveNonApure property here.
        /// </summary>
        [DataMember(Order = 11)]
        public bool ImprimerReleveNonApure { get; set; }

        /// <summary>
        /// Write a description of FormeReleveNonApure property here.
        /// </summary>
        [DataMember(Order = 12)]
        public string FormeReleveNonApure { get; set; }

        /// <summary>
        /// Write a description of ImprimerListeTitre property here.
        /// </summary>
        [DataMember(Order = 13)]
        public bool ImprimerListeTitre { get; set; }

        /// <summary>
        /// Write a description of FormeListeTitre property here.
        /// </summary>
        [DataMember(Order = 14)]
        public string FormeListeTitre { get; set; }

        /// <summary>
        /// Write a description of ImprimerANIVIN property here.
        /// </summary>
        [DataMember(Order = 15)]
        public bool ImprimerANIVIN { get; set; }

        /// <summary>
        /// Write a description of FormeANIVIN property here.
        /// </summary>
        [DataMember(Order = 16)]
        public string FormeANIVIN { get; set; }

        /// <summary>
        /// Write a description of ImprimerRegistreES property here.
        /// </summary>
        [DataMember(Order = 16)]
        public bool ImprimerRegistreES { get; set; }

        /// <summary>
        /// Write a description of FormeRegistreES property here.
        /// </summary>
        [DataMember(Order = 17)]
        public string FormeRegistreES { get; set; }

        /// <summary>
        /// Write a description of EntrFiscId property here.
        /// </summary>
        [DataMember(Order = 18)]
        public Guid EntrFiscId { get; set; }

        /// <summary>
        /// Write a description of MoisDeclaration property here.
        /// </summary>
        [DataMember(Order = 19)]
        public DateTime MoisDeclaration { get; set; }

        /// <summary>
        /// Write a description of SocieteCode property here.
        /// </summary>
        [DataMember(Order = 20)]
        public string SocieteCode { get; set; }

        /// <summary>
        /// Write a description of GenererDRMPdfSeulement property here.
        /// </summary>
        [DataMember(Order = 21)]
        public bool GenererDRMPdfSeulement { get; set; }
        
        /// <summary>
        /// Indique s'il faut éditer en édition avant validation le changement de libellé(s) Ciel apportés à(un) produit(s) de la DRM.
        /// </summary>
        [DataMember(Order = 22)]
        public bool ImprimerEditionChgtLibCiel { get; set; }
    }

}
