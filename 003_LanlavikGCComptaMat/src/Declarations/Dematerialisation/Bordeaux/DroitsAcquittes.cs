/*
 * Models the DroitsAcquittes section: a repeated produit list plus a stockEpuise flag. Each
 * product carries descriptive fields and one DroitsAcquittesBalanceStocks, which holds the opening
 * stock, an entries block, an exits block and the closing stock. Optional values use the
 * XmlSerializer XSpecified convention. Under it, a public bool named after the member and hidden
 * from XML by XmlIgnore decides whether the element is written, and it is set to true when the
 * element is read. The classes only hold values and derive no figure from the others.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux
{

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;





    [Serializable()]
    [DataContract]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class DroitsAcquittes
    {
        /// <summary>
        /// Written as repeated produit siblings, and as none when the list is empty.
        /// </summary>
        [DataMember]
        [XmlElement("produit", Order = 1)]
        public List<DroitsAcquittesProduit> Produit
        {
            get
            {
                return _produit;
            }
            private set
            {
                _produit = value;
            }
        }
        /// <summary>
        /// Has no Specified flag, so it is always written as true or false.
        /// </summary>
        [DataMember]
        [XmlElement("stockEpuise", Order = 2)]
        public bool StockEpuise
        {
            get;
            set;
        }
        #region Variables
        private System.Collections.Generic.List<DroitsAcquittesProduit> _produit = new System.Collections.Generic.List<DroitsAcquittesProduit>();
        #endregion
    }

    [Serializable]
    [DataContract]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class DroitsAcquittesProduit
    {

        [DataMember]
        [XmlElement("libelle-fiscal", Order = 1)]
        public string LibelleFiscal
        {
            get;
            set;
        }

        /// <summary>
        /// Gates LibelleFiscal: with LibelleFiscal = "X" and this flag false, no libelle-fiscal
        /// element is written even though the string is set.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public bool LibelleFiscalSpecified
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("code-inao", Order = 2)]
        public string CodeInao
        {
            get;
            set;
        }

        [DataMember]
        [XmlIgnore]
        public bool CodeInaoSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Has no Specified flag, so this string, like Observations, is written whenever it is
        /// non-null and left out when it is null.
        /// </summary>
        [DataMember]
        [XmlElement("libelle-personnalise", Order = 3)]
        public string LibellePersonnalise
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("tav", Order = 4)]
        public decimal TAV
        {
            get;
            set;
        }

        /// <summary>
        /// When false, tav stays out even if TAV is nonzero. When true, a value such as 12.5 is
        /// written in invariant form as 12.5.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public bool TAVSpecified
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("premix", Order = 5)]
        public bool Premix
        {
            get;
            set;
        }

        /// <summary>
        /// Premix is a bool, so without this flag the element could never be omitted; Premix = true
        /// with PremixSpecified = false writes no premix element.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public bool PremixSpecified
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("observations", Order = 6)]
        public string Observations
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("balance-stocks", Order = 7)]
        public DroitsAcquittesBalanceStocks BalanceStocks
        {
            get;
            set;
        }
    }

    [Serializable]
    [DataContract]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class DroitsAcquittesBalanceStocks
    {

        /// <summary>
        /// StockDebutPeriode and StockFinPeriode have no Specified flags and are always written,
        /// including 0.
        /// </summary>
        [DataMember]
        [XmlElement("stock-debut-periode", Order = 1)]
        public decimal StockDebutPeriode
        {
            get;
            set;
        }

        /// <summary>
        /// A null EntreesPeriode or SortiesPeriode drops the whole entrees-periode or
        /// sorties-periode element.
        /// </summary>
        [DataMember]
        [XmlElement("entrees-periode", Order = 2)]
        public DroitsacquittesEntreesperiode EntreesPeriode
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("sorties-periode", Order = 3)]
        public DroitsacquittesSortiesPeriode SortiesPeriode
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("stock-fin-periode", Order = 4)]
        public decimal StockFinPeriode
        {
            get;
            set;
        }
    }

    [Serializable]
    [DataContract]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class DroitsacquittesEntreesperiode
    {

        /// <summary>
        /// Each figure in this block is optional on its own: AchatsSpecified and
        /// AutresEntreesSpecified choose which of achats and autres-entrees appear.
        /// </summary>
        [DataMember]
        [XmlElement("achats", Order = 1)]
        public decimal Achats
        {
            get;
            set;
        }

        [DataMember]
        [XmlIgnore]
        public bool AchatsSpecified
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("autres-entrees", Order = 2)]
        public decimal AutresEntrees
        {
            get;
            set;
        }

        [DataMember]
        [XmlIgnore]
        public bool AutresEntreesSpecified
        {
            get;
            set;
        }
    }

    [Serializable]
    [DataContract]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class DroitsacquittesSortiesPeriode
    {

        /// <summary>
        /// Exits follow the same pattern. Any of ventes, replacement-suspension and autres-sorties
        /// can be left out by clearing its Specified flag, while sorties-periode itself still
        /// appears as long as the object exists.
        /// </summary>
        [DataMember]
        [XmlElement("ventes", Order = 1)]
        public decimal Ventes
        {
            get;
            set;
        }

        [DataMember]
        [XmlIgnore]
        public bool VentesSpecified
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("replacement-suspension", Order = 2)]
        public decimal ReplacementSuspension
        {
            get;
            set;
        }

        [DataMember]
        [XmlIgnore]
        public bool ReplacementSuspensionSpecified
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("autres-sorties", Order = 3)]
        public decimal AutresSorties
        {
            get;
            set;
        }

        [DataMember]
        [XmlIgnore]
        public bool AutresSortiesSpecified
        {
            get;
            set;
        }
    }
}
