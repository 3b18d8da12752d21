using System;
using System.ServiceModel;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Cetet classe permet de faire passer une variable primitive dans un paquet 
    /// </summary>
    public class IntegerContainer
    {
        /// <summary>
        /// Wraps one int so it can travel as an XML element where a primitive alone is not
        /// accepted.
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public int Valeur{get; set;}
    }
}
