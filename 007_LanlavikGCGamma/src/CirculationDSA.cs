/*
 * Holds the DSA circulation type twice: as a nullable enum and as its string code, with the setter
 * on each side updating the other. Only the string property is serialized, and it names its
 * reference table through DonneeRefGamma.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Groupe des données relatives à la circulation du document DSA.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class CirculationDSA
    {
        private TypeCirculation1Enum? _typeCirc1 = null;

        [XmlIgnore]
        public TypeCirculation1Enum? TypeCirc1
        {
            get { return this._typeCirc1; }
            set
            {
                this._typeCirc1 = value;
                // Clearing the enum sets the string to "" rather than null, so XmlSerializer
                // writes an empty element instead of leaving it out.
                if (value != null)
                    this._typeCirc1Str = EnumHelper.GetDataValue<TypeCirculation1Enum>((TypeCirculation1Enum)this._typeCirc1);
                else
                    this._typeCirc1Str = "";
            }
        }

        string _typeCirc1Str = null;

        /// <summary>
        /// Type de circulation 1
        /// </summary>
        [XmlElement(ElementName = "TypeCirc1", Order = 0)]
        [System.Runtime.Serialization.DataMember(Order = 0)]
        [DonneeRefGamma("TAB_T04")]
        public string TypeCirc1Str
        {
            get
            {
                if (this._typeCirc1 != null)
                    return EnumHelper.GetDataValue<TypeCirculation1Enum>((TypeCirculation1Enum)this._typeCirc1);
                else
                    return _typeCirc1Str;
            }
            set
            {
                this._typeCirc1Str = value;
                TypeCirculation1Enum resultat;
                // When a code does not parse, TypeCirc1 becomes null but the raw text is kept, so
                // it is written back unchanged.
                if (EnumHelper.Parse<TypeCirculation1Enum>(value, out resultat))
                    this._typeCirc1 = resultat;
                else
                    this._typeCirc1 = null;
            }
        }
    }
}
