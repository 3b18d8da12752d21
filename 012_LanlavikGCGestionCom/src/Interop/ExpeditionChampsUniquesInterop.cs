using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
	/// Classe ExpeditionChampsUniquesInterop
	/// </summary>
    public class ExpeditionChampsUniquesInterop
	{
        /// <summary>
        /// RemarquesLivraison propriété de ExpeditionChampsUniquesInterop
        /// </summary>
        [ XmlElement ]
        public Common.StringCollectionContainer2 RemarquesLivraison { get; set; }
        /// <summary>
        /// ConsignesPreparation propriété de ExpeditionChampsUniquesInterop
        /// </summary>
        [ XmlElement ]
        public string ConsignesPreparation { get; set; }


	}
}
