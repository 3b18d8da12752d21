using System;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Paramètre pour la gestion des articles en Interop
    /// </summary>
    public class ArticleParamInterop
	{
        /// <summary>
        /// Situation de TVA
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string SituationTVA { get; set; }
	}
}
