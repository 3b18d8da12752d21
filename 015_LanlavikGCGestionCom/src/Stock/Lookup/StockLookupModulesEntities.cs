/*
 * Data contracts for the stock lookups: filter objects that carry exclusion lists and a
 * multi-depot flag, and the grouping criterion that the inventory lookup lists.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
    /// <summary>
    /// Filtre de LookupModule pour liste de notions de tri
    /// </summary>
    [DataContract]
    public class ImpressionStockNotionTriLookupFilter
    {
        private List<StockCst.ImpressionStockTriNotionEnum> _notionTriAExclure = new List<StockCst.ImpressionStockTriNotionEnum>();
        /// <summary>
        /// Notions de tri à exclure
        /// </summary>
        [DataMember]
        public List<StockCst.ImpressionStockTriNotionEnum> NotionTriAExclure
        {
            get
            {
                return _notionTriAExclure;
            }
            set
            {
                _notionTriAExclure = value;
            }
        }


    }

    [DataContract]
    public class CritereRgpInventaireUI
    {
        [DataMember]
        public string Libelle { get; set; }
        /// <summary>
        /// The grouping lookup matches both exclusions and keys against Correspondance, so each
        /// value should be unique within a list.
        /// </summary>
        [DataMember, Key]
        public string Correspondance { get; set; }
    }

    [DataContract]
    public class CritereRgpInventaireUIFilter
    {
        /// <summary>
        /// Starts as an empty list, so a new filter excludes nothing and its Count can be read
        /// without a null check.
        /// </summary>
        private List<string> _criteresAExclure = new List<string>();
        [DataMember]
        public List<string> CriteresAExclure
        {
            get { return _criteresAExclure; }
            set { _criteresAExclure = value; }
        }

        /// <summary>
        /// When true, the grouping lookup adds a depot criterion after the code-composition
        /// criteria.
        /// </summary>
        [DataMember]
        public bool EstMultiDepot { get; set; }
    }
}
