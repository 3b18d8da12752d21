using System;
using System.Xml.Serialization;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.Common;
using Lanlavik.IW;
using Lanlavik.IW.Information;
using Lanlavik.Tools;

namespace Lanlavik.GC.GestionCom.Interop
{
    #region RecapEditionBonTransportInterop

    /// <summary>
    /// Classe RecapEditionBonTransportInterop sérialisable permettant l'échange de données pour l'interop
    /// </summary>
    public class RecapEditionBonTransportInterop
    {
        /// <summary>
        /// DateExpedition propriété de RecapEditionBonTransportInterop
        /// </summary>
        [ XmlElement ]
        public DateTime DateExpedition { get; set; }

	    /// <summary>
	    /// ExpeditionId propriété de RecapEditionBonTransportInterop
	    /// </summary>
	    [ XmlElement ]
	    public string ExpeditionId { get; set; }

        /// <summary>
        /// NumeroExpedition propriété de RecapEditionBonTransportInterop
        /// </summary>
        [ XmlElement ]
        public int NumeroExpedition { get; set; }

        /// <summary>
        /// EditerContenuColis propriété de RecapEditionBonTransportInterop
        /// </summary>
        [ XmlElement ]
        public bool EditerContenuColis { get; set; }

        /// <summary>
        /// ChampsUnique propriété de RecapEditionBonTransportInterop
        /// </summary>
        [ XmlElement ]
        public ChampsUniqueExpeditionInterop ChampsUnique { get; set; }

        /// <summary>
        /// Details propriété de RecapEditionBonTransportInterop
        /// </summary>
        [ XmlElement ]
        public RecapDetailEditionBonTransportCollectionContainer Details { get; set; }

        /// <summary>
        /// ColisagesUI propriété de RecapEditionBonTransportInterop
        /// </summary>
        [ XmlElement ]
        public ColisageUICollectionContainer ColisagesUI { get; set; }

        /// <summary>
        /// InfosRetourGroupees propriété de RecapEditionBonTransportInterop
        /// </summary>
        [ XmlElement ]
        public ReportGInfoRetour InfosRetourGroupees { get; set; }


    }
    #endregion
}
