/*
 * Paid-duty wine entries for one packaging line, written in Order sequence. They are a declared
 * stock and a CRD purchase quantity, each written only when its Specified flag is set, then any
 * number of return entries and an optional inventory correction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    /// <summary>
    /// Entrées de vin acquitté
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="echange-beaujolais/1.0")]
    [DataContract]
    [Serializable]
    public class EchangeBeaujolaisAcqEntrees
    {
        /// <summary>
        /// Déclaration de stock
        /// </summary>
        [XmlElement("declaration-stock-acquittes", Order=1)]
        [DataMember]
        public decimal DeclarationStockAcquittes
        {
            get; set;
        }

        /// <summary>
        /// Specifié de DeclarationStockAcquittes
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool DeclarationStockAcquittesSpecified
        {
            // XmlSerializer reads this flag to decide whether declaration-stock-acquittes is
            // written, and sets it when the element is read back. Left false, it drops the value
            // even if that value is non-zero.
            get; set;
        }

        /// <summary>
        /// Achat de vin CRD acquitté
        /// </summary>
        [XmlElement("achat-vin-crd-acquittes", Order=2)]
        [DataMember]
        public decimal AchatVinCRDAcquittes
        {
            get; set;
        }

        /// <summary>
        /// Specifié de AchatVinCRDAcquittes
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool AchatVinCRDAcquittesSpecified
        {
            get; set;
        }

        /// <summary>
        /// XmlElement on the list gives one entrees-retour-vin-acquittes element per item with no
        /// wrapper; an empty list writes nothing.
        /// </summary>
        private List<EchangeBeaujolaisAcqEntreesRetour> _entreesRetourVinAcquittes = new List<EchangeBeaujolaisAcqEntreesRetour>();

        /// <summary>
        /// Données détaillées de EntreesRetourVinAcquittes
        /// </summary>
        [DataMember]
        [XmlElement("entrees-retour-vin-acquittes", Order=3)]
        public List<EchangeBeaujolaisAcqEntreesRetour> EntreesRetourVinAcquittes
        {
            get { return _entreesRetourVinAcquittes; }
            private set { _entreesRetourVinAcquittes = value; }
        }

        /// <summary>
        /// Données détaillées de CorrectionInventaireAcquittes
        /// </summary>
        [XmlElement("correction-inventaire-acquittes", Order=4)]
        [DataMember]
        public CorrectionInventaire CorrectionInventaireAcquittes
        {
            // A null value leaves correction-inventaire-acquittes out.
            get; set;
        }
    }
}
