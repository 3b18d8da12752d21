/*
 * Flat serializable row describing one movement: a transfer number, company and place codes, a
 * date, product and packaging attributes, a movement title type and number, a recipient block and
 * references back to the originating document. Apart from the transfer number, the date and the
 * numeric measures, every field is a string, so codes travel as text. The numeric measures mix
 * types: NbFlacons and Degre are double while Volume is decimal.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class RegCaveIterationMVTCM
    {
        #region Propriete

        [DataMember]
        public int NrTransfert { get; set; }
        [DataMember]
        public string CodeSociete { get; set; }
        [DataMember]
        public string CodeLieu { get; set; }
        [DataMember]
        public DateTime Dt { get; set; }
        [DataMember]
        public string TypeProduit { get; set; }
        [DataMember]
        public string Revendication { get; set; }
        [DataMember]
        public string Millesime { get; set; }
        /// <summary>
        /// Double, so a container count can hold a fractional value.
        /// </summary>
        [DataMember]
        public double NbFlacons { get; set; }
        [DataMember]
        public string CodeFlacon { get; set; }
        [DataMember]
        public string Regie { get; set; }
        [DataMember]
        public string Destination { get; set; }
        [DataMember]
        public string Couleur { get; set; }
        [DataMember]
        public double Degre { get; set; }
        /// <summary>
        /// Decimal, unlike Degre and NbFlacons, so any arithmetic mixing it with them needs an
        /// explicit cast.
        /// </summary>
        [DataMember]
        public decimal Volume { get; set; }
        [DataMember]
        public string CodeTitreMvt { get; set; }
        [DataMember]
        public string NrTitreMvt { get; set; }
        [DataMember]
        public string TypeTitreMvt { get; set; }
        #region Destinataire

        /// <summary>
        /// Recipient address block, all free text; the country appears both as DestCodePays and as
        /// DestLibPays.
        /// </summary>
        [DataMember]
        public string DestNomAbr { get; set; }
        [DataMember]
        public string DestNom { get; set; }
        [DataMember]
        public string DestAdr1 { get; set; }
        [DataMember]
        public string DestAdr2 { get; set; }
        [DataMember]
        public string DestAdr3 { get; set; }
        [DataMember]
        public string DestCP { get; set; }
        [DataMember]
        public string DestVille { get; set; }
        [DataMember]
        public string DestCodePays { get; set; }
        [DataMember]
        public string DestLibPays { get; set; }

        #endregion
        [DataMember]
        public string CodeProduitGC { get; set; }
        [DataMember]
        public string TypeDocOrigine { get; set; }
        [DataMember]
        public string NrDocOrigine { get; set; }
        [DataMember]
        public string NrEmpreinte { get; set; }
        /// <summary>
        /// A string rather than a Guid, like DetentionDroitId in Stock.
        /// </summary>
        [DataMember]
        public string MvtComptaMatNatureId { get; set; }

        #endregion

    }
}
