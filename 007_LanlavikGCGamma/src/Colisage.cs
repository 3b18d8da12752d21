/*
 * Describes a package group. The package kind is held both as a nullable TypeColisEnum and as its
 * string code, and the setter on each side updates the other. Only the string side is serialized.
 * NbCol and ShippingMarks are ints, so XmlSerializer writes them even when they are 0. NbCol is
 * also marked required for the data contract serializer.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Groupe des données relatives au conditionnement générique utilisé pour le transport des produits accisés couverts par le document DSA.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class Colisage
    {
        /// <summary>
        /// Stays null until either TypeCol or TypeColStr is set.
        /// </summary>
        private TypeColisEnum? _typeCol = null;

        [XmlIgnore]
        public TypeColisEnum? TypeCol
        {
            get { return this._typeCol; }
            set
            {
                this._typeCol = value;
                // The cast is reached only when value is not null.
                if (value != null)
                    this._typeColStr = EnumHelper.GetDataValue<TypeColisEnum>((TypeColisEnum)this._typeCol);
                else
                    this._typeColStr = "";
            }
        }

        string _typeColStr = null;

        /// <summary>
        /// Type de colis
        /// </summary>
        [XmlElement(ElementName = "KindOfPackages", Order = 0)]
        [System.Runtime.Serialization.DataMember(Order = 0)]
        [DonneeRefGamma("TAB_M03")]
        public string TypeColStr
        {
            get
            {
                // Rebuilds the code from the enum on every read instead of returning the stored
                // text, so a value that parsed is written in the form GetDataValue gives.
                if (this._typeCol != null)
                    return EnumHelper.GetDataValue<TypeColisEnum>((TypeColisEnum)this._typeCol);
                else
                    return _typeColStr;
            }
            set
            {
                this._typeColStr = value;
                TypeColisEnum resultat;
                // When Parse fails, TypeCol becomes null but _typeColStr keeps the raw text, which
                // the getter then returns.
                if (EnumHelper.Parse<TypeColisEnum>(value, out resultat))
                    this._typeCol = resultat;
                else
                    this._typeCol = null;
            }
        }
        /// <summary>
        /// Nombre de colis
        /// </summary>
        [XmlElement(ElementName = "NumberOfPackages", Order = 1)]
        [System.Runtime.Serialization.DataMember(Order = 1, IsRequired = true)]
        public int NbCol { get; set; }
        /// <summary>
        /// Marques d'expédition
        /// </summary>
        [XmlElement(ElementName = "ShippingMarks", Order = 2)]
        [System.Runtime.Serialization.DataMember(Name = "ShippingMarks", Order = 2, IsRequired = false)]
        public int ShippingMarks { get; set; }
    }
}
