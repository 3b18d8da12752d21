/*
 * Describes one contract line of a balance, tying a wine or alcohol identifier and labels to a
 * dated contract or removal reference, an effective volume and a packaging type. A sort order is
 * carried as data and an optional link to a detail movement. No member is derived; callers fill it
 * and serialize it.
 */
using System;

using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [DataContract]
    public class DRMBalanceIterationCONTRAT
    {
        /// <summary>
        /// These three labels are public fields, not properties; DataMember still includes them
        /// when the object is serialized.
        /// </summary>
        [DataMember]
        public String VinAlcLib;

        [DataMember]
        public String Couleur;

        [DataMember]
        public String Millesime;

        /// <summary>
        /// Only stored here; no comparison or sorting is defined in this class, so any ordering by
        /// it is done by the caller.
        /// </summary>
        [DataMember]
        public int OrdreTri
        {
            get;
            set;
        }
        [DataMember]
        public DateTime Dt
        {
            get;
            set;
        }
        [DataMember]
        public String NrContratAchat
        {
            get;
            set;
        }
        [DataMember]
        public String NrBordRetir
        {
            get;
            set;
        }
        /// <summary>
        /// Held as decimal, so volumes keep exact decimal fractions rather than floating-point
        /// approximations.
        /// </summary>
        [DataMember]
        public decimal VolEff
        {
            get;
            set;
        }
        [DataMember]
        public String RefTitre
        {
            get;
            set;
        }
        [DataMember]
        public String TypeContenant
        {
            get;
            set;
        }
        [DataMember]
        public Guid VinAlcId
        {
            get;
            set;
        }
        [DataMember]
        public String CVI
        {
            get;
            set;
        }
        [DataMember]
        public String CodeInterprof
        {
            get;
            set;
        }
        [DataMember]
        public String VinAlc
        {
            get;
            set;
        }
        [DataMember]
        public String TypeAlcool
        {
            get;
            set;
        }
        [DataMember]
        public String LibelleCiel
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable, so a contract line can exist with no detail movement linked; callers must test
        /// HasValue before using it.
        /// </summary>
        [DataMember]
        public Guid? MvtComptaMatDetailId
        {
            get;
            set;
        }
    }
}
