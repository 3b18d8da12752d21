using System;

using Lanlavik.GC.ComptaMat.Ecriture;
using Lanlavik.GC.Common;
using System.Runtime.Serialization;
using Lanlavik.Data;


namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// One transport document not yet discharged at declaration time, with the third party it was
    /// sent to.
    /// </summary>
    [DataContract]
    public class DRMBalanceIterationNAPUR
    {
        /// <summary>
        /// Référence de la pièce
        /// </summary>
        [DataMember]
        public String PieceReference
        {
            get;
            set;
        }

        /// <summary>
        /// Identifies the movement behind the document, whereas NrTitre is the printed number and
        /// may not be unique.
        /// </summary>
        [DataMember]
        public Guid TitreMvtId
        {
            get;
            set;
        }

        /// <summary>
        /// Numéro du titre
        /// </summary>
        [DataMember]
        public String NrTitre
        {
            get;
            set;
        }

        /// <summary>
        /// Date d'enlèvement avec lequel est sorti le document
        /// </summary>
        [DataMember]
        public DateTime DtEnlev
        {
            get;
            set;
        }

        /// <summary>
        /// Nom du tiers
        /// </summary>
        [DataMember]
        public String Nom
        {
            get;
            set;
        }

        /// <summary>
        /// Adresse du tiers
        /// </summary>
        [DataMember]
        public String Adresse
        {
            get;
            set;
        }

        /// <summary>
        /// Volume de la pièce
        /// </summary>
        [DataMember]
        public Decimal Volume
        {
            get;
            set;
        }

        /// <summary>
        /// N° de TVA du tiers
        /// </summary>
        [DataMember]
        public String NrTVA
        {
            get;
            set;
        }

        /// <summary>
        /// Mode de circulation fichier ALCONLIN
        /// </summary>
        [DataMember]
        public String ModeCirculation
        {
            get;
            set;
        }

        /// <summary>
        /// Nature du produit fichier ALCONLIN
        /// </summary>
        [DataMember]
        public String NatureProduit
        {
            get;
            set;
        }

        /// <summary>
        /// Flag only, with no meaning shown here beyond a true or false per document.
        /// </summary>
        [DataMember]
        public Boolean GAMMA
        {
            get;
            set;
        }

        [DataMember]
        public String NrAccise
        {
            get;
            set;
        }
    }
}
