using System;
using System.Xml.Serialization;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.IW;
using Lanlavik.IW.Information;
using Lanlavik.Tools;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Classe RecapEditionEtiquetteInterop sérialisable permettant l'échange de données pour l'interop
    /// </summary>
    public class RecapEditionEtiquetteInterop
    {
        /// <summary>
        /// DateExpedition propriété de RecapEditionEtiquetteInterop
        /// </summary>
        [ XmlElement ]
        public DateTime DateExpedition { get; set; }

        /// <summary>
        /// NumeroExpedition propriété de RecapEditionEtiquetteInterop
        /// </summary>
        [ XmlElement ]
        public int NumeroExpedition { get; set; }

        /// <summary>
        /// NombreColis propriété de RecapEditionEtiquetteInterop
        /// </summary>
        [ XmlElement ]
        public Int32 NombreColis { get; set; }

        /// <summary>
        /// OngletOrigine propriété de RecapEditionEtiquetteInterop
        /// </summary>
        [ XmlElement ]
        public string OngletOrigine { get; set; }

        /// <summary>
        /// ExpeditionId propriété de RecapEditionEtiquetteInterop
        /// </summary>
        [ XmlElement ]
        public string ExpeditionId { get; set; }

        /// <summary>
        /// ListeNumerosPalettes propriété de RecapEditionEtiquetteInterop
        /// </summary>
        [ XmlElement ]
        public string ListeNumerosPalettes { get; set; }

        /// <summary>
        /// ColisageAvecSSCC propriété de RecapEditionEtiquetteInterop
        /// </summary>
        [ XmlElement ]
        public bool ColisageAvecSSCC { get; set; }

        /// <summary>
        /// ChampsUnique propriété de RecapEditionEtiquetteInterop
        /// </summary>
        [ XmlElement ]
        public ChampsUniqueExpeditionInterop ChampsUnique { get; set; }

        /// <summary>
        /// ColisagesUI propriété de RecapEditionEtiquetteInterop
        /// </summary>
        [ XmlElement ]
        public ColisageUICollectionContainer ColisagesUI { get; set; }

        /// <summary>
        /// ColisagesResume propriété de RecapEditionEtiquetteInterop
        /// </summary>
        [ XmlElement ]
        public ColisageResumeCollectionContainer ColisagesResume { get; set; }

        /// <summary>
        /// EstImpressionGroupee propriété de RecapEditionEtiquetteInterop
        /// </summary>
        [ XmlElement ]
        public bool EstImpressionGroupee { get; set; }


    }
}
