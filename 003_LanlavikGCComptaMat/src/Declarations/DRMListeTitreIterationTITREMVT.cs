using System;
using System.Runtime.Serialization;

using Lanlavik.GC.ComptaMat.Referentiel;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Classe des résultats des itérations du sql
    /// </summary>
    [DataContract]
    public class DRMListeTitreIterationTITREMVT
    {
        #region PROPRIÉTÉS
        /// <summary>
        /// Write a description of DestNom property here.
        /// </summary>
        [DataMember]
        public string DestNom;
        /// <summary>
        /// Write a description of DestAdresse property here.
        /// </summary>
        [DataMember]
        public string DestAdresse { get; set; }
        /// <summary>
        /// Write a description of DestCP property here.
        /// </summary>
        [DataMember]
        public string DestCP { get; set; }
        /// <summary>
        /// Write a description of DestVille property here.
        /// </summary>
        [DataMember]
        public string DestVille { get; set; }
        /// <summary>
        /// Write a description of DestPays property here.
        /// </summary>
        [DataMember]
        public string DestPays { get; set; }

        /// <summary>
        /// Write a description of TitreType property here.
        /// </summary>
        [DataMember]
        public string TitreType;

        /// <summary>
        /// Write a description of TitreNum property here.
        /// </summary>
        [DataMember]
        public string TitreNum { get; set; }

        /// <summary>
        /// Write a description of TitreDtEnlev property here.
        /// </summary>
        [DataMember]
        public DateTime TitreDtEnlev;

        /// <summary>
        /// Write a description of DtReference property here.
        /// </summary>
        [DataMember]
        public DateTime DtReference;

        /// <summary>
        /// Write a description of VinAlcId property here.
        /// </summary>
        [DataMember]
        public Guid VinAlcId { get; set; }
        /// <summary>
        /// Write a description of VinAlcNomUE property here.
        /// </summary>
        [DataMember]
        public string VinAlcNomUE { get; set; }
        /// <summary>
        /// Write a description of VinAlcDescCial property here.
        /// </summary>
        [DataMember]
        public string VinAlcDescCial { get; set; }

        /// <summary>
        /// Write a description of VinAlcQuantite property here.
        /// </summary>
        [DataMember]
        public double VinAlcQuantite { get; set; }

        /// <summary>
        /// Write a description of VinAlcVolume property here.
        /// </summary>
        [DataMember]
        public decimal VinAlcVolume { get; set; }

        /// <summary>
        /// Write a description of PieceReference property here.
        /// </summary>
        [DataMember]
        public string PieceReference { get; set; }
        /// <summary>
        /// Write a description of DestTel1 property here.
        /// </summary>
        [DataMember]
        public string DestTel1 { get; set; }
        /// <summary>
        /// Write a description of DestTel2 property here.
        /// </summary>
        [DataMember]
        public string DestTel2 { get; set; }
        /// <summary>
        /// Write a description of DestTel3 property here.
        /// </summary>
        [DataMember]
        public string DestTel3 { get; set; }
        /// <summary>
        /// Write a description of DestFax1 property here.
        /// </summary>
        [DataMember]
        public string DestFax1 { get; set; }
        /// <summary>
        /// Write a description of DestEMail property here.
        /// </summary>
        [DataMember]
        public string DestEMail { get; set; }

        /// <summary>
        /// Write a description of VinAlc_OrdreTri property here.
        /// </summary>
        [DataMember]
        public int VinAlc_OrdreTri { get; set; }

        /// <summary>
        /// Write a description of VinAlcDegre property here.
        /// </summary>
        [DataMember]
        public double VinAlcDegre { get; set; }

        /// <summary>
        /// Write a description of EstContenantLoge property here.
        /// </summary>
        [DataMember]
        public bool EstContenantLoge { get; set; }

        /// <summary>
        /// Write a description of DestPrenom property here.
        /// </summary>
        [DataMember]
        public string DestPrenom;

        #endregion
    }
}
