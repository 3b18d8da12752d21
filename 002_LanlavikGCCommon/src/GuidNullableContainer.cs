using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Container de Guid Nullable pour le serialization
    /// </summary>
    public class GuidNullableContainer
    {
        /// <summary>
        /// Property GetGuid
        /// </summary>
        /// <returns>Guid?</returns>
        public Guid? GetGuid
        {
            get
            {
                if (EstNull)
                {
                    return null;
                }
                else
                {
                    // The Guid constructor throws if GuidString is null or badly formatted, which
                    // can happen when EstNull is false but GuidString was never set.
                    return new Guid(GuidString);
                }
            }
        }

        /// <summary>
        /// Set un guid dans le container.
        /// NB: si le guid est null, va modifier les propriétés EstNull et GuidString.
        /// </summary>
        /// <param name="guid">Guid.</param>
        public void SetGuid(Guid? guid)
        {             
            // Both properties are set together so that EstNull and GuidString always describe the
            // same value.
            if (guid == null)
            {
                EstNull = true;
                GuidString = null;
            }
            else
            {
                EstNull = false;
                // Uses the default "D" format, which the Guid constructor in GetGuid reads back.
                GuidString = guid.ToString();
            }
        }
        
        /// <summary>Property EstNull</summary>
        /// <returns>EstNull</returns>
        [XmlElement]
        public bool EstNull { get; set; }
        
        /// <summary>Property GuidString</summary>
        /// <returns>GuidString</returns>
        [XmlElement]
        public string GuidString { get; set; }
    }
}
