/*
 * Models one line of the excise document body: product codes, price, quantity and its unit,
 * weights, alcoholic strength, density, descriptions, a list of packages and an optional wine
 * product block. The quantity unit is a nullable enum paired with a serialized string code that
 * keeps itself in sync. Numeric fields are value types marked IsRequired, so the data contract
 * reader rejects a line that lacks any of them. String and object fields may be absent.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.GC.Gamma.Commun;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Unset doubles default to 0 and are still written, because XmlSerializer does not omit value
    /// types. The Colisage list carries XmlElement rather than XmlArray, so it is written as
    /// repeated Package elements with no wrapper, one per item.
    /// </summary>
    [DataContract]
    public class LigneDAE
    {
        /// <summary>
        /// (C1)
        /// </summary>
        [XmlElement(ElementName = "BodyRecordUniqueReference", Order = 0), DataMember(Order = 0, IsRequired = true)]
        public int NRefArt { get; set; }
        /// <summary>
        /// (C3)
        /// </summary>
        [XmlElement(ElementName = "ExciseProductCode", Order = 1), DataMember(Order = 1)]
        [DonneeRefGamma("TAB_M06")]
        public string CodeProduitAccise { get; set; }
        /// <summary>
        /// (C5)
        /// </summary>
        [XmlElement(ElementName = "CnCode", Order = 2), DataMember(Order = 2)]
        [DonneeRefGamma("CROI_M02")]
        public string CNCode { get; set; }
        /// <summary>
        /// (C11)
        /// </summary>
        [XmlElement(ElementName = "CodeCompl", Order = 3), DataMember(Order = 3)]
        public string CodeCompl { get; set; }
        /// <summary>
        /// (C12)
        /// </summary>
        [XmlElement(ElementName = "PrixFact", Order = 4), DataMember(Order = 4)]
        public string PrixFact { get; set; }
        /// <summary>
        /// (C18)
        /// </summary>
        [XmlElement(ElementName = "Quantity", Order = 5), DataMember(Order = 5, IsRequired = true)]
        public double Qte { get; set; }
        /// <summary>
        /// Typed quantity unit. It is never serialized directly, so after reading it is set only
        /// when the UniteQteStr setter parses the code.
        /// </summary>
        private TypeUniteQuantiteEnum? _uniteQte;
        /// <summary>
        /// (C21)
        /// </summary>
        [XmlIgnore]
        public TypeUniteQuantiteEnum? UniteQte
        {
            get { return _uniteQte; }
            set
            {
                _uniteQte = value;
                // Caches the enum's string code, or an empty string when the enum is cleared, so
                // the string side never keeps a stale code.
                if (value.HasValue)
                    _uniteQteStr = _uniteQte.Value.GetDataValue<TypeUniteQuantiteEnum>();
                else
                    _uniteQteStr = "";
            }
        }
        
        private string _uniteQteStr;
        /// <summary>
        /// (C21)
        /// </summary>
        [XmlElement(ElementName = "QuantityUnit", Order = 6), DataMember(Order = 6)]
        [DonneeRefGamma("TAB_M12")]
        public string UniteQteStr
        {
            get
            {
                // When the enum is set, its code is recomputed here. The cached string is returned
                // only when the enum is null, which covers codes that failed to parse.
                if (_uniteQte.HasValue)
                    return _uniteQte.Value.GetDataValue<TypeUniteQuantiteEnum>();
                else
                    return _uniteQteStr;
            }
            set
            {
                // The raw text is stored before parsing, so an unrecognized code survives a read
                // and is written back unchanged while the enum becomes null. For example, a known
                // code makes UniteQte non-null, and an unknown one leaves it null.
                _uniteQteStr = value;
                TypeUniteQuantiteEnum uniteQte;
                if (value.Parse(out uniteQte))
                    _uniteQte = uniteQte;
                else
                    _uniteQte = null;
            }
        }
        /// <summary>
        /// (C24)
        /// </summary>
        [XmlElement(ElementName = "GrossWeight", Order = 7), DataMember(Order = 7, IsRequired = true)]
        public double PoidsB { get; set; }
        /// <summary>
        /// (C34)
        /// </summary>
        [XmlElement(ElementName = "NetWeight", Order = 8), DataMember(Order = 8, IsRequired = true)]
        public double PoidsN { get; set; }
        /// <summary>
        /// (C44)
        /// </summary>
        [XmlElement(ElementName = "AlcoholicStrength", Order = 9), DataMember(Order = 9, IsRequired = true)]
        public double TenAlc { get; set; }
        /// <summary>
        /// (C82)
        /// </summary>
        [XmlElement(ElementName = "FiscalMark", Order = 10), DataMember(Order = 10)]
        public string MarFisc { get; set; }
        /// <summary>
        /// (C60)
        /// </summary>
        [XmlElement(ElementName = "DesignationOfOrigin", Order = 11), DataMember(Order = 11)]
        public string IndicationOrigine { get; set; }
        /// <summary>
        /// Densité en degré (C65)
        /// </summary>
        [XmlElement(ElementName = "Density", Order = 12), DataMember(Order = 12, IsRequired = true)]
        public double Densite { get; set; }
        /// <summary>
        /// (C90)
        /// </summary>
        [XmlElement(ElementName = "CommercialDescription", Order = 13), DataMember(Order = 13)]
        public string DescCom { get; set; }
        /// <summary>
        /// (C90)
        /// </summary>
        [XmlElement(ElementName = "BrandNameOfProducts", Order = 14), DataMember(Order = 14)]
        public string NomMarqProd { get; set; }
        /// <summary>
        /// (C120)
        /// </summary>
        [XmlElement(ElementName = "Package", Order = 15), DataMember(Order = 15)]
        public List<Colisage> Colisage { get; set; }
        /// <summary>
        /// (C130)
        /// </summary>
        [XmlElement(ElementName = "WineProduct", Order = 16), DataMember(Order = 16)]
        public ProduitVinicole Produit { get; set; }
    }
}
