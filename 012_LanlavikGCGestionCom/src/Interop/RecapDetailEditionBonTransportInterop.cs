using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
    /// Classe RecapDetailEditionBonTransportInterop
	/// </summary>
    public partial class RecapDetailEditionBonTransportInterop
    {
        /// <summary>
        /// CodeTransporteur propriété de RecapDetailEditionBonTransportInterop
        /// </summary>
        [ XmlElement ]
        public string CodeTransporteur { get; set; }

        /// <summary>
        /// DocumentId propriété de RecapDetailEditionBonTransportInterop
        /// </summary>
        [ XmlElement ]
        public string DocumentId { get; set; }

        /// <summary>
        /// NombreColis propriété de RecapDetailEditionBonTransportInterop
        /// </summary>
        [ XmlElement ]
        public double NombreColis { get; set; }

        /// <summary>
        /// Poids propriété de RecapDetailEditionBonTransportInterop
        /// </summary>
        [ XmlElement ]
        public double Poids { get; set; }

        /// <summary>
        /// Volume propriété de RecapDetailEditionBonTransportInterop
        /// </summary>
        [ XmlElement ]
        public double Volume { get; set; }

        /// <summary>
        /// Equivalent75 propriété de RecapDetailEditionBonTransportInterop
        /// </summary>
        [ XmlElement ]
        public double Equivalent75 { get; set; }

        /// <summary>
        /// RemarqueLivraison propriété de RecapDetailEditionBonTransportInterop
        /// </summary>
        [ XmlElement ]
        public string RemarqueLivraison { get; set; }
    }
}
