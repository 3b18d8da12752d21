using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Classe des résultats des itérations du sql
    ///  --> g_cmat_sp_DRM_GetBalance_VINBQ_Iteration
    /// </summary>
    [DataContract]
    public class DRMBalanceIterationVINBQ
    {
        #region PROPRIÉTÉS
        /// <summary>
        /// Write a description of OrdreTri property here.
        /// </summary>
        [DataMember]
        public int OrdreTri { get; set; }

        /// <summary>
        /// Write a description of Millesime property here.
        /// </summary>
        [DataMember]
        public string Millesime { get; set; }

        /// <summary>
        /// Write a description of TypeBlocage property here.
        /// </summary>
        [DataMember]
        public string TypeBlocage { get; set; }

        /// <summary>
        /// Write a description of VinAlcId property here.
        /// </summary>
        [DataMember]
        public Guid? VinAlcId { get; set; }

        /// <summary>
        /// Write a description of VinAlcCode property here.
        /// </summary>
        [DataMember]
        public string VinAlcCode { get; set; }

        /// <summary>
        /// Write a description of VinAlcLib property here.
        /// </summary>
        [DataMember]
        public string VinAlcLib { get; set; }

        /// <summary>
        /// Write a description of InaoAppellation property here.
        /// </summary>
        [DataMember]
        public string InaoAppellation { get; set; }

        /// <summary>
        /// Write a description of InaoAppellationCode property here.
        /// </summary>
        [DataMember]
        public int InaoAppellationCode { get; set; }

        /// <summary>
        /// Write a description of InaoDenomination property here.
        /// </summary>
        [DataMember]
        public string InaoDenomination { get; set; }

        /// <summary>
        /// Write a description of InaoDenominationCode property here.
        /// </summary>
        [DataMember]
        public string InaoDenominationCode { get; set; }

        /// <summary>
        /// Write a description of InaoProduit property here.
        /// </summary>
        [DataMember]
        public string InaoProduit { get; set; }

        /// <summary>
        /// Write a description of InaoProduitCode property here.
        /// </summary>
        [DataMember]
        public int InaoProduitCode { get; set; }

        /// <summary>
        /// Write a description of CVI property here.
        /// </summary>
        [DataMember]
        public string CVI { get; set; }

        /// <summary>
        /// Write a description of CodeInterprof property here.
        /// </summary>
        [DataMember]
        public string CodeInterprof { get; set; }

        /// <summary>
        /// Write a description of QualiteVin property here.
        /// </summary>
        [DataMember]
        public string QualiteVin { get; set; }

        /// <summary>
        /// Write a description of TypeVinAlc property here.
        /// </summary>
        [DataMember]
        public string TypeVinAlc { get; set; }

        /// <summary>
        /// Write a description of RevendicationCru property here.
        /// </summary>
        [DataMember]
        public string RevendicationCru { get; set; }

        /// <summary>
        /// Write a description of SeparerCepage property here.
        /// </summary>
        [DataMember]
        public string SeparerCepage { get; set; }

        /// <summary>
        /// Write a description of VinMillesime property here.
        /// </summary>
        [DataMember]
        public string VinMillesime { get; set; }

        /// <summary>
        /// Write a description of VolEffBloqueDebut property here.
        /// </summary>
        [DataMember]
        public decimal VolEffBloqueDebut { get; set; }

        /// <summary>
        /// Write a description of VolEffBloque property here.
        /// </summary>
        [DataMember]
        public decimal VolEffBloque { get; set; }

        /// <summary>
        /// Write a description of VolEffDebloque property here.
        /// </summary>
        [DataMember]
        public decimal VolEffDebloque { get; set; }

        #endregion
    }
}
